using System;
using System.Threading;
using System.Windows.Forms;

namespace I2PTalk.Tests
{
    /// <summary>
    /// A thread with a message loop, as the program's own UI thread, on which forms are made and
    /// the program's awaits come back.
    /// </summary>
    public class UiThread
    {
        private Control control;

        public UiThread()
        {
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                this.control = new Control();
                this.control.CreateControl();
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
    }
}
