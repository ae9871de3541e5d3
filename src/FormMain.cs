/*
 * Runs a full-screen display that shows an embedded image and plays embedded sounds. Load reads
 * the screen size, centers the image, plays a greeting and hides the shell bars. After that, timer
 * ticks play random sounds and taps sometimes play one. Load must run before Click or Tick,
 * because it creates the random generator and sets the screen size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;

namespace HAL9000
{
    public partial class FormMain : Form
    {
        private const int maxSounds = 8;
        /// <summary>
        /// Seconds between timer sounds; InitializeComponent multiplies this by 1000, giving a
        /// 45000 ms interval.
        /// </summary>
        private const int defaultMaxDelay = 45;

        // Sounds files.
        const string hal_operational_wav = "HAL9000.hal_operational.wav";
        const string hal_goodevening_wav = "HAL9000.hal_goodevening.wav";
        const string hal_justwhat_wav = "HAL9000.hal_justwhat.wav";
        /// <summary>
        /// timer_Tick picks an index from 0 to 7 and passes it to playHalSound(int).
        /// </summary>
        string[] soundNames = {
                                  "HAL9000.hal_mindgoing.wav",
                                  "HAL9000.hal_goingwell.wav",
                                  "HAL9000.hal_daisy.wav",
                                  "HAL9000.hal_tracking.wav",
                                  "HAL9000.hal_9000series.wav",
                                  "HAL9000.hal_cantdothat.wav",
                                  "HAL9000.hal_fault.wav",
                                  "HAL9000.hal_disconnect.wav",
                              };

        // Helper classes.
        Random randomGenerator = null;

        // State.
        Bitmap hal9000 = null;
        /// <summary>
        /// Image offset set in Load so the bitmap is centered; it stays 0 if the image failed to
        /// load.
        /// </summary>
        int dx = 0;
        int dy = 0;
        /// <summary>
        /// These defaults hold only until Load reads the primary screen bounds.
        /// </summary>
        int sw = 240;
        int sh = 320;

        private const uint SHFS_HIDETASKBAR = 0x0002;
        private const uint SHFS_HIDESIPBUTTON = 0x0008;
        private const uint SHFS_HIDESTARTICON = 0x0020;
        
        private void FormMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draw the background image.
            if ( hal9000 != null )
            {
                e.Graphics.DrawImage( hal9000, dx, dy );
            }
        }

        private void FormMain_Click(object sender, EventArgs e)
        {
            // Next(1, 10) gives 1 to 9, so 6 through 9 play the sound, four chances in nine.
            int ii = randomGenerator.Next( 1, 10 );
            if ( ii > 5 )
            {
                playHalSound( hal_justwhat_wav );
            }
        }

		private void FormMain_Load(object sender, EventArgs e)
		{
			// save the screen dimensions
			this.sw = Screen.PrimaryScreen.Bounds.Width;
			this.sh = Screen.PrimaryScreen.Bounds.Height;

			// seed the random number generator
			this.randomGenerator = new Random();


			hal9000 = ResourceHelper.GetBitmap2( "HAL9000.hal9000.png" );
			if ( hal9000 != null )
			{
				// For example, a 240-wide screen and a 200-wide image give dx = 20.
				this.dx = ( this.sw - hal9000.Width ) / 2;
				this.dy = ( this.sh - hal9000.Height ) / 2;
			}

			// Hours 17 to 23 get the evening greeting; all other hours get the operational one.
			if ( DateTime.Now.Hour > 16 )
			{
				playHalSound( hal_goodevening_wav );
			}
			else
			{
				playHalSound( hal_operational_wav );
			}

			makeFullScreen();
		}

        private int playHalSound( string resourceName )
        {
            // Disposing the stream after PlaySound returns does no harm, because PlaySound first
            // copies the bytes into its own array.
            using ( Stream stream = ResourceHelper.GetStream( resourceName ) )
            {
                return SoundHelper.PlaySound( stream );
            }
        }

        private int playHalSound( int index )
        {
            return playHalSound( soundNames[index] );
        }

        private void makeFullScreen()
        {
            // Taking mouse capture briefly lets GetCapture return this form's native window
            // handle.
            this.Capture = true;
            IntPtr hwnd = GetCapture();
            this.Capture = false;

            // Set the window to be a SP full screen window.
            SHFullScreen( hwnd, SHFS_HIDETASKBAR | SHFS_HIDESIPBUTTON | SHFS_HIDESTARTICON );
            // Places the window at the origin with the screen size saved in Load, so it covers the
            // whole screen.
            MoveWindow( hwnd, 0, 0, this.sw, this.sh, true );
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
            formAbout.Dispose();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The upper bound is exclusive, so 7 + 1 = 8 gives indices 0 to 7.
            playHalSound( randomGenerator.Next(
                                               soundNames.GetLowerBound(0),
                                               soundNames.GetUpperBound( 0 ) + 1 ) );
        }
    }
}
