/*
 * Draws a speaker in code, with zero to three arcs for the volume and a cross when muted, and
 * turns wheel and click input into a new volume. Every change goes through ChangeVolume. It clamps
 * the level via Volume, stores it in the shared config and asks a parent UMp3Player to apply it.
 * Entering and leaving with the mouse only switch the drawing colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The player's volume button: a speaker with one to three waves by Volume (0 to 100). The
    /// mouse wheel turns the volume up or down by 10 and a click mutes or unmutes; the level is
    /// saved in the settings and given to the player.
    /// </summary>
    public class Mp3Player_Speaker : PictureBox
    {
        private int _nVolume = 50;
        /// <summary>
        /// The level to restore on unmute, remembered at the moment of muting.
        /// </summary>
        private int _nVolumeBeforeMute = 50;
        private bool _bHighlight = false;

        public Mp3Player_Speaker()
        {
            DoubleBuffered = true;
            Cursor = Cursors.Hand;
        }

        public int Volume
        {
            get { return _nVolume; }
            // Clamped to 0..100, so a wheel step past either end stops there: 95 + 10 gives 100,
            // and 5 - 10 gives 0.
            set { _nVolume = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        /// <summary>
        /// Redraws the speaker for the current volume, lit while the pointer is over it.
        /// </summary>
        public void UpdateSpeakerImageByVolume(bool bHighlight)
        {
            _bHighlight = bHighlight;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateSpeakerImageByVolume(true);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateSpeakerImageByVolume(false);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (_nVolume > 0)
            {
                _nVolumeBeforeMute = _nVolume;
                ChangeVolume(0);
            }
            else
            {
                // Falls back to 50 when no positive level was remembered, so unmuting always
                // brings sound back.
                ChangeVolume(_nVolumeBeforeMute > 0 ? _nVolumeBeforeMute : 50);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Every notch moves the volume by exactly 10, whatever the Delta size. A Delta of 0
            // counts as downward.
            ChangeVolume(_nVolume + (e.Delta > 0 ? 10 : -10));
        }

        private void ChangeVolume(int nVolume)
        {
            Volume = nVolume;
            // Stores the clamped value, not the requested one.
            AppCommon.DataPool.AppConfigData.MP3PlayerVolume = _nVolume;
            // The new level is pushed to playback only when the parent control is a UMp3Player.
            // Otherwise only the setting and the drawing change.
            UMp3Player player = Parent as UMp3Player;
            if (player != null)
            {
                player.UpdateMp3PlayerVolume();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int nMidY = Height / 2;
            Color color = _bHighlight ? Color.White : Color.DarkGray;
            using (Brush brush = new SolidBrush(color))
            using (Pen pen = new Pen(color, 1.5f))
            {
                g.FillPolygon(brush, new Point[] { new Point(4, nMidY - 3), new Point(8, nMidY - 3), new Point(13, nMidY - 8),
                                                    new Point(13, nMidY + 8), new Point(8, nMidY + 3), new Point(4, nMidY + 3) });
                // 1–33 draws one wave, 34–66 two and 67–100 three. At 0 no wave is drawn and the
                // cross below appears instead.
                int nWaves = _nVolume == 0 ? 0 : _nVolume <= 33 ? 1 : _nVolume <= 66 ? 2 : 3;
                for (int i = 1; i <= nWaves; i++)
                {
                    int r = 3 * i;
                    // Each arc is centred at x 12 with radius 3, 6 or 9 and spans -45 to 45
                    // degrees, so the arcs open to the right of the cone.
                    g.DrawArc(pen, 12 - r, nMidY - r, 2 * r, 2 * r, -45, 90);
                }
                if (_nVolume == 0)
                {
                    g.DrawLine(pen, 16, nMidY - 4, 24, nMidY + 4);
                    g.DrawLine(pen, 16, nMidY + 4, 24, nMidY - 4);
                }
            }
        }
    }
}
