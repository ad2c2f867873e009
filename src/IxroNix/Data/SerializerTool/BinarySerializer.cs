using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace IxroNix.Data.SerializerTool
{
    /// <summary>对象与二进制数据的互相转换（程序树存库、节点深拷贝）。</summary>
    public static class BinarySerializer
    {
        /// <summary>
        /// Every object reachable from obj must be serializable, or BinaryFormatter throws
        /// SerializationException.
        /// </summary>
        public static byte[] Serialize(this object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static T Deserialize<T>(this byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                // The cast throws InvalidCastException when the stored root type is not T.
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
