namespace Ralrabex.ThirdParty.Communication
{
    /// <summary>
    /// The length is passed apart from the array.
    /// </summary>
    public delegate void Event_ReceiveDummyExtraData(int nLength, byte[] buff);

    public enum HyComStatusType
    {
        COM_STATUS_DISCONNECTED = 0,
        COM_STATUS_CONNECTED = 1,
        COM_STATUS_RECEIVE = 2,
        COM_STATUS_SEND = 3,
        COM_STATUS_ERROR = 4,
    }

    /// <summary>
    /// NotApplicable is zero, so an unset reason reads as no failure.
    /// </summary>
    public enum HyCommunicationFailedReason
    {
        NotApplicable = 0,
        Timeout = 1,
        HostRefused = 2,
        Unknown = 3,
    }

    public enum HyPrintCommStep
    {
        WAIT = 0,
        REQ = 1,
        REQ_WAIT = 2,
        ERROR = 3,
        WORKEND = 4,
    }

    public enum HyPrintConnectType
    {
        PRINT_CONNECT_NONE = 0,
        PRINT_CONNECT_SERIAL = 1,
        PRINT_CONNECT_USB = 2,
        PRINT_CONNECT_WIFI = 3,
        PRINT_CONNECT_LAN = 4,
    }

    /// <summary>
    /// Values leave gaps and fall in blocks of 16: 0 to 9, 16 to 21, 32 to 41, 48 to 57 and 64 to
    /// 73. They cannot serve as a dense array index. Start and end of a step are not at a fixed
    /// distance. Load and unload pairs are adjacent (32/33), but PAUSE_START 8 pairs with PAUSE_END
    /// 53.
    /// </summary>
    internal enum HyPrintMonitorMessage
    {
        PRINT_STATUS_UNKNOWN = 0,
        PRINT_STATUS_IDLE = 1,
        PRINT_STATUS_SLEEP = 2,
        PRINT_STATUS_HEAT_ALL = 3,
        PRINT_STATUS_HEAT_EXTRUDER = 4,
        PRINT_STATUS_HEAT_BED = 5,
        PRINT_STATUS_HEAT_AUTO_LEVELING = 6,
        PRINT_STATUS_PRINTING = 7,
        PRINT_STATUS_PAUSE_START = 8,
        PRINT_STATUS_STOP_START = 9,
        PRINT_STATUS_COMPLETED = 16,
        PRINT_STATUS_NO_METERIAL = 17,
        PRINT_STATUS_ERROR_TILT = 18,
        PRINT_STATUS_ERROR_DEVICE = 19,
        PRINT_STATUS_ERROR_VERSION = 20,
        PRINT_STATUS_ERROR_SEQURITY = 21,
        PRINT_STATUS_EXT1_LOAD_START = 32,
        PRINT_STATUS_EXT1_LOAD_END = 33,
        PRINT_STATUS_EXT2_LOAD_START = 34,
        PRINT_STATUS_EXT2_LOAD_END = 35,
        PRINT_STATUS_EXT1_UNLOAD_START = 36,
        PRINT_STATUS_EXT1_UNLOAD_END = 37,
        PRINT_STATUS_EXT2_UNLOAD_START = 38,
        PRINT_STATUS_EXT2_UNLOAD_END = 39,
        PRINT_STATUS_HOME_START = 40,
        PRINT_STATUS_HOME_END = 41,
        PRINT_STATUS_PARKING_START = 48,
        PRINT_STATUS_PARKING_END = 49,
        PRINT_STATUS_AUTO_TILT_END = 50,
        PRINT_STATUS_XY_CALIBRATION_START = 51,
        PRINT_STATUS_XY_CALIBRATION_END = 52,
        PRINT_STATUS_PAUSE_END = 53,
        PRINT_STATUS_STOP_END = 54,
        PRINT_STATUS_RESUME = 55,
        PRINT_STATUS_GCODE_PAUSE_END = 56,
        PRINT_STATUS_ERROR_PAUSE_END = 57,
        PRINT_STATUS_ERROR_STOP_END = 64,
        PRINT_STATUS_MOVE_BED_START = 65,
        PRINT_STATUS_MOVE_BED_END = 66,
        PRINT_STATUS_EXT1_GEAR_START = 67,
        PRINT_STATUS_EXT1_GEAR_END = 68,
        PRINT_STATUS_EXT2_GEAR_START = 69,
        PRINT_STATUS_EXT2_GEAR_END = 70,
        PRINT_STATUS_Z_CALIBRATION_START = 71,
        PRINT_STATUS_Z_CALIBRATION_END = 72,
        PRINT_STATUS_WAIT_FOR_UPLOADING = 73,
    }

