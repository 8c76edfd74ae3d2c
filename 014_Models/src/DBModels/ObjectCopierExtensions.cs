using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 深拷贝：经二进制序列化复制一份互不相干的对象（类型须标 [Serializable]）
    /// </summary>
    public static class ObjectCopierExtensions
    {
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
