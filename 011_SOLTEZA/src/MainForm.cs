/*
 * Deletes stored entries on devices at configured IP addresses over UDP, and shows progress in a
 * read-only text box. Main_Load binds a UdpClient to port 5002 and starts ListenToScale. It then
 * reads the target IPs from Sys.ini and queues ConnetToScales on a pool thread. ListenToScale
 * passes each received datagram to RemoveHeadAndReturnBuff, which appends it to the shared static
 * RecBuff under LockObj_RecBuff1; Checkin takes matching replies out of that list. ConnetToScales
 * runs two phases: one from the DeleteFiles folder and one from the logs folder. Each packet goes
 * to every IP and is retried until acknowledged, and the job ends with Environment.Exit(0).
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;

namespace SOLTEZA
{
    /// <summary>
    /// Besides showing messages, the form owns the socket, the worker thread's progress counters
    /// and the shared reply buffer, so it lives for the whole job.
    /// </summary>
    public class MainForm : Form
    {
        // ReSharper disable InconsistentNaming
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupRx;
        private System.Windows.Forms.RichTextBox richTextRead;
        private System.Windows.Forms.Button buttonOK;
        // ReSharper restore InconsistentNaming

        #region 扩展属性

        /// <summary>
        /// 程序所在路径+logs
        /// </summary>
        private string largeFilesPath;

        /// <summary>
        /// 程序所在路径+DeleteFiles
        /// </summary>
        private string deleteFilesPath;

        /// <summary>
        /// 打秤的IP地址
        /// </summary>
        private string[] iPArr;
        
        /// <summary>
        /// 当前exe所在位置
        /// </summary>
        private string exeaddress;

        /// <summary>
        /// 通信端口
        /// </summary>
        private int Port;

        /// <summary>
        /// 显示信息的锁
        /// </summary>
        private static readonly object LockObj_RecBuff = new object();
        /// <summary>
        /// 就收数据的集合
        /// </summary>
        private static IList<byte[]> RecBuff = new List<byte[]>();
        /// <summary>
        /// 接收数据集合的锁
        /// </summary>
        private static readonly object LockObj_RecBuff1 = new object();
        /// <summary>
        /// 记录成功下发的键盘排数
        /// </summary>
        private int iCallBackRowNum;
        /// <summary>
        /// 记录每排键盘的信息数据
        /// </summary>
        private byte[] byteInfo;
        /// <summary>
        /// 存delete文件夹下txt的素材原始条码数据
        /// </summary>
        private static IList<string> FileListPLU = new List<string>();
        /// <summary>
        /// 快捷键的素材索引
        /// </summary>
        private static IList<int> FileListPLU1 = new List<int>();
        /// <summary>
        /// 发送udp
        /// </summary>
        private UdpClient sendUpdClient;

        /// <summary>
        /// 已显示的信息行数
        /// </summary>
        private int rowNum;

        /// <summary>
        /// 校验回复的数据
        /// </summary>
        private byte[] msgSendBuff;

        /// <summary>
        /// 当前删除的素材码
        /// </summary>
        private string scalePluCode = string.Empty;

        /// <summary>
        /// 是否成功
        /// </summary>
        private bool bConnFalg;

        /// <summary>
        /// 是否继续执行删除
        /// </summary>
        private bool bContinueFlag;


        #endregion

        #region 构造函数

        /// <summary>
        /// Only defaults are set here; the paths, Port and iPArr are filled in Main_Load, so
        /// nothing that uses them may run before Load.
        /// </summary>
        public MainForm()
        {
            components = null;
            exeaddress = string.Empty;
            iCallBackRowNum = 0;
            rowNum = 0;
            scalePluCode = string.Empty;
            bConnFalg = false;
            bContinueFlag = false;
            // Besides building the controls, this wires the Load, FormClosing, Click and
            // TextChanged handlers that drive the whole run.
            InitializeComponent();
        }

        #endregion

        #region 窗体的方法

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // In the shown code components stays at the null set by the constructor, so the work
            // here falls to base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            groupRx = new System.Windows.Forms.GroupBox();
            richTextRead = new System.Windows.Forms.RichTextBox();
            buttonOK = new System.Windows.Forms.Button();
            groupRx.SuspendLayout();
            SuspendLayout();
            // 
            // groupRx
            // 
            groupRx.Controls.Add(richTextRead);
            groupRx.Location = new System.Drawing.Point(12, 24);
            groupRx.Name = "groupRx";
            groupRx.Size = new System.Drawing.Size(535, 394);
            groupRx.TabIndex = 0;
            groupRx.TabStop = false;
            groupRx.Text = "接收信息";
            // 
            // richTextRead
            // 
            richTextRead.BackColor = System.Drawing.Color.White;
            richTextRead.Dock = System.Windows.Forms.DockStyle.Fill;
            richTextRead.Location = new System.Drawing.Point(3, 17);
            richTextRead.Name = "richTextRead";
            richTextRead.ReadOnly = true;
            richTextRead.Size = new System.Drawing.Size(529, 374);
            richTextRead.TabIndex = 0;
            richTextRead.Text = "";
            richTextRead.TextChanged += new System.EventHandler(richTextRead_TextChanged);
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(456, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(91, 25);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "关闭";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(559, 424);
            ControlBox = false;
            Controls.Add(buttonOK);
            Controls.Add(groupRx);
            Name = "MainForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "删除打秤素材";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Main_FormClosing);
            Load += new System.EventHandler(Main_Load);
            groupRx.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            //加载窗体之前声明变量赋值
            exeaddress = Application.StartupPath;
            // Built with a Windows backslash under Application.StartupPath; ConnetToScales reads
            // the delete lists from these two folders.
            deleteFilesPath = string.Format(@"{0}\DeleteFiles", exeaddress);
            largeFilesPath = string.Format(@"{0}\logs", exeaddress);
            // The same port is used for the local bind in sendUpDp and as the destination port in
            // SendMsg, so replies must come back to this port.
            Port = 5002;
            //启动UDP
            try
            {
                // A failure here, such as the port already being bound, is only shown, and loading
                // goes on to read the IP list.
                Init();
            }
            catch (Exception msg)
            {
                ShowMessage(msg.Message);
            }
            string mErrorText = "";
            // The IP array comes back directly and any problem comes back as text; non-empty text
            // means the job is never queued and the window stays open until Close is pressed.
            iPArr = SysConfiger.IPAddress(string.Format(@"{0}\Sys.ini", exeaddress), out mErrorText);
            if (!string.IsNullOrEmpty(mErrorText))
            {
                ShowMessage(mErrorText);
                SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), mErrorText, 1);
            }
            else
            {
                // The job runs on a pool thread so the UI thread stays free to process the Invoke
                // calls made by ShowMessage.
                ThreadPool.QueueUserWorkItem(ConnetToScales);
            }

            
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public void Init()
        {
            // The socket has to exist before the listener starts, because ListenToScale reads
            // sendUpdClient on its first pass.
            sendUpDp();
            ThreadPool.QueueUserWorkItem(ListenToScale);
        }

        /// <summary>
        /// 监听打秤UDP
        /// </summary>
        private void ListenToScale(object data)
        {
            // Receive fills this with the sender's address and port for each datagram.
            IPEndPoint nEWIpPort = null;
            // Polls Available with no delay between checks; the loop returns only when data is
            // waiting and the client's socket is null.
            while (true)
            {
                try
                {
                    // Receive is called only after Available reports a waiting datagram, so the
                    // Receive call does not block waiting for one.
                    if (sendUpdClient.Available > 0)
                    {
                        if (sendUpdClient.Client == null) return;
                        byte[] mRESBuff = sendUpdClient.Receive(ref nEWIpPort);
                        var mpacket = new DataBag
                                          {
                                              FromIP = nEWIpPort.Address.ToString(),
                                              FromPort = nEWIpPort.Port,
                                              Buffer = mRESBuff,
                                              GTime = DateTime.Now
                                          };
                        // Each datagram is stored by its own pool work item, so RecBuff order may
                        // differ from arrival order; Checkin searches the whole list and does not
                        // depend on order.
                        ThreadPool.QueueUserWorkItem(RemoveHeadAndReturnBuff, mpacket);
                    }
                }
                catch (ObjectDisposedException msg)
                {
                    // Disposal errors are shown and logged to Sys.ini; socket and other errors are
                    // dropped so polling continues.
                    AppendText(msg.Message);
                }
                catch (SocketException)
                {
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// 读写监听删除数据方法
        /// </summary>

        private void RemoveHeadAndReturnBuff(object data)
        {
            try
            {
                var mpacket = (DataBag)data;
                // Same lock as Checkin, which enumerates and removes from this list on the worker
                // thread.
                lock (LockObj_RecBuff1)
                {
                    RecBuff.Add(mpacket.Buffer);
                }
            }
            catch (Exception e)
            {
                ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// 初始化通信
        /// </summary>

        private void sendUpDp()
        {
            try
            {
                // Any earlier client is closed first; the finally clears the field even if Close
                // throws, and that exception then propagates to Init's caller.
                if (sendUpdClient != null) sendUpdClient.Close();
            }
            finally
            {
                sendUpdClient = null;
            }
            // Binding to the fixed port lets devices reply to the same port the packets were sent
            // from.
            sendUpdClient = new UdpClient(Port);
            // Broadcast must be enabled for SendMsg's fallback to IPAddress.Broadcast when no IP
            // is given.
            sendUpdClient.EnableBroadcast = true;
            sendUpdClient.MulticastLoopback = true;
        }

        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="strMsg"></param>
        private void ShowMessage(string strMsg)
        {
            try
            {
                // The lock serializes callers from pool threads; Invoke blocks each caller until
                // the UI thread has appended the text.
                lock (LockObj_RecBuff)
                {
                    this.Invoke(
                        new EventHandler(delegate
                        {
                            // Counts calls, not text lines: when rowNum is 3000, the box is
                            // cleared and rowNum goes 0 then 1, so message 3001 starts a fresh
                            // box.
                            if (rowNum >= 3000)
                            {
                                richTextRead.Clear();
                                rowNum = 0;
                            }
                            rowNum = rowNum + 1;
                            richTextRead.AppendText(string.Format("{0}\n", strMsg));
                        })
                    );
                }
            }
            catch (Exception e)
            {
                // Invoke can throw when the form's handle is gone, for example during closing; the
                // error is shown in a box and logged with flag 1, the flag this file uses for
                // failures (0 marks a completed phase).
                CMessageBox.ShowError(string.Format("显示信息的时候发生出错:{0}", e.Message), "删除失败");
                SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), string.Format("显示信息的时候发生出错:{0}", e.Message), 1);
            }
        }

        /// <summary>
        /// 释放通信
        /// </summary>
        public void Free()
        {
            try
            {
                // Called from FormClosing; the finally nulls the field even if Close throws.
                if (sendUpdClient != null) sendUpdClient.Close();
            }
            finally
            {
                sendUpdClient = null;
            }

        }
        /// <summary>
        /// 检查校验的值
        /// </summary>
        /// <param name="bArr">使用校验的byte</param>
        /// <returns></returns>
        public static bool Checkin(byte[] bArr)
        {
            // Compares hex strings, so a reply matches when the expected bytes appear anywhere
            // inside it. For example, expected hex AB matches a buffer whose hex is 01AB02.
            bool bCheck = false;
            lock (LockObj_RecBuff1)
            {
                if (RecBuff != null && RecBuff.Count != 0)
                {
                    foreach (var buff in RecBuff)
                    {
                        if (ScaleConverter.ByteArr2HexStr(buff).IndexOf(ScaleConverter.ByteArr2HexStr(bArr)) > -1)
                        {
                            bCheck = true;
                            // Only the first match is removed, and the break is required because
                            // changing the list during foreach would throw on the next step;
                            // replies that match nothing stay in RecBuff.
                            RecBuff.Remove(buff);
                            break;
                        }
                    }
                }
            }
            return bCheck;
        }
        #endregion

        #region 删除记录区域

        /// <summary>
        /// 链接打秤
        /// </summary>
        private void ConnetToScales(object data)
        {
            // Phase one, from the DeleteFiles folder; a missing folder is logged and the second
            // phase still runs.
            if (!IOHelper.Exists(deleteFilesPath))
            {
                ShowMessage("deleteFilesPath folder does not exist");
                SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "deleteFilesPath folder does not exist", 1);
            }
            else
            {
                try
                {
                    // Cleared so that each run builds its index list from an empty list.
                    FileListPLU1.Clear();
                    ShowMessage("\n开始批量删除打秤上的素材信息\n");
                    ShowMessage("===============================\n");
                    ShowMessage("=     请勿关闭本程序           =\n=     请耐心等待程序操作       =\n=     操作结束后程序将提示     =\n");
                    ShowMessage("===============================\n");
                    ShowMessage("\n开始批量删除打秤上的素材信息\n");
                    //加载txt文件
                    FileListPLU = IOHelper.ReadAllLine(deleteFilesPath);
                    if (FileListPLU.Count > 0)
                    {
                        //创建条码索引   
                        for (int i = 0; i < 236; i++)
                        {
                            try
                            {
                                if (i < 118)
                                {
                                    var lstStr1 = FileListPLU[i].Split(';')[1].ToString();
                                    FileListPLU1.Add(Convert.ToInt32(string.IsNullOrEmpty(lstStr1) ? "0" : lstStr1));
                                }
                                else if (i > 117 && i < 236)
                                {
                                    var lstStr = FileListPLU[i - 118].Split(';')[3].ToString();
                                    FileListPLU1.Add(Convert.ToInt32(string.IsNullOrEmpty(lstStr) ? "0" : lstStr));
                                }
                                else
                                {
                                    FileListPLU1.Add(0);
                                }
                            }
                            catch
                            {
                                FileListPLU1.Add(0);
                            }
                        }
                        //发送开始执行命令
                        if (FileListPLU1.Count > 0)
                        {
                            iCallBackRowNum = 0;

                            bContinueFlag = true;
                            // The 236 indexes are padded with zeros to 240 and sent as four rows
                            // of 64. For example, rows 0-2 carry indexes 0-191, and row 3 copies
                            // 240 % 64 = 48 values (indexes 192-239) into the start of mArr.
                            // mArr is cleared for each row, so the rest of row 3 is zeros.
                            int[] mArrs = new int[240];
                            int[] mArr = new int[64];
                            FileListPLU1.CopyTo(mArrs, 0);
                            for (int i = 0; i < 4; i++)
                            {
                                // Reset for each row so the check after the retries reflects only
                                // this row.
                                bConnFalg = false;
                                Array.Clear(mArr, 0, mArr.Length);
                                Array.Copy(mArrs, i * 64, mArr, 0, i == 3 ? mArrs.Length % 64 : 64);
                                // Up to five attempts per row; each attempt rebuilds the packet,
                                // sends it to every IP and then polls for the reply.
                                for (int j = 0; j < 5; j++)
                                {

                                    // iCallBackRowNum is the sequence number in both the packet
                                    // and the expected "CB" reply. It only advances on success, so
                                    // a retry resends the same number; after four acknowledged
                                    // rows it is 4.
                                    byteInfo = Protocol.ScaleToClientHotkey(mArr, iCallBackRowNum);
                                    msgSendBuff = Protocol.CheckPro("CB", iCallBackRowNum);
                                    for (int k = 0; k < iPArr.Length; k++)
                                    {
                                        // RecBuff does not keep the sender, so one matching reply
                                        // from any address counts; with several IPs, success does
                                        // not show that each one answered.
                                        SendMsg(byteInfo, iPArr[k]);
                                    }
                                    int status = 0;
                                    // status goes 1, 2, … and the loop gives up when it reaches
                                    // 201, so each attempt waits about 201 × 5 ms ≈ 1 s, and a row
                                    // gets about 5 s before it fails.
                                    while (true)
                                    {
                                        status++;
                                        Thread.Sleep(5);
                                        if (Checkin(msgSendBuff))
                                        {
                                            bConnFalg = true;
                                            ShowMessage("删除快捷键信息发送成功");
                                            break;
                                        }

                                        if (status > 200)
                                        {
                                            break;
                                        }

                                    }

                                    if (bConnFalg)
                                    {
                                        iCallBackRowNum++;
                                        break;
                                    }
                                }
                                // After five unanswered attempts the remaining rows are skipped,
                                // and bContinueFlag = false suppresses the success message; the
                                // second phase still runs.
                                if (!bConnFalg)
                                {
                                    ShowMessage("快捷键删除素材表数据失败");
                                    SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "快捷键删除素材表数据失败", 1);
                                    bContinueFlag = false;
                                    break;
                                }
                            }
                            if (bContinueFlag)
                            {
                                ShowMessage("快捷键删除素材表数据成功");
                                ShowMessage("===============================\n");
                                SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "快捷键删除素材表数据成功", 0);
                            }
                        }
                        else
                        {
                            ShowMessage("没有需要删除的快捷键信息");
                            SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "没有需要删除的快捷键信息", 1);
                        }
                    }
                }
                catch (Exception z)
                {

                    ShowMessage(z.Message);
                    ShowMessage("快捷键操作异常！");
                    SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "快捷键操作异常！", 1);

                }
            }
            // Phase two runs whatever happened in phase one, including an exception caught there.
            if (!IOHelper.Exists(largeFilesPath))
            {
                ShowMessage("largeFilesPath folder does not exist");
                SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "largeFilesPath folder does not exist", 1);
            }
            else
            {
                try
                {

                    ShowMessage("\n开始批量删除打秤上的素材信息\n");
                    ShowMessage("===============================\n");
                    ShowMessage("=     请勿关闭本程序           =\n=     请耐心等待程序操作       =\n=     操作结束后程序将提示     =\n");
                    ShowMessage("===============================\n");
                    ShowMessage("\n开始批量删除打秤上的素材信息\n");
                    //加载txt文件
                    FileListPLU = IOHelper.ReadAllLine(largeFilesPath);
                    if (FileListPLU.Count > 0)
                    {
                        // Numbering restarts at 0, so the "JM" replies of this phase are matched
                        // from sequence 0.
                        iCallBackRowNum = 0;

                        bContinueFlag = true;
                        // Each line becomes its own packet; a line must be acknowledged before the
                        // next line is sent.
                        foreach (string mArr in FileListPLU)
                        {
                            scalePluCode = string.Empty;
                            bConnFalg = false;
                            for (int j = 0; j < 5; j++)
                            {
                                // An empty line is never sent, so bConnFalg stays false through
                                // all five passes and the phase ends as a failure at that line.
                                if (!string.IsNullOrEmpty(mArr))
                                {

                                    // scalePluCode is returned through the out parameter and is
                                    // used only in the success message below.
                                    byteInfo = Protocol.ScaleToClientPLU(mArr, iCallBackRowNum, 0, out scalePluCode);
                                    msgSendBuff = Protocol.CheckPro("JM", iCallBackRowNum);
                                    for (int k = 0; k < iPArr.Length; k++)
                                    {
                                        SendMsg(byteInfo, iPArr[k]);
                                    }
                                    int status = 0;
                                    while (true)
                                    {
                                        status++;
                                        Thread.Sleep(5);
                                        if (Checkin(msgSendBuff))
                                        {
                                            bConnFalg = true;
                                            // Reports the number before it is incremented, so the
                                            // first acknowledged line is reported as 0.
                                            ShowMessage(string.Concat("删除条码的信息发送成功,第", iCallBackRowNum, "刀素材删除成功！,素材码：", scalePluCode));
                                            break;
                                        }

                                        if (status > 200)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (bConnFalg)
                                {
                                    iCallBackRowNum++;
                                    break;
                                }
                            }
                            // One line that is never acknowledged stops the rest of the list;
                            // later lines are not attempted.
                            if (!bConnFalg)
                            {
                                ShowMessage("素材删除素材表数据失败");
                                SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "素材删除素材表数据失败", 1);
                                bContinueFlag = false;
                                break;
                            }
                        }
                        if (bContinueFlag)
                        {
                            ShowMessage("素材删除素材表数据完成");
                            ShowMessage("===============================\n");
                            SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "素材删除素材表数据完成", 0);
                        }
                    }
                    else
                    {
                        ShowMessage("没有需要删除的素材信息");
                        SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "没有需要删除的素材信息", 1);
                    }
                }
                catch (Exception w)
                {
                    ShowMessage(w.Message);
                    ShowMessage("素材操作异常！");
                    SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), "素材操作异常！", 1);
                }
            }
            // Ends the process from the worker thread with code 0 on every path, so outcomes are
            // known only from the text box and the Sys.ini entries.
            Environment.Exit(0);
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The window has no control box, so this button is its only close control; closing
            // raises FormClosing, which calls Free.
            Close();
        }
        /// <summary>
        /// 滚动到最新内容
        /// </summary>
        private void richTextRead_TextChanged(object sender, EventArgs e)
        {
            // Moves the caret to the end after every change so the newest message stays in view.
            richTextRead.SelectionStart = richTextRead.Text.Length;
            richTextRead.ScrollToCaret();
        }

        /// <summary>
        /// 窗体关闭方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the UDP socket opened in sendUpDp.
            Free();
        }
        /// <summary>
        /// 打秤发包操作
        /// </summary>
        /// <param name="buff">需要发送的byte数据</param>
        /// <param name="iP">目标IP</param>
        private void SendMsg(byte[] buff, string iP = null)
        {
            var msgPackSend = new DataBag
            {
                FromIP = GetLocalIP(),
                FromPort = Port,
                Buffer = buff,
                TargetIP = iP,
                TargetPort = Port,
                GTime = DateTime.Now
            };
            try
            {
                // A null or empty IP is sent to the broadcast address, which needs
                // EnableBroadcast. An unparsable IP throws FormatException, which is ignored like
                // send errors, so that address simply never acknowledges and the wait times out.
                IPAddress address = (string.IsNullOrEmpty(iP) || iP.Equals("")) ? IPAddress.Broadcast : IPAddress.Parse(iP);
                sendUpdClient.Send(buff, buff.Length, new IPEndPoint(address, Port));
            }
            catch
            {
                // ignored
            }

        }

        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns>本机IP</returns>
        private string GetLocalIP()
        {
            // When LocalPC.GetLocalIP gives an empty string, the broadcast address is returned
            // instead.
            string address = LocalPC.GetLocalIP();
            if (address.Equals("")) address = "255.255.255.255";
            return address;
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="mErorr"></param>
        private void AppendText(string mErorr)
        {
            // Shows the text and also records it in Sys.ini with failure flag 1; the listener uses
            // this for ObjectDisposedException.
            ShowMessage(string.Format("{0}", mErorr));
            SysConfiger.WriteIniError(string.Format(@"{0}\Sys.ini", exeaddress), string.Format("{0}", mErorr), 1);
        }
        #endregion
    }
}
