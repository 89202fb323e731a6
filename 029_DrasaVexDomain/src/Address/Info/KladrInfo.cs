/*
 * Read-only CSLA record for one entry of the KLADR address classifier: codes, names, abbreviation,
 * level in the hierarchy, parent link, postal index and a rank. Each value is a registered
 * PropertyInfo read through a getter-only property with GetProperty, so CSLA read-authorization
 * rules apply to every field. It has no ObjectFactory attribute of its own. KladrInfoList uses it
 * as its item type, and ParentId links entries into a hierarchy.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Data;
using DrasaVex.Domain.Interfaces;



namespace DrasaVex.Domain.Address.Info
{
    /// <summary>
    /// Информация по адресу по классификатору адресов (КЛАДР)
    /// </summary>
    [Serializable]
    public class KladrInfo : ReadOnlyBase<KladrInfo>
    {
        /// <summary>
        /// Id is an int here, unlike the Guid Id of AddressInfo. ParentId holds a value of the same
        /// kind.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);

        public static readonly PropertyInfo<string> ShortCodeProperty = RegisterProperty<string>(c => c.ShortCode);

        public static readonly PropertyInfo<string> ObjectNameFullProperty = RegisterProperty<string>(c => c.ObjectNameFull);

        public static readonly PropertyInfo<string> ObjectNameProperty = RegisterProperty<string>(c => c.ObjectName);

        /// <summary>
        /// AbbrevId and Level use narrow types (Int16 and byte), so Level can only hold values from
        /// 0 to 255.
        /// </summary>
        public static readonly PropertyInfo<Int16> AbbrevIdProperty = RegisterProperty<Int16>(c => c.AbbrevId);

        public static readonly PropertyInfo<byte> LevelProperty = RegisterProperty<byte>(c => c.Level);

        /// <summary>
        /// Nullable, so an entry with no parent holds null instead of an id.
        /// </summary>
        public static readonly PropertyInfo<int?> ParentIdProperty = RegisterProperty<int?>(c => c.ParentId);

        public static readonly PropertyInfo<string> PostIndexProperty = RegisterProperty<string>(c => c.PostIndex);

        public static readonly PropertyInfo<string> GniNumProperty = RegisterProperty<string>(c => c.GniNum);

        public static readonly PropertyInfo<string> OkatoProperty = RegisterProperty<string>(c => c.Okato);

        public static readonly PropertyInfo<string> AbbrevShortNameProperty = RegisterProperty<string>(c => c.AbbrevShortName);

        public static readonly PropertyInfo<string> AbbrevFullNameProperty = RegisterProperty<string>(c => c.AbbrevFullName);

        /// <summary>
        /// Nullable: null when the entry has no region id of this kind.
        /// </summary>
        public static readonly PropertyInfo<int?> NsiRegionIdProperty = RegisterProperty<int?>(c => c.NsiRegionId);

        /// <summary>
        /// Rank is only carried here; nothing in this class compares or sorts by it.
        /// </summary>
        public static readonly PropertyInfo<int> RankProperty = RegisterProperty<int>(c => c.Rank);


        /// <summary>
        /// Unique object ID
        /// </summary>
        public int Id
        {
            get { return GetProperty(IdProperty); }
            
        }

        /// <summary>
        /// Object ID
        /// </summary>
        public string ShortCode
        {
            // A string key kept separately from the numeric Id.
            get { return GetProperty(ShortCodeProperty); }
            
        }

        /// <summary>
        /// Object name closed by abbriviation
        /// </summary>
        public string ObjectNameFull
        {
            get { return GetProperty(ObjectNameFullProperty); }
            
        }

        /// <summary>
        /// Object name
        /// </summary>
        public string ObjectName
        {
            get { return GetProperty(ObjectNameProperty); }
            
        }

        public Int16 AbbrevId
        {
            get { return GetProperty(AbbrevIdProperty); }
            
        }

        /// <summary>
        /// Level of object (1 - area, 2 - city, 3 - city suburb, 4, locality, 5 - street, 6 - building)
        /// </summary>
        public byte Level
        {
            get { return GetProperty(LevelProperty); }
            
        }

        /// <summary>
        /// Parent unique identifier
        /// </summary>
        public int? ParentId
        {
            get { return GetProperty(ParentIdProperty); }
            
        }

        public string PostIndex
        {
            get { return GetProperty(PostIndexProperty); }
            
        }

        public string GniNum
        {
            get { return GetProperty(GniNumProperty); }
            
        }

        public string Okato
        {
            get { return GetProperty(OkatoProperty); }
            
        }

        /// <summary>
        /// Object abbriviation by KLADR
        /// </summary>
        public string AbbrevShortName
        {
            // The abbreviation names are stored next to AbbrevId rather than looked up from it in
            // this class.
            get { return GetProperty(AbbrevShortNameProperty); }
            
        }

        /// <summary>
        /// Object full abbriviation
        /// </summary>
        public string AbbrevFullName
        {
            get { return GetProperty(AbbrevFullNameProperty); }
            
        }

        /// <summary>
        /// Идентификатор региона (по классификатору Столица)
        /// </summary>
        public int? NsiRegionId
        {
            get { return GetProperty(NsiRegionIdProperty); }
            
        }

        
        public int Rank
        {
            get { return GetProperty(RankProperty); }
            
        }

    }
}
