using System;
using System.Threading;
using System.Windows.Forms;

namespace I2PTalk.Tests
{
    /// <summary>
    /// A thread with a message loop, as the program's own UI thread, on which forms are made and
    /// the program's awaits come back. Mono sends those awaits to the first such thread, so all
    /// programs of the tests share one.
    /// </summary>
    public class UiThread
    {
        public static readonly UiThread Shared = new UiThread();

        private Control control;

        private UiThread()
        {
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                this.control = new Control();
                IntPtr handle = this.control.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
        }

        public T Invoke<T>(Func<T> function)
        {
            return (T)this.control.Invoke(function);
        }

        public void Invoke(Action action)
        {
            this.control.Invoke(action);
        }

        /// <summary>
        /// For what opens a modal dialog, which returns only when the dialog closes.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.control.BeginInvoke(action);
        }
    }
}
