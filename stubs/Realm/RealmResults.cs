// Stand-in for Realm: live query results. Every enumeration or LINQ execution reads the objects stored at that moment.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Realms
{
    internal interface IRealmQueryProvider : IQueryProvider
    {
        IEnumerator<TElement> Enumerate<TElement>(Expression expression);
    }

    internal sealed class RealmQueryProvider<TRoot> : IRealmQueryProvider
    {
        private readonly Func<List<TRoot>> _snapshot;

        internal RealmQueryProvider(Func<List<TRoot>> snapshot)
        {
            _snapshot = snapshot;
            Root = new RealmResults<TRoot>(this, null);
        }

        internal RealmResults<TRoot> Root { get; }

        public IQueryable CreateQuery(Expression expression)
        {
            var elementType = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(RealmResults<>).MakeGenericType(elementType),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new object[] { this, expression }, null);
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new RealmResults<TElement>(this, expression);

        public object Execute(Expression expression)
        {
            var source = _snapshot().AsQueryable();
            return source.Provider.Execute(Rebind(expression, source));
        }

        public TResult Execute<TResult>(Expression expression)
        {
            var source = _snapshot().AsQueryable();
            return source.Provider.Execute<TResult>(Rebind(expression, source));
        }

        public IEnumerator<TElement> Enumerate<TElement>(Expression expression)
        {
            var items = _snapshot();
            if (expression == null)
            {
                return ((IEnumerable<TElement>)items).GetEnumerator();
            }

            var source = items.AsQueryable();
            return source.Provider.CreateQuery<TElement>(Rebind(expression, source)).GetEnumerator();
        }

        /// <summary>
        /// The root constant is swapped for a list snapshot, so the whole query runs through LINQ
        /// to Objects and any operator works, whereas Realm translates queries for its own engine
        /// and throws NotSupportedException for operators it cannot translate.
        /// </summary>
        private Expression Rebind(Expression expression, IQueryable<TRoot> source)
        {
            return new RootReplacer(Root, source).Visit(expression);
        }

        private sealed class RootReplacer : ExpressionVisitor
        {
            private readonly object _root;
            private readonly IQueryable<TRoot> _source;

            public RootReplacer(object root, IQueryable<TRoot> source)
            {
                _root = root;
                _source = source;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                return ReferenceEquals(node.Value, _root) ? Expression.Constant(_source, typeof(IQueryable<TRoot>)) : node;
            }
        }
    }

    /// <summary>
    /// Realm's results also implement IRealmCollection, with change notifications; these offer only
    /// IOrderedQueryable.
    /// </summary>
    internal sealed class RealmResults<T> : IOrderedQueryable<T>
    {
        private readonly IRealmQueryProvider _provider;
        private readonly Expression _expression;

        internal RealmResults(IRealmQueryProvider provider, Expression expression)
        {
            _provider = provider;
            _expression = expression;
        }

        public Type ElementType => typeof(T);

        public Expression Expression => _expression ?? Expression.Constant(this, typeof(IQueryable<T>));

        public IQueryProvider Provider => _provider;

        public IEnumerator<T> GetEnumerator() => _provider.Enumerate<T>(_expression);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
