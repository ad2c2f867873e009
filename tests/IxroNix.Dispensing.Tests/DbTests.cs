using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxroNix.Control.Db;
using IxroNix.Dispensing.Main;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class DbTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DbTests" + Guid.NewGuid().ToString("N"));
        private readonly string oldFolder = IxroNix.Control.Main.Base.AppDataPath;

        public DbTests() => IxroNix.Control.Main.Base.AppDataPath = folder;

        public void Dispose()
        {
            IxroNix.Control.Main.Base.AppDataPath = oldFolder;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [Fact]
        public void RowsSavedAreReadBackAfterRestart()
        {
            var db = new Dis_db("Dis", 1);
            db.Add(7, 1, 0, new byte[] { 1, 2, 3 });
            db.AddRange(new List<Dis_row>
            {
                new Dis_row { ProductID = 7, PathNum = 1, SubPathNum = 1, Command = new byte[] { 4 } },
                new Dis_row { ProductID = 7, PathNum = 2, SubPathNum = 0, Command = new byte[] { 5 } },
                new Dis_row { ProductID = 8, PathNum = 1, SubPathNum = 0, Command = new byte[] { 6 } },
            });
            db.Del(7, 1, 1);
            ((Base_db<Dis_row>)db).Del(db.Find(8)[0]);

            var again = new Dis_db("Dis", 1);
            Assert.Equal(new byte[] { 1, 2, 3 }, again.Find(7, 1, 0).Single().Command);
            Assert.Empty(again.Find(7, 1, 1));
            Assert.Equal(new uint[] { 1, 2 }, again.Find(7).Select(a => a.PathNum).ToArray());
            Assert.Empty(again.Find(8));
            Assert.Empty(new Dis_db("Dis", 2).Find(7));
        }

        [Fact]
        public void MissingOrEmptyStoreReadsEmpty()
        {
            Assert.Empty(new Dis_db("None", 1).Find(1));
            Directory.CreateDirectory(Path.Combine(folder, "Db"));
            File.WriteAllText(Path.Combine(folder, "Db", "Empty1.xml"), "");
            var db = new Dis_db("Empty", 1);
            Assert.Empty(db.Find(1, 1));
            db.Add(1, 1, 0, new byte[] { 9 });
            Assert.Single(db.Find(1, 1));
        }
    }
}
