using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SeviceLayer.DbService
{
    public static class BaseSevice
    {
        /// <summary>
        /// 列表转可观察列表（Wnd转WPF），null 时返回空列表
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> coll)
        {
            ObservableCollection<T> temp = new ObservableCollection<T>();
            if (coll != null)
            {
                foreach (T item in coll)
                {
                    temp.Add(item);
                }
            }
            return temp;
        }
    }
}
