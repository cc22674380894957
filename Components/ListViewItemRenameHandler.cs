/*
 * Lets the user rename a list view item in place by typing into a text box over it.
 * ActivateTextBox builds a fresh text box, records the editable part of the name and any protected
 * extension, and hands the box to the list view. Keystrokes are filtered while the user types, and
 * in large-icon mode the box grows as the text wraps. When the box loses focus, Validating joins
 * the folder of the item's full path, the typed name and the protected extension, then moves the
 * file or directory on disk and updates the item's Name property. The photo and video subclasses
 * keep the extension out of the editable text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using urDrive.Utility;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
	#region ListViewItemRenameHandler

	/// <summary>
	/// Keeps one list view, one item and one in-place text box at a time; the saved original name
	/// and extension live between ActivateTextBox and the end of validation.
	/// </summary>
	public class ListViewItemRenameHandler : IListViewItemRenameHandler
	{
		protected UListView _listView = null;
		protected ViewItemBase _viewItemBase = null;
		protected ListViewItemRenameTextBox _textBoxInPlaceEdit = null;
		///////////////////////////////////////////////////////////////////////
		protected UListView GetListView()
		{
			return _listView;
		}

		/// <summary>
		/// The list view set here is the one read by every handler through GetListView.
		/// </summary>
		public void SetListView(UListView listView)
		{
			try
			{
				_listView = listView;
			}
			catch
			{
			}
		}

		///////////////////////////////////////////////////////////////////////
		protected ViewItemBase GetViewItem()
		{
			return _viewItemBase;
		}

		public void SetViewItem(ViewItemBase viewItem)
		{
			try
			{
				_viewItemBase = viewItem;
			}
			catch
			{
			}
		}
		///////////////////////////////////////////////////////////////////////
		protected string _sOriginalItemNameBeforeRename = string.Empty;
		/// <summary>
		/// Appended unchanged to whatever the user types, so it is never part of the editable text.
		/// </summary>
		protected string _sOriginalExtensionBeforeRename = string.Empty;
		///////////////////////////////////////////////////////////////////////
		public ListViewItemRenameHandler(UListView listView, ViewItemBase viewItemBase)
		{
			_listView = listView;
			_viewItemBase = viewItemBase;
		}

		///////////////////////////////////////////////////////////////////////
		private void OnNewNameInputTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Resizing applies only to large-icon mode, where ActivateTextBox turns on
				// multiline wrapping; in other modes the box keeps its size.
				if (GetListView().DisplayMode != UListViewDisplayMode.LargeIcons)
				{
					return;
				}
				ListViewItemRenameTextBox txtBox = (ListViewItemRenameTextBox)sender;
				int nTextLength = txtBox.Text.Length;
				// Height of the border and non-client area, added so the text area itself fits
				// every line.
				int heightDif = txtBox.Bounds.Height - txtBox.ClientSize.Height;
				int singLineTextHeight = TextRenderer.MeasureText(" ", txtBox.Font).Height;
				// Line count is the index of the line holding the last character plus one, so
				// empty text still counts as one line.
				int nNumberOfLines = txtBox.GetLineFromCharIndex(nTextLength) + 1;

				int yPos = txtBox.OriginalTop;

				// For example, a 15-pixel line, 3 lines and a 4-pixel border difference give
				// 15*3+4+2 = 51 pixels.
				int textBoxRequiredHeight = singLineTextHeight * nNumberOfLines + heightDif + 2;
				int textBoxRequiredNewBottom = txtBox.OriginalTop + textBoxRequiredHeight;
				int listViewPanelHeight = GetListView().GetListViewPanelHeight();
				int bottomDif = textBoxRequiredNewBottom - listViewPanelHeight;

				// If the grown box would run past the bottom of the list view panel, it is moved
				// up by whole lines: with OriginalTop 200, height 51 and panel height 240,
				// bottomDif is 11, which rounds up to one 15-pixel line, so the box starts at 185.
				if (bottomDif > 0)
				{
					int nLinesNumberNeedShiftUp = bottomDif / singLineTextHeight;
					if (bottomDif % singLineTextHeight != 0)
					{
						nLinesNumberNeedShiftUp += 1;
					}
					yPos = txtBox.OriginalTop - nLinesNumberNeedShiftUp * singLineTextHeight;
				}
				txtBox.SetBounds(txtBox.Left, yPos, txtBox.Width, textBoxRequiredHeight);
			}
			catch
			{
			}
		}

		///////////////////////////////////////////////////////////////////////
		public virtual void ActivateTextBox(ViewItemColumnKey viewItemProperty)
		{
			try
			{
				if (!_listView.Visible)
				{
					return;
				}
				// The box must be fetched before the original name is recorded, because fetching
				// may deactivate a visible old box, and deactivation clears both saved name
				// fields.
				ListViewItemRenameTextBox txtBox = GetInPlaceEditTextBox();
				string sOriginalItemName = GetViewItem().GetProperty((int)viewItemProperty);
				//
				// Items like photos might need to have an extension protected.
				// GetRenamablePart should contain the logic to achieve this
				//
				string sRenamablePart = GetRenamablePart(sOriginalItemName);
				// In the base class the extension is empty, so the whole name is editable;
				// subclasses may split it.
				string sUnrenamableExtensionIfAny = GetUnrenamableExtensionIfAny(sOriginalItemName);
				_sOriginalItemNameBeforeRename = sRenamablePart;
				_sOriginalExtensionBeforeRename = sUnrenamableExtensionIfAny;
				if (GetListView().DisplayMode == UListViewDisplayMode.LargeIcons)
				{
					txtBox.Multiline = true;
					txtBox.TextAlign = HorizontalAlignment.Center;
					txtBox.WordWrap = true;
				}
				else
				{
					txtBox.WordWrap = false;
				}
				GetListView().ActivateItemRenameTextBox(txtBox, GetListView().ExtendedProperties.ColumnDescriptors[1], _sOriginalItemNameBeforeRename);
			}
			catch
			{
			}
		}

		public virtual void DeactivateTextBox()
		{
			DeactivateRenameTextBox();
		}

		///////////////////////////////////////////////////////////////////////
		protected virtual string GetRenamablePart(string sFileName)
		{
			return sFileName;
		}

		protected virtual string GetUnrenamableExtensionIfAny(string sFileName)
		{
			return string.Empty;
		}

		///////////////////////////////////////////////////////////////////////
		protected ListViewItemRenameTextBox GetInPlaceEditTextBox()
		{
			try
			{
				if (_textBoxInPlaceEdit != null)
				{
					if (_textBoxInPlaceEdit.Visible)
					{
						DeactivateRenameTextBox();
					}
					_textBoxInPlaceEdit.PreviewKeyDown -= new PreviewKeyDownEventHandler(OnInPlaceEditTextBox_PreviewKeyDown);
					_textBoxInPlaceEdit.KeyDown -= new KeyEventHandler(OnInPlaceEditTextBox_KeyDown);
					_textBoxInPlaceEdit.KeyPress -= new KeyPressEventHandler(OnInPlaceEditTextBox_KeyPress);
					_textBoxInPlaceEdit.Validating -= new CancelEventHandler(OnInPlaceEditTextBox_Validating);
					_textBoxInPlaceEdit.TextChanged -= new EventHandler(OnNewNameInputTextBox_TextChanged);
				}
				_textBoxInPlaceEdit = new ListViewItemRenameTextBox();
				_textBoxInPlaceEdit.Visible = false;
				_textBoxInPlaceEdit.BackColor = System.Drawing.Color.Black;
				_textBoxInPlaceEdit.ForeColor = UListViewPanel.SelectedItemTextColor;
				_textBoxInPlaceEdit.BorderStyle = BorderStyle.None;
				// Validation must be on for OnInPlaceEditTextBox_Validating to run when focus
				// leaves the box.
				_textBoxInPlaceEdit.CausesValidation = true;
				_textBoxInPlaceEdit.PreviewKeyDown += new PreviewKeyDownEventHandler(OnInPlaceEditTextBox_PreviewKeyDown);
				_textBoxInPlaceEdit.KeyDown += new KeyEventHandler(OnInPlaceEditTextBox_KeyDown);
				_textBoxInPlaceEdit.KeyPress += new KeyPressEventHandler(OnInPlaceEditTextBox_KeyPress);
				_textBoxInPlaceEdit.Validating += new CancelEventHandler(OnInPlaceEditTextBox_Validating);
				_textBoxInPlaceEdit.TextChanged += new EventHandler(OnNewNameInputTextBox_TextChanged);
			}
			catch
			{
			}
			return _textBoxInPlaceEdit;
		}

		///////////////////////////////////////////////////////////////////////
		protected virtual void OnInPlaceEditTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{

		}

		protected virtual void OnInPlaceEditTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				switch (e.KeyValue)
				{
					case (int)Keys.Enter:
						// Enter does not rename directly; moving focus to the list view panel lets
						// the Validating handler commit the new name.
						GetListView().FocusToListViewPanel();
						e.SuppressKeyPress = true;
						break;
					case (int)Keys.Escape:
						// Escape turns validation off before hiding, so losing the box does not
						// rename and the item keeps its old name.
						_textBoxInPlaceEdit.CausesValidation = false;
						_textBoxInPlaceEdit.Visible = false;
						e.SuppressKeyPress = true;
						break;
					default:
						break;
				}
			}
			catch
			{
			}
		}

		protected virtual void OnInPlaceEditTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Any character in the shared special-character list is refused with a message and
				// never reaches the text.
				if (AppCommon.DataPool.lstSpecialCharacters.Contains(e.KeyChar.ToString()))
				{
					string localizedMessage = LocalizationWrapper.GetLocalizationText("PRM_URDRIVE_ILLEGALCHARACTER");
					DialogResultHelper.SysInformation(localizedMessage, "urDrive");
					e.Handled = true;
				}
			}
			catch
			{
			}
		}
		///////////////////////////////////////////////////////////////////////
		protected virtual void OnInPlaceEditTextBox_Validating(object sender, CancelEventArgs e)
		{
			bool bIsDir = false;
			try
			{
				// Expects the text box Tag to hold the item being renamed; its full path gives
				// both the original location and the target folder.
				ViewItemBase viewItem = _textBoxInPlaceEdit.Tag as ViewItemBase;
				bIsDir = viewItem.IsDirectory();
				string sNewItemName = _textBoxInPlaceEdit.Text;
				string sOriginalPath = viewItem.GetProperty((int)ViewItemColumnKey.FullPath);
				int nSlashPos = sOriginalPath.LastIndexOfAny(new char[] { '\\', '/' });
				// Keeps the folder part including the last separator: "C:\a\b.jpg" gives "C:\a\",
				// so a new name "c" with protected extension ".jpg" becomes "C:\a\c.jpg". With no
				// separator the folder part is empty.
				string sCopiedDirBeforeItemName = sOriginalPath.Substring(0, nSlashPos + 1);
				// An empty entry ends the edit without renaming anything.
				if (string.IsNullOrEmpty(sNewItemName))
				{
					DeactivateRenameTextBox();
					return;
				}
				string sNewDestination = sCopiedDirBeforeItemName + sNewItemName + _sOriginalExtensionBeforeRename;
				if (AppCommon.IsFileNameConsideredEmpty(sNewDestination))
				{
					UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_YOU_MUST_TYPE_A_FILE_NAME"), "urDrive");
					// Cancelling keeps focus in the box so the user can type a valid name.
					e.Cancel = true;
					return;
				}

				// For files only: dropping an existing extension asks for confirmation, and
				// answering No closes the edit with the file left as it was.
				if(!bIsDir)
				{
					string sOriginalExtension = System.IO.Path.GetExtension(sOriginalPath);
					string sNewPotentialExtension = System.IO.Path.GetExtension(sNewDestination);
					if(!string.IsNullOrEmpty(sOriginalExtension) 
						&& string.IsNullOrEmpty(sNewPotentialExtension)
						&& UrDriveCommon.ShowQuestion("PRM_FILE_RENAME_WITH_UNRECOGNIZED_EXTENSION") == System.Windows.Forms.DialogResult.No)
					{
						DeactivateRenameTextBox();
						return;
					}
				}

				// The comparison here is case-sensitive, so a change of case alone still counts as
				// a rename.
				if (string.Compare(sOriginalPath, sNewDestination) != 0)
				{
					if (bIsDir)
					{
						// When the names differ only in case, the directory is first moved to a
						// "_temp" sibling and then to the final name instead of in one step
						// between two paths that compare equal ignoring case.
						if (String.Compare(sOriginalPath, sNewDestination, true) == 0)
						{
							System.IO.Directory.Move(sOriginalPath, sOriginalPath + "_temp");
							System.IO.Directory.Move(sOriginalPath + "_temp", sNewDestination);
						}
						else
						{
							System.IO.Directory.Move(sOriginalPath, sNewDestination);
						}
					}
					else
					{
						System.IO.File.Move(sOriginalPath, sNewDestination);
					}
					try
					{
						// A failure to update the displayed name is ignored so the completed move
						// on disk is not reported as an error.
						viewItem.SetProperty((int)ViewItemColumnKey.Name, System.IO.Path.GetFileName(sNewDestination));
					}
					catch
					{
					}
				}
				_textBoxInPlaceEdit.Visible = false;
			}
			catch
			{
				// Any failure in the move or the checks above lands here: a directory or file
				// error message is shown, the original editable text is restored and fully
				// selected, and Cancel keeps the user in the box.
				if (bIsDir)
				{
					UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_INVALID_DIRECTORY_NAME"), "urDrive");
				}
				else
				{
					UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_INVALID_FILE_NAME"), "urDrive");
				}
				try
				{
					_textBoxInPlaceEdit.Text = _sOriginalItemNameBeforeRename;
				}
				catch
				{
				}
				_textBoxInPlaceEdit.Select(0, _textBoxInPlaceEdit.Text.Length);
				e.Cancel = true;
			}
		}
		///////////////////////////////////////////////////////////////////////
		protected void DeactivateRenameTextBox()
		{
			try
			{
				if (_textBoxInPlaceEdit != null)
				{
					if (_textBoxInPlaceEdit.InvokeRequired)
					{
						ThreadSafeDeactivateRenameTextBox InvokeHelper = new ThreadSafeDeactivateRenameTextBox(DeactivateRenameTextBoxHelper);
						this._textBoxInPlaceEdit.Invoke(InvokeHelper);
					}
					else
					{
						DeactivateRenameTextBoxHelper();
					}
				}
			}
			catch
			{
			}
			finally
			{
				_sOriginalItemNameBeforeRename = string.Empty;
				_sOriginalExtensionBeforeRename = string.Empty;
			}
		}

		protected void DeactivateRenameTextBoxHelper()
		{
			// Validation is turned off first so hiding the box does not start a rename.
			_textBoxInPlaceEdit.CausesValidation = false;
			_textBoxInPlaceEdit.Visible = false;
		}
		///////////////////////////////////////////////////////////////////////
		protected delegate void ThreadSafeDeactivateRenameTextBox();
	}
	#endregion

	#region PhotoItemRenameHandler
	/// <summary>
	/// Splits the name at its last dot when the item shows extensions, so only the part before the
	/// dot can be edited.
	/// </summary>
	public class PhotoItemRenameHandler : ListViewItemRenameHandler
	{
		///////////////////////////////////////////////////////////////////////
		public PhotoItemRenameHandler(UListView listView, ViewItemBase viewItemBase)
			: base(listView, viewItemBase)
		{
		}

		/// Override GetRenamablePart and GetUnrenamableExtensionIfAny to
		/// Protect the extension from being editted
		///////////////////////////////////////////////////////////////////////
		protected override string GetRenamablePart(string sFileName)
		{
			if (GetViewItem().GetBoolProperty((int)ViewItemColumnKey.AreExtensionsShown))
			{
				// For "IMG.1.jpg" the editable part is "IMG.1" and the protected extension is
				// ".jpg"; a name without a dot, or an item with extensions hidden, is editable in
				// full.
				int nLastDotPos = sFileName.LastIndexOf('.');
				if (nLastDotPos != -1)
				{
					return sFileName.Substring(0, nLastDotPos);
				}
			}
			return sFileName;
		}

		protected override string GetUnrenamableExtensionIfAny(string sFileName)
		{
			if (GetViewItem().GetBoolProperty((int)ViewItemColumnKey.AreExtensionsShown))
			{
				int nLastDotPos = sFileName.LastIndexOf('.');
				if (nLastDotPos != -1)
				{
					return sFileName.Substring(nLastDotPos, sFileName.Length - nLastDotPos);
				}
			}
			return string.Empty;
		}
	} 
	#endregion

	#region VideoItemRenameHandler
	/// <summary>
	/// Uses the same extension protection as photos.
	/// </summary>
	public class VideoItemRenameHandler : PhotoItemRenameHandler
	{
		///////////////////////////////////////////////////////////////////////
		public VideoItemRenameHandler(UListView listView, ViewItemBase viewItemBase)
			: base(listView, viewItemBase)
		{
		}
	}
	#endregion
}
