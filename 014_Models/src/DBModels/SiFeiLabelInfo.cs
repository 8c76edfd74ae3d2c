/*
 * Serializable data model holding the fields of a temperature-measurement platform call: the
 * interface name, client id, timestamp, merchant and store numbers, two signatures, paging values
 * and a goods field. Each property keeps its value in a private backing field. Every setter calls
 * RaisePropertyChanged with the property's name, so bound listeners see each assignment. The class
 * only stores values and computes nothing itself.
 */
using System;





namespace Models.DBModels
{
    /// <summary>
    /// 思飞测温
    /// </summary>
    [Serializable]
    public class SiFeiLabelInfo : NotificationObject
    {
        /// <summary>
        /// A new instance keeps the field initializers: string fields are empty, merchant and
        /// branch are zero, and pageNo, pageSize and sum are one.
        /// </summary>
        public SiFeiLabelInfo() { }

        private string _method = "";            /// <summary>
        /// 接口名称
        /// </summary>
        public virtual string method
        {
            set
            {
                _method = value;
                // There is no check for an unchanged value, so assigning the same string again
                // still raises the notification. The name is a string literal, so renaming the
                // property without updating it would stop listeners bound by name from updating.
                RaisePropertyChanged("method");
            }
            get
            {
                return _method;
            }
        }

        private string _appid = "";            /// <summary>
        /// 平台分配给客户端接入的唯一标识，customerkey
        /// </summary>
        public virtual string appid
        {
            set
            {
                _appid = value;
                RaisePropertyChanged("appid");
            }
            get
            {
                return _appid;
            }
        }

        /// <summary>
        /// The value is held as a string and the setter accepts any text, so the caller must supply
        /// the 13-digit form the comment describes.
        /// </summary>
        private string _timestamp = "";            /// <summary>
        /// 13位时间戳
        /// </summary>
        public virtual string timestamp
        {
            set
            {
                _timestamp = value;
                RaisePropertyChanged("timestamp");
            }
            get
            {
                return _timestamp;
            }
        }

        /// <summary>
        /// An int that stays zero until it is assigned; the storesign formula puts it first.
        /// </summary>
        private int _merchant;            /// <summary>
        /// 平台分配给商户的编号
        /// </summary>
        public virtual int merchant
        {
            set
            {
                _merchant = value;
                RaisePropertyChanged("merchant");
            }
            get
            {
                return _merchant;
            }
        }

        private int _branch;            /// <summary>
        /// 平台分配给门店的编号
        /// </summary>
        public virtual int branch
        {
            set
            {
                _branch = value;
                RaisePropertyChanged("branch");
            }
            get
            {
                return _branch;
            }
        }

        /// <summary>
        /// Only the finished hash string is stored here; nothing in this class combines appid,
        /// timestamp and the secret or hashes them.
        /// </summary>
        private string _sign = "";            /// <summary>
        /// 平台生成的签名   MD5(appid+timestamp+appsecret)
        /// </summary>
        public virtual string sign
        {
            set
            {
                _sign = value;
                RaisePropertyChanged("sign");
            }
            get
            {
                return _sign;
            }
        }

        /// <summary>
        /// As with sign, the caller must build and hash the merchant, branch, appid, timestamp and
        /// secret string before assigning it.
        /// </summary>
        private string _storesign = "";            /// <summary>
        /// 商户生成的签名 MD5(merchant+branch+ appid+timestamp+appsecret）
        /// </summary>
        public virtual string storesign
        {
            set
            {
                _storesign = value;
                RaisePropertyChanged("storesign");
            }
            get
            {
                return _storesign;
            }
        }

        /// <summary>
        /// Paging defaults start at one, so an untouched instance asks for page 1 with one item per
        /// page.
        /// </summary>
        private int _pageNo=1;            /// <summary>
        /// 页数
        /// </summary>
        public virtual int pageNo
        {
            set
            {
                _pageNo = value;
                RaisePropertyChanged("pageNo");
            }
            get
            {
                return _pageNo;
            }
        }

        private int _pageSize=1;            /// <summary>
        /// 页面数据量
        /// </summary>
        public virtual int pageSize
        {
            set
            {
                _pageSize = value;
                RaisePropertyChanged("pageSize");
            }
            get
            {
                return _pageSize;
            }
        }

        private int _sum=1;            /// <summary>
        /// 总数
        /// </summary>
        public virtual int sum
        {
            set
            {
                _sum = value;
                RaisePropertyChanged("sum");
            }
            get
            {
                return _sum;
            }
        }

        /// <summary>
        /// Any string is stored as assigned, with no parsing or checks.
        /// </summary>
        private string _goods = "";            /// <summary>
        /// 标示
        /// </summary>
        public virtual string goods
        {
            set
            {
                _goods = value;
                RaisePropertyChanged("goods");
            }
            get
            {
                return _goods;
            }
        }
    }
}
