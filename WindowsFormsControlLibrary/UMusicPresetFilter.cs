/*
 * A clickable picture button that shows one of three category images (album, artist or genre) in
 * an activated or inactivated look. ControlMode picks the image set, ControlStatus picks the look,
 * and ChangeBackImage maps the pair to a resource image and repaints. A click only moves InActive
 * to Active. A mouse press takes keyboard focus through TakeFocus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.WindowsFormsControlLibrary.Properties;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
	/// <summary>
	/// 音乐Album artist genre筛选控件
	/// </summary>
	public class UMusicPresetFilter:PictureBox,IExplicitSetFocusRequiredControl
	{
		private ViewControlStatus _controlStatus=ViewControlStatus.InActive;

		/// <summary>
		/// 控件当前状态
		/// </summary>
		public ViewControlStatus ControlStatus
		{
			get{return _controlStatus;}
			set{_controlStatus=value;this.ChangeBackImage();}
		}

		private MusicFilterMode _controlMode=MusicFilterMode.Album;
		/// <summary>
		/// 控件绑定的筛选类型
		/// </summary>
		public MusicFilterMode ControlMode
		{
			get{return _controlMode;}
			// Setting the mode does not change Image; the picture follows only on the next
			// ChangeBackImage call, such as through ControlStatus or a click.
			set{_controlMode=value;}
		}


		/// <summary>
		/// 鼠标点击事件，发布出去
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// A click never switches back to InActive; an Active control stays Active until other
			// code sets ControlStatus.
			if(this._controlStatus==ViewControlStatus.InActive)
			{
				this._controlStatus=ViewControlStatus.Active;
			}
			this.ChangeBackImage();
		}

		public UMusicPresetFilter()
		{
			this.DoubleBuffered=true;
			this.BackColor =Color.Transparent;
			this.Size=new Size(35,18);
			this.SizeMode=PictureBoxSizeMode.Normal;
			this.ChangeBackImage();
		}

		public void ChangeBackImage()
		{
			if(ControlMode==MusicFilterMode.Album)
			{
				if(this._controlStatus==ViewControlStatus.Active)
				{
					this.Image=Resources.category_btn_albums_activated;
				}
				else
				{
					this.Image=Resources.category_btn_albums_inactivated;
				}	
			}
			else if(ControlMode==MusicFilterMode.Artists)
			{
				if(this._controlStatus==ViewControlStatus.Active)
				{
					this.Image=Resources.category_btn_artists_activated;
				}
				else
				{
					this.Image=Resources.category_btn_artists_inactivated;
				}
			}
			else
			{
				if(this._controlStatus==ViewControlStatus.Active)
				{
					this.Image=Resources.category_btn_genres_activated;
				}
				else
				{
					this.Image=Resources.category_btn_genres_inactivated;
				}	
			}

			this.Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.Cursor=Cursors.Hand;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.Cursor=Cursors.Default;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Focus is taken on the press, before the click is raised on release.
			this.TakeFocus();
		}


		#region IExplicitSetFocusRequiredControl 成员

		public bool TakeFocus()
		{
			return this.Focus();
		}

		#endregion
	}
}
