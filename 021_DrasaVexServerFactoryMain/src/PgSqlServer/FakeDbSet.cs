/*
 * Lets code written against DbSet run without a database. Rows are kept in one
 * ObservableCollection: Add, Attach and Remove edit it, LINQ queries run over it as LINQ to
 * Objects, and Find compares the key properties named in the constructor. Local returns that same
 * collection, so changes made through either side are seen by both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>In-memory set for FakeB2PgDbContext: rows in a list, Find by the key properties named at construction.</summary>
    public class FakeDbSet<TEntity> : DbSet<TEntity>, IQueryable<TEntity> where TEntity : class
    {
        private readonly ObservableCollection<TEntity> _data = new ObservableCollection<TEntity>();
        private readonly IQueryable<TEntity> _query;
        private readonly System.Reflection.PropertyInfo[] _keys;

        public FakeDbSet(params string[] keyNames)
        {
            _query = _data.AsQueryable();
            // GetProperty gives null for a name that TEntity lacks. A wrong key name therefore
            // fails only when Find reaches that key.
            _keys = keyNames.Select(n => typeof(TEntity).GetProperty(n)).ToArray();
        }

        /// <summary>
        /// Compares the key values in the order the names were given, using object.Equals so boxed
        /// numbers match by value. For example, with keys ("Id"), Find(5) returns the first entity
        /// whose Id is 5, or null.
        /// </summary>
        public override TEntity Find(params object[] keyValues) =>
            _data.FirstOrDefault(e => _keys.Select((k, i) => Equals(k.GetValue(e), keyValues[i])).All(b => b));

        public override TEntity Add(TEntity entity) { _data.Add(entity); return entity; }
        /// <summary>
        /// ToList takes a snapshot first, so passing a query over this same set does not change
        /// _data while it is being enumerated.
        /// </summary>
        public override IEnumerable<TEntity> AddRange(IEnumerable<TEntity> entities) { foreach (var e in entities.ToList()) _data.Add(e); return entities; }
        /// <summary>
        /// Attach only adds, so attaching an entity that is already present stores it twice.
        /// </summary>
        public override TEntity Attach(TEntity entity) => Add(entity);
        public override TEntity Remove(TEntity entity) { _data.Remove(entity); return entity; }
        public override IEnumerable<TEntity> RemoveRange(IEnumerable<TEntity> entities) { foreach (var e in entities.ToList()) _data.Remove(e); return entities; }
        /// <summary>
        /// Creates an instance through the parameterless constructor without adding it to the set.
        /// </summary>
        public override TEntity Create() => Activator.CreateInstance<TEntity>();
        public override ObservableCollection<TEntity> Local => _data;

        /// <summary>
        /// The explicit IQueryable members hand LINQ the in-memory query over _data.
        /// </summary>
        Type IQueryable.ElementType => _query.ElementType;
        Expression IQueryable.Expression => _query.Expression;
        IQueryProvider IQueryable.Provider => _query.Provider;
        IEnumerator IEnumerable.GetEnumerator() => _data.GetEnumerator();
        IEnumerator<TEntity> IEnumerable<TEntity>.GetEnumerator() => _data.GetEnumerator();
    }
}
