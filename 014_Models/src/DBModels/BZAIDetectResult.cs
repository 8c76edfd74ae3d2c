/*
 * Models a detection reply: PID and CMD identify the message, DATA1 and DATA2 carry on/off
 * availability flags, and DATA3 lists the detected products as BZAIDetectProdInfo entries. Each
 * property is a plain get/set over a private field, with no change notification.
 */
using System.Collections.Generic;

namespace Models.DBModels
{
    public class BZAIDetectResult
    {
        string _pid;
        /// <summary>
        /// JSON设置标识 “000”：设置称重模式  “200”：设置秤信息  “300”：设置外接电子秤地址”
        /// </summary>
        public string PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        string _cmd;
        /// <summary>
        /// 200 回复电子秤信息
        /// </summary>
        public string CMD
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        string _data1;
        /// <summary>
        /// 电子秤可用  “on”：可用    “off”：不可用
        /// </summary>
        public string DATA1
        {
            get { return _data1; }
            set { _data1 = value; }
        }

        string _data2;
        /// <summary>
        /// 托盘可用，  “on”：可用  “off”：不可用
        /// </summary>
        public string DATA2
        {
            get { return _data2; }
            set { _data2 = value; }
        }

        /// <summary>
        /// Has no initializer, so DATA3 is null until assigned, and callers that iterate it must
        /// check for null first.
        /// </summary>
        List<BZAIDetectProdInfo> _data3;
        /// <summary>
        /// 探测识别商品列表
        /// </summary>
        public List<BZAIDetectProdInfo> DATA3
        {
            get { return _data3; }
            set { _data3 = value; }
        }
    }
}
