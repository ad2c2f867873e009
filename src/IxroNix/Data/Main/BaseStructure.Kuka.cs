using System;

namespace IxroNix.Data.Main.BaseStructure
{
    /// <summary>
    /// 定长数值数组（偏移值 X/Y/Z 等），按序号读写
    /// </summary>
    [Serializable]
    public struct ArrayMem<T>
    {
        /// <summary>
        /// A default instance has a null array, and copies of the struct share one array.
        /// </summary>
        private readonly T[] data;

        public ArrayMem(int Count) { data = new T[Count]; }

        public T this[int i]
        {
            get { return data[i]; }
            set { data[i] = value; }
        }
    }

    /// <summary>
    /// 定长数组（名称等），data 直接取用
    /// </summary>
    [Serializable]
    public struct ArrayStruct<T>
    {
        public T[] data;

        /// <summary>
        /// Writes through a copy's data are visible in the original.
        /// </summary>
        public ArrayStruct(int Count) { data = new T[Count]; }
    }
}
