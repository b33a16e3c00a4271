using System.Threading;
using System.Windows.Threading;

namespace SODWpfControl
{
    /// <summary>
    /// The access object the extension holds. It is created on the host's thread and keeps that
    /// thread's dispatcher, through which the window reaches the host; the window itself runs on
    /// its own STA thread with its own dispatcher.
    /// </summary>
    public class SODWpfAccess
    {
        private Dispatcher sodAccessDispatcher = null;
        private Dispatcher sodWindowDispatcher = null;
        private Thread sodWindowThread = null;
        private SODMainWindow sodMainWindow = null;

        public SODWpfAccess()
        {
            sodAccessDispatcher = Dispatcher.CurrentDispatcher;

            // The constructor waits until the window thread has its dispatcher, so Shutdown always
            // finds one.
            var dispatcherReady = new ManualResetEvent(false);
            sodWindowThread = new Thread(() =>
            {
                sodWindowDispatcher = Dispatcher.CurrentDispatcher;
                dispatcherReady.Set();

                sodMainWindow = new SODMainWindow(this, sodAccessDispatcher);
                sodMainWindow.Show();
                Dispatcher.Run();
            });
            sodWindowThread.SetApartmentState(ApartmentState.STA);
            sodWindowThread.IsBackground = true;
            sodWindowThread.Start();
            dispatcherReady.WaitOne();
        }

        /// <summary>
        /// Ends the window thread's dispatcher loop, and with it the window thread.
        /// </summary>
        public void Shutdown()
        {
            sodWindowDispatcher.InvokeShutdown();
        }
    }
}
