using Garretor.Entities;
using Garretor.Repository;
using System.IO;

namespace IxroNix.Control.Db
{
    /// <summary>
    /// 数据库基类：每个数据库（名称 + 编号）的行保存在数据文件夹下的一个文件中，程序重启后仍可读回。
    /// </summary>
    public class Base_db<T> where T : Entity
    {
        protected readonly FileRepository _repository;

        public Base_db(string Name, byte ID)
        {
            // One file per name and number. Name "Recipe" with ID 3 uses Db\Recipe3.xml under
            // AppDataPath.
            _repository = new FileRepository(Path.Combine(IxroNix.Control.Main.Base.AppDataPath, "Db", Name + ID.ToString() + ".xml"));
        }

        /// <summary>
        /// 删除一行
        /// </summary>
        public void Del(T Row)
        {
            // Removes every row with the same Id. Wait blocks the caller and wraps any failure in
            // AggregateException.
            _repository.DeleteAsync<T>(a => a.Id == Row.Id).Wait();
        }
    }
}
