using System;

namespace DrasaVex.CoreLib.Data
{
    /// <summary>
    /// Специальный атрибут для поддержки сериализации OiDataRec с динамическими
    /// данными. Указывается для класса типа OiDataRec. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false), System.Runtime.InteropServices.ComVisible(true)]
    public sealed class IgnoreNonSerializableTypesAttribute : Attribute
    {
        public IgnoreNonSerializableTypesAttribute() : base() { }
    }

}
