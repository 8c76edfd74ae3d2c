/*
 * Models a status reply that shares the PID, CMD, DATA1 and DATA2 string fields of
 * BZAIDetectResult. Unlike that class, it carries DATA3 through DATA6 as strings and adds a
 * receive time and an online status. Every property is a plain get/set over a private field with
 * no initializer and no change notification, so the strings start as null.
 */
using System;

namespace Models.DBModels
{
    public class BZAIStatusResult
    {
        /// <summary>
        /// JSON设置标识	“000”：设置称重模式   “200”：设置秤信息   “300”：设置外接电子秤地址
        /// </summary>
        string _pid;
        public string PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        /// <summary>
        /// 电子秤识别回复
        /// </summary>
        string _cmd;
        public string CMD
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /// <summary>
        /// 电子秤可用 “on”：可用    “off”：不可用
        /// </summary>
        string _data1;
        public string DATA1
        {
            get { return _data1; }
            set { _data1 = value; }
        }

        /// <summary>
        /// 托盘可用 “on”：可用    “off”：不可用
        /// </summary>
        string _data2;
        public string DATA2
        {
            get { return _data2; }
            set { _data2 = value; }
        }

        /// <summary>
        /// 整机识别     “on”：开启    “off”：关闭
        /// </summary>
        string _data3;
        public string DATA3
        {
            get { return _data3; }
            set { _data3 = value; }
        }

        /// <summary>
        /// 电子秤路径
        /// </summary>
        string _data4;
        public string DATA4
        {
            get { return _data4; }
            set { _data4 = value; }
        }

        /// <summary>
        /// 整机识别接口URL
        /// </summary>
        string _data5;
        public string DATA5
        {
            get { return _data5; }
            set { _data5 = value; }
        }

        /// <summary>
        /// 识别名称，默认cv
        /// </summary>
        string _data6;
        public string DATA6
        {
            get { return _data6; }
            set { _data6 = value; }
        }

        /// <summary>
        /// A DateTime field defaults to DateTime.MinValue, so RecvTime reads as that value until a
        /// caller assigns a receive time.
        /// </summary>
        DateTime _recvTime;
        public DateTime RecvTime
        {
            get { return _recvTime; }
            set { _recvTime = value; }
        }

        /// <summary>
        /// Starts at 0 until assigned, and OnlineStatus is a plain int with no range check, so any
        /// value is stored as given.
        /// </summary>
        int _onlineStatus;
        public int OnlineStatus
        {
            get { return _onlineStatus; }
            set { _onlineStatus = value; }
        }
    }
}
