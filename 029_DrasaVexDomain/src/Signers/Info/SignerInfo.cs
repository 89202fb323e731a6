/*
 * Holds read-only rows describing signers: a numeric type, an id, optional envoy and warrant ids,
 * and the signer and warrant names. The setters are private, so no code outside the class can
 * change a value once it is loaded. Getters go through GetProperty, so CSLA read authorization
 * rules apply to every property. The rows come only from fetching SignerInfoList.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Signers.Info
{
	[Serializable]
	public class SignerInfo : ReadOnlyBase<SignerInfo>
    {
        /// <summary>
        /// Type is a plain Int32 rather than an enum, so callers compare raw numbers.
        /// </summary>
        public static readonly PropertyInfo<Int32> TypeProperty = RegisterProperty<Int32>(c => c.Type);
        public Int32 Type
        {
          get { return GetProperty(TypeProperty); }
          private set { LoadProperty(TypeProperty, value); }
        }

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id);
        public Guid Id
        {
          get { return GetProperty(IdProperty); }
          private set { LoadProperty(IdProperty, value); }
        }

        /// <summary>
        /// EnvoyId and WarrantId are nullable, so readers must handle a missing value, while Id is
        /// always a Guid.
        /// </summary>
        public static readonly PropertyInfo<Guid?> EnvoyIdProperty = RegisterProperty<Guid?>(c => c.EnvoyId);
        public Guid? EnvoyId
        {
          get { return GetProperty(EnvoyIdProperty); }
          private set { LoadProperty(EnvoyIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> WarrantIdProperty = RegisterProperty<Guid?>(c => c.WarrantId);
        public Guid? WarrantId
        {
          get { return GetProperty(WarrantIdProperty); }
          private set { LoadProperty(WarrantIdProperty, value); }
        }

        public static readonly PropertyInfo<String> NameProperty = RegisterProperty<String>(p => p.Name);
        public String Name
        {
          get { return GetProperty(NameProperty); }
          private set { LoadProperty(NameProperty, value); }
        }

        public static readonly PropertyInfo<String> WarrantNameProperty = RegisterProperty<String>(c => c.WarrantName);
        public String WarrantName
        {
          get { return GetProperty(WarrantNameProperty); }
          private set { LoadProperty(WarrantNameProperty, value); }
        }
    }


	/// <summary>
	/// No static fetch method is declared here. DataPortal.Fetch for this type is served by the
	/// factory named in the attribute.
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Signers.Info.SignerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class SignerInfoList : ReadOnlyListBase<SignerInfoList, SignerInfo>
    {


	}

}
