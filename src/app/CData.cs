/*
 * Wraps the Jet OLE DB access used by the program: a settings database with meter parameter tables
 * and user accounts, and record databases that hold readings and a message log. Readings are
 * spread over eight files recordN.mdb, chosen by Addr % 8, each with tables cha0 to cha7 chosen by
 * Channel % 8. The log lives in recordCache.mdb beside them. Every method opens its own connection
 * in a using block, and cn and cmd are instance fields overwritten by each call. Passwords are
 * checked against either an unsalted MD5 entry or a salted PBKDF2 entry, and saved in the salted
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security.Cryptography;
namespace RenreZa.app
{
    //类似于java中dao数据访问层的概念，对数据库的访问，多以方法的形式封装，统一管理，方便调用和修改
    class Cdata
    {
        string Yginf;
        string Ygdata;
        OleDbConnection cn;
        OleDbCommand cmd;
        public Cdata()
        {
            Yginf = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=CJCommun.dat;Jet OLEDB:Database Password=<db-password>";
            // Ygdata is a path prefix that the record methods complete with a suffix and .mdb.
            // Appending "3.mdb" gives data\record3.mdb, and appending "Cache.mdb" gives
            // data\recordCache.mdb.
            Ygdata = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=data\\record";
        }

        // 读取另一文件夹的记录数据库 (the record databases restored into bakout)
        public Cdata(string folder) : this()
        {
            // Keeps the settings connection set by the default constructor and only moves the
            // record files, so folder\record3.mdb and its siblings are used instead.
            Ygdata = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.IO.Path.Combine(folder, "record");
        }

        /// <summary>
        /// Reads ParaMenu_Cmd16H from every row with ParamType above 0 in the METERTYPE_ table
        /// named by id, converting each value to int. An empty list means there was no such row.
        /// </summary>
        public void GetSvAdd(int id, out List<int> oSvList)
        {
            oSvList = new List<int>();
            using (cn = new OleDbConnection(Yginf))
            {
                cmd = new OleDbCommand(string.Format("select  ParaMenu_Cmd16H from METERTYPE_{0} where ParamType>0", id), cn);
                cn.Open();
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {//指向下一行
                    oSvList.Add(Convert.ToInt32(dr[0]));
                }
            }
        }
        public DataTable bddata(string sql)
        {
            DataTable dt = new DataTable("fill");
            using (cn = new OleDbConnection(Yginf))
            {
                cmd = new OleDbCommand(sql, cn);
                OleDbDataAdapter a = new OleDbDataAdapter(cmd);
                // Fill opens and closes the connection itself, which is why no Open call is made
                // here. The returned table is named "fill".
                a.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Writes each reading into its record file and channel table. For example, Addr 11 with
        /// Channel 3 goes to record3.mdb, table cha3. The list is split into eight groups by Addr %
        /// 8 so each file is opened once.
        /// </summary>
        public void addnv(List<Cinsert> intable)
        {
            IEnumerable<Cinsert> q;
            string SqlInsert;
            for (int i = 0; i < 8; i++)
            {

                q = intable.Where(_ => _.Addr % 8 == i);
                // An error in one file is swallowed and drops the rest of that group, while the
                // remaining files are still written.
                try
                {
                    if (q.Count() > 0)
                    {
                        using (cn = new OleDbConnection(Ygdata + i.ToString() + ".mdb"))
                        {

                            cn.Open();
                            foreach (var I in q)
                            {
                                SqlInsert = "insert into cha" + (I.Channel % 8).ToString() + " (pv,addr,channel,MeterId) values(@pv,@addr,@channel,@MeterId)";
                                cmd = new OleDbCommand(SqlInsert, cn);
                                // OleDb binds parameters by position, so they are added in the
                                // order of the placeholders in the statement.
                                cmd.Parameters.Add(new OleDbParameter("@pv", I.Pv));
                                cmd.Parameters.Add(new OleDbParameter("@addr", I.Addr));
                                cmd.Parameters.Add(new OleDbParameter("@channel", I.Channel));
                                cmd.Parameters.Add(new OleDbParameter("@MeterId", I.MeterID));

                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// For each address and channel in addlist, collects the rows of the given meter type
        /// between the two date strings into one table. Rows are ordered by id only within each
        /// query, so the result is grouped by file 0 to 7 and then by the order of addlist.
        /// </summary>
        public DataTable searchdate(string date1, string date2, List<CMeterxy> addlist, int meterID)
        {
            DataTable dt1 = new DataTable();
            IEnumerable<CMeterxy> from;
            string strdatasearch;
            for (int i = 0; i < 8; i++)
            {

                from = addlist.Where(_ => _.Addr % 8 == i);
                if (from.Any())
                {
                    using (cn = new OleDbConnection(Ygdata + i.ToString() + ".mdb"))
                    {
                        cn.Open();
                        foreach (var item in from)
                        {
                            strdatasearch = "select * from cha" + (item.Channel % 8).ToString() + " where channel=@channel  and addr=@addr and pvdate>=@date1 and pvdate<=@date2 and MeterId=@MeterId order by id ";
                            cmd = new OleDbCommand(strdatasearch, cn);
                            cmd.Parameters.Add(new OleDbParameter("@channel", item.Channel));
                            cmd.Parameters.Add(new OleDbParameter("@addr", item.Addr));
                            cmd.Parameters.Add(new OleDbParameter("@date1", date1));
                            cmd.Parameters.Add(new OleDbParameter("@date2", date2));
                            // The name differs in case from the placeholder, which has no effect
                            // because binding is positional.
                            cmd.Parameters.Add(new OleDbParameter("@meterID", meterID));
                            OleDbDataAdapter a = new OleDbDataAdapter(cmd);
                            a.Fill(dt1);
                        }
                    }
                }
            }

            return dt1;
        }

        /// <summary>
        /// Returns row counts: a single entry for the log table when dbname is "Cache", otherwise
        /// eight counts for cha0 to cha7 of the file with that suffix.
        /// </summary>
        public List<int> recoders(string dbname)
        {
            List<int> recodnub = new List<int>();
            if (dbname == "Cache")
            {
                using (cn = new OleDbConnection(Ygdata + "Cache.mdb"))
                {
                    cn.Open();
                    cmd = new OleDbCommand("select count(id) from [log]", cn);
                    recodnub.Add(int.Parse(cmd.ExecuteScalar().ToString()));
                }
                return recodnub;
            }
            using (cn = new OleDbConnection(Ygdata + dbname + ".mdb"))
            {
                cn.Open();
                for (int i = 0; i < 8; i++)
                {
                    cmd = new OleDbCommand("select count(id) from cha" + i.ToString(), cn);
                    recodnub.Add(int.Parse(cmd.ExecuteScalar().ToString()));
                }
            }
            return recodnub;
        }

        /// <summary>
        /// dtname has the form "file:table", so "3:5" empties cha5 of record3.mdb. A file part of
        /// "8" empties the whole log table and ignores the rest. A table part that is not a number
        /// makes int.Parse throw before anything is deleted.
        /// </summary>
        public void cleartable(string dtname)
        {
            string[] dtname1 = dtname.Split(':');
            if (dtname1[0] == "8")
            {
                using (cn = new OleDbConnection(Ygdata + "Cache.mdb"))
                {
                    cn.Open();
                    cmd = new OleDbCommand("delete * from [log]", cn);
                    cmd.ExecuteNonQuery();
                }
            }
            else
            {
                using (cn = new OleDbConnection(Ygdata + dtname1[0] + ".mdb"))
                {
                    cn.Open();
                    cmd = new OleDbCommand("delete * from  cha" + int.Parse(dtname1[1]).ToString(), cn);
                    cmd.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Inserts every row of lsrt whose state is Added, binding its Message column as a VarChar
        /// of size 100. Update opens the connection itself, and any error is swallowed.
        /// </summary>
        public void insertlog(DataTable lsrt)
        {
            try
            {
                using (cn = new OleDbConnection(Ygdata + "Cache.mdb"))
                {
                    cmd = new OleDbCommand("insert  into [log] (Message) values(@Message)", cn);
                    cmd.Parameters.Add(new OleDbParameter("@Message", OleDbType.VarChar, 100, "Message"));
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.InsertCommand = cmd;
                    da.Update(lsrt);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns the log entries whose Mdate lies between the two strings, newest id first.
        /// </summary>
        public DataTable LogSearch(string date1, string date2)
        {
            DataTable dt = new DataTable();
            using (cn = new OleDbConnection(Ygdata + "Cache.mdb"))
            {
                cmd = new OleDbCommand("select * from [log] where Mdate>=@date1 and Mdate<=@date2 order by id desc", cn);
                cmd.Parameters.Add(new OleDbParameter("@date1", date1));
                cmd.Parameters.Add(new OleDbParameter("@date2", date2));
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                da.Fill(dt);
            }
            return dt;
        }
        public void LogDelete(string date1, string date2)
        {
            using (cn = new OleDbConnection(Ygdata + "Cache.mdb"))
            {
                cn.Open();
                cmd = new OleDbCommand("delete * from [log] where Mdate>=@date1 and Mdate<=@date2", cn);
                cmd.Parameters.Add(new OleDbParameter("@date1", date1));
                cmd.Parameters.Add(new OleDbParameter("@date2", date2));
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Reports tables holding more than 200000 rows as codes: 91 for the log table, otherwise
        /// dbname * 10 + 10 + table index, so cha5 of record2.mdb gives 35. For any file other than
        /// Cache, dbname must parse as an integer.
        /// </summary>
        public List<int> Checkdb(string dbname)
        {
            List<int> checknub = new List<int>();
            if (dbname == "Cache")
            {
                using (cn = new OleDbConnection(Ygdata + "Cache.mdb"))
                {
                    cn.Open();
                    cmd = new OleDbCommand("select count(id) from [log]", cn);
                    if (int.Parse(cmd.ExecuteScalar().ToString()) > 200000)
                    {
                        checknub.Add(91);
                    }
                }
                return checknub;
            }
            using (cn = new OleDbConnection(Ygdata + dbname + ".mdb"))
            {
                cn.Open();
                for (int i = 0; i < 8; i++)
                {
                    cmd = new OleDbCommand("select count(id) from cha" + i.ToString(), cn);
                    if (int.Parse(cmd.ExecuteScalar().ToString()) > 200000)
                    {
                        checknub.Add(int.Parse(dbname) * 10 + 10 + i);
                    }
                }
            }
            return checknub;
        }

        /// <summary>
        /// Hashes the password bytes, taken in the system default encoding, with MD5 and writes
        /// them as 32 uppercase hex digits, the form of an older entry. A missing user, or a
        /// password that matches neither stored form, returns false.
        /// </summary>
        public bool CheckUserPass(string username, string userpwd)
        {
            byte[] md = System.Text.Encoding.Default.GetBytes(userpwd);
            MD5 md5 = new MD5CryptoServiceProvider();//实例化一个md5对像     
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　　　　 　　　　 
            md = md5.ComputeHash(md);
            string pwd = BitConverter.ToString(md);
            pwd = pwd.Replace("-", "");
            using (cn = new OleDbConnection(Yginf))
            {
                cn.Open();
                cmd = new OleDbCommand("select Upass from userdb where Uname=@Uname", cn);
                cmd.Parameters.Add(new OleDbParameter("@Uname", username));
                object upass = cmd.ExecuteScalar();
                if (upass == null || !PassMatches(userpwd, pwd, upass.ToString()))
                {
                    return false;
                }
                else
                {
                    // An older unsalted MD5 entry is stored again in the salted form once it matched.
                    if (upass.ToString() == pwd)
                    {
                        cmd = new OleDbCommand("update userdb set Upass=@Upass where Uname=@Uname", cn);
                        cmd.Parameters.Add(new OleDbParameter("@Upass", SaltedPass(userpwd, null)));
                        cmd.Parameters.Add(new OleDbParameter("@Uname", username));
                        cmd.ExecuteNonQuery();
                    }
                    return true;
                }
            }
        }
        /// <summary>
        /// Verifies userpwd1 against the stored entry in either form, then replaces the entry with
        /// a new salted hash of userpwd2. False means the user was missing or userpwd1 did not
        /// match.
        /// </summary>
        public bool EditUserPass(string username, string userpwd1, string userpwd2)
        {
            MD5 md5 = new MD5CryptoServiceProvider();//实例化一个md5对像     
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　　　　 　　　　 
            byte[] md = System.Text.Encoding.Default.GetBytes(userpwd1);
            md = md5.ComputeHash(md);
            string pwd1 = BitConverter.ToString(md);
            pwd1 = pwd1.Replace("-", "");
            // The new entry is built before the connection opens, with a fresh random salt.
            string pwd2 = SaltedPass(userpwd2, null);
            using (cn = new OleDbConnection(Yginf))
            {
                cn.Open();
                cmd = new OleDbCommand("select Upass from userdb where Uname=@Uname", cn);
                cmd.Parameters.Add(new OleDbParameter("@Uname", username));
                object upass = cmd.ExecuteScalar();
                if (upass == null || !PassMatches(userpwd1, pwd1, upass.ToString()))
                {
                    return false;
                }
                else
                {
                    cmd = new OleDbCommand("update userdb set Upass=@Upass where Uname=@Uname", cn);
                    cmd.Parameters.Add(new OleDbParameter("@Upass", pwd2));
                    cmd.Parameters.Add(new OleDbParameter("@Uname", username));
                    cmd.ExecuteNonQuery();
                }
            }

            return true;

        }

        // Upass holds an 8-byte salt and a 16-byte PBKDF2 hash of the password as 32 Base64
        // characters. A null salt makes a new random one.
        private static string SaltedPass(string userpwd, byte[] salt)
        {
            if (salt == null)
            {
                salt = new byte[8];
                RandomNumberGenerator.Create().GetBytes(salt);
            }
            byte[] upass = new byte[24];
            salt.CopyTo(upass, 0);
            // Rfc2898DeriveBytes is PBKDF2 with HMAC-SHA1 here, at 10000 iterations. The 16
            // derived bytes follow the salt in upass.
            new Rfc2898DeriveBytes(userpwd, salt, 10000).GetBytes(16).CopyTo(upass, 8);
            return Convert.ToBase64String(upass);
        }

        // An older entry holds the unsalted MD5 of the password as 32 hex digits (md5pwd).
        private static bool PassMatches(string userpwd, string md5pwd, string upass)
        {
            // The salted check rebuilds the entry using the first 8 decoded bytes as salt and
            // compares the whole Base64 string, so both the salt and the hash must match.
            return upass == md5pwd || upass == SaltedPass(userpwd, Convert.FromBase64String(upass).Take(8).ToArray());
        }
    }
}
