/*
 * Exposes ObjectFactory's protected LoadProperty, SetIsReadOnly and MarkOld as extension methods
 * on any object, so code outside a factory subclass can fill and lock business objects. A private
 * nested subclass forwards each call to the inherited helper, and a single shared instance of it
 * serves every call.
 */
using Csla;
using Csla.Core;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>The object factory's field and state helpers called on the business object itself (obj.LoadProperty(p, v), list.SetIsReadOnly(v), list.MarkOld()).</summary>
    internal static class FactoryObjectExtensions
    {
        private sealed class Access : ObjectFactory
        {
            internal static readonly Access It = new Access();
            internal void Load(object obj, IPropertyInfo p, object v) => LoadProperty(obj, p, v);
            /// <summary>
            /// Typed overload, so callers holding a PropertyInfo&lt;P&gt; reach the generic
            /// LoadProperty rather than the object one.
            /// </summary>
            internal void Load<P>(object obj, PropertyInfo<P> p, P v) => LoadProperty(obj, p, v);
            internal void ReadOnly(object obj, bool v) => SetIsReadOnly(obj, v);
            internal void Old(object obj) => MarkOld(obj);
        }

        public static void LoadProperty(this object obj, IPropertyInfo propertyInfo, object newValue) => Access.It.Load(obj, propertyInfo, newValue);
        public static void LoadProperty<P>(this object obj, PropertyInfo<P> propertyInfo, P newValue) => Access.It.Load(obj, propertyInfo, newValue);
        public static void SetIsReadOnly(this object obj, bool value) => Access.It.ReadOnly(obj, value);
        public static void MarkOld(this object obj) => Access.It.Old(obj);
    }
}
