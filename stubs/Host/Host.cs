// Stands in for the browser's Silverlight plug-in: a 320 x 240 window that runs the app,
// shows its page and passes it keys and left clicks.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using SW = System.Windows;

static class Host
{
    [STAThread]
    static void Main()
    {
        var app = new infiniteMarioDotNet.App();
        app.Dispatcher.BeginInvoke(app.Start);

        var form = new Form { Text = "infiniteMarioDotNet", ClientSize = new Size(320, 240) };
        var screen = new Bitmap(320, 240, PixelFormat.Format32bppPArgb);
        var frame = new WriteableBitmap(320, 240);
        var timer = new Timer { Interval = 15 };
        timer.Tick += delegate
        {
            app.Dispatcher.Run(TimeSpan.FromMilliseconds(timer.Interval));
            frame.Clear();
            frame.Render(app.RootVisual, null);
            BitmapData data = screen.LockBits(new Rectangle(0, 0, 320, 240), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            Marshal.Copy(frame.Pixels, 0, data.Scan0, frame.Pixels.Length);
            screen.UnlockBits(data);
            form.Invalidate();
        };
        form.Paint += (sender, e) => e.Graphics.DrawImage(screen, 0, 0);
        Action<SW.RoutedEventArgs, bool> pass = (e, isDown) => app.Dispatcher.BeginInvoke(() => app.RootVisual?.Raise(e, isDown));
        SW.Input.Key key;
        Action<Keys, bool> passKey = (keyCode, isDown) => { if (Enum.TryParse(keyCode.ToString(), out key)) pass(new SW.Input.KeyEventArgs { Key = key }, isDown); };
        form.KeyDown += (sender, e) => passKey(e.KeyCode, true);
        form.KeyUp += (sender, e) => passKey(e.KeyCode, false);
        form.MouseDown += (sender, e) => { if (e.Button == MouseButtons.Left) pass(new SW.Input.MouseButtonEventArgs(), true); };
        timer.Start();
        Application.Run(form);
    }
}
