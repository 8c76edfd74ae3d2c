/*
 * Records one failed online request: the provider and store ids, an error type, the request URL
 * and its parameters, a query id and time, a status, the operator, and a remark. Each setter
 * stores its value and then calls RaisePropertyChanged with the property's own name. No property
 * affects another, and the class has no logic beyond these notifications. Unlike the other models
 * in this document, it has no [Serializable] attribute.
 */
using System;

namespace Models.DBModels
{
    public class t_online_exception_Model : NotificationObject
    {
        /// <summary>
        /// ID
        /// </summary>		
        private int _id;
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// 服务提供商ID
        /// </summary>		
        private int _spid;
        public int spid
        {
            get { return _spid; }
            set
            {
                _spid = value;
                RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// 超市ID
        /// </summary>		
        private int _sid;
        public int sid
        {
            get { return _sid; }
            set
            {
                _sid = value;
                RaisePropertyChanged("sid");
            }
        }
        /// <summary>
        /// 异常类型（CZY1,CZY2,CZY5）
        /// </summary>
        private string _type = "";
        /// <summary>
        /// Starts as an empty string rather than null. Reading type before it is set gives "",
        /// while url, parameters, queryid, operid, opername and remark give null until assigned.
        /// </summary>
        public string type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("type");
            }
        }
        /// <summary>
        /// 异常URL
        /// </summary>		
        private string _url;
        public string url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged("url");
            }
        }
        /// <summary>
        /// 异常参数
        /// </summary>		
        private string _parameters;
        public string parameters
        {
            get { return _parameters; }
            set
            {
                _parameters = value;
                RaisePropertyChanged("parameters");
            }
        }
        /// <summary>
        /// 查询流水ID
        /// </summary>		
        private string _queryid;
        /// <summary>
        /// Held as a string, not a number, so any text is accepted. No format is checked here.
        /// </summary>
        public string queryid
        {
            get { return _queryid; }
            set
            {
                _queryid = value;
                RaisePropertyChanged("queryid");
            }
        }
        /// <summary>
        /// 查询时间
        /// </summary>		
        private DateTime _querytime;
        /// <summary>
        /// querytime and createtime are separate values. Each defaults to DateTime.MinValue until
        /// set, and nothing here ties one to the other or orders them.
        /// </summary>
        public DateTime querytime
        {
            get { return _querytime; }
            set
            {
                _querytime = value;
                RaisePropertyChanged("querytime");
            }
        }
        /// <summary>
        /// 状态（导入导出）
        /// </summary>		
        private int _status;
        /// <summary>
        /// An int with no range check. Whatever meaning the values carry is decided by the code
        /// that reads it, not by this setter.
        /// </summary>
        public int status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// 操作者ID
        /// </summary>		
        private string _operid;
        /// <summary>
        /// operid and opername are set independently. Nothing here checks that the name belongs to
        /// the id.
        /// </summary>
        public string operid
        {
            get { return _operid; }
            set
            {
                _operid = value;
                RaisePropertyChanged("operid");
            }
        }
        /// <summary>
        /// 操作者名称
        /// </summary>		
        private string _opername;
        public string opername
        {
            get { return _opername; }
            set
            {
                _opername = value;
                RaisePropertyChanged("opername");
            }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        private DateTime _createtime;
        public DateTime createtime
        {
            get { return _createtime; }
            set
            {
                _createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        /// <summary>
        /// 异常说明
        /// </summary>		
        private string _remark;
        public string remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("remark");
            }
        }

    }
}
