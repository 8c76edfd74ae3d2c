using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.DBModels
{
    /// <summary>
    /// 序列号：从服务端 JSON 读出后原样回传，字段都保存在 items 里
    /// </summary>
    [Serializable]
    public class serialNoModel : NotificationObject
    {
        private Dictionary<string, object> _items = new Dictionary<string, object>();
        [JsonExtensionData]
        public Dictionary<string, object> items { get { return _items; } set { _items = value; RaisePropertyChanged("items"); } }
    }
}
