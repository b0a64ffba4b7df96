using System.ComponentModel;
using System.IO;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Hands the progress of a file being read to its listener: how far the reader stands out of
    /// the file's length, with the worker the read runs on.
    /// </summary>
    public class DeliveryUtil
    {
        private readonly BackgroundWorker m_Worker;
        private readonly BinaryReader m_Reader;
        private readonly long m_TotalLength;
        private readonly OnFilePointChangeEvent m_Event;

        public DeliveryUtil(BackgroundWorker oWorker, BinaryReader oReader, long nTotalLength, OnFilePointChangeEvent oEvent)
        {
            m_Worker = oWorker;
            m_Reader = oReader;
            m_TotalLength = nTotalLength;
            m_Event = oEvent;
        }

        public void DeliveryFilePointEvent()
        {
            if (m_Event != null)
                m_Event(m_Worker, m_TotalLength, m_Reader.BaseStream.Position);
        }
    }
}
