using Ralrabex.ThirdParty.Platform;

namespace Ralrabex.UICore
{
    /// <summary>
    /// The engineering settings read by the 3D view and the USB printer link: whether the frame
    /// rate is shown, and the serial baud rate.
    /// </summary>
    public class HyEngineeringSetting
    {
        private static readonly HyEngineeringSetting m_Setting = new HyEngineeringSetting();

        private HyEngineeringSetting()
        {
            FPS = false;
            BaudRate = HyValue.COMMON_COMMUNICATION_BAUDRATE;
        }

        public static HyEngineeringSetting Setting
        {
            get { return m_Setting; }
        }

        public bool FPS { get; set; }

        public int BaudRate { get; set; }
    }
}
