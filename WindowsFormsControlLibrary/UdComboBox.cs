/*
 * A drop-down control built from a title strip and an owner-drawn list below it. On load, stored
 * settings are pushed into both children, the list is hidden and the control shrinks to the
 * title's height. When the title raises MyTitleClicked, the list is shown and the control grows to
 * fit it. Clicking or double-clicking an item copies its text into the title, hides the list and
 * shrinks the control again. The list's visibility is mirrored into a flag on the title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    [Description("UdComboBox")]
    public partial class UdComboBox : UserControl
    {
        #region "Ineitial Variable"
        GDIHelper gdiHelper = new GDIHelper();

        /// <summary>
        /// Only reaches the title when the MyComboBoxTitleHeight setter runs; until then the title
        /// keeps the height set in the designer.
        /// </summary>
        private int _myComboBoxTitleHeight = 22;
        /// <summary>
        /// Extra pixels added below the list when the control expands.
        /// </summary>
        private int _remainingBottomHeight = 10;

        private int _lstDetialitemHeight = 20;
        private Color _lstDetialBackColor = Color.Black;
        private int _lstDetialBackColorAlpha = 100;
        private Color _lstDetialFontColor = Color.White;
        private Color _lstDetialSelectedItemBackColor = Color.Red;

        /// <summary>
        /// Copied to the title once, in MyComboBox_Load.
        /// </summary>
        private int _myComboBoxTitleAlpha = 180;
        /// <summary>
        /// The setters below pass these gradient colors straight to the title; the initial values
        /// are only stored here.
        /// </summary>
        private Color _myTitleGradientStartingBackColor = Constants.LinearGradientStartingColor;
        private Color _myTitleGradientEndBackColor = Constants.LinearGradientEndColor;


        #endregion
        public UdComboBox()
        {
            InitializeComponent();
            // Double buffering is turned on after InitializeComponent, so it applies to this
            // control's own painting from the start.
            this.DoubleBuffered = true;
        }




        #region "property"
        /// <summary>
        /// The setter resizes the title at once, but the list's Top is set only in MyComboBox_Load,
        /// so a later change does not move the list.
        /// </summary>
        [Description("get or set the Height of the myComboBoxTitle")]
        [DefaultValue(typeof(int), "22")]
        public int MyComboBoxTitleHeight
        {
            get { return _myComboBoxTitleHeight; }
            set
            {
                _myComboBoxTitleHeight = value;
                myComboBoxTitle1.Height = _myComboBoxTitleHeight;
            }
        }

        /// <summary>
        /// The getter returns an empty string when nothing is selected.
        /// </summary>
        public string SelectedText
        {
            get
            {
                if (lstDetail != null && lstDetail.SelectedItem != null)
                    return lstDetail.SelectedItem.ToString();
                else
                    return "";
            }
            // An empty value is ignored. The title is updated only if, after the assignment, the
            // list still has a selected item.
            set
            {
                if (lstDetail != null)
                {
                    if (value.Length > 0 && myComboBoxTitle1 != null)
                    {
                        lstDetail.SelectedItem = value;
                        if (lstDetail.SelectedItem != null)
                            myComboBoxTitle1.Title = lstDetail.SelectedItem.ToString();
                    }
                }
            }
        }

        [Description("get or set the remaining Height to the bottom of the UdComboBox")]
        [DefaultValue(typeof(int), "10")]
        private int RemainingBottomHeight
        {
            get { return _remainingBottomHeight; }
            set
            {
                _remainingBottomHeight = value;
            }
        }

        /// <summary>
        /// This value and the list colors below are applied only in MyComboBox_Load, so changing
        /// them after load does not reach the list.
        /// </summary>
        [Description("get or set the LstDetialitem Height to the bottom of the UdComboBox")]
        [DefaultValue(typeof(int), "20")]
        public int LstDetialitemHeight
        {
            get { return _lstDetialitemHeight; }
            set
            {
                _lstDetialitemHeight = value;
            }
        }

        [Description("get or set the BackColor of the lstDetail")]
        [DefaultValue(typeof(Color), "Black")]
        public Color LstDetialBackColor
        {
            get { return _lstDetialBackColor; }
            set
            {
                _lstDetialBackColor = value;
            }
        }
        [Description("get or set the BackColorAlpha of the lstDetail")]
        [DefaultValue(typeof(int), "100")]
        public int LstDetialBackColorAlpha
        {
            get { return _lstDetialBackColorAlpha; }
            set
            {
                _lstDetialBackColorAlpha = value;
            }
        }

        /// <summary>
        /// Read on every DrawItem call, so a change shows at the next repaint.
        /// </summary>
        [Description("get or set the Font Color of the lstDetail items")]
        [DefaultValue(typeof(Brush), "White")]
        public Color LstDetialFontColor
        {
            get { return _lstDetialFontColor; }
            set
            {
                _lstDetialFontColor = value;
            }
        }

        [Description("get or set Selected Item BackColor the lstDetail items")]
        [DefaultValue(typeof(Brush), "Transparent")]
        public Color LstDetialSelectedItemBackColor
        {
            get { return _lstDetialSelectedItemBackColor; }
            set
            {
                _lstDetialSelectedItemBackColor = value;
            }
        }

        [DefaultValue(typeof(int), "180")]
        public int MyComboBoxTitleAlpha
        {
            get { return (_myComboBoxTitleAlpha); }
            set
            {
                _myComboBoxTitleAlpha = value;
            }
        }

        [DefaultValue(typeof(Color), "Black")]
        public Color TitleGradientStartingBackColor
        {
            get { return (_myTitleGradientStartingBackColor); }
            set
            {
                _myTitleGradientStartingBackColor = value;
                myComboBoxTitle1.GradientStartingBackColor = _myTitleGradientStartingBackColor;
            }
        }

        [DefaultValue(typeof(Color), "Black")]
        public Color TitleGradientEndBackColor
        {
            get { return (_myTitleGradientEndBackColor); }
            set
            {
                _myTitleGradientEndBackColor = value;
                myComboBoxTitle1.GradientEndBackColor = _myTitleGradientEndBackColor;
            }
        }
        #endregion

        #region "Event"
        /// <summary>
        /// The background drawn by DrawBackground reflects the item's selection state. The text is
        /// then drawn left-aligned within the item bounds in the configured font color.
        /// </summary>
        private void lstDetail_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Brush brush = new SolidBrush(_lstDetialFontColor);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;

            e.Graphics.DrawString(lstDetail.Items[e.Index].ToString(), e.Font, brush, e.Bounds, sf);
            e.DrawFocusRectangle();
        }

        private void lstDetail_MouseClick(object sender, MouseEventArgs e)
        {
            DoSelectItem();
        }

        private void lstDetail_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DoSelectItem();
        }

        /// <summary>
        /// The title is updated only when the list has items, but the list is always hidden and the
        /// control always collapses to the title's height.
        /// </summary>
        private void DoSelectItem()
        {
            if (lstDetail.Items.Count > 0)
            {
                myComboBoxTitle1.Title = (string)lstDetail.SelectedItem;
            }
            lstDetail.Hide();
            this.Height = myComboBoxTitle1.Height;
        }

        /// <summary>
        /// BringToFront runs first so the shown list is drawn above the other child control.
        /// </summary>
        private void myComboBoxTitle1_MyTitleClicked(object sender, EventArgs e)
        {
            lstDetail.BringToFront();
            if (lstDetail.Items.Count > 0)
            {
                lstDetail.Show();

                // Visible can still be false after Show if this control is not itself visible; in
                // that case the control stays collapsed.
                if (lstDetail.Visible)
                {
                    // For example, a 26 px title, a 240 px list and the 10 px margin give a height
                    // of 276.
                    this.Height = myComboBoxTitle1.Height + lstDetail.Height + _remainingBottomHeight;
                }
                else
                {
                    this.Height = myComboBoxTitle1.Height;
                }
            }
            else
            {
                // With no items, the list is never shown and the title is cleared.
                myComboBoxTitle1.Title = string.Empty;
            }
        }

        private void lstDetail_VisibleChanged(object sender, EventArgs e)
        {
            // The flag on the title is true while the list is shown.
            myComboBoxTitle1.blnlstDetailHide = lstDetail.Visible;
        }

        private void MyComboBox_Load(object sender, EventArgs e)
        {
            lstDetail.ItemHeight = _lstDetialitemHeight;
            myComboBoxTitle1.MyComboBoxTitleAlpha = _myComboBoxTitleAlpha;
            lstDetail.BackColor = _lstDetialBackColor;
            lstDetail.BackAlpha = _lstDetialBackColorAlpha;
            lstDetail.Hide();
            // This is subscribed only here, so title clicks before Load do not open the list.
            myComboBoxTitle1.MyTitleClicked += new EventHandler(myComboBoxTitle1_MyTitleClicked);



            myComboBoxTitle1.Top = 0;
            myComboBoxTitle1.Left = 0;

            lstDetail.Top = myComboBoxTitle1.Bottom;
            // The list sits one pixel left of the edge and is 3 px wider than the control.
            lstDetail.Left = -1;



            lstDetail.Width = this.Width + 3;
            myComboBoxTitle1.Width = this.Width;

            // For example, 12 items at 20 px give a 240 px list.
            lstDetail.Height = lstDetail.ItemHeight * lstDetail.Items.Count;
            // The list was hidden just above, so this takes the else branch and the control starts
            // collapsed.
            if (lstDetail.Visible)
            {
                this.Height = myComboBoxTitle1.Height + lstDetail.Height + _remainingBottomHeight;
            }
            else
            {
                this.Height = myComboBoxTitle1.Height;
            }
        }

        /// <summary>
        /// Reads and writes the title's BackColor directly, with no copy kept in this class.
        /// </summary>
        public Color TitleBackColor
        {
            get { return myComboBoxTitle1.BackColor; }
            set { myComboBoxTitle1.BackColor = value; }
        }
        #endregion
    }
}
