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
    /// Модель данных (Excel). ЮЛ. РА (CRS 2.30)
    /// <trans.num.>7.1-29</trans.num.>
    /// </summary>
    [Serializable]
    public class CrsCitizenshipUlEdit : BusinessBase<CrsCitizenshipUlEdit>
    {
        /// <summary>
        /// На территории какой страны предоставлен документ, подтверждающий гражданство/право постоянного проживания
        /// <trans.num.>010007300002</trans.num.>
        /// </summary>
        [DisplayName("010007300002")]
        public String CitizenShipText
        {
            // Same layout as the individual class, except the column codes use group 0100073, and
            // there are no offshore or interdependent-person columns.
            get { return GetProperty(CitizenShipTextProperty); }
            set { SetProperty(CitizenShipTextProperty, value); }
        }
        /// <summary>
        /// Код "На территории какой страны предоставлен документ, подтверждающий гражданство/право постоянного проживания"
        /// <trans.num.>010007300003</trans.num.>
        /// </summary>
        [DisplayName("010007300003")]
        public String CitizenShip
        {
            // The country code and its text are separate cells, and nothing keeps them in step.
            get { return GetProperty(CitizenShipProperty); }
            set { SetProperty(CitizenShipProperty, value); }
        }
        /// <summary>
        /// Документ, подтверждающий гражданство/право налогового резидента ИГЕ
        /// <trans.num.>010007300004</trans.num.>
        /// </summary>
        [DisplayName("010007300004")]
        public String Id
        {
            // String properties take the raw cell text with no conversion.
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }
        /// <summary>
        /// Причины отсутствия НИ(Тип причины)
        /// <trans.num.>010007300005</trans.num.>
        /// </summary>
        [DisplayName("010007300005")]
        public String ReasonNoIdText
        {
            get { return GetProperty(ReasonNoIdTextProperty); }
            set { SetProperty(ReasonNoIdTextProperty, value); }
        }
        /// <summary>
        /// Причины отсутствия НИ(Описание)
        /// <trans.num.>010007300006</trans.num.>
        /// </summary>
        [DisplayName("010007300006")]
        public String ReasonNoIdDesc
        {
            // The DisplayName argument must remain a twelve-digit code in the first attribute,
            // because the list conversion reads it by position.
            get { return GetProperty(ReasonNoIdDescProperty); }
            set { SetProperty(ReasonNoIdDescProperty, value); }
        }
        /// <summary>
        /// Код "Причины отсутствия НИ"
        /// <trans.num.>010007300007</trans.num.>
        /// </summary>
        [DisplayName("010007300007")]
        public String ReasonNoIdCode
        {
            get { return GetProperty(ReasonNoIdCodeProperty); }
            set { SetProperty(ReasonNoIdCodeProperty, value); }
        }
        /// <summary>
        /// Тип "Документ, подтверждающий гражданство/право налогового резидента ИГЕ"
        /// <trans.num.>010007300008</trans.num.>
        /// </summary>
        [DisplayName("010007300008")]
        public String IdType
        {
            get { return GetProperty(IdTypeProperty); }
            set { SetProperty(IdTypeProperty, value); }
        }
        /// <summary>
        /// Код признака выявления
        /// <trans.num.>010007300009</trans.num.>
        /// </summary>
        [DisplayName("010007300009")]
        public String DetectionCode
        {
            // Unset cells leave the property null, and null properties are omitted when converting
            // back to cells.
            get { return GetProperty(DetectionCodeProperty); }
            set { SetProperty(DetectionCodeProperty, value); }
        }
        /// <summary>
        /// Код "Налоговый резидент в стране (юрисдикции) документа"
        /// <trans.num.>010007300010</trans.num.>
        /// </summary>
        [DisplayName("010007300010")]
        public String ResultCode
        {
            get { return GetProperty(ResultCodeProperty); }
            set { SetProperty(ResultCodeProperty, value); }
        }
        /// <summary>
        /// На территории какой страны (юрисдикции) является налоговым резидентом ИГЕ-получателя платежа
        /// <trans.num.>010007300011</trans.num.>
        /// </summary>
        [DisplayName("010007300011")]
        public String ResultText
        {
            // Column 11 is the last one for legal entities; adding a column means adding a
            // property with the next code and registering it below.
            get { return GetProperty(ResultTextProperty); }
            set { SetProperty(ResultTextProperty, value); }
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
    }
}
