/*
 * Holds one message record: its id, the client id it belongs to, a read flag, a type, a title and
 * a send time. Each setter stores the value and calls RaisePropertyChanged with the property name.
 * The send time is kept twice, as dsendmessagetime (a DateTime) and sendmessagetime (a string),
 * and nothing here keeps the two in step.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_allmessage_Model : NotificationObject
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("id"); }
        }
        private int _id;

        /// <summary>
        /// 对应客户端ID
        /// </summary>
        public int callshowid
        {
            get { return _callshowid; }
            set { _callshowid = value; RaisePropertyChanged("callshowid"); }
        }
        private int _callshowid;

        /// <summary>
        /// 读取标志 0-未读取 1-读取
        /// </summary>
        public int isread
        {
            get { return _isread; }
            // Starts at 0, the value listed as unread, so a new message counts as unread.
            set { _isread = value; RaisePropertyChanged("isread"); }
        }
        private int _isread;

        /// <summary>
        /// 消息类型
        /// </summary>
        public string messagetype
        {
            get { return _messagetype; }
            set { _messagetype = value; RaisePropertyChanged("messagetype"); }
        }
        /// <summary>
        /// messagetype, messagetitle and sendmessagetime start as empty strings rather than null,
        /// so they read as non-null on a fresh instance until a caller assigns null.
        /// </summary>
        private string _messagetype = "";

        /// <summary>
        /// 消息标题
        /// </summary>
        public string messagetitle
        {
            get { return _messagetitle; }
            set { _messagetitle = value; RaisePropertyChanged("messagetitle"); }
        }
        private string _messagetitle = "";

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime dsendmessagetime
        {
            get { return _dsendmessagetime; }
            set { _dsendmessagetime = value; RaisePropertyChanged("dsendmessagetime"); }
        }
        private DateTime _dsendmessagetime;

        /// <summary>
        /// 发送时间
        /// </summary>
        public string sendmessagetime
        {
            get { return _sendmessagetime; }
            set { _sendmessagetime = value; RaisePropertyChanged("sendmessagetime"); }
        }
        private string _sendmessagetime = "";

    }
}
