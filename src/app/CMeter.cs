namespace RenreZa.app
{
    /// <summary>
    /// 监测表XY坐标: a meter's address and channel
    /// </summary>
    class CMeterxy
    {
        public int Addr { get; set; }
        public int Channel { get; set; }
    }

    /// <summary>
    /// 要插入的数据: one reading for Cdata.addnv
    /// </summary>
    class Cinsert
    {
        public int Addr { get; set; }
        public string Pv { get; set; }
        public int Channel { get; set; }
        public int MeterID { get; set; }
    }

    /// <summary>
    /// 监测表属性: SV, alarm and output states and the failure counters of one meter
    /// </summary>
    class CMeterAttrib
    {
        public int Addr { get; set; }
        public int Channel { get; set; }
        public string msv { get; set; }
        public bool malm1 { get; set; }
        public bool malm2 { get; set; }
        public bool mout { get; set; }
        public int outtimes { get; set; }
        public int errortimes { get; set; }
    }

    /// <summary>
    /// 通讯提示消息; two messages with the same id are the same alarm
    /// </summary>
    class CMess
    {
        public int id { get; set; }
        public string messageTxt { get; set; }
        public System.DateTime dateTime { get; set; }

        public override bool Equals(object obj)
        {
            CMess other = obj as CMess;
            return other != null && other.id == id;
        }

        public override int GetHashCode()
        {
            return id;
        }
    }
}
