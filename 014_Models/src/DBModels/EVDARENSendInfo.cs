/*
 * Wraps a list of EVDARENDetailInfo records for sending to a printer, together with counters for
 * total records, total batches and the current batch. Each counter starts at 1, and each setter
 * stores its value and then raises a change under the property's name.
 */
using Models;
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// 打印机发送数据
    /// </summary>
    [Serializable]
    public class EVDARENSendInfo : NotificationObject
    {
        /// <summary>
        /// 总数据条数
        /// </summary>
        private int _total_data = 1;
        /// <summary>
        /// 总数据条数
        /// </summary>
        public virtual int total_data
        {
            get { return _total_data; }
            set
            {
                _total_data = value;
                RaisePropertyChanged("total_data");
            }
        }

        /// <summary>
        /// 总批次
        /// </summary>
        private int _total_batch  = 1;
        /// <summary>
        /// 总批次
        /// </summary>
        public virtual int total_batch
        {
            get { return _total_batch; }
            set
            {
                _total_batch = value;
                RaisePropertyChanged("total_batch");
            }
        }

        /// <summary>
        /// 当前批次
        /// </summary>
        private int _curr_batch = 1;
        /// <summary>
        /// 当前批次
        /// </summary>
        public virtual int curr_batch
        {
            get { return _curr_batch; }
            set
            {
                // No setter compares curr_batch with total_batch or total_data, so keeping it
                // within 1 to total_batch is left to callers.
                _curr_batch = value;
                RaisePropertyChanged("curr_batch");
            }
        }

        /// <summary>
        /// 数据列表
        /// </summary>
        private List<EVDARENDetailInfo> _data_list = new List<EVDARENDetailInfo>();
        /// <summary>
        /// 数据列表
        /// </summary>
        public virtual List<EVDARENDetailInfo> data_list
        {
            get { return _data_list; }
            set
            {
                // Only replacing the list raises data_list. Adding or removing items through the
                // List returned by the getter changes the contents with no notification. Assigning
                // null is accepted, and later reads then return null.
                _data_list = value;
                RaisePropertyChanged("data_list");
            }
        }
    }
}
