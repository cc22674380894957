/*
 * Shows a web page in a window filled by a single browser control, loading the page whose address
 * is assigned through Url. Closing runs in two stages: FormClosing hides the window, closes any
 * open document stream, stops navigation and detaches the browser; FormClosed then disposes the
 * browser and the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using urDrive.Components;

namespace urDrive.Components
{
    public class frmOnlineGame : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser uBrowser1;

        /// <summary>
        /// The designer container is released only on an explicit dispose, then base form cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOnlineGame));
            this.uBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // uBrowser1
            // 
            this.uBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uBrowser1.Location = new System.Drawing.Point(0, 0);
            this.uBrowser1.Name = "uBrowser1";
            this.uBrowser1.Size = new System.Drawing.Size(882, 459);
            this.uBrowser1.TabIndex = 0;
            // 
            // frmOnlineGame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 11F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(882, 459);
            this.Controls.Add(this.uBrowser1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOnlineGame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOnlineGame_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOnlineGame_FormClosed);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Starts empty, so Url reads as an empty string until a value is set.
        /// </summary>
        string _url = string.Empty;

        [System.ComponentModel.Description("To get the URL of this online game.")]
        public string Url
        {
            get
            {
                return _url;
            }
            // _url is stored before the Uri is built. An empty or relative string throws, but the
            // getter still returns it.
            set
            {
                _url = value;
                uBrowser1.Url = new System.Uri(_url);
            }
        }


        public frmOnlineGame()
        {
            InitializeComponent();
        }

        private void frmOnlineGame_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Exceptions from these steps are discarded so closing continues.
            try
            {
                // Dispose the controls before closing.
                this.Hide();
                // DocumentStream can be null when no document is loaded.
                if (null != uBrowser1.DocumentStream)
                {
                    uBrowser1.DocumentStream.Close();
                }
                // Navigation stops before the browser is taken out of the form.
                uBrowser1.Stop();
                this.Controls.Remove(uBrowser1);
            }
            catch
            {
            }
        }


        private void frmOnlineGame_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            {
                try
                {
                    // The browser is disposed here, then the form itself.
                    uBrowser1.Dispose();

                    // This reaches the Dispose(bool) override above with disposing true.
                    base.Dispose();
                }
                catch
                {
                }
            }
        }
    }
}
