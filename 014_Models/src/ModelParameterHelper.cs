/*
 * Holds process-wide settings copied from a system parameter record. Also defines a base class for
 * bindable models that raises property-change notifications and rounds decimals symmetrically
 * about zero.
 */
using System;
using Models.DBModels;

namespace Models
{
    public static class ModelParameterHelper
    {
        private static string _ProductAmountHandleType;
        /// <summary>
        /// Init must run before ProductAmountHandleType is read, or the getter returns null.
        /// bNotCalAmt is not set here and stays null until it is assigned directly.
        /// </summary>
        public static void Init(DBModels.SystemParam param)
        {
            ProductAmountHandleType = param.ProductAmountHandleType;
        }

        public static string ProductAmountHandleType
        {
            get { return _ProductAmountHandleType; }
            set { _ProductAmountHandleType = value; }
        }

        private static string _bNotCalAmt;
        public static string bNotCalAmt
        {
            get { return _bNotCalAmt; }
            set { _bNotCalAmt = value; }
        }
    }

    /// <summary>
    /// 实现通知功能的公共基类
    /// </summary>
    [Serializable]
    public class NotificationObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 属性变化事件声明
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性变化事件处理函数
        /// </summary>
        /// <param name="propertyName">属性名</param>
        public void RaisePropertyChanged(string propertyName)
        {
            // Raising is skipped when no handler is subscribed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Rounds the magnitude half away from zero and then reapplies the sign. For example, 2.345
        /// at 2 decimals gives 2.35, and -2.345 gives -2.35.
        /// </summary>
        public decimal baseRound(decimal value, int decimals)
        {
             int minus = value < 0 ? -1 : 1;
             return Math.Round(Math.Abs(value), decimals, MidpointRounding.AwayFromZero) * minus;
                
            
        }

 
    }
}
