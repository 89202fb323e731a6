using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Util;

namespace DrasaVex.Domain.CrsDocument.Edit
{
    /// <summary>
    /// Модель данных (Excel). ФЛ. РА (CRS 2.30)
    /// <trans.num.>7.1-29</trans.num.>
    /// </summary>
    [Serializable]
    public class CrsCitizenshipFlEdit : BusinessBase<CrsCitizenshipFlEdit>
    {
        /// <summary>
        /// На территории какой страны предоставлен документ, подтверждающий гражданство/право постоянного проживания
        /// <trans.num.>010006300002</trans.num.>
        /// </summary>
        [DisplayName("010006300002")]
        public String CitizenShipText
        {
            // The DisplayName holds the twelve-digit form column code; the list's ToEntity and
            // ToDictionary match this property to a cell through it, so the attribute must stay
            // first on the property.
            get { return GetProperty(CitizenShipTextProperty); }
            set { SetProperty(CitizenShipTextProperty, value); }
        }
        /// <summary>
        /// Код "На территории какой страны предоставлен документ, подтверждающий гражданство/право постоянного проживания"
        /// <trans.num.>010006300003</trans.num.>
        /// </summary>
        [DisplayName("010006300003")]
        public String CitizenShip
        {
            // The code stored here and the country text above sit in separate columns and are read
            // and written independently; nothing keeps the two in step.
            get { return GetProperty(CitizenShipProperty); }
            set { SetProperty(CitizenShipProperty, value); }
        }
        /// <summary>
        /// Документ, подтверждающий гражданство/право налогового резидента ИГЕ
        /// <trans.num.>010006300004</trans.num.>
        /// </summary>
        [DisplayName("010006300004")]
        public String Id
        {
            // Every property is a string because cell values are copied in as raw text with no
            // parsing or validation.
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }
        /// <summary>
        /// Причины отсутствия НИ(Тип причины)
        /// <trans.num.>010006300005</trans.num.>
        /// </summary>
        [DisplayName("010006300005")]
        public String ReasonNoIdText
        {
            // The column code's middle digits differ from the legal-entity class (0100063 here,
            // 0100073 there), so rows of the two sheets never map onto each other's properties.
            get { return GetProperty(ReasonNoIdTextProperty); }
            set { SetProperty(ReasonNoIdTextProperty, value); }
        }
        /// <summary>
        /// Причины отсутствия НИ(Описание)
        /// <trans.num.>010006300006</trans.num.>
        /// </summary>
        [DisplayName("010006300006")]
        public String ReasonNoIdDesc
        {
            get { return GetProperty(ReasonNoIdDescProperty); }
            set { SetProperty(ReasonNoIdDescProperty, value); }
        }
        /// <summary>
        /// Код "Причины отсутствия НИ"
        /// <trans.num.>010006300007</trans.num.>
        /// </summary>
        [DisplayName("010006300007")]
        public String ReasonNoIdCode
        {
            // Only cells present in the source dictionary are set; a missing cell leaves this
            // property null, and null values are skipped when writing back.
            get { return GetProperty(ReasonNoIdCodeProperty); }
            set { SetProperty(ReasonNoIdCodeProperty, value); }
        }
        /// <summary>
        /// Тип "Документ, подтверждающий гражданство/право налогового резидента ИГЕ"
        /// <trans.num.>010006300008</trans.num.>
        /// </summary>
        [DisplayName("010006300008")]
        public String IdType
        {
            get { return GetProperty(IdTypeProperty); }
            set { SetProperty(IdTypeProperty, value); }
        }
        /// <summary>
        /// Код признака выявления
        /// <trans.num.>010006300009</trans.num.>
        /// </summary>
        [DisplayName("010006300009")]
        public String DetectionCode
        {
            // Declaration order of public properties decides the order reflection visits them, but
            // each value is keyed by its own column code, so reordering does not change the
            // output.
            get { return GetProperty(DetectionCodeProperty); }
            set { SetProperty(DetectionCodeProperty, value); }
        }
        /// <summary>
        /// Код "Налоговый резидент в стране (юрисдикции) документа"
        /// <trans.num.>010006300010</trans.num.>
        /// </summary>
        [DisplayName("010006300010")]
        public String ResultCode
        {
            get { return GetProperty(ResultCodeProperty); }
            set { SetProperty(ResultCodeProperty, value); }
        }
        /// <summary>
        /// На территории какой страны (юрисдикции) является налоговым резидентом ИГЕ-получателя платежа
        /// <trans.num.>010006300011</trans.num.>
        /// </summary>
        [DisplayName("010006300011")]
        public String ResultText
        {
            get { return GetProperty(ResultTextProperty); }
            set { SetProperty(ResultTextProperty, value); }
        }
        /// <summary>
        /// Код "Налоговый резидент в стране (юрисдикции) нахождения НТП (финансового учреждения, филиала)"
        /// <trans.num.>010006300012</trans.num.>
        /// </summary>
        [DisplayName("010006300012")]
        public String ResultCodeOffshore
        {
            // The two offshore columns exist only for individuals; the legal-entity class stops at
            // column 11.
            get { return GetProperty(ResultCodeOffshoreProperty); }
            set { SetProperty(ResultCodeOffshoreProperty, value); }
        }
        /// <summary>
        /// На территории какой страны (юрисдикции) является налоговым резидентом ИГЕ-получателя платежа(оффшор)
        /// <trans.num.>010006300013</trans.num.>
        /// </summary>
        [DisplayName("010006300013")]
        public String ResultTextOffshore
        {
            get { return GetProperty(ResultTextOffshoreProperty); }
            set { SetProperty(ResultTextOffshoreProperty, value); }
        }
        /// <summary>
        /// Код признака взаимозависимого лица
        /// <trans.num.>010006300014</trans.num.>
        /// </summary>
        [DisplayName("010006300014")]
        public String IsSpy
        {
            // Any new public property needs a twelve-digit DisplayName as its first attribute, or
            // the list conversion will misread it or fail on the attribute lookup.
            get { return GetProperty(IsSpyProperty); }
            set { SetProperty(IsSpyProperty, value); }
        }

