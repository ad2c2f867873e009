/*
 * Stores raw dispensing commands as rows keyed by product, path and sub-path number, through the
 * repository inherited from the base database class. Every method blocks on the repository's
 * asynchronous call with Wait or Result, so callers run synchronously. Deletes and finds narrow by
 * product, by product and path, or by all three numbers; finds by all three read one page of up to
 * 50 rows, while the others page through in steps of 50.
 */
using Garretor.Entities;
using System.Collections.Generic;
using System.Linq;

namespace IxroNix.Dispensing.Main
{
    public class Dis_db : IxroNix.Control.Db.Base_db<Dis_row>
    {
        public Dis_db(string Name, byte ID) : base(Name, ID) { }
        /// <summary>
        /// Inserts the whole list through one repository call.
        /// </summary>
        public void AddRange(List<Dis_row> Rows) => _repository.InsertManyAsync(Rows).Wait();
        public void Add(long ProductID, uint PathNum, int SubPathNum, byte[] Command)
        {
            var row = new Dis_row()
            {
                ProductID = ProductID,
                PathNum = PathNum,
                SubPathNum = SubPathNum,
                Command = Command,
            };
            _repository.InsertAsync(row).Wait();
        }
        /// <summary>
        /// 全流程更新
        /// </summary>
        /// <param name="Row"></param>
        public void UpdataAll(Dis_row Row)
        {
            _repository.UpdateAsync(Row).Wait();
        }
        public void Del(long ProductID, uint PathNum, int SubPathNum)
        {
            // Removes every row matching all three numbers; when none match, nothing is removed.
            _repository.DeleteAsync<Dis_row>(a => (a.ProductID == ProductID) && (a.PathNum == PathNum) && (a.SubPathNum == SubPathNum)).Wait();
        }
        public void Del(long ProductID, uint PathNum)
        {
            _repository.DeleteAsync<Dis_row>(a => (a.ProductID == ProductID) && (a.PathNum == PathNum)).Wait();
        }
        public void Del(long ProductID)
        {
            _repository.DeleteAsync<Dis_row>(a => (a.ProductID == ProductID)).Wait();
        }
        public List<Dis_row> Find(long ProductID, uint PathNum, int SubPathNum)
        {
            // Reads a single page from offset 0, so at most 50 matching rows come back.
            var items = _repository.GetListAsync<Dis_row>(a => (a.ProductID == ProductID) && (a.PathNum == PathNum) && (a.SubPathNum == SubPathNum), 0, 50);
            return items.Result.Item1.OrderBy(a => a.ProductID).ToList();

        }
        public List<Dis_row> Find(long ProductID, uint PathNum)
        {
            var rows = new List<Dis_row>();
            while (true)
            {
                // The offset is the count already gathered, so each pass skips rows read before;
                // with 120 matches the pages hold 50, 50 and 20, and the short third page ends the
                // loop, while with exactly 100 a third, empty page is needed to stop.
                var items = _repository.GetListAsync<Dis_row>(a => (a.ProductID == ProductID) && (a.PathNum == PathNum), rows.Count, 50);
                var page = items.Result.Item1.ToList();
                rows.AddRange(page);
                if (page.Count < 50) break;
            }
            return rows.OrderBy(a => a.ProductID).ToList();
        }
        public List<Dis_row> Find(long ProductID)
        {
            var rows = new List<Dis_row>();
            while (true)
            {
                // Pages the same way as the product-and-path search, over every path of the
                // product.
                var items = _repository.GetListAsync<Dis_row>(a => (a.ProductID == ProductID), rows.Count, 50);
                var page = items.Result.Item1.ToList();
                rows.AddRange(page);
                if (page.Count < 50) break;
            }
            return rows.OrderBy(a => a.ProductID).ToList();
        }
    }
    /// <summary>
    /// One stored command; ProductID, PathNum and SubPathNum are the fields the database methods
    /// filter on.
    /// </summary>
    public class Dis_row:Entity
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductID { get; set; }
        /// <summary>
        /// 轨迹ID
        /// </summary>
        public uint PathNum { get; set; }
        /// <summary>
        /// 子轨迹ID
        /// </summary>
        public int SubPathNum { get; set; }
        /// <summary>
        /// 命令
        /// </summary>
        public byte[] Command { get; set; }
    }
}
