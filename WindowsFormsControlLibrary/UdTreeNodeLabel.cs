/*
 * A black text box with white text that carries a validity flag for its contents. ValidText starts
 * true and only stores what callers set; nothing in this class checks Text against it.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UdTreeNodeLabel : TextBox
    {
        private IContainer components = null;
        private bool _validtText = true;

        public UdTreeNodeLabel()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 获取当前文本内容是否有效
        /// </summary>
        public bool ValidText
        {
            get
            {
                return this._validtText;
            }
            set
            {
                this._validtText = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
