// Stand-in for CSLA .NET (not served): field-managed business object bases.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using Csla.Core;

namespace Csla.Core
{
    internal static class Util
    {
        /// <summary>
        /// Nothing is recorded per type: the name is taken from the lambda's member and returned in
        /// a new PropertyInfo, unlike CSLA, which also adds each registered property to the type's
        /// field manager list.
        /// </summary>
        public static PropertyInfo<P> Register<P>(LambdaExpression e, string friendlyName, bool hasDefault, P def)
        {
            var body = e.Body is UnaryExpression u ? u.Operand : e.Body;
            var name = ((MemberExpression)body).Member.Name;
            return hasDefault ? new PropertyInfo<P>(name, friendlyName, def) : new PropertyInfo<P>(name, friendlyName);
        }

        public static object Coerce(Type t, object v)
        {
            if (v == null || t.IsInstanceOfType(v)) return v;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsEnum) return Enum.ToObject(u, v);
            return v is IConvertible ? Convert.ChangeType(v, u) : v;
        }

        public static T Clone<T>(T obj)
        {
            var f = new BinaryFormatter();
            using (var ms = new MemoryStream()) { f.Serialize(ms, obj); ms.Position = 0; return (T)f.Deserialize(ms); }
        }
    }

    /// <summary>Per-object field store shared by all bases (values keyed by property name).</summary>
    [Serializable]
    public abstract class ManagedObjectBase : IPortalTarget
    {
        private Dictionary<string, object> _fields = new Dictionary<string, object>();
        [NonSerialized] private bool _bypass;

        internal IEnumerable<object> FieldValues => _fields.Values;
        internal Dictionary<string, object> Fields { get => _fields; set => _fields = value; }
        protected bool IsBypassing => _bypass;

        protected P ReadProperty<P>(PropertyInfo<P> p)
            => !_fields.TryGetValue(p.Name, out var v) ? p.DefaultValue : v == null ? default(P) : (P)Util.Coerce(typeof(P), v);
        protected object ReadProperty(IPropertyInfo p) => _fields.TryGetValue(p.Name, out var v) ? v : p.DefaultValue;
        protected P GetProperty<P>(PropertyInfo<P> p) => ReadProperty(p);
        protected object GetProperty(IPropertyInfo p) => ReadProperty(p);
        protected void LoadProperty<P>(PropertyInfo<P> p, P value) => _fields[p.Name] = value;
        protected void LoadProperty(IPropertyInfo p, object value) => _fields[p.Name] = Util.Coerce(p.Type, value);

        object IPortalTarget.ReadField(IPropertyInfo p) => ReadProperty(p);
        void IPortalTarget.LoadField(IPropertyInfo p, object value) => LoadProperty(p, value);
        void IPortalTarget.SetBypass(bool on) => _bypass = on;
        void IPortalTarget.MarkOldCore() => PortalMarkOld();
        void IPortalTarget.MarkNewCore() => PortalMarkNew();
        void IPortalTarget.MarkAsChildCore() => PortalMarkAsChild();
        void IPortalTarget.CheckAllRules() => PortalCheckRules();
        void IPortalTarget.SetReadOnlyCore(bool value) { }
        internal virtual void PortalMarkOld() { }
        internal virtual void PortalMarkNew() { }
        internal virtual void PortalMarkAsChild() { }
        internal virtual void PortalCheckRules() { }
    }

    /// <summary>Editable object: state flags, rules, n-level undo, change notification.</summary>
    [Serializable]
    public abstract class BusinessBase : ManagedObjectBase, IBusinessBase, INotifyPropertyChanged
    {
        private bool _isNew = true, _isDirty = true, _isDeleted, _isChild;
        private Rules.BusinessRules _rules;
        [NonSerialized] private Stack<byte[]> _undo;
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        protected Rules.BusinessRules BusinessRules => _rules ?? (_rules = new Rules.BusinessRules(this));
        protected internal virtual void AddBusinessRules() { }

        // Hidden from grids and designers as CSLA's are; the CRS editables' cell binding reads this first attribute's argument and skips them.
        [Browsable(false)] public virtual bool IsNew => _isNew;
        [Browsable(false)] public virtual bool IsDeleted => _isDeleted;
        [Browsable(false)] public bool IsChild => _isChild;
        [Browsable(false)] public virtual bool IsSelfDirty => _isDirty;
        [Browsable(false)] public virtual bool IsDirty => _isDirty || Children.Any(c => c.IsDirty);
        [Browsable(false)] public virtual bool IsSelfValid => BusinessRules.GetBrokenRules().ErrorCount == 0;
        [Browsable(false)] public virtual bool IsValid => IsSelfValid && Children.All(c => c.IsValid);
        [Browsable(false)] public virtual bool IsSavable => IsDirty && IsValid;
        private IEnumerable<ITrackStatus> Children => FieldValues.OfType<ITrackStatus>();

        protected void MarkNew() { _isNew = true; _isDeleted = false; MarkDirty(); }
        protected void MarkOld() { _isNew = false; MarkClean(); }
        /// <summary>
        /// Only sets the flag, unlike CSLA, where MarkDirty also raises PropertyChanged with an
        /// empty name so bound controls refresh.
        /// </summary>
        protected void MarkDirty() { _isDirty = true; }
        protected void MarkClean() { _isDirty = false; }
        protected void MarkAsChild() { _isChild = true; }
        protected void MarkDeleted() { _isDeleted = true; MarkDirty(); }
        internal void DeleteAsChild() => MarkDeleted();
        public virtual void Delete()
        {
            if (IsChild) throw new NotSupportedException("Can not directly mark a child object for deletion - use its parent collection");
            MarkDeleted();
        }

        internal override void PortalMarkOld() => MarkOld();
        internal override void PortalMarkNew() => MarkNew();
        internal override void PortalMarkAsChild() => MarkAsChild();
        internal override void PortalCheckRules() => BusinessRules.CheckRules();

        /// <summary>Within the using block SetProperty skips the rules.</summary>
        protected IDisposable BypassPropertyChecks
        {
            get { IPortalTarget t = this; t.SetBypass(true); return new Restore(() => t.SetBypass(false)); }
        }

        /// <summary>
        /// Neither this nor the untyped overload checks write authorization, unlike CSLA, whose
        /// SetProperty throws a SecurityException when the property may not be written. While
        /// BypassPropertyChecks is active it still marks the object dirty and raises
        /// PropertyChanged, where CSLA only loads the value.
        /// </summary>
        protected void SetProperty<P>(PropertyInfo<P> p, P value)
        {
            if (typeof(P) == typeof(string) && value == null) value = (P)(object)string.Empty;
            if (Equals(ReadProperty(p), value)) return;
            Fields[p.Name] = value;
            MarkDirty();
            if (!IsBypassing) BusinessRules.CheckRules(p);
            OnPropertyChanged(p.Name);
        }
        protected void SetProperty(IPropertyInfo p, object value)
        {
            value = Util.Coerce(p.Type, value);
            if (Equals(ReadProperty(p), value)) return;
            Fields[p.Name] = value;
            MarkDirty();
            if (!IsBypassing) BusinessRules.CheckRules(p);
            OnPropertyChanged(p.Name);
        }

        protected virtual void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public Rules.BrokenRulesCollection GetBrokenRules() => BusinessRules.GetBrokenRules();

        protected virtual void DataPortal_Create() => BusinessRules.CheckRules();
        protected virtual void Child_Create() => BusinessRules.CheckRules();
        protected virtual void OnDeserialized(System.Runtime.Serialization.StreamingContext context) { }
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserializedHandler(System.Runtime.Serialization.StreamingContext context) => OnDeserialized(context);

        /// <summary>
        /// Snapshots only the field dictionary, the flags and the broken rules. Children held in
        /// the dictionary are serialized with it, so CancelEdit brings them back as new copies
        /// instead of undoing them in place as CSLA's cascading undo does. No edit level is kept.
        /// </summary>
        public void BeginEdit()
        {
            var f = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                f.Serialize(ms, new object[] { Fields, _isNew, _isDirty, _isDeleted, BusinessRules.Broken });
                (_undo ?? (_undo = new Stack<byte[]>())).Push(ms.ToArray());
            }
        }
        public void CancelEdit()
        {
            if (_undo == null || _undo.Count == 0) return;
            using (var ms = new MemoryStream(_undo.Pop()))
            {
                var s = (object[])new BinaryFormatter().Deserialize(ms);
                Fields = (Dictionary<string, object>)s[0];
                _isNew = (bool)s[1]; _isDirty = (bool)s[2]; _isDeleted = (bool)s[3];
                BusinessRules.Broken = (List<Rules.BrokenRule>)s[4];
            }
            OnPropertyChanged(string.Empty);
        }
        public void ApplyEdit() { if (_undo != null && _undo.Count > 0) _undo.Pop(); }
        object ISavable.Save() => SaveObject();
        internal abstract object SaveObject();
    }

    [Serializable]
    public abstract class ListCore<C> : ObservableBindingList<C>, ITrackStatus, IPortalTarget
    {
        private bool _isChild;
        internal bool _readOnly = true;
        public bool IsChild => _isChild;
        protected void MarkAsChild() => _isChild = true;
        public virtual bool IsNew => false;
        public virtual bool IsDeleted => false;
        public virtual bool IsSelfDirty => IsDirty;
        public virtual bool IsDirty => this.OfType<ITrackStatus>().Any(i => i.IsDirty);
        public virtual bool IsSelfValid => IsValid;
        public virtual bool IsValid => this.OfType<ITrackStatus>().All(i => i.IsValid);
        object IPortalTarget.ReadField(IPropertyInfo p) => throw new NotSupportedException();
        void IPortalTarget.LoadField(IPropertyInfo p, object value) => throw new NotSupportedException();
        void IPortalTarget.MarkOldCore() { }
        void IPortalTarget.MarkNewCore() { }
        void IPortalTarget.MarkAsChildCore() => MarkAsChild();
        void IPortalTarget.SetBypass(bool on) { }
        void IPortalTarget.CheckAllRules() { }
        void IPortalTarget.SetReadOnlyCore(bool value) => SetReadOnly(value);
        internal virtual void SetReadOnly(bool value) => _readOnly = value;
    }

    internal interface IHasDeleted<C> { List<C> DeletedList { get; } }
}

