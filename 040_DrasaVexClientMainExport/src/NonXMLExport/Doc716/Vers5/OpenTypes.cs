using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    /// <summary>
    /// Формат спецификации документа
    /// </summary>
    public class DocSpec_Type
    {
        DocTypeIndic _doctypeindic;
        DocRefId _docrefid;
        CorrDocRefId _corrdocrefid;

        /// <summary>
        /// Тип документа
        /// </summary>
        public DocTypeIndic DocTypeIndic { get { return _doctypeindic; } }
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public DocRefId DocRefId { get { return _docrefid; } }
        /// <summary>
        /// Идентификатор корректируемого документа
        /// </summary>
        public CorrDocRefId CorrDocRefId { get { return _corrdocrefid; } }
    }

    /// <summary>
    /// Document type marker of the report. It is only a type tag and adds nothing to
    /// TextOnlyStringer.
    /// </summary>
    public class DocTypeIndic : TextOnlyStringer
    {
    }

    /// <summary>
    /// Document identifier. It is only a type tag and adds nothing to TextOnlyStringer.
    /// </summary>
    public class DocRefId : TextOnlyStringer
    {
    }

    /// <summary>
    /// Identifier of the document being corrected. It is only a type tag and adds nothing to
    /// TextOnlyStringer.
    /// </summary>
    public class CorrDocRefId : TextOnlyStringer
    {
    }

    /// <summary>
    /// Структурированный адрес. Формат представления адреса
    /// </summary>
    public class AddressFix_Type : NoXMLStringer716
    {
        Street _street;
        BuildingIdentifier _buildingidentifier;
        SuiteIdentifier _suiteidentifier;
        FloorIdentifier _flooridentifier;
        DistrictName _districtname;
        POB _pob;
        PostCode _postcode;
        City _city;
        CountrySubentity _countrysubentity;
        /// <summary>
        /// Улица
        /// </summary>
        public Street Street { get { return _street; } }
        /// <summary>
        /// Номер дома
        /// </summary>
        public BuildingIdentifier BuildingIdentifier { get { return _buildingidentifier; } }
        /// <summary>
        /// Помещение
        /// </summary>
        public SuiteIdentifier SuiteIdentifier { get { return _suiteidentifier; } }
        /// <summary>
        /// Этаж
        /// </summary>
        public FloorIdentifier FloorIdentifier { get { return _flooridentifier; } }
        /// <summary>
        /// Район
        /// </summary>
        public DistrictName DistrictName { get { return _districtname; } }
        /// <summary>
        /// Почтовый ящик
        /// </summary>
        public POB POB { get { return _pob; } }
        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public PostCode PostCode { get { return _postcode; } }
        /// <summary>
        /// Город
        /// </summary>
        public City City { get { return _city; } }
        /// <summary>
        /// Код субъекта Российской Федерации
        /// </summary>
        public CountrySubentity CountrySubentity { get { return _countrysubentity; } }

    }

    /// <summary>
    /// Улица
    /// </summary>
    public class Street : TextOnlyStringer
    {
    }

    /// <summary>
    /// Номер дома
    /// </summary>
    public class BuildingIdentifier : TextOnlyStringer
    {
    }

    /// <summary>
    /// Помещение
    /// </summary>
    public class SuiteIdentifier : TextOnlyStringer
    {
    }

    /// <summary>
    /// Этаж
    /// </summary>
    public class FloorIdentifier : TextOnlyStringer
    {
    }

    /// <summary>
    /// Район
    /// </summary>
    public class DistrictName : TextOnlyStringer
    {
    }

    /// <summary>
    /// Почтовый ящик
    /// </summary>
    public class POB : TextOnlyStringer
    {
    }

    /// <summary>
    /// Почтовый индекс
    /// </summary>
    public class PostCode : TextOnlyStringer
    {
    }

    /// <summary>
    /// Город
    /// </summary>
    public class City : TextOnlyStringer
    {
    }

    /// <summary>
    /// Код субъекта Российской Федерации
    /// </summary>
    public class CountrySubentity : TextOnlyStringer
    {
    }
}
