/*
 * xUnit tests of BalloonTip_tmp covering layout, hiding, icons, relayout on property changes,
 * timeout, mouse handling and empty text. TestBalloon subclasses it to call the protected WndProc
 * and OnPaint directly, which fakes mouse input and renders to a bitmap without a visible window.
 * Pump runs the message loop so that timer-driven closing can happen inside a test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using tmp.ll;
using Xunit;

public class BalloonTipTests
{
    /// <summary>
    /// The anchor point for every ShowAt; the tests expect Right to be X + 10 and Bottom to equal
    /// Y.
    /// </summary>
    const int X = 300, Y = 200;
    const string TwoLines = "First line of content\nSecond line";

    // Sends mouse messages through the form's own WndProc and paints it, as Windows would.
    class TestBalloon : BalloonTip_tmp
    {
        public void PressAt(int x, int y) { Send(0x0201, x, y); }   // WM_LBUTTONDOWN

        public void ClickAt(int x, int y) { PressAt(x, y); Send(0x0202, x, y); }   // then WM_LBUTTONUP

        void Send(int msg, int x, int y)
        {
            // lParam carries y in the high word and x in the low word; (10, 65) packs to
            // 0x0041000A.
            Message m = Message.Create(Handle, msg, IntPtr.Zero, (IntPtr)((y << 16) | x));
            WndProc(ref m);
        }

        /// <summary>
        /// Paints into an offscreen bitmap the size of the control, so a pixel can be read without
        /// relying on screen capture.
        /// </summary>
        public Color PixelAt(int x, int y)
        {
            using (var bitmap = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bitmap.GetPixel(x, y);
            }
        }

        // the close button is 16x16, r=7 from the top and the right edge
        public Point CloseButton { get { return new Point(Width - 15, 15); } }
    }

    [Fact]
    public void ShowAtShowsTheBalloonSizedToItsTextWithItsTailAtThePoint()
    {
        using (var balloon = new BalloonTip_tmp())
        {
            balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
            Assert.True(balloon.Visible);
            // The given point lands at the bottom edge, ten pixels in from the right.
            Assert.Equal(X + 10, balloon.Right);
            Assert.Equal(Y, balloon.Bottom);
            int width = balloon.Width;

            // Only the content grows here, so any width increase must come from laying the text
            // out again.
            balloon.ShowAt(X, Y, "Title", TwoLines + " and a good deal more text", BalloonTipIconType.None);
            Assert.True(balloon.Width > width);
        }
    }

    [Fact]
    public void DisappearHidesAShownBalloon()
    {
        using (var balloon = new BalloonTip_tmp())
        {
            balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
            balloon.Disappear();
            Assert.False(balloon.Visible);
        }
    }

    [Fact]
    public void IconsLoadAndMoveTheTextRightOfThem()
    {
        using (var balloon = new TestBalloon())
        {
            // Baseline width with no title and no icon, which each icon case must exceed.
            balloon.ShowAt(X, Y, null, "Content", BalloonTipIconType.None);
            int plain = balloon.Width;

            foreach (var type in new[] { BalloonTipIconType.Error, BalloonTipIconType.Question,
                                         BalloonTipIconType.Warning, BalloonTipIconType.Information })
            {
                balloon.ShowAt(X, Y, null, "Content", type);
                Assert.True(balloon.Width > plain, type.ToString());
                // Something other than the background must be drawn at (15, 15), where the icon is
                // expected to sit.
                Assert.NotEqual(balloon.ColorBackground.ToArgb(), balloon.PixelAt(15, 15).ToArgb());
            }

            balloon.ShowAt(X, Y, null, "Content", BalloonTipIconType.None);
            // Assigning a custom icon alone must switch IconType to UserDefined and widen the
            // balloon.
            balloon.UserDefinedIcon = SystemIcons.Application;
            Assert.Equal(BalloonTipIconType.UserDefined, balloon.IconType);
            Assert.True(balloon.Width > plain);
        }
    }

    [Fact]
    public void ChangingAShownBalloonLaysItOutAgainButNotAHiddenOne()
    {
        var changes = new Action<BalloonTip_tmp>[]
        {
            b => b.Content = TwoLines + " made a good deal longer",
            b => b.Title = "A title a good deal longer than the content",
            b => b.MaxContentWidth = 40,
            b => b.ShowCloseButton = false,
        };
        // Each change is tried on a shown balloon and on a hidden one.
        for (int i = 0; i < changes.Length; i++)
        {
            foreach (bool hide in new[] { false, true })
            {
                // a fresh balloon each time, so that the setter sees a new value
                using (var balloon = new BalloonTip_tmp())
                {
                    balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
                    if (hide)
                        balloon.Disappear();
                    Size before = balloon.Size;
                    changes[i](balloon);
                    // The size must differ exactly when the balloon is still shown; a hidden
                    // balloon keeps its old size.
                    Assert.True(hide == (before == balloon.Size), (hide ? "hidden" : "shown") + ", change " + i);
                }
            }
        }
    }

    [Fact]
    public void BalloonClosesByItselfAfterItsTimeoutButNotWithZero()
    {
        using (var balloon = new BalloonTip_tmp())
        {
            // 50 ms to close by itself, with up to 5 s of message pumping for the timer to fire.
            balloon.TimeoutMilliseconds = 50;
            balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
            Pump(() => !balloon.Visible, 5000);
            Assert.False(balloon.Visible);

            // A zero timeout must keep the balloon open through 500 ms of pumping.
            balloon.TimeoutMilliseconds = 0;
            balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
            Pump(() => !balloon.Visible, 500);
            Assert.True(balloon.Visible);
        }
    }

    [Fact]
    public void CloseButtonHidesTheBalloonAndABodyClickRaisesBalloonClick()
    {
        using (var balloon = new TestBalloon())
        {
            int clicks = 0;
            balloon.BalloonClick += (s, e) => clicks++;
            balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
            Assert.True(balloon.Enabled);   // Windows gives a disabled window no mouse input

            // A point near the bottom-left corner counts as the body, so it raises BalloonClick
            // and leaves the balloon open.
            balloon.ClickAt(10, balloon.Height - 15);
            Assert.Equal(1, clicks);
            Assert.True(balloon.Visible);

            Point close = balloon.CloseButton;
            Color normal = balloon.PixelAt(close.X, close.Y);
            // A button-down alone must change the close button's look without closing the balloon.
            balloon.PressAt(close.X, close.Y);
            Assert.NotEqual(normal, balloon.PixelAt(close.X, close.Y));
            // The full click closes the balloon and must not be counted as a BalloonClick.
            balloon.ClickAt(close.X, close.Y);
            Assert.False(balloon.Visible);
            Assert.Equal(1, clicks);

            balloon.ShowAt(X, Y, "Title", TwoLines, BalloonTipIconType.None);
            // With the close button turned off, the same spot becomes part of the body and raises
            // BalloonClick instead.
            balloon.ShowCloseButton = false;
            close = balloon.CloseButton;
            balloon.ClickAt(close.X, close.Y);
            Assert.True(balloon.Visible);
            Assert.Equal(2, clicks);
        }
    }

    [Fact]
    public void EmptyOrNullTitleAndEmptyContentStillLayOutAndShow()
    {
        using (var balloon = new BalloonTip_tmp())
        {
            // Both a null and an empty title must still yield a visible balloon taller than 16
            // pixels.
            foreach (string title in new[] { null, "" })
            {
                balloon.ShowAt(X, Y, title, "", BalloonTipIconType.Information);
                Assert.True(balloon.Visible);
                Assert.Equal(X + 10, balloon.Right);
                Assert.True(balloon.Height > 16);
            }
        }
    }

    /// <summary>
    /// DoEvents lets queued messages such as timer ticks run; the loop checks the condition every
    /// 10 ms and stops when it holds or the deadline passes.
    /// </summary>
    static void Pump(Func<bool> done, int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }
}
