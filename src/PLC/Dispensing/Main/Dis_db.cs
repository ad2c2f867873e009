/*
 * Stores and queries Dis_row records through the inherited _repository, and blocks on each
 * asynchronous repository call with Wait or Result. Rows are keyed by ProductID, PathNum and
 * SubPathNum. Each Del and Find overload matches a prefix of that key, so passing fewer arguments
 * covers more rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PLC.Control.Db;

namespace PLC.Dispensing.Main
{
    public class Dis_db : Base_db<Dis_row>
    {
        public Dis_db(String Name, Byte ID) : base(Name, ID)
        {
        }

        public void AddRange(List<Dis_row> Rows)
        {
            // Blocks until the whole batch is inserted; a failing insert surfaces from Wait as an
            // AggregateException.
            _repository.InsertManyAsync(Rows).Wait();
        }

        public void Add(long ProductID, UInt32 PathNum, int SubPathNum, byte[] Command)
        {
            Dis_row row = new Dis_row() { ProductID = ProductID, PathNum = PathNum, SubPathNum = SubPathNum, Command = Command };
            _repository.InsertAsync(row).Wait();
        }

        public void UpdataAll(Dis_row Row)
        {
            _repository.UpdateAsync(Row).Wait();
        }

        public void Del(long ProductID, UInt32 PathNum, int SubPathNum)
        {
            _repository.DeleteAsync<Dis_row>(r => r.ProductID == ProductID && r.PathNum == PathNum && r.SubPathNum == SubPathNum).Wait();
        }

        public void Del(long ProductID, UInt32 PathNum)
        {
            _repository.DeleteAsync<Dis_row>(r => r.ProductID == ProductID && r.PathNum == PathNum).Wait();
        }

        public void Del(long ProductID)
        {
            // Removes every row of the product, across all of its paths and sub-paths.
            _repository.DeleteAsync<Dis_row>(r => r.ProductID == ProductID).Wait();
        }

        public List<Dis_row> Find(long ProductID, uint PathNum, int SubPathNum)
        {
            var items = _repository.GetListAsync<Dis_row>(r => r.ProductID == ProductID && r.PathNum == PathNum && r.SubPathNum == SubPathNum);
            // Result blocks on the query, and Item1 is the list part of the returned tuple. All
            // matches share the same ProductID and OrderBy is stable, so the rows keep the
            // repository's order.
            return items.Result.Item1.OrderBy(a => a.ProductID).ToList();
        }

        public List<Dis_row> Find(long ProductID, UInt32 PathNum)
        {
            var items = _repository.GetListAsync<Dis_row>(r => r.ProductID == ProductID && r.PathNum == PathNum);
            return items.Result.Item1.OrderBy(a => a.ProductID).ToList();
        }

        public List<Dis_row> Find(long ProductID)
        {
            var items = _repository.GetListAsync<Dis_row>(r => r.ProductID == ProductID);
            return items.Result.Item1.OrderBy(a => a.ProductID).ToList();
        }

    }
}
