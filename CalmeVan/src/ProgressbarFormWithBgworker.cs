using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class ProgressbarFormWithBgworker : Form
    {
        private Func<int> m_work;
        private int m_executionRes;
        private Exception m_error;

        /// <summary>
        /// Runs the work in a background worker and shows this form modal until the work has ended,
        /// so the caller can read getExecutionRes right after the constructor.
        /// </summary>
        public ProgressbarFormWithBgworker(string _title, string _text, Func<int> _work)
        {
            InitializeComponent();

            Text = _title;
            label_text.Text = _text;
            m_work = _work;

            ShowDialog();
            // An exception of the work is passed on to the caller, as if the work had run there.
            if (m_error != null)
            {
                throw m_error;
            }
        }

        /// <summary>
        /// Returns what the work returned.
        /// </summary>
        public int getExecutionRes()
        {
            return m_executionRes;
        }

        private void ProgressbarFormWithBgworker_Shown(object sender, EventArgs e)
        {
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = m_work();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                m_error = e.Error;
            }
            else
            {
                m_executionRes = (int)e.Result;
            }
            Close();
        }
    }
}
