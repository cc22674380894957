namespace urDrive.WindowsFormsControlLibrary
{
    partial class UdEditPaymentInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.udScrollBarEx1 = new urDrive.WindowsFormsControlLibrary.UdScrollBarEx();
            this._label_CardInfo = new System.Windows.Forms.Label();
            this._label_BillingInfo = new System.Windows.Forms.Label();
            this._label_CardType = new System.Windows.Forms.Label();
            this._label_CardNumber = new System.Windows.Forms.Label();
            this._label_ExprDate = new System.Windows.Forms.Label();
            this._label_SecurityCode = new System.Windows.Forms.Label();
            this._label_NameOnCard = new System.Windows.Forms.Label();
            this._label_Address = new System.Windows.Forms.Label();
            this._label_City = new System.Windows.Forms.Label();
            this._label_State = new System.Windows.Forms.Label();
            this._label_Zip = new System.Windows.Forms.Label();
            this._label_Country = new System.Windows.Forms.Label();
            this._txtCardNumber = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this._udTextBoxSecCode = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this._pictureBoxCVS = new System.Windows.Forms.PictureBox();
            this._label_Whatsthis = new System.Windows.Forms.Label();
            this._udTextBoxName = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this._udTextBoxAddress = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this._udTextBoxCity = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this._udTextBoxZip = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this.udButApply = new urDrive.WindowsFormsControlLibrary.UdButton();
            this.udButCancel = new urDrive.WindowsFormsControlLibrary.UdButton();
            this._udComboBoxMonth = new urDrive.WindowsFormsControlLibrary.UdComboBox();
            this._udComboBoxYear = new urDrive.WindowsFormsControlLibrary.UdComboBox();
            this._udComboBoxCardType = new urDrive.WindowsFormsControlLibrary.UdComboBox();
            this._udComboBoxState = new urDrive.WindowsFormsControlLibrary.UdComboBox();
            this._udComboBoxCounty = new urDrive.WindowsFormsControlLibrary.UdComboBox();
            this._label_Err_Info = new System.Windows.Forms.Label();
            this.uPanel1 = new urDrive.WindowsFormsControlLibrary.UdPanel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtCardNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxSecCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxCVS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxZip)).BeginInit();
            this.uPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkRate = 0;
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Tag = "";
            // 
            // udScrollBarEx1
            // 
            this.udScrollBarEx1.BorderColor = System.Drawing.Color.Transparent;
            this.udScrollBarEx1.LargeChange = 30;
            this.udScrollBarEx1.Location = new System.Drawing.Point(567, 0);
            this.udScrollBarEx1.Name = "udScrollBarEx1";
            this.udScrollBarEx1.Opacity = 255;
            this.udScrollBarEx1.Size = new System.Drawing.Size(16, 343);
            this.udScrollBarEx1.TabIndex = 35;
            this.udScrollBarEx1.TrackBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(31)))), ((int)(((byte)(31)))));
            // 
            // _label_CardInfo
            // 
            this._label_CardInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_CardInfo.AutoSize = true;
            this._label_CardInfo.BackColor = System.Drawing.Color.Transparent;
            this._label_CardInfo.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_CardInfo.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_CardInfo.Location = new System.Drawing.Point(-143, 24);
            this._label_CardInfo.Name = "_label_CardInfo";
            this._label_CardInfo.Size = new System.Drawing.Size(302, 18);
            this._label_CardInfo.TabIndex = 34;
            this._label_CardInfo.Text = "MyAccount_PaymentInfo_CardInfromation";
            this._label_CardInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_BillingInfo
            // 
            this._label_BillingInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_BillingInfo.AutoSize = true;
            this._label_BillingInfo.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_BillingInfo.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_BillingInfo.Location = new System.Drawing.Point(-154, 191);
            this._label_BillingInfo.Name = "_label_BillingInfo";
            this._label_BillingInfo.Size = new System.Drawing.Size(313, 18);
            this._label_BillingInfo.TabIndex = 35;
            this._label_BillingInfo.Text = "MyAccount_PaymentInfo_BillingInformation";
            this._label_BillingInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_CardType
            // 
            this._label_CardType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_CardType.AutoSize = true;
            this._label_CardType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_CardType.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_CardType.Location = new System.Drawing.Point(-49, 52);
            this._label_CardType.Name = "_label_CardType";
            this._label_CardType.Size = new System.Drawing.Size(208, 15);
            this._label_CardType.TabIndex = 36;
            this._label_CardType.Text = "MyAccount_PaymentInfo_CardType";
            this._label_CardType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_CardNumber
            // 
            this._label_CardNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_CardNumber.AutoSize = true;
            this._label_CardNumber.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_CardNumber.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_CardNumber.Location = new System.Drawing.Point(-68, 81);
            this._label_CardNumber.Name = "_label_CardNumber";
            this._label_CardNumber.Size = new System.Drawing.Size(227, 15);
            this._label_CardNumber.TabIndex = 37;
            this._label_CardNumber.Text = "MyAccount_PaymentInfo_CardNumber";
            this._label_CardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_ExprDate
            // 
            this._label_ExprDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_ExprDate.AutoSize = true;
            this._label_ExprDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_ExprDate.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_ExprDate.Location = new System.Drawing.Point(-51, 111);
            this._label_ExprDate.Name = "_label_ExprDate";
            this._label_ExprDate.Size = new System.Drawing.Size(210, 15);
            this._label_ExprDate.TabIndex = 38;
            this._label_ExprDate.Text = "MyAccount_PaymentInfo_ExpirDate";
            this._label_ExprDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_SecurityCode
            // 
            this._label_SecurityCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_SecurityCode.AutoSize = true;
            this._label_SecurityCode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_SecurityCode.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_SecurityCode.Location = new System.Drawing.Point(-72, 140);
            this._label_SecurityCode.Name = "_label_SecurityCode";
            this._label_SecurityCode.Size = new System.Drawing.Size(231, 15);
            this._label_SecurityCode.TabIndex = 39;
            this._label_SecurityCode.Text = "MyAccount_PaymentInfo_SecurityCode";
            this._label_SecurityCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_NameOnCard
            // 
            this._label_NameOnCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_NameOnCard.AutoSize = true;
            this._label_NameOnCard.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_NameOnCard.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_NameOnCard.Location = new System.Drawing.Point(-72, 219);
            this._label_NameOnCard.Name = "_label_NameOnCard";
            this._label_NameOnCard.Size = new System.Drawing.Size(231, 15);
            this._label_NameOnCard.TabIndex = 40;
            this._label_NameOnCard.Text = "MyAccount_PaymentInfo_NameOnCard";
            this._label_NameOnCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_Address
            // 
            this._label_Address.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_Address.AutoSize = true;
            this._label_Address.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_Address.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_Address.Location = new System.Drawing.Point(-44, 246);
            this._label_Address.Name = "_label_Address";
            this._label_Address.Size = new System.Drawing.Size(203, 15);
            this._label_Address.TabIndex = 41;
            this._label_Address.Text = "MyAccount_PaymentInfo_Address";
            this._label_Address.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_City
            // 
            this._label_City.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_City.AutoSize = true;
            this._label_City.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_City.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_City.Location = new System.Drawing.Point(-17, 274);
            this._label_City.Name = "_label_City";
            this._label_City.Size = new System.Drawing.Size(176, 15);
            this._label_City.TabIndex = 42;
            this._label_City.Text = "MyAccount_PaymentInfo_City";
            this._label_City.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_State
            // 
            this._label_State.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_State.AutoSize = true;
            this._label_State.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_State.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_State.Location = new System.Drawing.Point(-26, 302);
            this._label_State.Name = "_label_State";
            this._label_State.Size = new System.Drawing.Size(185, 15);
            this._label_State.TabIndex = 43;
            this._label_State.Text = "MyAccount_PaymentInfo_State";
            this._label_State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_Zip
            // 
            this._label_Zip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_Zip.AutoSize = true;
            this._label_Zip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_Zip.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_Zip.Location = new System.Drawing.Point(-13, 330);
            this._label_Zip.Name = "_label_Zip";
            this._label_Zip.Size = new System.Drawing.Size(172, 15);
            this._label_Zip.TabIndex = 44;
            this._label_Zip.Text = "MyAccount_PaymentInfo_Zip";
            this._label_Zip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _label_Country
            // 
            this._label_Country.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._label_Country.AutoSize = true;
            this._label_Country.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_Country.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._label_Country.Location = new System.Drawing.Point(-40, 357);
            this._label_Country.Name = "_label_Country";
            this._label_Country.Size = new System.Drawing.Size(199, 15);
            this._label_Country.TabIndex = 45;
            this._label_Country.Text = "MyAccount_PaymentInfo_Country";
            this._label_Country.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _txtCardNumber
            // 
            this._txtCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._txtCardNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._txtCardNumber.BorderColor = System.Drawing.Color.Black;
            this._txtCardNumber.IsSearchTextBox = false;
            this._txtCardNumber.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._txtCardNumber.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._txtCardNumber.Location = new System.Drawing.Point(218, 81);
            this._txtCardNumber.Name = "_txtCardNumber";
            this._txtCardNumber.PassworChar = '\0';
            this._txtCardNumber.ReadOnly = false;
            this._txtCardNumber.Size = new System.Drawing.Size(205, 15);
            this._txtCardNumber.TabIndex = 47;
            this._txtCardNumber.TabStop = false;
            this._txtCardNumber.UsedInComboBox = false;
            // 
            // _udTextBoxSecCode
            // 
            this._udTextBoxSecCode.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udTextBoxSecCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxSecCode.BorderColor = System.Drawing.Color.Black;
            this._udTextBoxSecCode.IsSearchTextBox = false;
            this._udTextBoxSecCode.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxSecCode.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxSecCode.Location = new System.Drawing.Point(218, 140);
            this._udTextBoxSecCode.Name = "_udTextBoxSecCode";
            this._udTextBoxSecCode.PassworChar = '\0';
            this._udTextBoxSecCode.ReadOnly = false;
            this._udTextBoxSecCode.Size = new System.Drawing.Size(100, 15);
            this._udTextBoxSecCode.TabIndex = 50;
            this._udTextBoxSecCode.TabStop = false;
            this._udTextBoxSecCode.UsedInComboBox = false;
            // 
            // _pictureBoxCVS
            // 
            this._pictureBoxCVS.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.credit_card_icon;
            this._pictureBoxCVS.Location = new System.Drawing.Point(337, 140);
            this._pictureBoxCVS.Name = "_pictureBoxCVS";
            this._pictureBoxCVS.Size = new System.Drawing.Size(23, 15);
            this._pictureBoxCVS.TabIndex = 51;
            this._pictureBoxCVS.TabStop = false;
            // 
            // _label_Whatsthis
            // 
            this._label_Whatsthis.AutoSize = true;
            this._label_Whatsthis.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_Whatsthis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(216)))), ((int)(((byte)(233)))));
            this._label_Whatsthis.Location = new System.Drawing.Point(366, 141);
            this._label_Whatsthis.Name = "_label_Whatsthis";
            this._label_Whatsthis.Size = new System.Drawing.Size(181, 14);
            this._label_Whatsthis.TabIndex = 52;
            this._label_Whatsthis.Text = "MyAccount_PaymentInfo_Whatsthis";
            this._label_Whatsthis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _udTextBoxName
            // 
            this._udTextBoxName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udTextBoxName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxName.BorderColor = System.Drawing.Color.Black;
            this._udTextBoxName.IsSearchTextBox = false;
            this._udTextBoxName.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxName.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxName.Location = new System.Drawing.Point(209, 219);
            this._udTextBoxName.Name = "_udTextBoxName";
            this._udTextBoxName.PassworChar = '\0';
            this._udTextBoxName.ReadOnly = false;
            this._udTextBoxName.Size = new System.Drawing.Size(242, 15);
            this._udTextBoxName.TabIndex = 53;
            this._udTextBoxName.TabStop = false;
            this._udTextBoxName.UsedInComboBox = false;
            // 
            // _udTextBoxAddress
            // 
            this._udTextBoxAddress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udTextBoxAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxAddress.BorderColor = System.Drawing.Color.Black;
            this._udTextBoxAddress.IsSearchTextBox = false;
            this._udTextBoxAddress.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxAddress.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxAddress.Location = new System.Drawing.Point(209, 246);
            this._udTextBoxAddress.Name = "_udTextBoxAddress";
            this._udTextBoxAddress.PassworChar = '\0';
            this._udTextBoxAddress.ReadOnly = false;
            this._udTextBoxAddress.Size = new System.Drawing.Size(242, 15);
            this._udTextBoxAddress.TabIndex = 54;
            this._udTextBoxAddress.TabStop = false;
            this._udTextBoxAddress.UsedInComboBox = false;
            // 
            // _udTextBoxCity
            // 
            this._udTextBoxCity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udTextBoxCity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxCity.BorderColor = System.Drawing.Color.Black;
            this._udTextBoxCity.IsSearchTextBox = false;
            this._udTextBoxCity.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxCity.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxCity.Location = new System.Drawing.Point(209, 274);
            this._udTextBoxCity.Name = "_udTextBoxCity";
            this._udTextBoxCity.PassworChar = '\0';
            this._udTextBoxCity.ReadOnly = false;
            this._udTextBoxCity.Size = new System.Drawing.Size(242, 15);
            this._udTextBoxCity.TabIndex = 55;
            this._udTextBoxCity.TabStop = false;
            this._udTextBoxCity.UsedInComboBox = false;
            // 
            // _udTextBoxZip
            // 
            this._udTextBoxZip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udTextBoxZip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxZip.BorderColor = System.Drawing.Color.Black;
            this._udTextBoxZip.IsSearchTextBox = false;
            this._udTextBoxZip.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxZip.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udTextBoxZip.Location = new System.Drawing.Point(209, 330);
            this._udTextBoxZip.Name = "_udTextBoxZip";
            this._udTextBoxZip.PassworChar = '\0';
            this._udTextBoxZip.ReadOnly = false;
            this._udTextBoxZip.Size = new System.Drawing.Size(242, 15);
            this._udTextBoxZip.TabIndex = 56;
            this._udTextBoxZip.TabStop = false;
            this._udTextBoxZip.UsedInComboBox = false;
            // 
            // udButApply
            // 
            this.udButApply.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Green;
            this.udButApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udButApply.ForeColor = System.Drawing.Color.White;
            this.udButApply.Location = new System.Drawing.Point(214, 413);
            this.udButApply.Name = "udButApply";
            this.udButApply.Radius = 5;
            this.udButApply.Size = new System.Drawing.Size(75, 21);
            this.udButApply.TabIndex = 59;
            this.udButApply.Text = "MyAccount_Button_Apply";
            this.udButApply.UseVisualStyleBackColor = true;
            // 
            // udButCancel
            // 
            this.udButCancel.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Silver;
            this.udButCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udButCancel.ForeColor = System.Drawing.Color.White;
            this.udButCancel.Location = new System.Drawing.Point(304, 413);
            this.udButCancel.Name = "udButCancel";
            this.udButCancel.Radius = 5;
            this.udButCancel.Size = new System.Drawing.Size(75, 21);
            this.udButCancel.TabIndex = 60;
            this.udButCancel.Text = "LOGIN_CANCEL";
            this.udButCancel.UseVisualStyleBackColor = true;
            // 
            // _udComboBoxMonth
            // 
            this._udComboBoxMonth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udComboBoxMonth.BackColor = System.Drawing.Color.Transparent;
            this._udComboBoxMonth.Font = new System.Drawing.Font("Arial", 8.25F);
            this._udComboBoxMonth.Location = new System.Drawing.Point(218, 111);
            this._udComboBoxMonth.LstDetialBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxMonth.LstDetialBackColorAlpha = 255;
            this._udComboBoxMonth.LstDetialFontColor = System.Drawing.Color.Black;
            this._udComboBoxMonth.LstDetialitemHeight = 18;
            this._udComboBoxMonth.LstDetialSelectedItemBackColor = System.Drawing.Color.Red;
            this._udComboBoxMonth.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._udComboBoxMonth.MyComboBoxTitleAlpha = 255;
            this._udComboBoxMonth.MyComboBoxTitleHeight = 18;
            this._udComboBoxMonth.Name = "_udComboBoxMonth";
            this._udComboBoxMonth.SelectedText = "";
            this._udComboBoxMonth.Size = new System.Drawing.Size(100, 17);
            this._udComboBoxMonth.TabIndex = 48;
            this._udComboBoxMonth.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxMonth.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            // 
            // _udComboBoxYear
            // 
            this._udComboBoxYear.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udComboBoxYear.BackColor = System.Drawing.Color.Transparent;
            this._udComboBoxYear.Font = new System.Drawing.Font("Arial", 8.25F);
            this._udComboBoxYear.Location = new System.Drawing.Point(332, 111);
            this._udComboBoxYear.LstDetialBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxYear.LstDetialBackColorAlpha = 255;
            this._udComboBoxYear.LstDetialFontColor = System.Drawing.Color.Black;
            this._udComboBoxYear.LstDetialitemHeight = 18;
            this._udComboBoxYear.LstDetialSelectedItemBackColor = System.Drawing.Color.Red;
            this._udComboBoxYear.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._udComboBoxYear.MyComboBoxTitleAlpha = 255;
            this._udComboBoxYear.MyComboBoxTitleHeight = 18;
            this._udComboBoxYear.Name = "_udComboBoxYear";
            this._udComboBoxYear.SelectedText = "";
            this._udComboBoxYear.Size = new System.Drawing.Size(91, 17);
            this._udComboBoxYear.TabIndex = 49;
            this._udComboBoxYear.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxYear.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            // 
            // _udComboBoxCardType
            // 
            this._udComboBoxCardType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udComboBoxCardType.BackColor = System.Drawing.Color.Transparent;
            this._udComboBoxCardType.Font = new System.Drawing.Font("Arial", 8.25F);
            this._udComboBoxCardType.Location = new System.Drawing.Point(218, 52);
            this._udComboBoxCardType.LstDetialBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxCardType.LstDetialBackColorAlpha = 255;
            this._udComboBoxCardType.LstDetialFontColor = System.Drawing.Color.Black;
            this._udComboBoxCardType.LstDetialitemHeight = 18;
            this._udComboBoxCardType.LstDetialSelectedItemBackColor = System.Drawing.Color.Red;
            this._udComboBoxCardType.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._udComboBoxCardType.MyComboBoxTitleAlpha = 255;
            this._udComboBoxCardType.MyComboBoxTitleHeight = 18;
            this._udComboBoxCardType.Name = "_udComboBoxCardType";
            this._udComboBoxCardType.SelectedText = "";
            this._udComboBoxCardType.Size = new System.Drawing.Size(205, 17);
            this._udComboBoxCardType.TabIndex = 46;
            this._udComboBoxCardType.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxCardType.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            // 
            // _udComboBoxState
            // 
            this._udComboBoxState.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udComboBoxState.BackColor = System.Drawing.Color.Transparent;
            this._udComboBoxState.Font = new System.Drawing.Font("Arial", 8.25F);
            this._udComboBoxState.Location = new System.Drawing.Point(209, 302);
            this._udComboBoxState.LstDetialBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxState.LstDetialBackColorAlpha = 255;
            this._udComboBoxState.LstDetialFontColor = System.Drawing.Color.Black;
            this._udComboBoxState.LstDetialitemHeight = 18;
            this._udComboBoxState.LstDetialSelectedItemBackColor = System.Drawing.Color.Red;
            this._udComboBoxState.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._udComboBoxState.MyComboBoxTitleAlpha = 255;
            this._udComboBoxState.MyComboBoxTitleHeight = 18;
            this._udComboBoxState.Name = "_udComboBoxState";
            this._udComboBoxState.SelectedText = "";
            this._udComboBoxState.Size = new System.Drawing.Size(242, 17);
            this._udComboBoxState.TabIndex = 57;
            this._udComboBoxState.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxState.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            // 
            // _udComboBoxCounty
            // 
            this._udComboBoxCounty.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._udComboBoxCounty.BackColor = System.Drawing.Color.Transparent;
            this._udComboBoxCounty.Font = new System.Drawing.Font("Arial", 8.25F);
            this._udComboBoxCounty.Location = new System.Drawing.Point(209, 357);
            this._udComboBoxCounty.LstDetialBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxCounty.LstDetialBackColorAlpha = 255;
            this._udComboBoxCounty.LstDetialFontColor = System.Drawing.Color.Black;
            this._udComboBoxCounty.LstDetialitemHeight = 18;
            this._udComboBoxCounty.LstDetialSelectedItemBackColor = System.Drawing.Color.Red;
            this._udComboBoxCounty.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._udComboBoxCounty.MyComboBoxTitleAlpha = 255;
            this._udComboBoxCounty.MyComboBoxTitleHeight = 18;
            this._udComboBoxCounty.Name = "_udComboBoxCounty";
            this._udComboBoxCounty.SelectedText = "";
            this._udComboBoxCounty.Size = new System.Drawing.Size(242, 17);
            this._udComboBoxCounty.TabIndex = 58;
            this._udComboBoxCounty.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            this._udComboBoxCounty.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(177)))), ((int)(((byte)(183)))));
            // 
            // _label_Err_Info
            // 
            this._label_Err_Info.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._label_Err_Info.AutoSize = true;
            this._label_Err_Info.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label_Err_Info.ForeColor = System.Drawing.Color.Red;
            this._label_Err_Info.Location = new System.Drawing.Point(-82, 8);
            this._label_Err_Info.Name = "_label_Err_Info";
            this._label_Err_Info.Size = new System.Drawing.Size(117, 14);
            this._label_Err_Info.TabIndex = 61;
            this._label_Err_Info.Text = "MyAccount_Err_Info";
            this._label_Err_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uPanel1
            // 
            this.uPanel1.Alpha = 0;
            this.uPanel1.AutoScroll = true;
            this.uPanel1.BackColor = System.Drawing.Color.Transparent;
            this.uPanel1.Controls.Add(this.label1);
            this.uPanel1.Controls.Add(this._label_Err_Info);
            this.uPanel1.Controls.Add(this._udComboBoxCounty);
            this.uPanel1.Controls.Add(this._udComboBoxState);
            this.uPanel1.Controls.Add(this._udComboBoxCardType);
            this.uPanel1.Controls.Add(this._udComboBoxYear);
            this.uPanel1.Controls.Add(this._udComboBoxMonth);
            this.uPanel1.Controls.Add(this.udButCancel);
            this.uPanel1.Controls.Add(this.udButApply);
            this.uPanel1.Controls.Add(this._udTextBoxZip);
            this.uPanel1.Controls.Add(this._udTextBoxCity);
            this.uPanel1.Controls.Add(this._udTextBoxAddress);
            this.uPanel1.Controls.Add(this._udTextBoxName);
            this.uPanel1.Controls.Add(this._label_Whatsthis);
            this.uPanel1.Controls.Add(this._pictureBoxCVS);
            this.uPanel1.Controls.Add(this._udTextBoxSecCode);
            this.uPanel1.Controls.Add(this._txtCardNumber);
            this.uPanel1.Controls.Add(this._label_Country);
            this.uPanel1.Controls.Add(this._label_Zip);
            this.uPanel1.Controls.Add(this._label_State);
            this.uPanel1.Controls.Add(this._label_City);
            this.uPanel1.Controls.Add(this._label_Address);
            this.uPanel1.Controls.Add(this._label_NameOnCard);
            this.uPanel1.Controls.Add(this._label_SecurityCode);
            this.uPanel1.Controls.Add(this._label_ExprDate);
            this.uPanel1.Controls.Add(this._label_CardNumber);
            this.uPanel1.Controls.Add(this._label_CardType);
            this.uPanel1.Controls.Add(this._label_BillingInfo);
            this.uPanel1.Controls.Add(this._label_CardInfo);
            this.uPanel1.Location = new System.Drawing.Point(0, 0);
            this.uPanel1.Name = "uPanel1";
            this.uPanel1.Size = new System.Drawing.Size(584, 343);
            this.uPanel1.TabIndex = 34;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(215, 452);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 12);
            this.label1.TabIndex = 62;
            this.label1.Text = "11111111111111111111111";
            // 
            // UdEditPaymentInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.udScrollBarEx1);
            this.Controls.Add(this.uPanel1);
            this.Name = "UdEditPaymentInfo";
            this.Size = new System.Drawing.Size(584, 345);
            this.Load += new System.EventHandler(this.UdEditPaymentInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtCardNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxSecCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxCVS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._udTextBoxZip)).EndInit();
            this.uPanel1.ResumeLayout(false);
            this.uPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.ErrorProvider errorProvider;
        private UdScrollBarEx udScrollBarEx1;
        private UdPanel uPanel1;
       
        private System.Windows.Forms.Label _label_Err_Info;
        private UdComboBox _udComboBoxCounty;
        private UdComboBox _udComboBoxState;
        private UdComboBox _udComboBoxCardType;
        private UdComboBox _udComboBoxYear;
        private UdComboBox _udComboBoxMonth;
        private UdButton udButCancel;
        private UdButton udButApply;
        private UdTextBox _udTextBoxZip;
        private UdTextBox _udTextBoxCity;
        private UdTextBox _udTextBoxAddress;
        private UdTextBox _udTextBoxName;
        private System.Windows.Forms.Label _label_Whatsthis;
        private System.Windows.Forms.PictureBox _pictureBoxCVS;
        private UdTextBox _udTextBoxSecCode;
        private UdTextBox _txtCardNumber;
        private System.Windows.Forms.Label _label_Country;
        private System.Windows.Forms.Label _label_Zip;
        private System.Windows.Forms.Label _label_State;
        private System.Windows.Forms.Label _label_City;
        private System.Windows.Forms.Label _label_Address;
        private System.Windows.Forms.Label _label_NameOnCard;
        private System.Windows.Forms.Label _label_SecurityCode;
        private System.Windows.Forms.Label _label_ExprDate;
        private System.Windows.Forms.Label _label_CardNumber;
        private System.Windows.Forms.Label _label_CardType;
        private System.Windows.Forms.Label _label_BillingInfo;
        private System.Windows.Forms.Label _label_CardInfo;
        private System.Windows.Forms.Label label1;
    }

    #endregion
}
