/*
 * Reads up to three command-line arguments (title, content, icon name), using defaults for any
 * that are absent, then runs a form whose button shows a balloon at the button's centre on each
 * click. The icon name is matched ignoring case, and Enum.Parse throws on a name that is not a
 * BalloonTipIconType member.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using tmp.ll;

// The host's part: one window with one button; a click shows a balloon that points at the button.
// Example.exe [title] [content] [None|Error|Question|Warning|Information]
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string title = args.Length > 0 ? args[0] : "tmp.ll";
        string content = args.Length > 1 ? args[1] : "Hello from the balloon.";
        BalloonTipIconType icon = args.Length > 2
            ? (BalloonTipIconType)Enum.Parse(typeof(BalloonTipIconType), args[2], true)
            : BalloonTipIconType.Information;

        var form = new Form { Text = "Balloon example", ClientSize = new Size(320, 200) };
        var button = new Button { Text = "Show balloon", Location = new Point(110, 120), Size = new Size(100, 30) };
        // Created on the first click and then reused, so the BalloonClick handler is attached only
        // once.
        BalloonTip_tmp balloon = null;
        button.Click += (sender, e) =>
        {
            if (balloon == null)
            {
                balloon = new BalloonTip_tmp();
                balloon.BalloonClick += (s, ev) => Console.WriteLine("Balloon clicked");
            }
            // PointToScreen turns the button-relative centre into screen coordinates; a 100x30
            // button gives (50, 15) before the conversion.
            Point centre = button.PointToScreen(new Point(button.Width / 2, button.Height / 2));
            balloon.ShowAt(centre.X, centre.Y, title, content, icon);
        };
        form.Controls.Add(button);
        Application.Run(form);
    }
}
