using System.Data;
using System.Xml;

namespace RenreZa.app
{
    /// <summary>
    /// 配置文件操作: settings in inf.xml, meter list in MeterList.xml
    /// </summary>
    class Cxml
    {
        public string getvlu(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load("inf.xml");
            return doc.DocumentElement[name].InnerText;
        }

        /// <summary>
        /// Writes one setting back into inf.xml.
        /// </summary>
        public void setvlu(string name, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load("inf.xml");
            doc.DocumentElement[name].InnerText = value;
            doc.Save("inf.xml");
        }

        /// <summary>
        /// Reads the meter list (address, channel, name) into a table.
        /// </summary>
        public static DataTable Xml2Dt(string file)
        {
            DataSet ds = new DataSet("MeterList");
            DataTable dt = ds.Tables.Add("Meter");
            dt.Columns.Add("address", typeof(int));
            dt.Columns.Add("channel", typeof(int));
            dt.Columns.Add("name", typeof(string));
            ds.ReadXml(file, XmlReadMode.IgnoreSchema);
            return dt;
        }
    }
}
