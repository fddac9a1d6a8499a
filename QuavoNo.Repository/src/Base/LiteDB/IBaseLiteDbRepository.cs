/*
 * Common data access contract for the LiteDB repositories, implemented by BaseLiteDbRepository<T>
 * over one collection per entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace QuavoNo.Repository.Base.LiteDB
{
    public interface IBaseLiteDbRepository<T> where T : class
    {
        T FindOne(Expression<Func<T, bool>> predicate);
        IEnumerable<T> FindAll();
        IEnumerable<T> FindByCondition(Expression<Func<T, bool>> predicate);
        /// <summary>
        /// In that implementation Create upserts, replacing any record with the same Id, and always
        /// returns true.
        /// </summary>
        bool Create(T entity);
        bool Create(List<T> entities);
        bool Update(T entity);
        bool Delete(Expression<Func<T, bool>> predicate);
        bool Reset(bool dropCollection = false);
    }
}