        /// <summary>
        /// На территории какой страны предоставлен документ, подтверждающий гражданство/право постоянного проживания
        /// </summary>
        public static readonly PropertyInfo<String> CitizenShipTextProperty = RegisterProperty<String>(
            c => c.CitizenShipText);
        /// <summary>
        /// Код "На территории какой страны предоставлен документ, подтверждающий гражданство/право постоянного проживания"
        /// </summary>
        public static readonly PropertyInfo<String> CitizenShipProperty = RegisterProperty<String>(
            c => c.CitizenShip);
        /// <summary>
        /// Документ, подтверждающий гражданство/право налогового резидента ИГЕ
        /// </summary>
        public static readonly PropertyInfo<String> IdProperty = RegisterProperty<String>(
            c => c.Id);
        /// <summary>
        /// Причины отсутствия НИ(Тип причины)
        /// </summary>
        public static readonly PropertyInfo<String> ReasonNoIdTextProperty = RegisterProperty<String>(
            c => c.ReasonNoIdText);
        /// <summary>
        /// Причины отсутствия НИ(Описание)
        /// </summary>
        public static readonly PropertyInfo<String> ReasonNoIdDescProperty = RegisterProperty<String>(
            c => c.ReasonNoIdDesc);
        /// <summary>
        /// Код "Причины отсутствия НИ"
        /// </summary>
        public static readonly PropertyInfo<String> ReasonNoIdCodeProperty = RegisterProperty<String>(
            c => c.ReasonNoIdCode);
        /// <summary>
        /// Тип "Документ, подтверждающий гражданство/право налогового резидента ИГЕ"
        /// </summary>
        public static readonly PropertyInfo<String> IdTypeProperty = RegisterProperty<String>(
            c => c.IdType);
        /// <summary>
        /// Код признака выявления
        /// </summary>
        public static readonly PropertyInfo<String> DetectionCodeProperty = RegisterProperty<String>(
            c => c.DetectionCode);
        /// <summary>
        /// Код "Налоговый резидент в стране (юрисдикции) документа"
        /// </summary>
        public static readonly PropertyInfo<String> ResultCodeProperty = RegisterProperty<String>(
            c => c.ResultCode);
        /// <summary>
        /// На территории какой страны (юрисдикции) является налоговым резидентом ИГЕ-получателя платежа
        /// </summary>
        public static readonly PropertyInfo<String> ResultTextProperty = RegisterProperty<String>(
            c => c.ResultText);
        /// <summary>
        /// Код "Налоговый резидент в стране (юрисдикции) нахождения НТП (финансового учреждения, филиала)"
        /// </summary>
        public static readonly PropertyInfo<String> ResultCodeOffshoreProperty = RegisterProperty<String>(
            c => c.ResultCodeOffshore);
        /// <summary>
        /// На территории какой страны (юрисдикции) является налоговым резидентом ИГЕ-получателя платежа(оффшор)
        /// </summary>
        public static readonly PropertyInfo<String> ResultTextOffshoreProperty = RegisterProperty<String>(
            c => c.ResultTextOffshore);
        /// <summary>
        /// Код признака взаимозависимого лица
        /// </summary>
        public static readonly PropertyInfo<String> IsSpyProperty = RegisterProperty<String>(
            c => c.IsSpy);
    }
}
