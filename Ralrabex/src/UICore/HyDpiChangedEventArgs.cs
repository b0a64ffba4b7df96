namespace Ralrabex.UICore
{
    using System;

    /// <summary>
    /// Carries one DPI transition. ScaleFactor is CurrentDPI / OldDPI, so 96 -&gt; 144 gives 1.5
    /// and 144 -&gt; 96 gives about 0.667.
    /// </summary>
    public class HyDpiChangedEventArgs:EventArgs
    {
        private object m_Sender;
        /// <summary>
        /// Gets the sender window or element.
        /// </summary>
        public object Sender
        {
            get { return m_Sender; }
        }

        private float m_fScaleFactor;
        /// <summary>
        /// Gets the new-current DPI scale factor.
        /// </summary>
        public float ScaleFactor
        {
            get { return m_fScaleFactor; }
        }

        private int m_nOldDPI;
        /// <summary>
        /// Gets the old DPI.
        /// </summary>
        public int OldDPI
        {
            get { return m_nOldDPI; }
        }

        private int m_nCurrentDPI;
        /// <summary>
        /// Gets the current DPI.
        /// </summary>
        public int CurrentDPI
        {
            get { return m_nCurrentDPI; }
        }

        /// <summary>
        /// Leaves every field at its default: null sender, 0 scale and 0 for both DPIs.
        /// </summary>
        public HyDpiChangedEventArgs()
        {

        }

        /// <summary>
        /// The caller computes fScaleFactor. It is stored as given and not checked against the two
        /// DPIs.
        /// </summary>
        public HyDpiChangedEventArgs(object sender, float fScaleFactor, int nOldDPI, int nCurrentDPI)
        {
            m_Sender = sender;
            m_fScaleFactor = fScaleFactor;
            m_nOldDPI = nOldDPI;
            m_nCurrentDPI = nCurrentDPI;
        }
    }
}