namespace Csla
{
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase where T : BusinessBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info) => info;
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);

        /// <summary>
        /// Unlike CSLA, it does not check whether an edit begun with BeginEdit is still open, and
        /// it checks no authorization before the update.
        /// </summary>
        public virtual T Save()
        {
            if (IsChild) throw new InvalidOperationException("Can not directly save a child object");
            if (!IsValid && !IsDeleted) throw new Rules.ValidationException("Object is not valid and can not be saved");
            return IsDirty ? DataPortal.Update((T)this) : (T)this;
        }
        public Task<T> SaveAsync() => Task.Run(() => Save());
        internal override object SaveObject() => Save();
        public virtual T Clone() => Util.Clone((T)this);
    }

    [Serializable]
    public abstract class ReadOnlyBase<T> : ManagedObjectBase where T : ReadOnlyBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info) => info;
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
        public virtual T Clone() => Util.Clone((T)this);
    }

    [Serializable]
    public abstract class CommandBase<T> : ManagedObjectBase where T : CommandBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info) => info;
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
        protected virtual void DataPortal_Execute() => throw new NotSupportedException("DataPortal_Execute is not implemented");
    }

    [Serializable]
    public abstract class CriteriaBase<T> : ManagedObjectBase where T : CriteriaBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info) => info;
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, P>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e) => Util.Register<P>(e, null, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName) => Util.Register<P>(e, friendlyName, false, default);
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> e, string friendlyName, P defaultValue) => Util.Register(e, friendlyName, true, defaultValue);
    }

    /// <summary>Editable child list: removed old items go to the deleted list for the factory to delete.</summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : ListCore<C>, ISavable, IHasDeleted<C>
    {
        private List<C> _deleted = new List<C>();
        protected internal List<C> DeletedList => _deleted;
        List<C> IHasDeleted<C>.DeletedList => _deleted;
        public override bool IsDirty => _deleted.Count > 0 || base.IsDirty;

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            if (item is Core.BusinessBase bb)
            {
                bb.DeleteAsChild();
                if (!bb.IsNew) _deleted.Add(item);
            }
        }
        protected override void ClearItems() { for (int i = Count - 1; i >= 0; i--) RemoveItem(i); }
        protected override object AddNewCore() { var item = DataPortal.CreateChild<C>(); Add(item); return item; }

        public virtual T Save()
        {
            if (IsChild) throw new InvalidOperationException("Can not directly save a child list");
            if (!IsValid) throw new Rules.ValidationException("Object is not valid and can not be saved");
            return IsDirty ? DataPortal.Update((T)(object)this) : (T)(object)this;
        }
        object ISavable.Save() => Save();
        public virtual T Clone() => Util.Clone((T)(object)this);
    }

    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : ListCore<C>
    {
        protected ReadOnlyListBase() { ApplyReadOnly(); }
        /// <summary>Locks the list for bound editors; the factory unlocks it while it fills the list.</summary>
        public bool IsReadOnly { get => _readOnly; protected set => SetReadOnly(value); }
        internal override void SetReadOnly(bool value) { base.SetReadOnly(value); ApplyReadOnly(); }
        /// <summary>
        /// The list is read-only only through these binding flags. Add, Insert, Remove and Clear
        /// called from code still change it, unlike CSLA, whose read-only list throws
        /// NotSupportedException on them while IsReadOnly is true.
        /// </summary>
        private void ApplyReadOnly() { AllowNew = AllowEdit = AllowRemove = !_readOnly; }
        public virtual T Clone() => Util.Clone((T)(object)this);
    }
}
