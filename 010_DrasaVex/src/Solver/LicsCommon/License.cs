/*
 * Each License object holds one license entry as public fields, and the V-prefixed properties turn
 * those fields into display values chosen by MainType and BindType. The Sort-prefixed properties
 * turn the same fields into sort keys. The fields are filled by ReadFromXNode from a License XML
 * element or by the SolvRecord constructor, and are written back by WriteToXmlFormer or ToSolvRec;
 * the two XML methods must stay in step attribute by attribute. Static lists at the end define
 * which bind types and subtypes each main type allows. IsBad, IsDuplicatedOnly and SilentDup
 * together decide whether an error is shown or muted.
 */
namespace DrasaVex.Solver.LicsCommon
{
	using System;
	using System.Xml.Linq;
	using System.Collections.Generic;
	using System.Linq;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Xml;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.QueryRecords.Solver;

	/// <summary>Usual license</summary>
	/// <remarks>
	///	  One license line in license file
	/// </remarks>
	internal class License
	{
		#region Fields

		/// <summary>
		/// Copied to and from SolvRecord but never written to or read from XML, so an XML round
		/// trip leaves it as Guid.Empty.
		/// </summary>
		public Guid ID;
		/// <summary>
		/// Neither ReadFromXNode nor the SolvRecord constructor sets this field; it is read only by
		/// VKeyClass and VKeyClassShort.
		/// </summary>
		public SolvKeyClass KeyClass;
		public SolvMainType MainType;
		public SolvSubType SubType;
		public SolvBindType BindType;
		/// <summary>
		/// TermYear and TermMonth are combined by SortYearAndMonth, VTermQuartal and GetTimer, and
		/// are written as plain integers for every main type handled in WriteToXmlFormer.
		/// </summary>
		public int TermYear;
		public int TermMonth;
		public string Inn;
		public string Kpp;
		/// <summary>
		/// For Ofr licenses this holds the value stored in the "Giin" XML attribute, and VKppDecor
		/// and SortKpp show it in place of Kpp.
		/// </summary>
		public string SID;
		/// <summary>
		/// -1 is displayed as unlimited; for PermSystem, 0 means no value, so it is shown as null
		/// and left out of the XML.
		/// </summary>
		public int UsersCount;
		/// <summary>
		/// Used only when BindType is Multiple for ImnsOnRequest or Ind; -1 means an unlimited
		/// number of sets.
		/// </summary>
		public int BranchesCount;
		/// <summary>
		/// Holds the worker count for Ind licenses; -1 means unlimited and becomes 1,000,000,000 in
		/// WorkersCount.
		/// </summary>
		public int ItemsCount;
		public string Anchor;
		/// <summary>
		/// 0 is shown as null by VKeyNum, but it is still written to XML.
		/// </summary>
		public int KeyNum;
		public string Signature;
		/// <summary>
		/// DontRemindLater and UniqueHash travel only through SolvRecord; the XML methods do not
		/// touch them.
		/// </summary>
		public bool DontRemindLater;
		public string UniqueHash;
		public string OrgName;
		public string ContractNumber;
		public DateTime? ContractDate;
		public DateTime? IssueDate;
		public string IssueSubject;
		/// <summary>
		/// IsBad, IsDuplicatedOnly and SilentDup are combined by IsVisualBad and IsMutedBad; only
		/// SilentDup is stored in XML, as "IssueTrop".
		/// </summary>
		public bool IsBad;
		public bool IsDuplicatedOnly;
		public string ErrorMessage;
		public bool SilentDup;

		#endregion Fields

		/// <summary>
		/// ReadFromXNode uses this constructor and then sets the fields that the XML holds; all
		/// other fields keep their default values.
		/// </summary>
		public License() { }

		#region Properties

		//Visual category of license
		public string VMainType
			{ get { return SolvDicts.GetMainTypeName(this.MainType); } }

		/// <summary>
		/// This is the numeric enum value, so the sort order follows the order in which
		/// SolvMainType declares its values.
		/// </summary>
		public int SortMainType
			{ get { return (int)this.MainType; } }

