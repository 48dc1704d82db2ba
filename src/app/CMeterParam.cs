using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RenreZa.app
{
    /// <summary>
    /// 仪表参数读写: a meter type's parameter menu (Name, Register, Value), read from a meter at
    /// registers 0x00:n and written back where changed, over the port of Cinf's settings. Shared by
    /// FSet_meter and FProject.
    /// </summary>
    class CMeterParam
    {
        private Cseia myseia = new Cseia();
        private Cportinfo myPort = new Cportinfo();

        /// <summary>
        /// The menu of METERTYPE_meterId, only the given registers when registers is not null.
        /// Column Read keeps the value last read or written, so a changed Value can be found.
        /// </summary>
        public static DataTable Menu(int meterId, List<int> registers)
        {
            DataTable menu = new Cdata().bddata(string.Format("select ParaMenu_Name as Name, ParaMenu_Cmd16H as Register from METERTYPE_{0} order by id", meterId));
            for (int i = menu.Rows.Count - 1; i >= 0; i--)
            {
                if (registers != null && !registers.Contains(Convert.ToInt32(menu.Rows[i]["Register"])))
                {
                    menu.Rows.RemoveAt(i);
                }
            }
            menu.Columns["Name"].ReadOnly = menu.Columns["Register"].ReadOnly = true;
            menu.Columns.Add("Value", typeof(string));
            menu.Columns.Add("Read", typeof(string));
            return menu;
        }

        /// <summary>
        /// Reads every parameter of meter addr; a meter that does not answer gives "TO".
        /// Returns null, or the message for the user when the port cannot be used.
        /// </summary>
        public string Read(DataTable menu, int addr)
        {
            try
            {
                myPort.OpenPort();
                foreach (DataRow dr in menu.Rows)
                {
                    string value;
                    byte[] reply = Exchange(myseia.Request_Modbus(addr, Convert.ToInt32(dr["Register"]), 0), 7);
                    myseia.Response_Modbus(reply ?? new byte[] { 0xFF, 0x7E }, 7, out value);
                    dr["Value"] = dr["Read"] = value;
                }
            }
            catch (Exception er)
            {
                return er.Message;
            }
            finally
            {
                myPort.ClosePort();
            }
            return null;
        }

        /// <summary>
        /// Writes the changed values to meter addr, each checked against the meter's echo.
        /// Returns null when all are written, else the message for the user; a value that is
        /// not a 16-bit number stops it before anything is sent.
        /// </summary>
        public string Write(DataTable menu, int addr)
        {
            List<DataRow> changed = new List<DataRow>();
            foreach (DataRow dr in menu.Rows)
            {
                if (dr["Value"].ToString() == dr["Read"].ToString()) { continue; }
                short v;
                if (!short.TryParse(dr["Value"].ToString(), out v))
                {
                    return string.Format("{0}: the value must be a number from -32768 to 32767.", dr["Name"]);
                }
                changed.Add(dr);
            }
            try
            {
                myPort.OpenPort();
                foreach (DataRow dr in changed)
                {
                    byte[] request = myseia.Write_Modbus(addr, Convert.ToInt32(dr["Register"]), short.Parse(dr["Value"].ToString()));
                    byte[] reply = Exchange(request, 8);
                    if (reply == null || !reply.SequenceEqual(request))
                    {
                        return string.Format("{0}: the meter did not confirm the write.", dr["Name"]);
                    }
                    dr["Read"] = dr["Value"];
                }
            }
            catch (Exception er)
            {
                return er.Message;
            }
            finally
            {
                myPort.ClosePort();
            }
            return null;
        }

        // Sends the request and reads len bytes; null when the meter does not answer in time.
        private byte[] Exchange(byte[] request, int len)
        {
            myPort.seriaPort.Write(request, 0, request.Length);
            byte[] reply = new byte[len];
            try
            {
                for (int i = 0; i < len; i++)
                {
                    reply[i] = Convert.ToByte(myPort.seriaPort.ReadByte());
                }
            }
            catch (TimeoutException)
            {
                return null;
            }
            return reply;
        }
    }
}
