using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace IxroLix.ViewModels
{
    /// <summary>
    /// 辅助类
    /// </summary>
    public static class BaseHelper
    {
        #region 系统按键处理
        /// <summary>
        /// 定义Ctrl键常数
        /// </summary>
        public const byte vbKeyControl = 17;
        /// <summary>
        /// 定义A键常数
        /// </summary>
        public const byte vbKeyA = 65;
        /// <summary>
        /// 定义释放按键常数
        /// </summary>
        public const int KEYEVENTF_KEYUP = 0x0002;
        /// <summary>
        /// 说明此函数为输入函数
        /// </summary>
        /// <param name="bVk">触发按键的虚拟键值,为触发键的虚拟键码值</param>
        /// <param name="bScan">触发按键的扫描码，一般设置为 0 就可以了，系统会自动算的</param>
        /// <param name="dwFlags">指定按键的一些动作信息</param>
        /// <param name="dwExtraInfo">应用程序自定义,通常将扫描代码放入此处,一般设置为0</param>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        #endregion

        #region 列表转可观察列表（Wnd转WPF）
        /// <summary>
        /// 列表转可观察列表（Wnd转WPF）
        /// </summary>
        /// <typeparam name="T">泛型T</typeparam>
        /// <param name="coll">T类型集合对象</param>
        /// <returns>可观察列表</returns>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> coll)
        {
            // A null source yields an empty collection, never null.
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
        /// <summary>
        /// 列表转可观察列表（Wnd转WPF）
        /// </summary>
        /// <typeparam name="T">泛型T</typeparam>
        /// <param name="coll">T类型集合对象</param>
        /// <param name="list">可观察列表</param>
        public static void ToObservableCollection<T>(this IEnumerable<T> coll, ObservableCollection<T> list)
        {
            // The given instance is refilled rather than replaced, so bindings holding this
            // reference see the new items. list must not be null, and a null source leaves it
            // empty.
            list.Clear();
            if (coll != null)
            {
                foreach (T item in coll)
                {
                    // Each Add raises its own CollectionChanged, so a bound collection must be
                    // filled on the UI thread.
                    list.Add(item);
                }
            }
        }
        #endregion

        #region List数据集合去重合并
        /// <summary>
        /// List数据集合去重合并
        /// </summary>
        public static List<T> ListmMrge<T>(List<T> list1, List<T> list2)
        {
            // list1 is changed in place. list2 is appended to it, so the caller's list keeps every
            // item, repeats included.
            list1.AddRange(list2);//直接追加  
            // Union drops repeats using default equality and keeps first-seen order. Example:
            // list1 {1,2} and list2 {2,3} leave list1 as {1,2,2,3} and return a new list {1,2,3}.
            return list1.Union<T>(list2).ToList<T>();//去掉重复的  
        }
        #endregion

        #region 获取孩子结点
        /// <summary>
        /// 获取孩子结点
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                // Depth first: the whole subtree of child i is searched before child i+1. parent
                // itself is never tested, and null comes back when nothing matches.
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;

                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }
        /// <summary>
        /// 按名称在可视化树中查找子控件。
        /// </summary>
        public static T GetChildByName<T>(this DependencyObject obj, string elementName) where T : FrameworkElement
        {
            DependencyObject retval = null;
            // Only the visual tree is walked, so elements not yet in it are not found. Like
            // GetVisualChild, obj itself is not tested.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                retval = VisualTreeHelper.GetChild(obj, i);
                // A null or empty name matches the first T found, whatever its name. The name
                // comparison is case-sensitive.
                if (retval is T && (((T)retval).Name == elementName || string.IsNullOrEmpty(elementName)))
                    return (T)retval; //返回子控件
                //继续遍历所有子控件
                T rett = GetChildByName<T>(retval, elementName);
                if (rett != null)
                    return rett; //返回子控件
            }
            //没有找到
            return default(T);
        }
        #endregion

        #region 反射实现对象属性值赋值
        /// <summary>
        /// 反射实现对象属性值赋值
        /// </summary>
        /// <typeparam name="TParent">父类</typeparam>
        /// <typeparam name="TChild">子类</typeparam>
        /// <param name="parent">父类的对象</param>
        public static TChild AutoCopy<TParent, TChild>(TParent parent)
            where TChild : TParent, new()
        {

            TChild child = new TChild();

            var ParentType = typeof(TParent);
            // Only properties declared on or inherited by TParent are copied, and properties added
            // by TChild keep their defaults. parent must not be null.
            var Properties = ParentType.GetProperties();
            foreach (var oPropertyInfo in Properties)
            {
                if (oPropertyInfo.CanRead && oPropertyInfo.CanWrite)
                    oPropertyInfo.SetValue(child, oPropertyInfo.GetValue(parent, null), null);
            }

            return child;

        }
        #endregion

        #region 父容器获取
        /// <summary>
        /// 父容器获取
        /// </summary>
        public static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            // The element itself is tested first, so it is returned when it already is a T.
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                // The walk ends with null at the root or at the first parent that is not a
                // UIElement.
                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }

            return null;
        }
        #endregion
    }
}
