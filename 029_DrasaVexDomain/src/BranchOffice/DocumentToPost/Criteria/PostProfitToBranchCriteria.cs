using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria
{
	/// <summary>
	/// Критерий разнесения документа ВП или АВ филиала головной организации
	/// </summary>
	[Serializable]
	public class PostProfitToBranchCriteria : CriteriaBase<PostProfitToBranchCriteria>
	{
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Guid}"/>. Идентификатор документа.</summary>
		public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. Номер ППО.</summary>
		public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. Ключ вида документа знаениями из справочника "Виды документов отчетности"</summary>
		public static readonly PropertyInfo<string> ReportPartKeyTmplProperty = RegisterProperty<string>(c => c.ReportPartKeyTmpl);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. Ключи понижения КПП в таблице TAXPAYER</summary>
		public static readonly PropertyInfo<string> BranchKppKeyTmplProperty = RegisterProperty<string>(c => c.BranchKppKeyTmpl);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. Ключи понижения NAME в таблице TAXPAYER</summary>
		public static readonly PropertyInfo<string> BranchNameKeyTmplProperty = RegisterProperty<string>(c => c.BranchNameKeyTmpl);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. Ключ понижения кода администратора в таблице DOCUMENT</summary>
		public static readonly PropertyInfo<string> ReceiverCodeKeyTmplProperty = RegisterProperty<string>(c => c.ReceiverCodeKeyTmpl);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Guid}"/>. Идентификатор типа документа.</summary>
		public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Guid}"/>. Идентификатор НП головной организации.</summary>
		public static readonly PropertyInfo<Guid> HeadTaxPayerIdProperty = RegisterProperty<Guid>(c => c.HeadTaxPayerId);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{ScatterMainOrgMethod}"/>. Метод перноса на головную организацию.</summary>
		public static readonly PropertyInfo<ScatterMainOrgMethod> MainOrgMethodProperty = RegisterProperty<ScatterMainOrgMethod>(c => c.MainOrgMethod);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. Признак расчета.</summary>
		public static readonly PropertyInfo<string> CalcFlagProperty = RegisterProperty<string>(c => c.CalcFlag);

		/// <summary>Идентификатор документа. Гетер и сетер свойства <see cref="DocumentIdProperty"/></summary>
		public Guid DocumentId
		{
			// Criteria travel to the server through the data portal, so every value must live in a
			// registered property to be serialized with it.
			get { return ReadProperty(DocumentIdProperty); }
			set { LoadProperty(DocumentIdProperty, value); }
		}

		/// <summary>Номер ППО. Гетер и сетер свойства <see cref="DocFormNumProperty"/></summary>
		public string DocFormNum
		{
			get { return ReadProperty(DocFormNumProperty); }
			set { LoadProperty(DocFormNumProperty, value); }
		}

		/// <summary>Ключ вида документа знаениями из справочника "Виды документов отчетности". Гетер и сетер свойства <see cref="ReportPartKeyTmplProperty"/></summary>
		public string ReportPartKeyTmpl
		{
			get { return ReadProperty(ReportPartKeyTmplProperty); }
			set { LoadProperty(ReportPartKeyTmplProperty, value); }
		}

		/// <summary>Ключи понижения КПП в таблице TAXPAYER. Гетер и сетер свойства <see cref="BranchKppKeyTmplProperty"/></summary>
		public string BranchKppKeyTmpl
		{
			// A template string whose format is not defined here. Callers and the server must
			// agree on it.
			get { return ReadProperty(BranchKppKeyTmplProperty); }
			set { LoadProperty(BranchKppKeyTmplProperty, value); }
		}

		/// <summary>Ключи понижения NAME в таблице TAXPAYER. Гетер и сетер свойства <see cref="BranchNameKeyTmplProperty"/></summary>
		public string BranchNameKeyTmpl
		{
			get { return ReadProperty(BranchNameKeyTmplProperty); }
			set { LoadProperty(BranchNameKeyTmplProperty, value); }
		}

		/// <summary>Ключ понижения кода администратора в таблице DOCUMENT. Гетер и сетер свойства <see cref="ReceiverCodeKeyTmplProperty"/></summary>
		public string ReceiverCodeKeyTmpl
		{
			get { return ReadProperty(ReceiverCodeKeyTmplProperty); }
			set { LoadProperty(ReceiverCodeKeyTmplProperty, value); }
		}

		/// <summary>Идентификатор типа документа. Гетер и сетер свойства <see cref="DocTypeIdProperty"/></summary>
		public Guid DocTypeId
		{
			// The private setter means the document type can only come from the constructor.
			get { return ReadProperty(DocTypeIdProperty); }
			private set { LoadProperty(DocTypeIdProperty, value); }
		}

		/// <summary>Идентификатор НП головной организации. Гетер свойства <see cref="HeadTaxPayerIdProperty"/></summary>
		public Guid HeadTaxPayerId
		{
			// Getter only. The head organization is fixed when the criteria are built and cannot
			// be changed afterwards.
			get { return ReadProperty(HeadTaxPayerIdProperty); }
		}

		/// <summary>Метод перноса на головную организацию. Гетер и сетер свойства <see cref="MainOrgMethodProperty"/></summary>
		public ScatterMainOrgMethod MainOrgMethod
		{
			get { return ReadProperty(MainOrgMethodProperty); }
			// Not set by the constructor. It keeps the enum's default value until a caller assigns
			// it.
			set { LoadProperty(MainOrgMethodProperty, value); }
		}

		/// <summary>Признак расчета. Гетер и сетер свойства <see cref="CalcFlagProperty"/></summary>
		public string CalcFlag
		{
			get { return ReadProperty(CalcFlagProperty); }
			// Not set by the constructor. It stays null unless a caller assigns it.
			set { LoadProperty(CalcFlagProperty, value); }
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public PostProfitToBranchCriteria(System.Guid docId, string docFormNum, System.Guid docTypeId, System.Guid headTaxPayerId)
		{
			// The four identifying values are loaded here. The template keys, the method and the
			// calculation flag are optional and set through their setters.
			this.LoadProperty(DocumentIdProperty, docId);
			this.LoadProperty(DocFormNumProperty, docFormNum);
			this.LoadProperty(DocTypeIdProperty, docTypeId);
			// This is the only place the head taxpayer id is written, since the property has no
			// setter.
			this.LoadProperty(HeadTaxPayerIdProperty, headTaxPayerId);
		}
	}
}
