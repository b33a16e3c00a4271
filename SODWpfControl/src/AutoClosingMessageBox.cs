using System;
using System.Windows.Threading;

namespace SODWpfControl
{
    /// <summary>
    /// A message that closes itself after the timeout, or earlier when it is clicked.
    /// </summary>
    public static class AutoClosingMessageBox
    {
        public static void Show(string text, string caption, int timeout)
        {
            var message = new TransparentMessage(text, caption);
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(timeout) };
            timer.Tick += (object sender, EventArgs e) => message.Close();
            // Stopping on Closed keeps the timer from closing the window a second time.
            message.Closed += (object sender, EventArgs e) => timer.Stop();
            message.Show();
            timer.Start();
        }
    }
}