		/// <summary>
		/// Gives the short subtype name for Single-bound ImnsOnRequest and for BigNds, BigProfit,
		/// Ofr and Taxmon, and a worker count phrase for Ind. It returns null for a Multiple
		/// ImnsOnRequest and for any other main type or bind type.
		/// </summary>
		public string VSubTypeDecor
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.ImnsOnRequest:
						switch (this.BindType)
						{
							case SolvBindType.Single:
								return SolvDicts.GetShortSubTypeName(this.SubType);
							case SolvBindType.Multiple:
								return null;
						}
						break;
					case SolvMainType.Ind:
						if (this.ItemsCount == -1) //без ограничений?
							return $"Неогр. кол-во сотрудников";
						else
							return Lingua.ToStringWithUnit(this.ItemsCount, "сотрудник", "сотрудника", "сотрудников");
					case SolvMainType.BigNds:
						return SolvDicts.GetShortSubTypeName(this.SubType);
					case SolvMainType.BigProfit:
						return SolvDicts.GetShortSubTypeName(this.SubType);
					case SolvMainType.Ofr:
						return SolvDicts.GetShortSubTypeName(this.SubType);
					case SolvMainType.Taxmon:
						return SolvDicts.GetShortSubTypeName(this.SubType);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the full subtype name when the main and bind type pair has a subtype list, or
		/// when SubType is not None; in every other case it returns null. For example, BigNds with
		/// any SubType gets a name, while Fuoks with SubType None gets null.
		/// </summary>
		public string VSubTypeRaw
		{
			get
			{
				if (HasSubTypesFor(this.MainType, this.BindType))
					return SolvDicts.GetSubTypeName(this.SubType);
				else if (this.SubType != SolvSubType.None)
					return SolvDicts.GetSubTypeName(this.SubType);
				else
					return null;
			}
		}

		public int SortSubType
			{ get { return (int)this.SubType; } }

