using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using LiteDB;

namespace QuavoNo.Repository.Base.LiteDB
{
    /// <summary>
    /// One LiteDB file for the whole app, in the app's data folder; every repository keeps its own
    /// collection in it. The app (or a test) may point DataFolder elsewhere before first use.
    /// </summary>
    public abstract class BaseLiteDbRepository : QuavoNo.Models.ILiteDatabase
    {
        private static readonly object Sync = new object();
        private static LiteDatabase database;
        private static string openPath;

        public static string DataFolder { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public string DatabasePath() => Path.Combine(DataFolder, "QuavoNo.db");

        protected LiteDatabase Database
        {
            get
            {
                lock (Sync)
                {
                    var path = DatabasePath();
                    if (database == null || openPath != path)
                    {
                        database?.Dispose();
                        Directory.CreateDirectory(DataFolder);
                        database = new LiteDatabase(path);
                        openPath = path;
                    }
                    return database;
                }
            }
        }
    }

    public abstract class BaseLiteDbRepository<T> : BaseLiteDbRepository, IBaseLiteDbRepository<T> where T : class
    {
        protected ILiteCollection<T> Collection => Database.GetCollection<T>();

        public T FindOne(Expression<Func<T, bool>> predicate) => Collection.FindOne(predicate);

        public IEnumerable<T> FindAll() => Collection.FindAll().ToList();

        public IEnumerable<T> FindByCondition(Expression<Func<T, bool>> predicate) => Collection.Find(predicate).ToList();

        /// <summary>
        /// Stores under the entity's Id, replacing a record with the same Id.
        /// </summary>
        public bool Create(T entity)
        {
            Collection.Upsert(entity);
            return true;
        }

        public bool Create(List<T> entities)
        {
            Collection.Upsert(entities);
            return true;
        }

        /// <summary>
        /// Indexes the given fields, which later lookups filter on, then stores the entity.
        /// </summary>
        public bool Create(T entity, List<Expression<Func<T, string>>> indexFields)
        {
            foreach (var field in indexFields)
                Collection.EnsureIndex(field);
            return Create(entity);
        }

        public bool Update(T entity) => Collection.Update(entity);

        public bool Delete(Expression<Func<T, bool>> predicate) => Collection.DeleteMany(predicate) > 0;

        /// <summary>
        /// Empties the collection; with dropCollection its indexes go as well.
        /// </summary>
        public bool Reset(bool dropCollection = false)
        {
            if (dropCollection)
                return Database.DropCollection(Collection.Name);
            Collection.DeleteAll();
            return true;
        }
    }
}
