using System;

namespace MT2503
{
    /// <summary>
    /// Arguments of the Switch_* methods: 1 turns a property on, 0 off; any other value leaves it.
    /// </summary>
    public enum Enum_FunEnable
    {
        FUN_DISABLE = 0,
        FUN_ENABLE = 1
    }

    /// <summary>
    /// One recommended minimum sentence ($GNRMC), base zone (UTC) and local zone.
    /// </summary>
    public struct GNSS_RMC
    {
        public char RMC_valid;
        public int RMC_hh_BaseZone, RMC_min_BaseZone, RMC_sec_BaseZone;
        public int RMC_min_LocalZone, RMC_sec_LocalZone, RMC_hh_DiffZone;
        public int RMC_yy_BaseZone, RMC_mm_BaseZone, RMC_dd_BaseZone;
        public int RMC_yy_LocalZone, RMC_mm_LocalZone, RMC_dd_LocalZone;
        public float RMC_latitude, RMC_latitude_ss, RMC_latitude_CAL;
        public int RMC_latitude_dd, RMC_latitude_mm;
        public char RMC_latitude_ns;
        public float RMC_longitude, RMC_longitude_ss, RMC_longitude_CAL;
        public int RMC_longitude_dd, RMC_longitude_mm;
        public char RMC_longitude_ew;
        public float RMC_speed_knots, RMC_heading_true;
    }

    /// <summary>
    /// One fix data sentence ($GNGGA).
    /// </summary>
    public struct GNSS_GGA
    {
        public char Quality_Indicator;
        public int Hours, Minutes, Seconds, Local_Hours, Local_Minutes, Global_Hours;
        public float Latitude_Decimal, Latitude, Latitude_Second;
        public int Latitude_Degree, Latitude_Minute;
        public char North_South;
        public float Longitude_Decimal, Longitude, Longitude_Second;
        public int Longitude_Degree, Longitude_Minute;
        public char East_West;
        public int Satellites_Used;
        public float HDOP, Altitude, Geoidal_Separation;
    }

    /// <summary>
    /// The active satellites of all three systems: GPS ($GPGSA), GLONASS (GL_) and BeiDou (BD_).
    /// An unused satellite slot holds -1.
    /// </summary>
    public unsafe struct GPS_GLONASS_BEIDOU_GSA
    {
        public int Mode_M, GL_Mode_M, BD_Mode_M;
        public char Mode_L, GL_Mode_L, BD_Mode_L;
        public fixed int ucSV[50];
        public fixed int GL_ucSV[50];
        public fixed int BD_ucSV[50];
        public fixed float PDOP_HDOP_VDOP[3];
        public fixed float GL_PDOP_HDOP_VDOP[3];
        public fixed float BD_PDOP_HDOP_VDOP[3];
    }

    /// <summary>
    /// One satellite in view, as a GSV sentence reports it; -1 for an empty field.
    /// </summary>
    public struct GNSS_SATES_INFO
    {
        public int PRN, Elevation, Azimuth, SignalToNoise;
    }

    /// <summary>
    /// The satellites in view of all three systems. Each array holds SATES_MAX entries: a GSV
    /// message number is one digit and carries four satellites, so index 9 * 4 - 1 is the last.
    /// </summary>
    public unsafe struct GPS_GLONASS_BEIDOU_GSV
    {
        public const int SATES_MAX = 36;
        public int Total_GPGSV_Satellites, Total_GLGSV_Satellites, Total_BDGSV_Satellites;
        public GNSS_SATES_INFO* GpsSatesInfo;
        public GNSS_SATES_INFO* GlSatesInfo;
        public GNSS_SATES_INFO* BdSatesInfo;
    }

    /// <summary>
    /// Module state kept across sentences. MT2503_UTC_TIME_ZONE and GMT_Reference hold the zone
    /// offset plus 12, so 12 is UTC.
    /// </summary>
    public struct MT2503_CFG
    {
        public bool GPS_Tick;
        public int MT2503_DIFF_DAY, GPS_RawTime, MT2503_UTC_TIME_ZONE, GMT_Reference, Utc;
        public int IsPositioned, PositionLostCount, IsFixed;
        public int DfsGPS3D, DfsGL3D, DfsBD3D;
    }
}