		/// <summary>
		/// Only ImnsOnRequest and Ind have a single or multiple binding label; any other main type,
		/// or any other bind type, gives null.
		/// </summary>
		public string VMultiType
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.ImnsOnRequest:
					case SolvMainType.Ind:
						switch (this.BindType)
						{
							case SolvBindType.Single: return "Одиночная (на ИНН и КПП)";
							case SolvBindType.Multiple: return "Множественная (на ИНН)";
						}
						break;
				}
				return null;
			}
		}

		public string VBindType
			{ get { return Stuff.GetValueDef(SolvDicts.BindTypes, this.BindType); } }

		public string VKeyClass
			{ get { return SolvDicts.GetKeyClassName(this.KeyClass, false); } }

		public string VKeyClassShort
			{ get { return SolvDicts.GetKeyClassName(this.KeyClass, true /*aShort*/); } }

		/// <summary>
		/// Wraps TermYear in a nullable int, but the getter never returns null.
		/// </summary>
		public int? VTermYear
			{ get { return this.TermYear; } }

		/// <summary>
		/// Integer division: TermMonth 7 gives 7/3 = 2, TermMonth 12 gives 4 and TermMonth 2 gives
		/// 0. Fuoks licenses get null.
		/// </summary>
		public int? VTermQuartal
		{
			get
			{
				if (this.MainType != SolvMainType.Fuoks)
					return this.TermMonth / 3;
				else
					return null;
			}
		}

		/// <summary>
		/// Packs year and month into one number for ordering: TermYear 2023 and TermMonth 5 give
		/// 2023*12+5 = 24281.
		/// </summary>
		public int SortYearAndMonth
			{ get { return this.TermYear * 12 + this.TermMonth; } }

		public string VInn
			{ get { return this.Inn; } }

		/// <summary>
		/// This column shows Kpp for single-bound licenses, a count of sets for Multiple
		/// ImnsOnRequest or Ind, and SID for Ofr. The SortKpp property below must keep the same
		/// case split so that sorting matches what is displayed.
		/// </summary>
		public string VKppDecor
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.ImnsOnRequest:
						switch (this.BindType)
						{
							case SolvBindType.Single:
								return this.Kpp;
							case SolvBindType.Multiple:
								if (this.BranchesCount == -1) //без ограничений?
									return $"Кол-во комплектов: без ограничений";
								else
									return Lingua.ToStringWithUnit(this.BranchesCount, "комплект", "комплекта", "комплектов");
						}
						break;
					case SolvMainType.Ind:
						switch (this.BindType)
						{
							case SolvBindType.Single:
								return this.Kpp;
							case SolvBindType.Multiple:
								if (this.BranchesCount == -1) //без ограничений?
									return $"Кол-во комплектов: без ограничений";
								else
									return Lingua.ToStringWithUnit(this.BranchesCount, "комплект", "комплекта", "комплектов");
						}
						break;
					case SolvMainType.PermSystem:
						return this.Kpp;
					case SolvMainType.Fuoks:
						return this.Kpp;
					case SolvMainType.BigNds:
						return this.Kpp;
					case SolvMainType.BigProfit:
						return this.Kpp;
					case SolvMainType.Ofr:
						return this.SID;
					case SolvMainType.Taxmon:
						return this.Kpp;
				}
				return null;
			}
		}

		/// <summary>
		/// Denull is applied here and to the Kpp and SID values in SortKpp, so that the sort keys
		/// are built from the result of Denull rather than from the raw fields.
		/// </summary>
		public string SortInn
			{ get { return this.Inn.Denull(); } }

		/// <summary>
		/// The prefixes group the rows when keys are compared ordinally: '*' comes before the
		/// digits and 'z' comes after them. Under that comparison, unlimited Multiple licenses
		/// ("*5|999999") sort before counted ones ("*6|" plus the count from Stuff.NumToCode with
		/// width 6), and Ofr SID keys sort after plain Kpp values. Any unhandled main type gets an
		/// empty key.
		/// </summary>
		public string SortKpp
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.ImnsOnRequest:
						switch (this.BindType)
						{
							case SolvBindType.Single:
								return this.Kpp.Denull();
							case SolvBindType.Multiple:
								if (this.BranchesCount == -1) //без ограничений?
									return "*5|" + "999999";
								else
									return "*6|" + Stuff.NumToCode(this.BranchesCount, 6);
						}
						break;
					case SolvMainType.Ind:
						switch (this.BindType)
						{
							case SolvBindType.Single:
								return this.Kpp.Denull();
							case SolvBindType.Multiple:
								if (this.BranchesCount == -1) //без ограничений?
									return "*5|" + "999999";
								else
									return "*6|" + Stuff.NumToCode(this.BranchesCount, 6);
						}
						break;
					case SolvMainType.PermSystem:
						return this.Kpp.Denull();
					case SolvMainType.Fuoks:
						return this.Kpp.Denull();
					case SolvMainType.BigNds:
						return this.Kpp.Denull();
					case SolvMainType.BigProfit:
						return this.Kpp.Denull();
					case SolvMainType.Ofr:
						return "z5|" + this.SID.Denull();
					case SolvMainType.Taxmon:
						return this.Kpp.Denull();
				}
				return "";
			}
		}

		public string VKppRaw
			{ get { return this.Kpp; } }

		/// <summary>
		/// SID is returned as a GIIN only for Ofr licenses; every other main type gets null.
		/// </summary>
		public string VGiinRaw
		{
			get
			{
				if (this.MainType == SolvMainType.Ofr)
					return this.SID;
				else
					return null;
			}
		}

		public string VOrgName
			{ get { return this.OrgName; } }

		public string VContractNumber
			{ get { return this.ContractNumber; } }

		public DateTime? VContractDate
			{ get { return this.ContractDate; } }

		public DateTime? VIssueDate
			{ get { return this.IssueDate; } }

		public string VIssueSubject
			{ get { return this.IssueSubject; } }

		/// <summary>
		/// For example, UsersCount 3 gives "3" and -1 gives "неогр."; PermSystem with 0 gives null
		/// and Fuoks always gives null.
		/// </summary>
		public string VUsersCountDecor
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.PermSystem:
						if (this.UsersCount == 0)
							return null;
						else if (this.UsersCount == -1)
							return "неогр.";
						else
							return this.UsersCount.ToString();
					case SolvMainType.Fuoks:
						return null;
					default:
						if (this.UsersCount == -1)
							return "неогр.";
						else
							return this.UsersCount.ToString();
				}
			}
		}

		/// <summary>
		/// The numeric counterpart of VUsersCountDecor: -1 is passed through unchanged rather than
		/// turned into text.
		/// </summary>
		public int? VUsersCount
		{ get {
			switch (this.MainType)
			{
				case SolvMainType.PermSystem:
					if (this.UsersCount == 0)
						return null;
					else
						return this.UsersCount;
				case SolvMainType.Fuoks:
					return null;
				default:
					return this.UsersCount;
			}
		} }

		/// <summary>
		/// Only Multiple-bound ImnsOnRequest and Ind licenses have a branch limit; every other case
		/// returns null, including a Single binding.
		/// </summary>
		public int? VBranchesCount
		{ get {
			switch (this.MainType)		
			{
				case SolvMainType.ImnsOnRequest:
					if (this.BindType == SolvBindType.Multiple)
						return this.BranchesCount;
					else
						return null;
				case SolvMainType.Ind:
					if (this.BindType == SolvBindType.Multiple)
						return this.BranchesCount;
					else
						return null;
				default:
					return null;
			}
		} }

		/// <summary>
		/// Returns the raw ItemsCount, -1 included, only for Ind; WorkersCount below turns -1 into
		/// a large number for use in calculations.
		/// </summary>
		public int? VWorkersCount
		{ get {
			switch (this.MainType)
			{
				case SolvMainType.Ind:  return this.ItemsCount;
				default:				return null;
			}
		} }

		public string VAnchor { get { return this.Anchor; } }
		/// <summary>
		/// KeyNum 0 is treated as having no key number.
		/// </summary>
		public int? VKeyNum { get { return (this.KeyNum != 0) ? (int?)this.KeyNum : null; } }
		public string VSignature { get { return this.Signature; } }

		/// <summary>
		/// Info part of license only for database load-save (without properties from separate fields)
		/// </summary>
		public string VInfo
		{
			// Unlike VVisualInfo, this property does not check muting, so a muted duplicate still
			// keeps its message here.
			get { return (this.ErrorMessage.NotNullOrEmpty() ? this.ErrorMessage : null); }
		}

		/// <summary>
		/// Info part of license string
		/// </summary>
		public string VVisualInfo
		{
			get
			{
				// The mute check comes first, so a silent duplicate hides its ErrorMessage even
				// when one is set.
				if (this.IsMutedBad())
					return null;
				if (this.ErrorMessage.NotNullOrEmpty())
					return this.ErrorMessage;
				else
					return null;
			}
		}

		//----------------------------------------------------------------------------
		internal bool IsVisualBad()
		{
			//Аккуратной может оставаться: корректная и/или тихо-надоедливая лицензия
			if (!this.IsBad)
				return false;
			// The result equals IsBad && !IsMutedBad: a bad license is shown as clean only when
			// the only problem is a duplicate and SilentDup is set.
			if (this.IsDuplicatedOnly && this.SilentDup)
				return false; //тихо-надоедливая дубликат-лицензия

			return true;
		}

		/// <summary>Слишком надоедливая дубликат-лицензия</summary>
		internal bool IsMutedBad()
		{
			// True only when all three flags are set; VVisualInfo uses this to hide the error
			// message.
			if (this.IsBad && this.IsDuplicatedOnly && this.SilentDup)
				return true;
			else
				return false;
		}

		#endregion Properties

		#region MISC
		/// <summary>Save in xml</summary>
		internal void WriteToXmlFormer(XmlFormer aXml)
		{
			// Writes one License element. MainType and BindType come first, then attributes chosen
			// by main type, then the organisation and issue attributes, then KeyNum and Signature.
			// Any main type not listed here gets only the leading and trailing attributes. Each
			// case must write the names that ReadFromXNode reads for the same main type; otherwise
			// a round trip loses those fields.
			aXml.OpenNode("License");

			aXml.AddAttribute("MainType", SolvDicts.MainTypeToToken(this.MainType));
			aXml.AddAttribute("BindType", SolvDicts.BindTypeToToken(this.BindType));

			// Inn, Kpp, SubType, BindType
			switch (this.MainType)
			{
				case SolvMainType.ImnsOnRequest:
					switch (this.BindType)
					{
						case SolvBindType.Single:
							aXml.AddAttribute("Inn", this.Inn);
							aXml.AddAttribute("Kpp", this.Kpp);
							// SubType is stored as its integer enum value, and ReadFromXNode casts
							// it back.
							aXml.AddAttribute("SubType", (int)this.SubType);
							break;
                        case SolvBindType.Multiple:
							aXml.AddAttribute("Inn", this.Inn);
							AddXmlAttrIntInf(aXml, "BranchesCount", this.BranchesCount);
							break;
					}
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.Ind:
					switch (this.BindType)
					{
						case SolvBindType.Single:
							aXml.AddAttribute("Inn", this.Inn);
							aXml.AddAttribute("Kpp", this.Kpp);
							break;
						case SolvBindType.Multiple:
							aXml.AddAttribute("Inn", this.Inn);
							AddXmlAttrIntInf(aXml, "BranchesCount", this.BranchesCount);
							break;
					}
					AddXmlAttrIntInf(aXml, "WorkersCount", this.ItemsCount);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.PermSystem:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("Anchor", this.Anchor);
					// When UsersCount is 0 the attribute is left out; the reader's default of 0
					// restores the same value.
					if (this.UsersCount != 0)
						AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.Fuoks:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.BigNds:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.BigProfit:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.Ofr:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Giin", this.SID);
					aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;

				case SolvMainType.Taxmon:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					// SubType None is not written for Taxmon; on reading, the missing attribute is
					// replaced by the IntAttribute default of 0 and then cast.
					if (this.SubType != SolvSubType.None)
						aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
			}

			// ReadFromXNode reads the text attributes back with an empty-string default, and reads
			// the two dates with DateAttribute.
			aXml.AddAttributeN("OrgName", this.OrgName);
			aXml.AddAttributeN("ContractNumber", this.ContractNumber);
			aXml.AddAttributeN("ContractDate", this.ContractDate, XmlDateFormat.Xml8);
			aXml.AddAttributeN("IssueDate", this.IssueDate, XmlDateFormat.Xml8);
			aXml.AddAttributeN("IssueSubject", this.IssueSubject);

			// SilentDup is stored under the name "IssueTrop" and is written only when true; the
			// reader uses BoolAttribute with a default of false.
			if (this.SilentDup)
				aXml.AddAttribute("IssueTrop", "1");

			// KeyNum is written for every license, including the value 0.
			aXml.AddAttribute("KeyNum", this.KeyNum);
			aXml.AddAttributeN("Signature", this.Signature);

			aXml.CloseNode();
		}

		/// <summary>
		/// Writes the value unchanged, so -1 for unlimited is stored as "-1"; GetXmlAttrIntInf is
		/// the reading counterpart.
		/// </summary>
		private static void AddXmlAttrIntInf(XmlFormer aXml, string aName, int aValue)
		{
			aXml.AddAttribute(aName, aValue);
		}

		/// <summary>
		/// Builds a License from one element. The main type decides which attributes are read, and
		/// a missing attribute gives "" or 0. ID, KeyClass, UniqueHash, DontRemindLater, IsBad,
		/// IsDuplicatedOnly and ErrorMessage are left at their defaults. rErrorMessage is set to
		/// null and is never assigned again in this method.
		/// </summary>
		internal static License ReadFromXNode(XElement aNode, out string rErrorMessage)
		{
			rErrorMessage = null;
			var rLic = new License();
			//Read Main info
			rLic.MainType = SolvDicts.TokenToMainType(aNode.StringAttribute("MainType", ""));
			rLic.BindType = SolvDicts.TokenToBindType(aNode.StringAttribute("BindType", ""));

			// Inn, Kpp, SubType, BindType
			switch (rLic.MainType)
			{
				case SolvMainType.ImnsOnRequest:
					switch (rLic.BindType)
					{
						case SolvBindType.Single:
							rLic.Inn = aNode.StringAttribute("Inn", "");
							rLic.Kpp = aNode.StringAttribute("Kpp", "");
							rLic.SubType = (SolvSubType)aNode.IntAttribute("SubType", 0);
							break;
						case SolvBindType.Multiple:
							rLic.Inn = aNode.StringAttribute("Inn", "");
							rLic.BranchesCount = GetXmlAttrIntInf(aNode, "BranchesCount", 0);
							break;
                    }
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;

				case SolvMainType.Ind: {
					rLic.MainType = SolvMainType.Ind;
					switch (rLic.BindType)
					{
						case SolvBindType.Single:
							rLic.Inn = aNode.StringAttribute("Inn", "");
							rLic.Kpp = aNode.StringAttribute("Kpp", "");
							break;
						case SolvBindType.Multiple:
							rLic.Inn = aNode.StringAttribute("Inn", "");
							rLic.BranchesCount = GetXmlAttrIntInf(aNode, "BranchesCount", 0);
							break;
                    }
					rLic.ItemsCount = GetXmlAttrIntInf(aNode, "WorkersCount", 0);
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break; }

				case SolvMainType.PermSystem:
					rLic.MainType = SolvMainType.PermSystem;
					rLic.Inn = aNode.StringAttribute("Inn", "");
					rLic.Kpp = aNode.StringAttribute("Kpp", "");
					rLic.Anchor = aNode.StringAttribute("Anchor", "");
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;

				case SolvMainType.Fuoks:
					rLic.MainType = SolvMainType.Fuoks;
					rLic.Inn = aNode.StringAttribute("Inn", "");
					rLic.Kpp = aNode.StringAttribute("Kpp", "");
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;

				case SolvMainType.BigNds:
					rLic.MainType = SolvMainType.BigNds;
					rLic.Inn = aNode.StringAttribute("Inn", "");
					rLic.Kpp = aNode.StringAttribute("Kpp", "");
					rLic.SubType = (SolvSubType)aNode.IntAttribute("SubType", 0);
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;

				case SolvMainType.BigProfit:
					rLic.MainType = SolvMainType.BigProfit;
					rLic.Inn = aNode.StringAttribute("Inn", "");
					rLic.Kpp = aNode.StringAttribute("Kpp", "");
					rLic.SubType = (SolvSubType)aNode.IntAttribute("SubType", 0);
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;

				case SolvMainType.Ofr:
					rLic.MainType = SolvMainType.Ofr;
					rLic.Inn = aNode.StringAttribute("Inn", "");
					rLic.SID = aNode.StringAttribute("Giin", ""); //GIIN для лицензий ОФР
					rLic.SubType = (SolvSubType)aNode.IntAttribute("SubType", 0);
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;

				case SolvMainType.Taxmon:
					rLic.MainType = SolvMainType.Taxmon;
					rLic.Inn = aNode.StringAttribute("Inn", "");
					rLic.Kpp = aNode.StringAttribute("Kpp", "");
					rLic.SubType = (SolvSubType)aNode.IntAttribute("SubType", 0);
					rLic.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					rLic.TermYear = aNode.IntAttribute("TermYear", 0);
					rLic.TermMonth = aNode.IntAttribute("TermMonth", 0);
					break;
			}

			//Организационные параметры
			rLic.OrgName = aNode.StringAttribute("OrgName", "");
			rLic.ContractNumber = aNode.StringAttribute("ContractNumber", "");

			rLic.ContractDate = aNode.DateAttribute("ContractDate");
			rLic.IssueDate = aNode.DateAttribute("IssueDate");

			rLic.IssueSubject = aNode.StringAttribute("IssueSubject", "");
			rLic.SilentDup = aNode.BoolAttribute("IssueTrop", false);

			// KeyNum and Signature are read last, as WriteToXmlFormer writes them last.
			rLic.KeyNum = aNode.IntAttribute("KeyNum", 0);
			rLic.Signature = aNode.StringAttribute("Signature", "");

			return rLic;
		}

		/// <summary>
		/// In every case the result equals what IntAttribute returns: -1 for unlimited comes back
		/// unchanged, and a missing attribute gives aDefault.
		/// </summary>
		private static int GetXmlAttrIntInf(XElement aNode, string aName, int aDefault = 0)
		{
			var rValue = aNode.IntAttribute(aName, aDefault);
			if (rValue == -1)
				return -1;
			return rValue;
		}
		#endregion MISC

		#region Conversion

		/// <summary>Main function of payed licenses</summary>
		public int GetTimer()
		{
			// SolvUtils.YearAndMonthToTimer does the conversion; SortYearAndMonth gives a separate
			// year*12+month key used only for sorting.
			return SolvUtils.YearAndMonthToTimer(this.TermYear, this.TermMonth);
		}

		/// <summary>Число сотрудников для лицензии типа Ind</summary>
		public int WorkersCount
		{
			get
			{
				switch (this.MainType)		 //as count, not as description
				{
					case SolvMainType.Ind:
						//В 2.6.1 itemsCount !=0 только для типа Ind
						if (this.ItemsCount == -1)
							return 1000000000;
						return this.ItemsCount;
					default:
						return 0;
				}
			}
		}

		#endregion Conversion

		#region Описание типов лицензий

		/// <summary>
		/// GetBindTypesFor and GetSubTypesFor return these list instances directly, so every caller
		/// shares them; a change made by one caller is seen by all.
		/// </summary>
		private static List<SolvBindType> cBindTypesEmpty =
			new List<SolvBindType>() { };
		private static List<SolvBindType> cBindTypes_Imns =
			new List<SolvBindType>() { SolvBindType.Single, SolvBindType.Multiple };
		private static List<SolvBindType> cBindTypes_Ind =
			new List<SolvBindType>() { SolvBindType.Single, SolvBindType.Multiple };
		private static List<SolvBindType> cBindTypes_PermSystem =
			new List<SolvBindType>() { SolvBindType.UNLIM };
		private static List<SolvBindType> cBindTypes_Fuoks =
			new List<SolvBindType>() { SolvBindType.Single };
		private static List<SolvBindType> cBindTypes_BigNds =
			new List<SolvBindType>() { SolvBindType.Single };
		private static List<SolvBindType> cBindTypes_BigProfit =
			new List<SolvBindType>() { SolvBindType.Single };
		private static List<SolvBindType> cBindTypes_Ofr =
			new List<SolvBindType>() { SolvBindType.NEW_RU };
		private static List<SolvBindType> cBindTypes_Taxmon =
			new List<SolvBindType>() { SolvBindType.Single };

		private static List<SolvSubType> cSubTypesEmpty =
			new List<SolvSubType>() { };

		private static List<SolvSubType> cSubTypesForImns_Single =
			new List<SolvSubType>()
				{ SolvSubType.IMNS_StaffReport, SolvSubType.IMNS_Refund, SolvSubType.IMNS_Accounting, SolvSubType.IMNS_LegerData,
				  SolvSubType.IMNS_CurrTransRJ, SolvSubType.IMNS_FuoksArms, SolvSubType.IMNS_TxScorService, SolvSubType.IMNS_Rtp };
		private static List<SolvSubType> cSubTypesForBigNds =
			new List<SolvSubType>()
				{ SolvSubType.BIG_NDS_1, SolvSubType.BIG_NDS_2, SolvSubType.BIG_NDS_3, SolvSubType.BIG_NDS_4 };
		private static List<SolvSubType> cSubTypesForBigProfit =
			new List<SolvSubType>()
				{ SolvSubType.BIG_PROFIT_1, SolvSubType.BIG_PROFIT_2, SolvSubType.BIG_PROFIT_3 };
		private static List<SolvSubType> cSubTypesForOfr =
			new List<SolvSubType>()
				{ SolvSubType.OLD_RU_SIMPLE, SolvSubType.OLD_RU_DEMO, SolvSubType.OLD_RU_MONITORING, SolvSubType.OLD_RU_ACTUALIZATION,
				  SolvSubType.NEW_RU_SIMPLE,
				  SolvSubType.OFR1, SolvSubType.OFR2, SolvSubType.OFR3, SolvSubType.OFR4, SolvSubType.OFR5,
				  SolvSubType.OFR5_NEW };
		private static List<SolvSubType> cSubTypesForTaxmon =
			new List<SolvSubType>()
				{ SolvSubType.TAXMON810, SolvSubType.TAXMON815, SolvSubType.TAXMON820, SolvSubType.TAXMON830 };

		/// <summary>
		/// For example, PermSystem allows only UNLIM and Ofr only NEW_RU. Any main type not listed
		/// gets the shared empty list.
		/// </summary>
		public static List<SolvBindType> GetBindTypesFor(SolvMainType aMainType)
		{
			switch (aMainType)
			{
				case SolvMainType.ImnsOnRequest:
					return cBindTypes_Imns;
				case SolvMainType.Ind:
					return cBindTypes_Ind;
				case SolvMainType.PermSystem:
					return cBindTypes_PermSystem;
				case SolvMainType.Fuoks:
					return cBindTypes_Fuoks;
				case SolvMainType.BigNds:
					return cBindTypes_BigNds;
				case SolvMainType.BigProfit:
					return cBindTypes_BigProfit;
				case SolvMainType.Ofr:
					return cBindTypes_Ofr;
				case SolvMainType.Taxmon:
					return cBindTypes_Taxmon;
				default:
					return cBindTypesEmpty;
			}
		}

		/// <summary>Нужно ли указывать подтип лицензии для вида лицензи, вида привязки</summary>
		public static bool HasSubTypesFor(SolvMainType aMainType, SolvBindType aBindType)
		{
			var rSubs = GetSubTypesFor(aMainType, aBindType);
			return (rSubs != null && rSubs.Count > 0);
		}

		/// <summary>
		/// Only ImnsOnRequest depends on the bind type, and has subtypes only for Single. BigNds,
		/// BigProfit, Ofr and Taxmon ignore aBindType, and Ind, PermSystem and Fuoks fall through
		/// to the empty list.
		/// </summary>
		public static List<SolvSubType> GetSubTypesFor(SolvMainType aMainType, SolvBindType aBindType)
		{
			switch (aMainType)
			{
				case SolvMainType.ImnsOnRequest:
					if (aBindType == SolvBindType.Single)
						return cSubTypesForImns_Single;
					break;
				case SolvMainType.BigNds:
					return cSubTypesForBigNds;
				case SolvMainType.BigProfit:
					return cSubTypesForBigProfit;
				case SolvMainType.Ofr:
					return cSubTypesForOfr;
				case SolvMainType.Taxmon:
					return cSubTypesForTaxmon;
			}
			return cSubTypesEmpty;
		}

		/// <summary>
		/// Returns true for Taxmon only; every other main type gives false.
		/// </summary>
		public static bool HasLegacySubType(SolvMainType aMainType)
		{
			switch (aMainType)
			{
				case SolvMainType.Taxmon:
					return true;
			}
			return false;
		}

		/// <summary>
		/// A GIIN is required for Ofr with OFR1 to OFR5 or OFR5_NEW; the OLD_RU subtypes and
		/// NEW_RU_SIMPLE give false.
		/// </summary>
		public static bool IsRequiredGiin(SolvMainType aMainType, SolvSubType aSubType)
		{
			if (aMainType == SolvMainType.Ofr)
			{
				switch (aSubType)
				{
					case SolvSubType.OFR1:
					case SolvSubType.OFR2:
					case SolvSubType.OFR3:
					case SolvSubType.OFR4:
					case SolvSubType.OFR5:
					case SolvSubType.OFR5_NEW:
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only for Ofr with NEW_RU_SIMPLE or OFR5_NEW; note that OFR5_NEW also needs a GIIN
		/// under IsRequiredGiin.
		/// </summary>
		public static bool IsOfrFlagLicense(SolvMainType aMainType, SolvSubType aSubType)
		{
			if (aMainType == SolvMainType.Ofr)
			{
				switch (aSubType)
				{
					case SolvSubType.NEW_RU_SIMPLE:
					case SolvSubType.OFR5_NEW:
						return true;
				}
			}
			return false;
		}

		#endregion Описание типов лицензий

		#region В переход на SolverCore

		/// <summary>
		/// The integer fields of the record are cast to the enums without a range check. KeyClass,
		/// OrgName, ContractNumber, ContractDate, IssueDate and IssueSubject are not copied and
		/// stay at their defaults.
		/// </summary>
		public License(SolvRecord aRawLic)
		{
			ID = aRawLic.ID;
			MainType = (SolvMainType)aRawLic.MainType;
			SubType = (SolvSubType)aRawLic.SubType;
			BindType = (SolvBindType)aRawLic.BindType;
			TermYear = aRawLic.TermYear;
			TermMonth = aRawLic.TermMonth;
			Inn = aRawLic.Inn;
			Kpp = aRawLic.Kpp;
			SID = aRawLic.SID;
			BranchesCount = aRawLic.BranchesCount;
			UsersCount = aRawLic.UsersCount;
			ItemsCount = aRawLic.ItemsCount;
			Anchor = aRawLic.Anchor;
			KeyNum = aRawLic.KeyNum;
			Signature = aRawLic.Signature;
			DontRemindLater = aRawLic.DontRemindLater;
			UniqueHash = aRawLic.UniqueHash;
			IsBad = aRawLic.IsBad;
			IsDuplicatedOnly = aRawLic.IsDuplicatedOnly;
			ErrorMessage = aRawLic.ErrorMessage;
			SilentDup = aRawLic.SilentDup;
		}

		/// <summary>
		/// Copies the same set of fields that the SolvRecord constructor reads, so License to
		/// SolvRecord to License keeps those fields and drops KeyClass and the organisation and
		/// issue fields.
		/// </summary>
		public SolvRecord ToSolvRec()
		{
			return new SolvRecord
				{ ID = ID,
				MainType = (int)MainType,
				SubType = (int)SubType,
				BindType = (int)BindType,
				TermYear = TermYear,
				TermMonth = TermMonth,
				Inn = Inn,
				Kpp = Kpp,
				SID = SID,
				UsersCount = UsersCount,
				BranchesCount = BranchesCount,
				ItemsCount = ItemsCount,
				Anchor = Anchor,
				KeyNum = KeyNum,
				Signature = Signature,
				DontRemindLater = DontRemindLater,
				UniqueHash = UniqueHash,
				IsBad = IsBad,
				IsDuplicatedOnly = IsDuplicatedOnly,
				ErrorMessage = ErrorMessage,
				SilentDup = SilentDup,
				};
		}

		#endregion В переход на SolverCore
	}
}
