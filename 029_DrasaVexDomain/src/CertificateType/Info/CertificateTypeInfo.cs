/*
 * A read-only certificate type entry with an id, code, name and abbreviated name. Its properties
 * have getters only, so their values come from the factory named in the ObjectFactory attribute.
 * GetRecord fetches one entry by its integer id through DataPortal.
 */
using System;
using Csla;

namespace DrasaVex.Domain.CertificateType.Info
{
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CertificateType.Info.CertificateTypeInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CertificateTypeInfo : ReadOnlyBase<CertificateTypeInfo>
    {
        public static readonly PropertyInfo<int> IdProperty =
             RegisterProperty<int>(c => c.Id);

        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> CodeProperty =
            RegisterProperty<string>(c => c.Code);

        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty =
           RegisterProperty<string>(c => c.Name);

        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static readonly PropertyInfo<string> AbbrevNameProperty =
            RegisterProperty<string>(c => c.AbbrevName);

        public string AbbrevName
        {
            get { return GetProperty(AbbrevNameProperty); }
        }


        /// <summary>
        /// Получение данных
        /// </summary>
        public static CertificateTypeInfo GetRecord(int aId)
        {
            // The integer id is passed to the factory as the fetch criteria.
            return DataPortal.Fetch<CertificateTypeInfo>(aId);
        }
    }
}
