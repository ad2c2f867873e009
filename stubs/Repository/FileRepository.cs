// Stand-in for the Garretor.Repository row store (a database server): keeps the rows of one
// database in an XML file, read and written on each call, so rows survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Garretor.Entities;

namespace Garretor.Repository
{
    public class FileRepository
    {
        private static readonly Dictionary<string, object> locks = new Dictionary<string, object>();

        private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

        private readonly object sync;

        /// <summary>The file holding the rows.</summary>
        private string FileName { get; }

        public FileRepository(string fileName)
        {
            FileName = Path.GetFullPath(fileName);
            lock (locks)
            {
                if (!locks.TryGetValue(FileName, out sync))
                {
                    locks[FileName] = sync = new object();
                }
            }
        }

        public Task InsertAsync<T>(T row) where T : Entity => InsertManyAsync(new List<T> { row });

        public Task InsertManyAsync<T>(IEnumerable<T> rows) where T : Entity => Change<T>(list =>
        {
            long id = list.Count > 0 ? list.Max(a => a.Id) : 0;
            foreach (T row in rows)
            {
                row.Id = ++id;
                list.Add(row);
            }
        });

        public Task UpdateAsync<T>(T row) where T : Entity => Change<T>(list =>
        {
            int index = list.FindIndex(a => a.Id == row.Id);
            if (index < 0)
            {
                throw new KeyNotFoundException($"{typeof(T).Name} {row.Id}");
            }
            list[index] = row;
        });

        public Task DeleteAsync<T>(Expression<Func<T, bool>> predicate) where T : Entity
        {
            Func<T, bool> match = predicate.Compile();
            return Change<T>(list => list.RemoveAll(a => match(a)));
        }

        /// <summary>The matching rows from skip, at most take of them, in insert order, and the count of all matching rows.</summary>
        public Task<(List<T>, long)> GetListAsync<T>(Expression<Func<T, bool>> predicate, int skip, int take) where T : Entity
        {
            try
            {
                lock (sync)
                {
                    List<T> all = Load<T>().Where(predicate.Compile()).ToList();
                    return Task.FromResult((all.Skip(skip).Take(take).ToList(), (long)all.Count));
                }
            }
            catch (Exception ex)
            {
                return Task.FromException<(List<T>, long)>(ex);
            }
        }

        /// <summary>Loads, changes and writes back the rows; a failure comes back in the task.</summary>
        private Task Change<T>(Action<List<T>> action)
        {
            try
            {
                Write(action);
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
            return Task.CompletedTask;
        }

        private void Write<T>(Action<List<T>> action)
        {
            lock (sync)
            {
                List<T> list = Load<T>();
                action(list);
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                string temp = FileName + ".tmp";
                using (var stream = File.Create(temp))
                {
                    Serializer<T>().Serialize(stream, list);
                }
                if (File.Exists(FileName))
                {
                    File.Replace(temp, FileName, null);
                }
                else
                {
                    File.Move(temp, FileName);
                }
            }
        }

        private static XmlSerializer Serializer<T>()
        {
            lock (serializers)
            {
                if (!serializers.TryGetValue(typeof(T), out XmlSerializer serializer))
                {
                    serializers[typeof(T)] = serializer = new XmlSerializer(typeof(List<T>));
                }
                return serializer;
            }
        }

        private List<T> Load<T>()
        {
            if (!File.Exists(FileName) || new FileInfo(FileName).Length == 0)
            {
                return new List<T>();
            }
            using (var stream = File.OpenRead(FileName))
            {
                return (List<T>)Serializer<T>().Deserialize(stream);
            }
        }
    }
}
