using System.Collections.Generic;
using System.Data;

namespace RenreZa.app
{
    /// <summary>
    /// 全局设置与运行状态 (settings read from inf.xml by Form1, and the shared monitoring state)
    /// </summary>
    static class Cinf
    {
        public static bool isDemo;
        public static string portName;
        public static string stopBits;
        public static int baudRate;
        public static int readTimeOut;
        public static bool allowError;
        public static int ColumnsCount;
        public static int meterPD = 1;
        public static int UsbTime;
        public static int UITime;
        public static int meter_Sv = -1;
        public static string meterName;
        public static List<CMeterAttrib> meterAttibList = new List<CMeterAttrib>();
        public static int PvCount;
        // 实时跟踪表: label and reading rows as Form1.creatshowdt lays them out
        public static DataTable tracktable = new DataTable("tracktable");
        public static bool onworking;
    }
}
