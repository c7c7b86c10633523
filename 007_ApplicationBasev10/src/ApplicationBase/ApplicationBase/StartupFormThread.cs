/*
 * Shows a startup window as a modal dialog on its own thread, and lets another thread close it by
 * running Close on that window's thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace ApplicationBase
{
    class StartupFormThread
    {
        private delegate void CloseHandler();

        public Form _StartupForm;
        public Thread StartupThread;

        private void StartupThreadProc()
        {
            _StartupForm.ShowDialog();
        }

        public StartupFormThread(AssemblyName an)
        {
            _StartupForm = new StartupWindow(an);
            StartupThread = new System.Threading.Thread(StartupThreadProc);
            StartupThread.Start();
        }

        public void CloseStartUpForm()
        {
            try
            {
                // Invoke needs the window handle, so this polls every 10 ms until the handle
                // exists, or stops waiting if the dialog thread has already ended.
                while (!_StartupForm.IsHandleCreated && StartupThread.IsAlive)
                    Thread.Sleep(10);
                _StartupForm.Invoke(new CloseHandler(_StartupForm.Close));
            }
            catch (Exception)
            {
            }
        }
    }
}