    /// <summary>
    /// NOT_CONNECTED is zero and is the default status.
    /// </summary>
    public enum HyPrintStatus
    {
        NOT_CONNECTED = 0,
        IDLE = 1,
        PAUSED = 2,
        HEATING = 3,
        AUTO_TILTING = 4,
        PRINTING = 5,
        FILAMENT_LOSTING = 6,
        WAITING = 7,
        None = 8,
        FINISHED = 9,
        PRINTED = 10,
        PAUSED_PRINTING = 11,
    }

    /// <summary>
    /// Not independent bits. 4102 is not a power of two and shares bit 2 with WRITE_PRINT_NAME, so
    /// a bitwise test for WRITE_PRINT_NAME also matches WRITE_NICK_NAME.
    /// </summary>
    public enum HyPrinterFlag
    {
        FLAG_NONE = 0,
        READ_PRINT_NAME = 1,
        WRITE_PRINT_NAME = 2,
        WRITE_NICK_NAME = 4102,
    }

    public enum HyPrintingSource
    {
        PRINT_SOURCE_HOST = 0,
        PRINT_SOURCE_DEVICE = 1,
    }

    /// <summary>
    /// Success is a member of this enum, and Empty is the zero default. Check for both before
    /// treating a value as a failure.
    /// </summary>
    public enum HySocketConnectionFailedReason
    {
        Empty = 0,
        Success = 1,
        InvalidAddress = 2,
        Timeout = 3,
    }

    /// <summary>
    /// Command byte of a packet (header byte 1). The printer answers each request with a packet of
    /// the same command; REQ_MONITORING, once started, is answered every second until stopped.
    /// </summary>
    public enum HyUSBCommand : byte
    {
        REQ_NONE = 0,
        REQ_DUMMY_MESSAGE = 1,      // reply extra: IP(4) MAC(6) [nick len(2) nick [host len(2) host]]
        REQ_FIRMWARE_VERSION = 2,   // reply P1 major, P2 sub << 16 | minor, extra: device name
        REQ_MONITORING = 3,         // P1 1 start, 0 stop; reply extra: 52-byte monitoring data
        REQ_GCODE_COMMAND = 4,      // extra: one G-code line
        REQ_FILE_UPLOAD_START = 16, // P1 total size, P2 CRC
        REQ_FILE_UPLOAD_DATA = 17,  // P1 offset, extra: data
        REQ_FILE_UPLOAD_END = 18,   // P1 total size, P2 CRC; the printer then prints the file
        REQ_PRINT_PAUSE = 32,
        REQ_PRINT_RESUME = 33,      // P1 1 after a filament loss
        REQ_PRINT_STOP = 34,
        REQ_FW_UPDATE_START = 48,   // P1 size, extra: file name
        REQ_FW_UPDATE_DATA = 49,    // P1 offset, extra: data
        REQ_FW_UPDATE_END = 50,     // P1 size
        REQ_PRINTER_NAME = 64,      // flag HyPrinterFlag, extra: the name to write
    }

    public enum HyUSBErrorCode : byte
    {
        M2ERROR_SUCCESS = 0,
        M2ERROR_CHECKSUM = 1,
        M2ERROR_UNKNOWN_COMMAND = 2,
        M2ERROR_INVALID_STATE = 3,
        M2ERROR_INVALID_DATA = 4,
    }

    /// <summary>
    /// First header byte of a packet the host sends; the printer answers with USB_PACKET_START.
    /// </summary>
    public enum HyUSBStartCode : byte
    {
        USB_START_STX = 2,
        WIFI_START_STX = 3,
    }

    public enum USB_CONTROL_CHARACTER : byte
    {
        USB_PACKET_START = 2,
    }

    public enum UsbComState
    {
        USB_COM_IDLE = 0,
        USB_COM_WAIT = 1,
        USB_COM_RECEIVED = 2,
        USB_COM_DATA_SEND_FAIL = 3,
    }

    /// <summary>
    /// UNKNOWN is zero and is the default receive state.
    /// </summary>
    public enum UsbComReceiveBuffState
    {
        USB_COM_RECEIVE_UNKNOWN = 0,
        USB_COM_RECEIVE_PACKET = 1,
        USB_COM_RECEIVE_EXTRA = 2,
    }
}
