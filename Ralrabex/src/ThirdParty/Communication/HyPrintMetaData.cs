/*
 * Holds the live state of one print job as a connection reports it: G-code send and receive
 * counters, Z height, extruder, bed and chamber temperatures with their set points, filament use,
 * times, status flags and host identifiers. Every value is a plain settable property with no
 * checks.
 */
using System;

namespace Ralrabex.ThirdParty.Communication
{
    public class HyPrintMetaData
    {
        public HyPrintMetaData()
        {}
        
        /// <summary>
        /// Resets the counters, Z, current temperatures and filament use, and sets status to IDLE
        /// and the link to CONNECTED; chamber temperature becomes -1 rather than 0.
        /// GCodeIndex_Receive, TempExt2, the set points, times, HostId and CurrentCRC keep their
        /// values.
        /// </summary>
        public void Clear()
        {
            GCodeTotalCnt = 0;
            GCodeIndex_Send = 0;
            ZAxisValue = 0.0f;
            
            TempExt = 0.0f;
            TempBed = 0.0f;
            TempChamber = -1.0f;

            Filament1Cost = 0;
            Filament2Cost = 0;
            PrintStatus = HyPrintStatus.IDLE;
            ComStatus = HyComStatusType.COM_STATUS_CONNECTED;
        }

        public int GCodeTotalCnt { get; set; }
        public int GCodeIndex_Send  { get; set; }
        public int GCodeIndex_Receive  { get; set; }

        public float ZAxisValue  { get; set; }
        public float TempExt  { get; set; }
        public float TempExt2  { get; set; }
        public float TempBed  { get; set; }
        public float TempChamber  { get; set; }

        public float TempBedSet  { get; set; }
        public float TempExtSet  { get; set; }
        public float TempExtSet2  { get; set; }

        public double Filament1Cost { get; set; }
        public double Filament2Cost { get; set; }

        public DateTime StartedTime  { get; set; }
        public TimeSpan ElapsedTime { get; set; }
        public TimeSpan EstimatedTime  { get; set; }
        public HyPrintStatus PrintStatus  { get; set; }
        public HyComStatusType ComStatus  { get; set; }

        public UInt32 HostId { get; set; }
        public UInt32 CurrentCRC { get; set; }
    }
}
