/*
 * A payment-details editor control: the constructor fills the fixed combo-box choices, refreshText
 * swaps designer key strings for localized text, and every background paint re-aligns each
 * label/input row and draws two separator lines. The content sits in uPanel1, whose own scroll
 * bars are hidden, while udScrollBarEx1 drives the scrolling once bindScollBar has linked the two.
 * udButApply_Click checks the address and card-number fields and marks the empty ones. The "what's
 * this" handler shows a popup built from the list passed earlier to setPopUpImg.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;



namespace urDrive.WindowsFormsControlLibrary
{ 
    public partial class UdEditPaymentInfo : UdUserControlBase
    {
        /// <summary>
        /// Horizontal gap in pixels between a label's right edge and the input beside it, used by
        /// CaculateLabelPostion.
        /// </summary>
        int cloumnsPadding = 20;
        public UdEditPaymentInfo()
        {
            // Must run first, because every following line uses controls that InitializeComponent
            // creates.
            InitializeComponent();
            this.DoubleBuffered = true;
            ColorComponent_A = 0;
            // Combo lists are filled once here; the inline error label stays hidden until a
            // validation in udButApply_Click fails.
            setComboBoxList();
            _label_Err_Info.Visible = false;
            uPanel1.ScrollVisible(false);
            // Repaints the custom combo boxes when the external scroll bar moves the panel
            // content.
            udScrollBarEx1.Scroll += new System.Windows.Forms.ScrollEventHandler(udScrollBarEx1_Scroll);

        }
        /// <summary>
        /// Each control's current Text is used as the localization key. This relies on the designer
        /// key strings still being in place when the method runs.
        /// </summary>
        private void InitLanguage()
        {

            _label_CardInfo.Text = LocalizationWrapper.GetLocalizationText(_label_CardInfo.Text);
            _label_BillingInfo.Text = LocalizationWrapper.GetLocalizationText(_label_BillingInfo.Text);
            _label_CardType.Text = LocalizationWrapper.GetLocalizationText(_label_CardType.Text);
            _label_CardNumber.Text = LocalizationWrapper.GetLocalizationText(_label_CardNumber.Text);
            _label_ExprDate.Text = LocalizationWrapper.GetLocalizationText(_label_ExprDate.Text);
            _label_SecurityCode.Text = LocalizationWrapper.GetLocalizationText(_label_SecurityCode.Text);
            _label_NameOnCard.Text = LocalizationWrapper.GetLocalizationText(_label_NameOnCard.Text);
            _label_Address.Text = LocalizationWrapper.GetLocalizationText(_label_Address.Text);
            _label_City.Text = LocalizationWrapper.GetLocalizationText(_label_City.Text);
            _label_State.Text = LocalizationWrapper.GetLocalizationText(_label_State.Text);
            _label_Zip.Text = LocalizationWrapper.GetLocalizationText(_label_Zip.Text);
            _label_Country.Text = LocalizationWrapper.GetLocalizationText(_label_Country.Text);
            _label_Whatsthis.Text = LocalizationWrapper.GetLocalizationText(_label_Whatsthis.Text);
            udButApply.Text = LocalizationWrapper.GetLocalizationText(udButApply.Text);
            udButCancel.Text = LocalizationWrapper.GetLocalizationText(udButCancel.Text);
            _label_Err_Info.Text = LocalizationWrapper.GetLocalizationText(_label_Err_Info.Text);                   
        }
        /// <summary>
        /// Refreshes the combo boxes and the city box after a scroll so they redraw at their new
        /// positions inside the scrolled panel.
        /// </summary>
        void udScrollBarEx1_Scroll(object sender, ScrollEventArgs e)
        {
            _udComboBoxCardType.Refresh();
            _udComboBoxCounty.Refresh();
            _udComboBoxMonth.Refresh();
            _udComboBoxYear.Refresh();
            _udTextBoxCity.Refresh();
            _udComboBoxState.Refresh();
        }
        /// <summary>
        /// Right-aligns every label on a column at 38% of the control width and puts its input
        /// cloumnsPadding pixels to the right. For example, with Width 584 the column is at 221;
        /// the card-type label (width 208) gets Left 13, and its combo box starts at 241. Labels
        /// must be placed before their inputs, because each input reads its label's Right.
        /// </summary>
        private void CaculateLabelPostion()
        {
            int relativeLeft = (int)(this.Width * 0.38);
            _label_CardInfo.Left = relativeLeft - _label_CardInfo.Width;
            _label_BillingInfo.Left = relativeLeft - _label_BillingInfo.Width;
            _label_CardType.Left = relativeLeft - _label_CardType.Width;
            _udComboBoxCardType.Left = _label_CardType.Right + cloumnsPadding;
            _label_CardNumber.Left = relativeLeft - _label_CardNumber.Width;
            _txtCardNumber.Left = _label_CardNumber.Right + cloumnsPadding;
            _label_ExprDate.Left = relativeLeft - _label_ExprDate.Width;
            _udComboBoxMonth.Left = _label_ExprDate.Right + cloumnsPadding;
            // The year box follows the month box with a fixed 10-pixel gap, so the month box must
            // be moved first.
            _udComboBoxYear.Left = _udComboBoxMonth.Right + 10;
            _label_SecurityCode.Left = relativeLeft - _label_SecurityCode.Width;
            _udTextBoxSecCode.Left = _label_SecurityCode.Right + cloumnsPadding;
            _pictureBoxCVS.Left = _udTextBoxSecCode.Right + 10;
            _label_Whatsthis.Left = _pictureBoxCVS.Right + 10;
            _label_NameOnCard.Left = relativeLeft - _label_NameOnCard.Width;
            _udTextBoxName.Left = _label_NameOnCard.Right + cloumnsPadding;
            _label_Address.Left = relativeLeft - _label_Address.Width;
            _udTextBoxAddress.Left = _label_Address.Right + cloumnsPadding;
            _label_City.Left = relativeLeft - _label_City.Width;
            _udTextBoxCity.Left = _label_City.Right + cloumnsPadding;
            _label_State.Left = relativeLeft - _label_State.Width;
            _udComboBoxState.Left = _label_State.Right + cloumnsPadding;
            _label_Zip.Left = relativeLeft - _label_Zip.Width;
            _udTextBoxZip.Left = _label_Zip.Right + cloumnsPadding;
            _label_Country.Left = relativeLeft - _label_Country.Width;
            _udComboBoxCounty.Left = _label_Country.Right + cloumnsPadding;
            udButApply.Left = _udComboBoxCounty.Left;
            udButCancel.Left = udButApply.Right + 10;
            _label_Err_Info.Left = _label_CardInfo.Left;
        }

        /// <summary>
        /// Each list is cleared before it is filled, so a second call does not duplicate items.
        /// Months are added as 1–12 with no zero padding, and years as 2010–2020 inclusive (11
        /// entries).
        /// </summary>
        private void setComboBoxList()
        {
            //card type
            _udComboBoxCardType.lstDetail.Items.Clear();
            _udComboBoxCardType.lstDetail.Items.Add(" MasterCard");
            _udComboBoxCardType.lstDetail.Items.Add(" Visa");

            //expr month
            _udComboBoxMonth.lstDetail.Items.Clear();
            for (int i = 1; i <= 12; i++)
            {
                _udComboBoxMonth.lstDetail.Items.Add(Convert.ToString(i));
            }

            //expr year
            _udComboBoxYear.lstDetail.Items.Clear();
            for (int i = 2010; i <= 2020; i++)
            {
                _udComboBoxYear.lstDetail.Items.Add(Convert.ToString(i));
            }

            //state
            _udComboBoxState.lstDetail.Items.Clear();
            _udComboBoxState.lstDetail.Items.Add("CA");
            _udComboBoxState.lstDetail.Items.Add("NY");

            //Country
            _udComboBoxCounty.lstDetail.Items.Clear();
            _udComboBoxCounty.lstDetail.Items.Add("CHINA");
            _udComboBoxCounty.lstDetail.Items.Add("USA");
        }

        public void refreshText()
        {
            InitLanguage();
        }
        /// <summary>
        /// Holds the caller's list reference. It stays null until setPopUpImg is called, and it is
        /// handed to the security-code popup.
        /// </summary>
        List<ImageLabel> _itemList;
        public void setPopUpImg(ref List<ImageLabel> itemList)
        {
            _itemList = itemList;
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// Re-runs the column layout on every background paint, so labels follow width changes. It
        /// then draws two faint blue lines from x=20 to Width−30 (554 at width 584).
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
           Pen pen = new Pen(Color.FromArgb(100, 135, 206, 250));
            pen.Width = 1;
            int leftP = this.Width - 30;
            int leftLinePos = 20;
            // Line heights come from label Bottom values. CaculateLabelPostion changes only Left,
            // so reading these before the layout call gives the same values.
            int topLinePos = _label_SecurityCode.Bottom + 30;
            int topLinePos2 = _label_Country.Bottom + 30;
            CaculateLabelPostion();
            // Any drawing exception is swallowed; the finally block still restores the caller's
            // smoothing mode.
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.DrawLine(pen, leftLinePos, topLinePos, leftP, topLinePos);
                e.Graphics.DrawLine(pen, leftLinePos, topLinePos2, leftP, topLinePos2);

            }
            catch { }
            finally
            {
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        private void UdEditPaymentInfo_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Places the panel and scroll bar side by side: with width 584 and a 16-pixel bar, the
        /// panel is 568 wide and the bar sits at x=568. It then links the bar to the panel and
        /// hides the panel's native scroll bars.
        /// </summary>
        public void bindScollBar()
        {
            uPanel1.Top = this.udScrollBarEx1.Top = 0;
            uPanel1.Left = this.Left;
            uPanel1.Width = this.Width - this.udScrollBarEx1.Width;
            uPanel1.Height = this.Height;

            this.udScrollBarEx1.Left = this.Width - this.udScrollBarEx1.Width;
            this.udScrollBarEx1.Height = this.Height;

            uPanel1.AutoScroll = true;
            udScrollBarEx1.BindScollControl(uPanel1);
            uPanel1.ScrollVisible(false);
        }
        /// <summary>
        /// Repeats the geometry of bindScollBar without linking the bar again, keeps the bar above
        /// the panel, and repaints, which also re-runs the label layout.
        /// </summary>
        public void updatePostion()
        {
            uPanel1.Top = this.udScrollBarEx1.Top = 0;
            uPanel1.Left = this.Left;
            uPanel1.Width = this.Width - this.udScrollBarEx1.Width;
            uPanel1.Height = this.Height;

            this.udScrollBarEx1.Left = this.Width - this.udScrollBarEx1.Width;
            this.udScrollBarEx1.Height = this.Height;
            this.udScrollBarEx1.BringToFront();
            uPanel1.ScrollVisible(false);
            this.Refresh();

        }

     

        /// <summary>
        /// Clears previous errors first. The address and card-number fields are then checked
        /// independently, so both can be flagged at once. A field counts as empty when it is null
        /// or only whitespace.
        /// </summary>
        private void udButApply_Click(object sender, EventArgs e)
        {
            bool err = false; 

            errorProvider.Clear();
            if (this._udTextBoxAddress.Text == null || this._udTextBoxAddress.Text.Trim().Equals(""))
            {
                errorProvider.SetError(_udTextBoxAddress, LocalizationWrapper.GetLocalizationText("MyAccount_PaymentInfo_Err_Address"));
                err = true;
                _udTextBoxAddress.BorderColor = Color.Red;
                _udTextBoxAddress.Refresh();
            }
            if (this._txtCardNumber.Text == null || this._txtCardNumber.Text.Trim().Equals(""))
            {
                errorProvider.SetError(_txtCardNumber, LocalizationWrapper.GetLocalizationText("MyAccount_PaymentInfo_Err_CardNum"));
                err = true;
                _txtCardNumber.BorderColor = Color.Red;
                _txtCardNumber.Refresh();
            }
            // Shows the inline error label only when at least one check failed.
            if (err)
            {
                _label_Err_Info.Visible = true;
            }
       }

        /// <summary>
        /// Fires on every mouse move over the link. It passes the stored image list, which is null
        /// unless setPopUpImg was called first.
        /// </summary>
        private void _label_Whatsthis_MouseMove(object sender, EventArgs e)
        {
            frmSecurityCodePopup frmSecurityCode = frmSecurityCodePopup.GetInstance();
            frmSecurityCode.InitListView(ref _itemList);
            // Sets the balloon tail to the bottom side before the popup is shown.
            frmSecurityCode.tailSide = UdBalloonBase.sdSide.sd_bottom;
            frmSecurityCode.Show();
        }

    }

}
