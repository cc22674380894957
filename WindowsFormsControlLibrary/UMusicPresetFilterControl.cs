/*
 * Provides a strip of three filter buttons for albums, artists and genres, laid out left to right
 * across 153 by 20 pixels. A click on a button builds a MusicFilterModeControlEventArgs carrying
 * that button's fixed mode, raises AfterMusicFilterChanged, resets the button's status and then
 * broadcasts the same mode through the messenger given to Init. UpdateControlToActivatedStatus is
 * how outside code marks one button active. Init must run before any click for the broadcast to
 * take place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Also implements ICrossModuleMessageSender; the messenger stored by Init is the channel each
    /// click handler broadcasts on.
    /// </summary>
    public class UMusicPresetFilterControl : System.Windows.Forms.UserControl,ICrossModuleMessageSender
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UMusicPresetFilter udMusicAlbumsFilter;
        private UMusicPresetFilter udMusicArtistsFilter;
        private UMusicPresetFilter udMusicGenresFilter;

        /// <summary>
        /// Backing delegate for the event; it is null until a handler is added, which is why each
        /// click handler tests it before building arguments.
        /// </summary>
        private urDrive.Utility.MusicFilterModeEventHandler AfterMusicFilterChangedEventHandler;
        public event urDrive.Utility.MusicFilterModeEventHandler AfterMusicFilterChanged
        {
            add { AfterMusicFilterChangedEventHandler += value; }
            remove { AfterMusicFilterChangedEventHandler -= value; }
        }

        public UMusicPresetFilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until Init is called; a click before then makes NotifyColleagues throw, and
        /// the empty catch in the handler swallows the exception.
        /// </summary>
        protected urDrive.Utility.Messenger _crossModuleMessenger=null;

        public virtual void Init(urDrive.Utility.Messenger crossModuleMessenger)
        {
            _crossModuleMessenger = crossModuleMessenger;
        }


        /// <summary>
        /// Compares the given mode with each button separately, so at most one button ends up
        /// Actived; a mode other than Album, Artist or Genre leaves all three Inactived. For
        /// example, Artist gives Albums Inactived, Artists Actived and Genres Inactived.
        /// </summary>
        public void UpdateControlToActivatedStatus(urDrive.Utility.MusicFilterMode musicFilterMode)
        {
            udMusicAlbumsFilter.ControlStatus = musicFilterMode == urDrive.Utility.MusicFilterMode.Album ? ViewControlStatus.Actived : ViewControlStatus.Inactived;
            udMusicArtistsFilter.ControlStatus = musicFilterMode == urDrive.Utility.MusicFilterMode.Artist ? ViewControlStatus.Actived : ViewControlStatus.Inactived; 
            udMusicGenresFilter.ControlStatus = musicFilterMode == urDrive.Utility.MusicFilterMode.Genre ? ViewControlStatus.Actived : ViewControlStatus.Inactived; 

        }


        /// <summary>
        /// The mode sent is read from the button's ControlMode, which InitializeComponent sets to
        /// Album; it is not hard-coded here. The Artist and Genre handlers follow the same three
        /// steps.
        /// </summary>
        private void udMusicAlbumsFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (AfterMusicFilterChangedEventHandler != null)
                {
                    MusicFilterModeControlEventArgs margs = new MusicFilterModeControlEventArgs();
                    margs._MusicFilterMode = this.udMusicAlbumsFilter.ControlMode;

                    // If a subscriber throws, control jumps to the empty catch, so the status
                    // reset and the messenger broadcast below are skipped for this click.
                    AfterMusicFilterChangedEventHandler(margs);
                }

                udMusicAlbumsFilter.ControlStatus = ViewControlStatus.Inactived;

                // The mode is broadcast even when the event has no subscriber, so listeners on the
                // messenger are informed independently of AfterMusicFilterChanged.
                _crossModuleMessenger.NotifyColleagues("MY_MUSIC_PRESET_FILTER_CHANGED", udMusicAlbumsFilter.ControlMode);
            }
            catch
            {
                
            }

        }

        private void udMusicArtistsFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (AfterMusicFilterChangedEventHandler != null)
                {
                    MusicFilterModeControlEventArgs margs = new MusicFilterModeControlEventArgs();
                    margs._MusicFilterMode = this.udMusicArtistsFilter.ControlMode;

                    AfterMusicFilterChangedEventHandler(margs);
                }
                

                udMusicArtistsFilter.ControlStatus =ViewControlStatus.Inactived ;

                _crossModuleMessenger.NotifyColleagues("MY_MUSIC_PRESET_FILTER_CHANGED", udMusicArtistsFilter.ControlMode);
            }
            catch
            {
            }
        }

        private void udMusicGenresFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (AfterMusicFilterChangedEventHandler != null)
                {
                    MusicFilterModeControlEventArgs margs = new MusicFilterModeControlEventArgs();
                    margs._MusicFilterMode = udMusicGenresFilter.ControlMode;

                    AfterMusicFilterChangedEventHandler(margs);
                }

                udMusicGenresFilter.ControlStatus = ViewControlStatus.Inactived;

                _crossModuleMessenger.NotifyColleagues("MY_MUSIC_PRESET_FILTER_CHANGED", udMusicGenresFilter.ControlMode);
            }
            catch
            {
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.udMusicGenresFilter = new UMusicPresetFilter();
            this.udMusicArtistsFilter = new UMusicPresetFilter();
            this.udMusicAlbumsFilter = new UMusicPresetFilter();
            ((System.ComponentModel.ISupportInitialize)(this.udMusicGenresFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMusicArtistsFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMusicAlbumsFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // udMusicGenresFilter
            // 
            this.udMusicGenresFilter.BackColor = System.Drawing.Color.Transparent;
            this.udMusicGenresFilter.ControlStatus = ViewControlStatus.Inactived;
            this.udMusicGenresFilter.ControlMode = urDrive.Utility.MusicFilterMode.Genre;
            this.udMusicGenresFilter.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.category_btn_genres_inactivated;
            this.udMusicGenresFilter.Location = new System.Drawing.Point(101, 0);
            this.udMusicGenresFilter.Name = "udMusicGenresFilter";
            this.udMusicGenresFilter.Size = new System.Drawing.Size(52, 20);
            this.udMusicGenresFilter.TabIndex = 2;
            this.udMusicGenresFilter.TabStop = false;
            this.udMusicGenresFilter.Click += new System.EventHandler(this.udMusicGenresFilter_Click);
            // 
            // udMusicArtistsFilter
            // 
            this.udMusicArtistsFilter.BackColor = System.Drawing.Color.Transparent;
            this.udMusicArtistsFilter.ControlStatus = ViewControlStatus.Inactived;
            this.udMusicArtistsFilter.ControlMode = urDrive.Utility.MusicFilterMode.Artist;
            this.udMusicArtistsFilter.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.category_btn_artists_inactivated;
            this.udMusicArtistsFilter.Location = new System.Drawing.Point(54, 0);
            this.udMusicArtistsFilter.Name = "udMusicArtistsFilter";
            this.udMusicArtistsFilter.Size = new System.Drawing.Size(47, 20);
            this.udMusicArtistsFilter.TabIndex = 1;
            this.udMusicArtistsFilter.TabStop = false;
            this.udMusicArtistsFilter.Click += new System.EventHandler(this.udMusicArtistsFilter_Click);
            // 
            // udMusicAlbumsFilter
            // 
            this.udMusicAlbumsFilter.BackColor = System.Drawing.Color.Transparent;
            this.udMusicAlbumsFilter.ControlStatus = ViewControlStatus.Inactived;
            this.udMusicAlbumsFilter.ControlMode = urDrive.Utility.MusicFilterMode.Album;
            this.udMusicAlbumsFilter.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.category_btn_albums_inactivated;
            this.udMusicAlbumsFilter.Location = new System.Drawing.Point(0, 0);
            this.udMusicAlbumsFilter.Name = "udMusicAlbumsFilter";
            this.udMusicAlbumsFilter.Size = new System.Drawing.Size(54, 20);
            this.udMusicAlbumsFilter.TabIndex = 0;
            this.udMusicAlbumsFilter.TabStop = false;
            this.udMusicAlbumsFilter.Click += new System.EventHandler(this.udMusicAlbumsFilter_Click);
            // 
            // UMusicPresetFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.udMusicGenresFilter);
            this.Controls.Add(this.udMusicArtistsFilter);
            this.Controls.Add(this.udMusicAlbumsFilter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UMusicPresetFilterControl";
            this.Size = new System.Drawing.Size(153, 20);
            ((System.ComponentModel.ISupportInitialize)(this.udMusicGenresFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMusicArtistsFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMusicAlbumsFilter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }


}
