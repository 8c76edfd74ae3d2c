using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.Common
{
    /// <summary>
    /// 序列化操作
    /// </summary>
    public static class Serial
    {
        /// <summary>
        /// 深度复制（对象须可序列化）
        /// </summary>
        public static object Copy(object _obj)
        {
            if (_obj == null)
            {
                return null;
            }
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                formatter.Serialize(ms, _obj);
                ms.Position = 0;
                return formatter.Deserialize(ms);
            }
        }
    }
}
