/*
 * Calls a callback repeatedly once the mouse has been idle longer than a set time. A
 * BackgroundWorker polls the time since the last activity stamp. When that time exceeds the limit,
 * the worker reports progress. The progress handler then invokes the callback with 0 on the thread
 * that started the worker, such as the UI thread when one exists. updateMouseLastMoved has an
 * event-handler signature so it can be attached to mouse events to reset the stamp.
 */
using System;
using System.Threading;
using System.ComponentModel;

namespace CalmeVan
{
    class rotateOnInactivity
    {
        private BackgroundWorker m_bw = new BackgroundWorker();
        private int m_waitUntilExecInMs = 10000;
        private long m_lastActivity = 0;
        private delegate int updateFunction( double value );
        private static updateFunction m_cbUpdateFunction = null;
        private static System.Object m_sender;

        public rotateOnInactivity(int waitUntilExecInMs, Func<double, int> callBackFct)
        {
            m_waitUntilExecInMs = waitUntilExecInMs;
            m_bw.WorkerReportsProgress = false;
            m_bw.WorkerSupportsCancellation = true;

            m_bw.DoWork += new DoWorkEventHandler(observeMouseMovement);
            m_bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            
            m_bw.WorkerReportsProgress = true;
            m_bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            m_cbUpdateFunction = new updateFunction(callBackFct.Invoke);

            m_bw.RunWorkerAsync();
        }

        public void updateMouseLastMoved(object sender, EventArgs e)
        {
            m_lastActivity = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
         }

        private void observeMouseMovement(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            m_sender = sender;

            // Stamping here gives a full waiting period before the first callback; times are
            // DateTime ticks converted to milliseconds.
            m_lastActivity = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond; 
            while( true ){

                // Each pass checks cancellation first, then idle time. With a 10000 ms limit and
                // no movement, the callbacks start after just over 10 s and repeat about every 50
                // ms until the mouse moves again.
                if ((worker.CancellationPending == true))
                {
                    e.Cancel = true;
                    break;
                }
                else if ((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - m_lastActivity) > m_waitUntilExecInMs)
                {
                    (m_sender as BackgroundWorker).ReportProgress(0);
                    Thread.Sleep(50);
                }
                else {
                   Thread.Sleep(500);           
                }
            }
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_cbUpdateFunction(0);
        }

        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        public int stop()
        {
            // Only requests cancellation; the loop sees the request on its next pass, at most
            // about 500 ms later.
            m_bw.CancelAsync();

            return 0;
        }
    }
}
