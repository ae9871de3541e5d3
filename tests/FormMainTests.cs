/*
 * Tests FormMain by driving its protected handlers through reflection and checking the sounds it
 * plays and how it draws. Each test builds and shows a fresh form, and the constructor keeps the
 * startup sound for the first test. Random choices are forced by putting a PickedRandom into the
 * form's private randomGenerator field. Played waits for played.wav and then deletes it, so each
 * later check waits only for the next sound, which is compared byte for byte with an embedded
 * resource.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HAL9000.Tests
{
    // Runs with the device's stand-in on LD_LIBRARY_PATH, which writes each sound to played.wav
    // when it has played to its end.
    public class FormMainTests : IDisposable
    {
        // Answers Random.Next(min, max) with what the test picks, and keeps the bounds it was asked.
        class PickedRandom : Random
        {
            public Func<int, int, int> Pick;
            public int Min, Max;
            /// <summary>
            /// Only this overload is overridden, so any other Next overload the form calls keeps
            /// Random's own behaviour.
            /// </summary>
            public override int Next(int minValue, int maxValue)
            {
                Min = minValue;
                Max = maxValue;
                return Pick(minValue, maxValue);
            }
        }

        readonly FormMain form = new FormMain();
        readonly byte[] greeting;

        public FormMainTests()
        {
            // Clears any file left by an earlier test, so Played waits for this form's greeting
            // and not a stale sound.
            File.Delete("played.wav");
            form.Show();
            // Pumps pending messages so the form's startup work runs before Played starts waiting.
            Application.DoEvents();
            greeting = Played();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Gives null when no private instance field has that name; ResourceHelperTests uses it
        /// too.
        /// </summary>
        internal static FieldInfo Field(Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        // Waits for the sound to end while a garbage collection runs, which must leave the buffer
        // the device reads alone; null when nothing plays.
        static byte[] Played()
        {
            GC.Collect();
            // About 800 KB of short-lived arrays between two collections gives the collector
            // something to reclaim and compact while the sound is still playing.
            for (int i = 0; i < 100; i++)
                GC.KeepAlive(new byte[8000]);
            GC.Collect();
            // Polls every 50 ms, 60 times, so a sound that never arrives costs three seconds.
            for (int waited = 0; waited < 3000 && !File.Exists("played.wav"); waited += 50)
                System.Threading.Thread.Sleep(50);
            if (!File.Exists("played.wav"))
                return null;
            byte[] played = File.ReadAllBytes("played.wav");
            File.Delete("played.wav");
            return played;
        }

        static byte[] Resource(string resourceName)
        {
            MemoryStream expected = new MemoryStream();
            // A name that isn't found makes GetStream give null, so CopyTo throws here instead of
            // the test reporting a mismatch.
            ResourceHelper.GetStream(resourceName).CopyTo(expected);
            return expected.ToArray();
        }

        static void AssertPlayed(string resourceName)
        {
            Assert.Equal(Resource(resourceName), Played());
        }

        PickedRandom Pick(Func<int, int, int> pick)
        {
            PickedRandom random = new PickedRandom { Pick = pick };
            // From here on, every Next(min, max) call the form makes is answered by pick.
            Field(typeof(FormMain), "randomGenerator").SetValue(form, random);
            return random;
        }

        [Fact]
        public void StartShowsCentredImageOnBlackAndGreetsForTheHour()
        {
            // From 17:00 onward the evening greeting is expected; at 16:59 it is the operational
            // one.
            Assert.Equal(Resource(DateTime.Now.Hour >= 17 ? "HAL9000.hal_goodevening.wav" : "HAL9000.hal_operational.wav"), greeting);

            // 200 is the image's size. On a 1920×1080 screen dx is 860 and dy is 440, so (859,
            // 439) must be black and (860, 440) is the image's corner.
            int dx = (Screen.PrimaryScreen.Bounds.Width - 200) / 2;
            int dy = (Screen.PrimaryScreen.Bounds.Height - 200) / 2;
            Bitmap shot = new Bitmap(form.Width, form.Height);
            form.DrawToBitmap(shot, new Rectangle(0, 0, form.Width, form.Height));
            Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(dx - 1, dy - 1).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), shot.GetPixel(dx, dy).ToArgb());
        }

        [Fact]
        public void TapAnswersOnSixToNineOnly()
        {
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            PickedRandom random = Pick((min, max) => 6);
            onClick.Invoke(form, new object[] { EventArgs.Empty });
            // Bounds 1 and 10 mean the form asks for 1 to 9, and the answer 6 gives a reply.
            Assert.Equal(new[] { 1, 10 }, new[] { random.Min, random.Max });
            AssertPlayed("HAL9000.hal_justwhat.wav");

            Pick((min, max) => 5);
            onClick.Invoke(form, new object[] { EventArgs.Empty });
            // The answer 5 plays nothing, so Played returns null after its full wait.
            Assert.Null(Played());
        }

        [Fact]
        public void TimerEvery45SecondsPlaysAnyOfTheEightSounds()
        {
            Timer timer = (Timer)Field(typeof(FormMain), "timer").GetValue(form);
            Assert.True(timer.Enabled);
            Assert.Equal(45000, timer.Interval);

            MethodInfo onTick = typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
            // min and max - 1 are the two ends of the range, so the first and last of the sounds
            // are checked.
            Pick((min, max) => min);
            onTick.Invoke(timer, new object[] { EventArgs.Empty });
            AssertPlayed("HAL9000.hal_mindgoing.wav");

            Pick((min, max) => max - 1);
            onTick.Invoke(timer, new object[] { EventArgs.Empty });
            AssertPlayed("HAL9000.hal_disconnect.wav");
        }

        [Fact]
        public void AboutOpensDialogLaidOutAndOkClosesIt()
        {
            FormAbout about = null;
            Rectangle ok = Rectangle.Empty;
            Size client = Size.Empty;
            EventHandler idle = null;
            // The menu click returns only once the dialog has closed, so its layout is read from
            // Idle inside the dialog's own message loop, and the handler closes it by clicking OK.
            idle = (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    about = about ?? open as FormAbout;
                if (about == null)
                    return;
                // Unhooks before clicking, so later Idle events can't act on the dialog again.
                Application.Idle -= idle;
                Button buttonOk = (Button)Field(typeof(FormAbout), "buttonOk").GetValue(about);
                ok = buttonOk.Bounds;
                client = about.ClientSize;
                buttonOk.PerformClick();
            };
            Application.Idle += idle;

            form.ContextMenu.MenuItems[0].PerformClick();

            // For a client width of 300 and a button width of 75, Left must be 112; the button's
            // bottom sits 15 pixels above the client's bottom.
            Assert.Equal((client.Width - ok.Width) / 2, ok.Left);
            Assert.Equal(client.Height - ok.Height - 15, ok.Top);
            Assert.False(about.Visible);
            Assert.True(form.Visible);
        }

        [Fact]
        public void ExitClosesTheMainForm()
        {
            form.ContextMenu.MenuItems[2].PerformClick();
            Assert.True(form.IsDisposed);
        }
    }
}
