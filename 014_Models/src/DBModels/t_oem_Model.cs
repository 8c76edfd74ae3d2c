/*
 * Holds one receipt template record: a name, a prefix, the content text, creation and edit times,
 * and a deletion flag. Each setter stores its value and then calls RaisePropertyChanged with the
 * property's own name. There are no derived values and no property that changes another, so
 * properties can be set in any order.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_oem_Model : NotificationObject
    {
        /// <summary>
        /// id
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
        /// 小票名称
        /// </summary>		
        private string _oem_name;
        public string oem_name
        {
            get { return _oem_name; }
            set
            {
                _oem_name = value; RaisePropertyChanged("oem_name");
            }
        }
        /// <summary>
        /// 小票前缀
        /// </summary>		
        private string _prefix;
        public string prefix
        {
            get { return _prefix; }
            set { _prefix = value; RaisePropertyChanged("prefix"); }
        }
        /// <summary>
        /// 小票内容
        /// </summary>		
        private string _content;
        public string content
        {
            get { return _content; }
            set { _content = value; RaisePropertyChanged("content"); }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        private DateTime _create_date;
        /// <summary>
        /// Left unassigned, create_date and edit_date hold DateTime.MinValue; nothing here sets
        /// either one or keeps edit_date after create_date.
        /// </summary>
        public DateTime create_date
        {
            get { return _create_date; }
            set { _create_date = value; RaisePropertyChanged("create_date"); }
        }
        /// <summary>
        /// 修改时间
        /// </summary>		
        private DateTime _edit_date;
        public DateTime edit_date
        {
            get { return _edit_date; }
            set { _edit_date = value; RaisePropertyChanged("edit_date"); }
        }
        /// <summary>
        /// 删除
        /// </summary>		
        private int _del; //0 : 有效; 1: 已删除
        /// <summary>
        /// Stored as a plain int, so the setter accepts any value, not only the 0 and 1 named on
        /// the field.
        /// </summary>
        public int del
        {
            get { return _del; }
            set { _del = value; RaisePropertyChanged("del"); }
        }
    }
}
