using System;
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    /// <summary>
    /// Values are codes for the adapter, not rates: 0x0014 is 20, not 1,000,000 bit/s.
    /// </summary>
    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_1M = 0x0014,      // 1 MBit/sec
        PCAN_BAUD_500K = 0x001C,    // 500 kBit/sec
        PCAN_BAUD_250K = 0x011C,    // 250 kBit/sec
        PCAN_BAUD_125K = 0x031C,    // 125 kBit/sec
        PCAN_BAUD_100K = 0x432F,    // 100 kBit/sec
        PCAN_BAUD_50K = 0x472F,     // 50 kBit/sec
        PCAN_BAUD_20K = 0x532F,     // 20 kBit/sec
        PCAN_BAUD_10K = 0x672F,     // 10 kBit/sec
        PCAN_BAUD_5K = 0x7F7F       // 5 kBit/sec
    }
        
    /// <summary>
    /// PCAN_MESSAGE_STANDARD is 0, so HasFlag(PCAN_MESSAGE_STANDARD) is always true; test frame
    /// kind by masking with PCAN_MESSAGE_EXTENDED.
    /// </summary>
    [Flags]
    public enum TPCANMessageType : byte
    {
        PCAN_MESSAGE_STANDARD = 0x00,    // The PCAN message is a CAN Standard Frame (11-bit identifier)
        PCAN_MESSAGE_RTR = 0x01,         // The PCAN message is a CAN Remote-Transfer-Request Frame
        PCAN_MESSAGE_EXTENDED = 0x02,    // The PCAN message is a CAN Extended Frame (29-bit identifier)
        PCAN_MESSAGE_STATUS = 0x80       // The PCAN message represents a PCAN status message
    }

    public enum TPCANDevice : byte
    {
        PCAN_NONE = 0x00,      // Undefined, unknown or not selected PCAN device value
        PCAN_PEAKCAN = 0x01,   // PCAN Non-Plug&Play devices. NOT USED WITHIN PCAN-Basic API
        PCAN_ISA = 0x02,	 // PCAN-ISA, PCAN-PC/104
        PCAN_DNG = 0x03,       // PCAN-Dongle
        PCAN_PCI = 0x04,       // PCAN-PCI, PCAN-cPCI, PCAN-miniPCI, PCAN-PCI Express
        PCAN_USB = 0x05,       // PCAN-USB, PCAN-USB Pro
        PCAN_PCC = 0x06,       // PCAN-PC-Card
    }

    public enum TPCANType : byte
    {
        PCAN_TYPE_ISA = 0x01,           // PCAN-ISA 82C200
        PCAN_TYPE_ISA_SJA = 0x09,       // PCAN-ISA SJA1000
        PCAN_TYPE_ISA_PHYTEC = 0x04,    // PHYTEC ISA
        PCAN_TYPE_DNG = 0x02,           // PCAN-Dongle 82C200
        PCAN_TYPE_DNG_EPP = 0x03,       // PCAN-Dongle EPP 82C200
        PCAN_TYPE_DNG_SJA = 0x05,       // PCAN-Dongle SJA1000
        PCAN_TYPE_DNG_SJA_EPP = 0x06,   // PCAN-Dongle EPP SJA1000
    }

    public enum TPCANMode : byte
    {
        PCAN_MODE_STANDARD = 0x00,
        PCAN_MODE_EXTENDED = 0x02
    }

    /// <summary>
    /// Layout must match the native struct: field order, types and sizes cannot change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCANMsg
    {
        public uint ID;             // 11/29-bit message identifier
        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;    // Type of the message
        /// <summary>
        /// Only the first LEN bytes of DATA carry payload.
        /// </summary>
        public byte LEN;                    // Data Length Code of the message (0..8)
        /// <summary>
        /// DATA must hold exactly 8 bytes; an array of another length fails to marshal.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DATA;         // Datas of the message (DATA[0]..DATA[7])
    }

    /// <summary>
    /// Full time in microseconds is micros + 1000 * (millis + millis_overflow * 2^32); e.g. millis
    /// 5, overflow 1, micros 3 gives 1000 * 4294967301 + 3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCANTimestamp
    {
        public uint millis;             // Base-value: milliseconds: 0.. 2^32-1
        public ushort millis_overflow;  // Roll-arounds of millis
        public ushort micros;           // Microseconds: 0..999
    }
}
