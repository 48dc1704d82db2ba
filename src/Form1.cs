/*
 * Main MDI window of the meter monitor. On load it reads settings into static Cinf fields and lays
 * out the selected meters in a shared display table. Start_Work then runs Thread_Mod on a
 * background task. That task polls each meter over the serial port, writes the parsed values into
 * the table and posts alarms to messList. SaveLog writes messList to the log table in batches.
 * timer1 drives the periodic inserts of recorded values and a device check every 30th tick.
 * Stop_Work cancels the task and waits for it before it resets the buttons, the port and
 * recording.
 */
using RenreZa.app;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RenreZa.Properties;

namespace RenreZa
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Passed to CUsbDog.NTFindFirst on every 30th timer tick; timer1_Tick treats a nonzero
        /// result as the device being absent.
        /// </summary>
        private string NTCode = "CJSOFT2RenreZa";
        // 配置文件操作实例
        private Cxml myxml = new Cxml();
        // SEIA串口通信
        private Cseia myseia = new Cseia();
        // 报表数据实例
        private Cdata mydata = new Cdata();
        //动态显示指示                                                                 
        private char[] linkchar = new char[] { '-', '\\', '|', '/', '+' };

        private List<string> checkstr; //授权检查

        public Form1(List<string> pstr)
        {
            checkstr = pstr;
            InitializeComponent();
        }

        /// <summary>
        /// Alarm messages posted by the worker through Post_alm. It is locked whenever it is read
        /// or changed, and it is flushed by SaveLog when it grows past 60 entries or when the form
        /// closes.
        /// </summary>
        private List<CMess> messList; //通讯提示记录表
        private bool m_Record; //是否记录数据
        /// <summary>
        /// Same object as Cinf.tracktable. creatshowdt fills it in pairs of rows: a label row, then
        /// the value row below it that SynReceiveData writes and insertdata reads.
        /// </summary>
        private DataTable m_dt; //监测中显示数据表
        private DataTable m_dtLog; //记录信息日志数据表
        /// <summary>
        /// Index i here matches meter index i in the grid and in Cinf.meterAttibList, because
        /// creatshowdt appends to both lists in the same order.
        /// </summary>
        private List<CMeterxy> m_meterList; //要监测的表XY坐标
        private Task m_Task; //监测线程
        /// <summary>
        /// Set by the worker before each request, so that SynReceiveData's alarms name the meter
        /// that was just polled.
        /// </summary>
        private int x_channelid; //当前监测通道     
        private int y_addr; //当前监测表地址    
        private CancellationTokenSource tokenSource; //线程令牌源    
        private CancellationToken token; //查询结果令牌
        private string MeterHH; //大于量程空间值
        private string MeterLL; //小于量程空间值
        private List<Cinsert> dtforinsert; //要插入的数据
        private Cportinfo myPort; //端口操作
        private int m_MeterId; //仪表类型
        /// <summary>
        /// Bytes written per request and bytes read per reply. SynReceiveSv and SynReceiveData read
        /// exactly m_RecLen bytes.
        /// </summary>
        private int m_SendLen; //发送字节
        private int m_RecLen; //接收字节
        /// <summary>
        /// Counts timer1 ticks and is reset to zero at 30, which spaces out the device check.
        /// </summary>
        private int m_check; 

        //关闭线程
        public bool EndThread()
        {
            // The prompt is asked only while a worker task is still running. If no task is
            // running, the method returns true at once and asks nothing.
            if (m_Task != null && !m_Task.IsCompleted)
            {
                if (CMessageBox.ShowMsg("Monitoring will stop?", 3) != DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    Stop_Work();
                }
            }
            return true;
        }

        //启动线程
        public void StartThread()
        {
            // Already monitoring, so nothing is reopened and no second worker task is started.
            if (Cinf.onworking)
            {
                return;
            }
            // A port that fails to open shows the error and leaves the form stopped; Start_Work is
            // never reached.
            try
            {
                myPort.OpenPort();
            }
            catch (Exception er)
            {
                CMessageBox.ShowMsg(er.Message, 2);
                return;
            }
            Start_Work();
        }

        //启用开始监测按键
        public void Enable_button()
        {
            // Restores the start button that SelectMeter_ToolStripMenuItem_Click and
            // Data_sys_ToolStripMenuItem_Click disable.
            toolStripButton2.Enabled = true;
        }

        //重置[监测设定值]静态变量
        /// <summary>
        /// 重置监测参数
        /// </summary>
        /// <param name="meterid">仪表类型ID</param>
        /// <param name="selectMeterdt">监测仪表列表数据</param>
        /// <param name="meterName">仪表名称</param>
        /// <param name="metersv">监测设定值</param>
        public void ResetParam(int meterid, DataTable selectMeterdt, string meterName, int metersv)
        {
            //监测设定值
            Cinf.meter_Sv = metersv; 
            //仪表名
            Cinf.meterName = meterName;
            //仪表类型
            m_MeterId = meterid;
            //显示列表
            m_dt.Rows.Clear();
            // The table must be emptied first, because creatshowdt adds columns named "0", "1", …
            // again, and a second column with the same name would make DataTable throw.
            m_dt.Columns.Clear();
            creatshowdt(selectMeterdt);

            //窗体定位
            if (!checkchildfrm("FShow_meter"))
            {
                // The virtual panel is opened only if checkchildfrm found none; that call has also
                // closed the other child windows.
                FShow_meter fm = new FShow_meter();
                fm.MdiParent = this;
                fm.Show();
                fm.WindowState = FormWindowState.Maximized;
            }

            //启动监测线程
            if (Cinf.onworking)
            {
                // A reset made while monitoring only stops it. The user has to press start again
                // to poll the new meter set.
                Stop_Work();
                return;
            }
            try
            {
                myPort.OpenPort();
            }
            catch (Exception er)
            {
                CMessageBox.ShowMsg(er.Message, 2);
                return;
            }
            Start_Work();
        }

        //返回[状态智信条进度条]
        public ToolStripProgressBar parentProgress()
        {
            // Lets child forms drive the status-bar progress bar, which the designer creates
            // hidden.
            return progress1;
        }

        //检测子窗体
        private bool checkchildfrm(string childfrmname)
        {
            // Children met before the match, or every child when none matches, are closed. On a
            // false result the caller's new window is therefore the only child.
            foreach (Form frm in MdiChildren)
            {
                if (frm.Name == childfrmname)
                {
                    frm.Activate();
                    frm.WindowState = FormWindowState.Maximized;
                    return true;
                }
                else
                {
                    frm.Close();
                }
            }
            return false;
        }

        //设置静态参数
        private void SetStaticParam()
        {
            //串口参数
            Cinf.portName = myxml.getvlu("PortName");
            // Each int.Parse or bool.Parse throws if its setting is missing or malformed, and the
            // exception propagates out of Form1_Load.
            Cinf.stopBits = myxml.getvlu("StopBits");
            Cinf.baudRate = int.Parse(myxml.getvlu("BaudRate"));
            Cinf.readTimeOut = int.Parse(myxml.getvlu("MeterTime"));//仪表间隔时间
            Cinf.allowError = bool.Parse(myxml.getvlu("AllowError"));//失败启用缺省值
            //仪表数据设置
            Cinf.ColumnsCount = Convert.ToInt32(myxml.getvlu("ColumnsCount"));//显示列数         
            // MeterPD holds an index, not the divisor itself. Index 2 gives meterPD 100, so a raw
            // reading of 2534 is shown as 25 (integer division). A value outside 0–3 leaves
            // meterPD as it was.
            int pd = int.Parse(myxml.getvlu("MeterPD"));//比例下标
            switch (pd)
            {
                case 0: Cinf.meterPD = 1; break;
                case 1: Cinf.meterPD = 10; break;
                case 2: Cinf.meterPD = 100; break;
                case 3: Cinf.meterPD = 1000; break;
            }
            Cinf.UsbTime = int.Parse(myxml.getvlu("UsbTime"));//USB端口操作时间
            Cinf.UITime = int.Parse(myxml.getvlu("UITime"));//界面显示操作时间
            MeterHH = myxml.getvlu("MeterHH");//大于量程空间值
            MeterLL = myxml.getvlu("MeterLL");//小于量程空间值
            m_MeterId = Convert.ToInt32(myxml.getvlu("MeterId"));//仪表类型
            Cinf.meter_Sv = int.Parse(myxml.getvlu("MeterSv"));
            Cinf.meterName = myxml.getvlu("MeterName");
        }

        //创建显示的表（或重建表）
        private void creatshowdt(DataTable selectMeter)
        {
            // The "Setup program" menu is enabled only for the CJ918P meter type, and
            // toolProg_Click passes that type on to FProject.
            if (m_MeterId == (int)METERID.CJ918P)
            {
                toolProg.Enabled = true;
            }
            else
            {
                toolProg.Enabled = false;
            }

            // The log table is rebuilt here, so SaveLog always fills a table with the single
            // Message column.
            m_dtLog = new DataTable("m_dtLog");//显示
            m_dtLog.Columns.Add("Message", typeof(string));

            //二维监控表监控XY
            Cinf.meterAttibList = new List<CMeterAttrib>();
            m_meterList = new List<CMeterxy>();//重配监控表
            //显示列表建表
            for (int i = 0; i < Cinf.ColumnsCount; i++)
            {
                m_dt.Columns.Add(i.ToString(), typeof(string));
            }
            // selectMeter columns 0, 1 and 2 are read as address, channel and a label part. Rows
            // are taken in order, so meter k lands at row (k / ColumnsCount) * 2 and column k %
            // ColumnsCount.
            int rcount = selectMeter.Rows.Count;//要监控的表
            Cinf.PvCount = rcount;
            // Ceiling division; ColumnsCount must be nonzero. Example: 5 meters in 4 columns gives
            // srows 2, so 4 table rows: labels for meters 0–3, their values, a label for meter 4,
            // and its value.
            int srows = rcount / Cinf.ColumnsCount;
            if (rcount % Cinf.ColumnsCount > 0)
            {
                srows++;
            }
            // Cells past the last meter break out of the loop and are left unset.
            for (int i = 0; i < srows * 2; i++)
            {
                DataRow dr = m_dt.NewRow();
                for (int j = 0; j < Cinf.ColumnsCount; j++)
                {
                    // For i = 2 and j = 1 with 5 meters and 4 columns, the index is 1 + 1 * 4 = 5,
                    // which is not below 5, so the row stops after meter 4.
                    if (j + (i / 2) * Cinf.ColumnsCount >= rcount) { break; }
                    if (i % 2 == 0) //仪表地址奇数行
                    {
                        dr[j] = string.Format("{0}:{1}({2})", selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][0], selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][1],
                         selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][2]);
                        //监测表
                        m_meterList.Add(new CMeterxy()
                        {
                            Addr = Convert.ToInt32(selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][0]),
                            Channel = Convert.ToInt32(selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][1])
                        });
                        //监测表油温,低油位，信号量。。。存储数据
                        Cinf.meterAttibList.Add(new CMeterAttrib()
                        {
                            Addr = Convert.ToInt32(selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][0]),
                            Channel = Convert.ToInt32(selectMeter.Rows[j + (i / 2) * Cinf.ColumnsCount][1])
                        });
                    }
                    else //显示数据行
                    {
                        // "-" marks a value not yet read. insertdata skips it, and SynReceiveData
                        // writes it back when a meter is disconnected.
                        dr[j] = "-";
                    }
                }
                m_dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 启动工作线程
        /// </summary>
        private void Start_Work()
        {
            // A new token source is made for each start, because Stop_Work has already cancelled
            // the previous one.
            tokenSource = new CancellationTokenSource();
            token = tokenSource.Token;

            if (m_MeterId < (int)METERID.MODBUS)
            {
                m_SendLen = 8;
                m_RecLen = 7;
            }
            else
            {
                m_SendLen = 8;
                m_RecLen = 7;
            }
            // The token passed here lets a cancel made before the task starts keep it from
            // running. Once Thread_Mod is running, it checks the token itself.
            m_Task = Task.Factory.StartNew(Thread_Mod, token);
            toolStripButton2.Image = Resources.toolPuse;
            toolStripButton3.Enabled = true;
            toolStripButton2.Text = "Stop Monitoring.";
            // Cinf.onworking is the flag that the start/stop toggle and StartThread read.
            Cinf.onworking = true;
            
        }

        /// <summary>
        /// 工作线程
        /// </summary>
        private void Thread_Mod()
        {
            // tempi steps through 1, 2, 3, 4, 5, 0 and then repeats. Taken modulo 4, it picks the
            // spinner character shown in the status label.
            int tempi = 0;
            //获取监测值SV
            if (Cinf.meter_Sv != -1)
            {
                // The SV pass runs once per start, and only when an SV is configured (meter_Sv is
                // not -1). It stores one value per meter in meterAttibList[i].msv.
                for (int i = 0; i < Cinf.PvCount; i++)
                {
                    tempi = tempi > 4 ? 0 : tempi + 1;
                    // A closed port ends this pass over the meters. In the main loop the outer
                    // while then ends the worker.
                    if (!myPort.seriaPort.IsOpen) { break; }
                    //控制界面最高显示速度(ms)
                    if (Cinf.UITime > 0 && token.WaitHandle.WaitOne(Cinf.UITime)) { return; }

                    // m_meterList must have at least PvCount entries. creatshowdt sets both from
                    // the same table.
                    y_addr = m_meterList[i].Addr;
                    x_channelid = m_meterList[i].Channel;//设置查询通道
                    //发送数据请求
                    try
                    {
                        // The SV register comes from Cinf.meter_Sv, and the third argument is 0,
                        // unlike the value poll below.
                        myPort.seriaPort.Write(myseia.Request_Modbus(y_addr, Cinf.meter_Sv, 0), 0, m_SendLen);
                    }
                    catch (Exception e)
                    {
                        CMessageBox.ShowMsg(e.Message, 2);
                        return;
                    }
                    //界面状态信息
                    try
                    {
                        // Invoke blocks until the UI thread runs the delegate. Stop_Work pumps
                        // messages while it waits, which lets this call complete. If Invoke
                        // throws, for example because the form is gone, the worker ends.
                        this.Invoke(new Action(() => { tLable1.Text = string.Format("Getting SV values:{0}", linkchar[tempi % 4]); }));
                    }
                    catch
                    {
                        return;
                    }
                    //USB下一条查询端口的时间
                    if (Cinf.UsbTime > 0 && token.WaitHandle.WaitOne(Cinf.UsbTime)) { return; }
                    // The reply is read right after the request on the same port, so requests and
                    // replies stay paired one meter at a time.
                    SynReceiveSv(i); //同步读取并解析信号
                }
            }
            // The worker ends when it is cancelled, the port has closed or there is no meter to poll.
            while (!token.IsCancellationRequested && myPort.seriaPort.IsOpen && Cinf.PvCount > 0)
            {
                //发送查询并读取数据流
                for (int i = 0; i < Cinf.PvCount; i++)
                {
                    // Same spinner stepping as in the SV pass.
                    tempi = tempi > 4 ? 0 : tempi + 1;
                    if (!myPort.seriaPort.IsOpen) { break; }
                    //控制界面最高显示速度(ms)
                    if (Cinf.UITime > 0 && token.WaitHandle.WaitOne(Cinf.UITime))
                    {
                        return;
                    }

                    y_addr = m_meterList[i].Addr;
                    x_channelid = m_meterList[i].Channel;//设置查询通道

                    //发送数据请求
                    try
                    {
                        // For the MODBUS_Fence type every meter is asked with the fixed value 200
                        // and third argument 0. The other types pass the meter's channel and 16.
                        if (m_MeterId == (int)METERID.MODBUS_Fence)//特别单位
                        {
                            myPort.seriaPort.Write(myseia.Request_Modbus(y_addr, 200, 0), 0, m_SendLen);
                        }
                        else
                        {
                            myPort.seriaPort.Write(myseia.Request_Modbus(y_addr, x_channelid, 16), 0, m_SendLen);
                        }
                    }
                    catch (Exception e)
                    {
                        CMessageBox.ShowMsg(e.Message, 2);
                        return;
                    }
                    //界面状态信息
                    try
                    {
                        // The status label text says which phase the worker is in: "Getting SV
                        // values" during the SV pass, "Monitoring" here.
                        this.Invoke(new Action(() => { tLable1.Text = string.Format("Monitoring:{0}", linkchar[tempi % 4]); })); //状态条
                    }
                    catch
                    {
                        return;
                    }
                    //USB下一条查询端口的时间
                    if (Cinf.UsbTime > 0 && token.WaitHandle.WaitOne(Cinf.UsbTime)) { return; }                   
                    // After the last meter the for loop ends and the while condition is checked
                    // again before the next round.
                    SynReceiveData(i); //同步读取并解析数据
                }//for
            }
        }

        /// <summary>
        /// 同步接收SV值
        /// </summary>
        private void SynReceiveSv(int posti)
        {
            // Receives one SV reply for meter posti. Unlike SynReceiveData it keeps no failure
            // counts.
            string retostr;//反馈字符串
            byte[] readbuff = new byte[m_RecLen]; //读取数据

            try
            {
                // ReadByte blocks until a byte arrives or the port's read timeout fires. A timeout
                // throws and lands in the catch below.
                for (int i = 0; i < m_RecLen; i++) //modbus=7bit
                {
                    readbuff[i] = Convert.ToByte(myPort.seriaPort.ReadByte());
                }
            }
            catch
            {
                // With allowError, a failed read is replaced by a fixed two-byte buffer and
                // parsing still runs, so the meter gets whatever text Response_Modbus makes of
                // that buffer. Without it the stored SV is left unchanged.
                if (Cinf.allowError)
                {
                    readbuff = new byte[] { 0xFF, 0x7E };
                }
                else
                {
                    return;
                }
            }

            //解析数据
            myseia.Response_Modbus(readbuff, m_RecLen, out retostr);
            // Numeric text is scaled by meterPD. Other text, such as a status word, is stored as
            // it is, except "ERROR" when errors are not allowed.
            if (Regex.IsMatch(retostr, @"^[-]?\d+[.]?\d*$"))
            {
                Cinf.meterAttibList[posti].msv = (int.Parse(retostr) / Cinf.meterPD).ToString();
            }
            else if (retostr == "ERROR" && !Cinf.allowError)
            {
                return;
            }
            else
            {
                Cinf.meterAttibList[posti].msv = retostr;
            }
        }

        /// <summary>
        /// 同步接收数据
        /// </summary>
        private void SynReceiveData(int posti)
        {
            // Maps meter index to the value cell. Example with 4 columns: posti 5 gives row (5 /
            // 4) * 2 + 1 = 3 and column 1.
            int xx = (posti / Cinf.ColumnsCount) * 2 + 1; //表格行
            int yy = posti % Cinf.ColumnsCount;//表格列
            string retostr;//反馈字符串
            int errf = 0;//错误状态
            byte[] readbuff = new byte[m_RecLen]; //读取数据
            // The counter counts consecutive failed reads. After six of them, the seventh poll
            // clears the cell, posts alarm type 4 and starts counting again.
            if (Cinf.meterAttibList[posti].outtimes > 5)
            {
                m_dt.Rows[xx][yy] = "-";
                Post_alm(y_addr, x_channelid, 4, " disconnected.");
                Cinf.meterAttibList[posti].outtimes = 0;
            }
            // Same pattern for unparsable replies: after six "ERROR" results in a row, the cell
            // shows ERROR and alarm type 5 is posted.
            if (Cinf.meterAttibList[posti].errortimes > 5)
            {
                m_dt.Rows[xx][yy] = "ERROR";
                Post_alm(y_addr, x_channelid, 5, "data error.");
                Cinf.meterAttibList[posti].errortimes = 0;
            }

            try
            {
                for (int i = 0; i < m_RecLen; i++) //modbus=7bit
                {
                    readbuff[i] = Convert.ToByte(myPort.seriaPort.ReadByte());
                }
            }
            catch
            {
                // Only when errors are not allowed does a failed read count as a timeout. With
                // allowError the placeholder buffer goes on to parsing.
                if (Cinf.allowError)
                {
                    readbuff = new byte[] { 0xFF, 0x7E };
                }
                else
                {
                    Cinf.meterAttibList[posti].outtimes += 1;
                    return;
                }
            }
            // Any completed read, real or placeholder, resets the timeout count.
            Cinf.meterAttibList[posti].outtimes = 0;

            //解析数据
            myseia.Response_Modbus(readbuff, m_RecLen, out retostr);
            if (Regex.IsMatch(retostr, @"^[-]?\d+[.]?\d*$"))
            {
                // Example: reply "2534" with meterPD 10 is shown as "253". Integer division drops
                // the remainder.
                m_dt.Rows[xx][yy] = (int.Parse(retostr) / Cinf.meterPD).ToString();
            }
            else if (retostr == "ERROR" && !Cinf.allowError)
            {
                // The cell keeps its previous text, and only the count rises toward the
                // six-failure alarm above.
                Cinf.meterAttibList[posti].errortimes += 1;
                return;
            }
            else
            {
                // Status words are shown as text in the cell. Each known one is mapped to an alarm
                // type: 1 ERROR, 2 HH, 3 LL, 4 TO; any other text raises no alarm.
                m_dt.Rows[xx][yy] = retostr;
                switch (retostr)
                {
                    case "ERROR": errf = 1; break;//传感器开话
                    case "HH": errf = 2; break;//超量程上上限
                    case "LL": errf = 3; break;//超量程上下限
                    case "TO": errf = 4; break;//超时未连接
                }
            }
            // Reached for both numeric and status replies, so a run of error counts ends at the
            // first reply that is not rejected.
            Cinf.meterAttibList[posti].errortimes = 0;

            if (errf > 0)
            {
                Post_alm(y_addr, x_channelid, errf, retostr);
            }
        }

        /// <summary>
        /// 提交提示消息
        /// </summary>
        /// <param name="paddr">表地址</param>
        /// <param name="pchannel">表通道</param>
        /// <param name="ptype">错误类型</param>
        /// <param name="pvalues">错误值</param>
        private void Post_alm(int paddr, int pchannel, int ptype, string pvalues)
        {
            // The id encodes meter, channel and type. Address 3, channel 1, type 4 gives 4 * 100 +
            // 2 * 10 + 4 = 424.
            CMess sms = new CMess()
            {
                id = (paddr + 1) * 100 + (pchannel + 1) * 10 + ptype,
                messageTxt = string.Format("[{0}]Meter{1}#{2}:{3}", DateTime.Now.ToString("HH:mm:ss"),paddr,pchannel, pvalues),
                dateTime = DateTime.Now
            };
            // The worker adds here while the UI thread may be saving the list (SaveLog on closing).
            lock (messList)
            {
                // Whether a repeat is dropped depends on how CMess defines equality, since
                // List.Contains uses it.
                if (messList.Contains(sms)) { return; }//已存在

                messList.Add(sms);//加入消息列表
                if (messList.Count > 60)
                {
                    // SaveLog takes the same lock again on this thread, which Monitor allows, so
                    // the flush happens while the lock is still held.
                    SaveLog();
                }
            }
            // Runs on the UI thread. It updates the status label and forwards the alarm to the
            // active child window, if that window is one of the three live views.
            this.Invoke(new Action(() =>
            {
                this.tLable3.Text = string.Format("[{0}]Merer ADDR{1} CHAN{2}:{3}", DateTime.Now, paddr,pchannel, pvalues);
                if (this.ActiveMdiChild == null) { return; }//无打开的子窗体
                switch (this.ActiveMdiChild.Name)
                { 
                    case "FShow_chart":
                        ((FShow_chart)this.ActiveMdiChild).addview(paddr, pchannel, pvalues); break;
                    case "FShow_Grid":
                        ((FShow_Grid)this.ActiveMdiChild).addview(paddr, pchannel, pvalues); break;
                    case "FShow_meter":
                        ((FShow_meter)this.ActiveMdiChild).addview(paddr, pchannel, pvalues); break;
                }
            }));
        }

        /// <summary>
        /// 保存通讯消息记录
        /// </summary>
        private void SaveLog()
        {
            lock (messList)
            {
                // When not recording, the pending messages are dropped rather than kept for a
                // later flush.
                if (!m_Record)
                {
                    messList.Clear();
                    return;
                }
                // m_dtLog is reused, so the previous batch is cleared before this one is copied
                // in.
                m_dtLog.Rows.Clear();
                foreach (CMess msg in messList)
                {
                    DataRow dr = m_dtLog.NewRow();
                    dr[0] = msg.messageTxt;
                    m_dtLog.Rows.Add(dr);
                }
                // The batch is taken from messList now, and the insert gets its own copy of the
                // table, so messages posted meanwhile are neither lost nor inserted twice.
                messList.Clear();
                if (m_dtLog.Rows.Count > 0)
                {
                    DataTable dtLog = m_dtLog.Copy();
                    // The database insert runs on its own task, with its own Cdata, since the
                    // recording task may be using mydata's connection meanwhile.
                    Task.Factory.StartNew(() =>
                    {
                        new Cdata().insertlog(dtLog);//insert to DB
                    });
                }
            }
        }

        /// <summary>
        /// 停止监测
        /// </summary>
        private void Stop_Work()
        {
            // Nothing to stop if monitoring was never started.
            if (m_Task == null) { return; }
            // A worker that ended by itself (send error, closed port) still leaves the port and
            // buttons to reset here; only a stop already made returns.
            if (m_Task.IsCompleted && !Cinf.onworking) { return; }
            // Cancelling wakes the worker's WaitOne calls, which then return true, and makes the
            // while check fail.
            tokenSource.Cancel();
            // The UI thread waits here but keeps pumping messages. Without DoEvents, a worker
            // blocked in Invoke would never finish and this loop would never end.
            while (!m_Task.IsCompleted)
            {
                tLable1.Text = "Stop Monitoring...";
                Application.DoEvents();
            }
            tLable1.Text = "Monitor:Stop";
            toolStripButton2.Image = Resources.GroupPlay;
            toolStripButton2.Text = "Start Monitoring";
            toolStripButton3.Enabled = false;
            // Cleared before the port closes, so the start button's next click opens the port
            // again instead of stopping.
            Cinf.onworking = false;
            try
            {
                // A close failure is only reported. The UI already shows the stopped state.
                myPort.ClosePort();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            //停止记录
            RecordData(false);
        }

        /// <summary>
        /// 记录数据
        /// </summary>
        /// <param name="brecord">是否记录</param>
        private void RecordData(bool brecord)
        {
            // SaveLog reads m_Record to decide whether to keep or drop messages. timer1_Tick reads
            // it to decide whether to insert.
            m_Record = brecord;
            if (brecord)
            {
                toolStripButton3.Text = "Stop Recording";
                toolStripComboBox1.Enabled = false;
                tLable2.Text = "Recording";
                toolStripButton3.Image = Resources.dontFileSave;
                // SelectedIndex 0 sets 30 s; any other index n sets n minutes, so index 2 gives
                // 120000 ms. timer1 also paces the device check, so this changes how often that
                // check runs. Stopping recording leaves the interval as it was.
                if (toolStripComboBox1.SelectedIndex == 0)
                    timer1.Interval = 30 * 1000;
                else
                    timer1.Interval = (toolStripComboBox1.SelectedIndex) * 60 * 1000;
            }
            else
            {
                // Only the button, combo box and label are reset here; the timer is not touched.
                try
                {
                    toolStripButton3.Text = "Start Recording";
                    toolStripComboBox1.Enabled = true;
                    tLable2.Text = "Record:Stop";
                    toolStripButton3.Image = Resources.FrameSaveCurrentAs;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 插入本次数据
        /// </summary>
        private void insertdata()
        {
            // Runs on a pool task started by timer1_Tick. dtforinsert is reused between runs.
            dtforinsert.Clear();
            int xx, yy;
            for (int i = 0; i < Cinf.PvCount; i++)
            {
                // Same cell mapping as SynReceiveData. Floor of a nonnegative quotient equals
                // integer division.
                xx = (int)Math.Floor((double)i / Cinf.ColumnsCount) * 2 + 1; //the row
                yy = i % Cinf.ColumnsCount; //the col
                // Empty text (an unset cell reads as empty) and "-" mean no reading, so no row is
                // inserted for that meter.
                if (m_dt.Rows[xx][yy].ToString() == string.Empty) { continue; }
                switch (m_dt.Rows[xx][yy].ToString())
                {
                    case "-": continue;
                    // Over-range and under-range are stored as the configured MeterHH and MeterLL
                    // values. ERROR and TO are stored as "0".
                    case "HH":
                        dtforinsert.Add(new Cinsert()
                        {
                            Addr = m_meterList[i].Addr,
                            Pv = MeterHH,
                            Channel = m_meterList[i].Channel,
                            MeterID = m_MeterId
                        });
                        continue;
                    case "LL":
                        dtforinsert.Add(new Cinsert()
                        {
                            Addr = m_meterList[i].Addr,
                            Pv = MeterLL,
                            Channel = m_meterList[i].Channel,
                            MeterID = m_MeterId
                        });
                        continue;
                    case "ERROR":
                        dtforinsert.Add(new Cinsert()
                        {
                            Addr = m_meterList[i].Addr,
                            Pv = "0",
                            Channel = m_meterList[i].Channel,
                            MeterID = m_MeterId
                        });
                        continue;
                    case "TO":
                        dtforinsert.Add(new Cinsert()
                        {
                            Addr = m_meterList[i].Addr,
                            Pv = "0",
                            Channel = m_meterList[i].Channel,
                            MeterID = m_MeterId
                        });
                        continue;
                }

                // Any other cell text, normally the scaled number, is inserted as it is.
                dtforinsert.Add(new Cinsert()
                {
                    Addr = m_meterList[i].Addr,
                    Pv = m_dt.Rows[xx][yy].ToString(),
                    Channel = m_meterList[i].Channel,
                    MeterID = m_MeterId
                });
            }
            mydata.addnv(dtforinsert);
            // Clears the recording icon that timer1_Tick set before starting this task.
            this.Invoke(new Action(() =>
            {
                tLable2.Image = null;
            }));
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Only the MdiClient control survives the cast. Every other control throws
            // InvalidCastException, which is caught, so only the MDI background takes the form's
            // colour.
            foreach (Control ctl in this.Controls)
            {
                try
                {
                    MdiClient mdic = (MdiClient)ctl;
                    mdic.BackColor = this.BackColor;
                }
                catch
                {
                }
            }

            // Must run before creatshowdt, which uses ColumnsCount and m_MeterId.
            SetStaticParam();//设置静态参数
            m_dt = Cinf.tracktable; //显示表
            myPort = new Cportinfo();//端口操作类实例
            //创建监测值和显示
            creatshowdt(Cxml.Xml2Dt("MeterList.xml"));

            // dtforinsert and messList must exist before monitoring or recording starts, since
            // insertdata and Post_alm use them without a null check.
            dtforinsert = new List<Cinsert>();
            //toolStripComboBox1 设置记录时间下拉值
            for (int i = 0; i < 30; i++)
            {
                toolStripComboBox1.Items.Add(String.Format("{0}minute", i + 1));
            }
            messList = new List<CMess>();
            // Setting the index here keeps RecordData from seeing -1 when recording is first
            // started.
            toolStripComboBox1.SelectedIndex = 2;//默认记录时间
            tdemo.Visible = Cinf.isDemo;
            //显示打开窗体
            FShow_meter fm = new FShow_meter();
            fm.MdiParent = this;
            fm.Show();
            fm.WindowState = FormWindowState.Maximized;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SaveLog runs before Stop_Work because Stop_Work turns recording off, and SaveLog
            // drops the pending messages when recording is off.
            if (CMessageBox.ShowMsg("Are you sure you want to exit system?", 3) == DialogResult.OK)
            {
                // Closing is held back while saving and stopping run, then allowed. Declining
                // keeps the form open.
                e.Cancel = true;
                SaveLog();
                Stop_Work();
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 开始监测
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            //启动监测线程
            if (Cinf.onworking)
            {
                // The same button both starts and stops monitoring, chosen by Cinf.onworking.
                Stop_Work();
                return;
            }
            else
            {
                try
                {
                    myPort.OpenPort();
                }
                catch (Exception er)
                {
                    CMessageBox.ShowMsg(er.Message, 2);
                    return;
                }
                Start_Work();
            }
        }

        /// <summary>
        /// 开始记录
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Toggles recording. The button is enabled only while monitoring.
            if (m_Record)
            {
                RecordData(false);
            }
            else
            {
                RecordData(true);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // With the default 60000 ms interval, the device check runs every 30 minutes.
            m_check++;
            if (m_check == 30)
            {
                m_check = 0;
                // If the device is not found, monitoring is stopped if it was running, demo mode
                // is turned on, and this tick inserts nothing.
                if (CUsbDog.NTFindFirst(NTCode) != 0)
                {
                    if (Cinf.onworking)
                    {
                        Stop_Work();
                        CMessageBox.ShowMsg("Can not find dongle,Monitoring suspension.", 2);
                    }
                    else
                    {
                        CMessageBox.ShowMsg("Can not find dongle.", 2);
                    }
                    Cinf.isDemo = true;
                    tdemo.Visible = Cinf.isDemo;
                    return;
                }
            }
           
            // The icon is shown on the UI thread; insertdata clears it when its insert is done.
            if (m_Record)
            {
                tLable2.Image = Resources._00748;
                Task.Factory.StartNew(insertdata);
            }
        }

        private void Comm_settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the port settings as a modal dialog.
            Fcaption f = new Fcaption();
            f.ShowDialog();
        }

        private void Soft_Settings_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Fconfig f = new Fconfig();
            f.ShowDialog();
        }

        private void SelectMeter_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same stop prompt as EndThread. Declining leaves monitoring running and opens
            // nothing.
            if (m_Task != null && !m_Task.IsCompleted)
            {
                if (CMessageBox.ShowMsg("Monitoring will stop?", 3) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    Stop_Work();
                }
            }
            //选择仪表
            if (checkchildfrm("FMeterselect")) { return; }
            // The start button stays disabled until Enable_button is called.
            FMeterselect fs = new FMeterselect();
            fs.MdiParent = this;
            try
            {
                // Showing the form can throw, for example when port setup fails. The form is then
                // closed and the user is sent to the port settings.
                fs.Show();
                fs.WindowState = FormWindowState.Maximized;
                toolStripButton2.Enabled = false;//关闭启动监测按键
            }
            catch (Exception er)
            {
                fs.Close();
                CMessageBox.ShowMsg(er.Message + "Please click[Communications Port Settings]", 2);
            }
        }

        private void TableList_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //显示实时跟踪表格
            if (checkchildfrm("FShow_Grid")) { return; }
            // Each of these view handlers first reuses an open window of the same name.
            // checkchildfrm closes the others, so one child stays open.
            FShow_Grid tg = new FShow_Grid();
            tg.MdiParent = this;
            tg.Show();
            tg.WindowState = FormWindowState.Maximized;
        }

        private void Chart_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //打开显示跟踪曲线窗体
            if (checkchildfrm("FShow_chart")) { return; }
            FShow_chart tg = new FShow_chart();
            tg.MdiParent = this;
            tg.Show();
            tg.WindowState = FormWindowState.Maximized;
        }

        private void Data_reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //数据报表查询
            if (checkchildfrm("FDTable")) { return; }
            FDTable fdt = new FDTable();
            fdt.MdiParent = this;
            fdt.Show();
            fdt.WindowState = FormWindowState.Maximized;
        }

        private void Data_chart_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //数据曲线查询
            if (checkchildfrm("FDChart")) { return; }
            FDChart fdt = new FDChart();
            fdt.MdiParent = this;
            fdt.Show();
            fdt.WindowState = FormWindowState.Maximized;
        }

        private void Data_bak_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //备份
            if (m_Task != null && !m_Task.IsCompleted)
            {
                if (CMessageBox.ShowMsg("Monitoring will stop?", 3) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    Stop_Work();
                }
            }
            // Backup runs as a modal dialog, after monitoring has been stopped or confirmed
            // stopped.
            Fbakdata fd = new Fbakdata();
            fd.ShowDialog();
        }

        private void Data_sys_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //在线维护
            if (m_Task != null && !m_Task.IsCompleted)
            {
                if (CMessageBox.ShowMsg("Monitoring will stop?", 3) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    Stop_Work();
                }
            }

            // Maintenance also disables the start button, which stays disabled until Enable_button
            // is called.
            if (checkchildfrm("FDataClear")) { return; }
            FDataClear fs = new FDataClear();
            fs.MdiParent = this;
            fs.Show();
            fs.WindowState = FormWindowState.Maximized;
            toolStripButton2.Enabled = false;
        }

        //备份报表
        private void backrep_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkchildfrm("FBDTable")) { return; }
            FBDTable fdt = new FBDTable();
            fdt.MdiParent = this;
            fdt.Show();
            fdt.WindowState = FormWindowState.Maximized;
        }

        //备份图表
        private void Back_data_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkchildfrm("FBDChart")) { return; }
            FBDChart fdt = new FBDChart();
            fdt.MdiParent = this;
            fdt.Show();
            fdt.WindowState = FormWindowState.Maximized;
        }

        //关于
        private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal dialog; it does not go through checkchildfrm, so open child windows stay open.
            Fabout fa = new Fabout();
            fa.ShowDialog();
        }

        //显示仪表模拟
        private void Meter_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkchildfrm("FShow_meter")) { return; }
            FShow_meter fm = new FShow_meter();
            fm.MdiParent = this;
            fm.Show();
            fm.WindowState = FormWindowState.Maximized;
        }

        private void ExitA_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through Form1_FormClosing, so exit is confirmed and logs are saved there.
            this.Close();
        }

        //数据日志记录
        private void Data_log_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkchildfrm("FLog")) { return; }
            FLog fm = new FLog();
            fm.MdiParent = this;
            fm.Show();
            fm.WindowState = FormWindowState.Maximized;
        }

        //历史数据日志
        private void BackLog_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (checkchildfrm("FBLog")) { return; }
            FBLog fm = new FBLog();
            fm.MdiParent = this;
            fm.Show();
            fm.WindowState = FormWindowState.Maximized;
        }

        private void menuStrip1_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            // Menu items added with empty (or, under Mono, null) text are hidden.
            if (string.IsNullOrEmpty(e.Item.Text))
            {
                e.Item.Visible = false;
            }
        }

        //开发定制程序
        private void toolProg_Click(object sender, EventArgs e)
        {
            if (checkchildfrm("FProject")) { return; }
            // FProject gets the current meter type. The menu is enabled only for CJ918P (see
            // creatshowdt).
            FProject fm = new FProject(this.m_MeterId);
            fm.MdiParent = this;
            fm.Show();
            fm.WindowState = FormWindowState.Maximized;
        }
    }
}
