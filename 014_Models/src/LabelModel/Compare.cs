/*
 * Adapts a CompareDelegate into an IEqualityComparer, so equality comes from the delegate and
 * hashing from ToString.
 */
using System.Collections.Generic;

namespace Models.LabelModel
{
    /// <summary>
    /// 重复性比较
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Compare<T>: IEqualityComparer<T>
    {
        #region 成员
        CompareDelegate<T> d;
        #endregion


        #region 构造
        public Compare(CompareDelegate<T> d)
        {
            this.d = d;
        }

        #endregion


        #region 接口实现
        public bool Equals(T x, T y)
        {
            // With no delegate, no two items compare equal.
            return d!=null&&d(x, y);
        }

        /// <summary>
        /// Only items with equal ToString hashes reach Equals.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return obj.ToString().GetHashCode();
        }
        #endregion
    }
}
