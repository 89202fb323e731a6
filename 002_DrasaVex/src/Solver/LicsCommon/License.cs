/*
 * Holds one solver license and converts it between an XML license file, a SolvRecord database row,
 * and the serializer used for signing and hashing, with display and sort projections for a license
 * list. In every conversion, MainType and BindType decide which shared fields apply: INN with or
 * without KPP, SID as GIIN, branch, worker and user counts, the hardware anchor, and the term. In
 * the count fields, -1 means unlimited; it is stored as a plain number and shown as text.
 * ValidateFields, VerifySignature, VerifyAnchoring and VerifyForDuplicating each overwrite IsBad
 * and ErrorMessage, so a check that passes clears a failure recorded by an earlier one. The static
 * tables near the end list the bind types and tariffs allowed per main type, and Normalize and
 * ValidateFields both read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;

using System.Security.Cryptography;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Util;
using System.Xml.Linq;
using DrasaVex.Solver.Signing;
using DrasaVex.Server.Solver.Server;

namespace DrasaVex.Solver.LicsCommon
{

	/// <summary>
	/// Public fields hold the raw values. The read-only properties below turn them into display
	/// text, nullable numbers or sort keys. Each projection switches on MainType, so a field that
	/// does not apply to the current type shows as null.
	/// </summary>
	class License
	{
		/// <summary>
		/// Copied to and from SolvRecord only. It is not written to the XML file and takes no part
		/// in the signed or hashed data.
		/// </summary>
		public Guid ID;
		/// <summary>
		/// Normalize resets a value missing from SolvDicts.KeyClasses to LKUndef. Neither
		/// ReadFromXNode nor the SolvRecord constructor sets it.
		/// </summary>
		public SolvKeyClass KeyClass;
		public SolvMainType MainType;
		public SolvSubType SubType;
		public SolvBindType BindType;
		/// <summary>
		/// ValidateYearAndMonth accepts only 2014 to 2050 and reports zero separately as a missing
		/// year.
		/// </summary>
		public int TermYear;
		/// <summary>
		/// Must be 1 to 12 for every type that validates the month. For MtFuoks, Normalize forces
		/// it to 12 and only the year is validated.
		/// </summary>
		public int TermMonth;
		public string Inn;
		public string Kpp;
		/// <summary>
		/// For MtOfr this holds the GIIN, which the XML and the serializer write under the name
		/// "Giin". Normalize clears it for all other types.
		/// </summary>
		public string SID;
		/// <summary>
		/// -1 means unlimited. For MtPermSystem, 0 means the attribute is absent: it is neither
		/// written nor validated and is displayed as null. Normalize turns 0 into 1 for every other
		/// type.
		/// </summary>
		public int UsersCount;
		/// <summary>
		/// Used only by the BtImnsMulti binding of MtImns and MtInd. -1 means unlimited, and 0
		/// fails ValidateBranchesCount.
		/// </summary>
		public int BranchesCount;
		/// <summary>
		/// The worker count for MtInd, serialized as "WorkersCount". -1 means unlimited, and
		/// Normalize zeroes it for the other types.
		/// </summary>
		public int ItemsCount;
		/// <summary>
		/// Hardware binding code for MtPermSystem. VerifyAnchoring compares it for exact string
		/// equality with the anchor reported by the server.
		/// </summary>
		public string Anchor;
		/// <summary>
		/// 0 means no number, so VKeyNum shows null. It is not part of WriteToSerializer, but
		/// CalcUniqueHashStr appends it, so two licenses that differ only in KeyNum get different
		/// hashes.
		/// </summary>
		public int KeyNum;
		public string Signature;
		public bool DontRemindLater;
		/// <summary>
		/// Base64 of a SHA-256 digest, filled by RecalcUniqueHash. VerifyForDuplicating looks it up
		/// on the server.
		/// </summary>
		public string UniqueHash;
		public string OrgName;
		public string ContractNumber;
		public DateTime? ContractDate;
		public DateTime? IssueDate;
		public string IssueSubject;
		/// <summary>
		/// Set or cleared by each of the four check wrappers, so it reflects only the most recent
		/// check that ran.
		/// </summary>
		public bool IsBad;
		/// <summary>
		/// True only when VerifyForDuplicating failed while IsBad was still false, which means
		/// duplication is the license's only recorded problem.
		/// </summary>
		public bool IsDuplicatedOnly;
		public string ErrorMessage;
		/// <summary>
		/// Persisted in XML as the attribute "IssueTrop"="1". Together with IsDuplicatedOnly, it
		/// lets a duplicate-only failure be muted in the list.
		/// </summary>
		public bool SilentDup;

		public License()
		{
		}

		#region ------------ Проецирование полей с проверками

		public string VMainType
		{
			get { return SolvDicts.GetMainTypeName(this.MainType); }
		}

		public int SortMainType
		{
			get { return (int)this.MainType; }
		}

		/// <summary>
		/// Text for the tariff column. MtImns single shows the short tariff name and multi shows
		/// nothing. MtInd shows the worker count, because it has no tariffs. Types not listed, such
		/// as MtPermSystem and MtFuoks, return null.
		/// </summary>
		public string VSubTypeDecor
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtImns:
						switch (this.BindType)
						{
							case SolvBindType.BtImnsSingle: return SolvDicts.GetShortSubTypeName(this.SubType); ;
							case SolvBindType.BtImnsMulti: return null;
						};
						break;
					case SolvMainType.MtInd:
						// -1 is the unlimited marker. Any other count goes to
						// Lingua.ToStringWithUnit with the three Russian plural forms of
						// "employee".
						if (this.ItemsCount == -1)
							return "Неогр. кол-во сотрудников";
						else
							return Lingua.ToStringWithUnit(this.ItemsCount, "сотрудник", "сотрудника", "сотрудников");
					case SolvMainType.MtBigNds:
						return SolvDicts.GetShortSubTypeName(this.SubType); ;
					case SolvMainType.MtBigProfit:
						return SolvDicts.GetShortSubTypeName(this.SubType); ;
					case SolvMainType.MtOfr:
						return SolvDicts.GetShortSubTypeName(this.SubType); ;
					case SolvMainType.MtTaxmon:
						return SolvDicts.GetShortSubTypeName(this.SubType); ;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the full tariff name when the type defines tariffs, and also when a tariff is
		/// set on a type that has none, so stray values stay visible. Only an undefined tariff on a
		/// type without tariffs gives null.
		/// </summary>
		public string VSubTypeRaw
		{
			get
			{
				if (HasSubTypesFor(this.MainType, this.BindType))
					return SolvDicts.GetSubTypeName(this.SubType);
				else if (this.SubType != SolvSubType.STUndef)
					return SolvDicts.GetSubTypeName(this.SubType);
				else
					return null;
			}
		}

		public int SortSubType
		{
			get { return (int)this.SubType; }
		}

		/// <summary>
		/// Only MtImns and MtInd offer two bindings, so only they get a single-or-multiple label.
		/// Every other combination gives null.
		/// </summary>
		public string VMultiType
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtImns:
					case SolvMainType.MtInd:
						switch (this.BindType)
						{
							case SolvBindType.BtImnsSingle: return "Одиночная (на ИНН и КПП)";
							case SolvBindType.BtImnsMulti: return "Множественная (на ИНН)";
						};
						break;
				};
				return null;
			}
		}

		/// <summary>
		/// GetValueDef is used for the lookup of BindType in SolvDicts.BindTypes.
		/// </summary>
		public string VBindType
		{
			get { return SolvDicts.BindTypes.GetValueDef(this.BindType); }
		}

		public string VKeyClass
		{
			get { return SolvDicts.GetKeyClassName(this.KeyClass, false); }
		}
		public string VKeyClassShort
		{
			get { return SolvDicts.GetKeyClassName(this.KeyClass, true); }
		}

		public int? VTermYear
		{
			get { return this.TermYear; }
		}

		public int? VTermQuartal
		{
			get
			{
				if (this.MainType != SolvMainType.MtFuoks)
					return this.TermMonth / 3;
				return null;
			}
		}


		/// <summary>
		/// Gives one comparable number for the term. For example, year 2020 and month 3 give
		/// 2020*12+3 = 24243, which sorts after 2019 month 12 (24240).
		/// </summary>
		public int SortYearAndMonth
		{
			get { return this.TermYear * 12 + this.TermMonth; }
		}


		public string VInn
		{
			get { return this.Inn; }
		}


		/// <summary>
		/// Text for the KPP column. Single bindings show the KPP, and multi bindings show the
		/// number of report sets instead (-1 shows a fixed "no limit" text). MtOfr shows the GIIN
		/// from SID.
		/// </summary>
		public string VKppDecor
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtImns:
						switch (this.BindType)
						{
							case SolvBindType.BtImnsSingle: return this.Kpp;
							case SolvBindType.BtImnsMulti:
								return this.BranchesCount == -1 ? "Кол-во комплектов: без ограничений" : 
									Lingua.ToStringWithUnit(this.BranchesCount, "комплект", "комплекта", "комплектов");
						};
						break;
					case SolvMainType.MtInd:
						switch (this.BindType)
						{
							case SolvBindType.BtImnsSingle: return this.Kpp;
							case SolvBindType.BtImnsMulti:
								return this.BranchesCount == -1 ? "Кол-во комплектов: без ограничений" :
									Lingua.ToStringWithUnit(this.BranchesCount, "комплект", "комплекта", "комплектов");
						};
						break;
					case SolvMainType.MtPermSystem:
						return this.Kpp;
					case SolvMainType.MtFuoks:
						return this.Kpp;
					case SolvMainType.MtBigNds:
						return this.Kpp;
					case SolvMainType.MtBigProfit:
						return this.Kpp;
					case SolvMainType.MtOfr:
						return this.SID;
					case SolvMainType.MtTaxmon:
						return this.Kpp;
				};
				return null;
			}
		}

		public string SortInn
		{
			get { return this.Inn.Denull(); }
		}
		/// <summary>
		/// Sort key for the KPP column, which mixes real KPPs with placeholders. Multi bindings use
		/// "*5|999999" for unlimited, or "*6|" plus BranchesCount passed to NumToCode with width 6.
		/// MtOfr uses "z5|" plus the GIIN. Under ordinal string comparison, each prefix keeps its
		/// group together. An unknown MainType yields an empty string rather than null.
		/// </summary>
		public string SortKpp
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtImns:
						switch (this.BindType)
						{
							case SolvBindType.BtImnsSingle: return this.Kpp.Denull();
							case SolvBindType.BtImnsMulti:
								if (this.BranchesCount == -1)
									return "*5" + "|" + "999999";
								else
									return "*6" + "|" + this.BranchesCount.NumToCode(6);
						};
						break;
					case SolvMainType.MtInd:
						switch (this.BindType)
						{
							case SolvBindType.BtImnsSingle: return this.Kpp.Denull();
							case SolvBindType.BtImnsMulti:
								if (this.BranchesCount == -1)
									return "*5" + "|" + "999999";
								else
									return "*6" + "|" + this.BranchesCount.NumToCode(6);
						};
						break;
					case SolvMainType.MtPermSystem:
						return this.Kpp.Denull();
					case SolvMainType.MtFuoks:
						return this.Kpp.Denull();
					case SolvMainType.MtBigNds:
						return this.Kpp.Denull();
					case SolvMainType.MtBigProfit:
						return this.Kpp.Denull();
					case SolvMainType.MtOfr:
						return "z5" + "|" + this.SID.Denull();
					case SolvMainType.MtTaxmon:
						return this.Kpp.Denull();
				};
				return "";
			}
		}

		public string VKppRaw
		{
			get { return this.Kpp; }
		}
		/// <summary>
		/// A GIIN exists only for MtOfr, so for every other type SID is hidden here even if it is
		/// filled.
		/// </summary>
		public string VGiinRaw
		{
			get { return (this.MainType == SolvMainType.MtOfr) ? this.SID : null; }
		}


		public string VOrgName
		{
			get { return this.OrgName; }
		}

		public string VContractNumber
		{
			get { return this.ContractNumber; }
		}
		public DateTime? VContractDate
		{
			get { return this.ContractDate; }
		}
		public DateTime? VIssueDate
		{
			get { return this.IssueDate; }
		}
		public string VIssueSubject
		{
			get { return this.IssueSubject; }
		}


		/// <summary>
		/// User count as text. -1 shows "неогр." For MtPermSystem, 0 means the count was not given,
		/// so it shows nothing. MtFuoks never shows a user count, because Normalize fixes it to 1.
		/// </summary>
		public string VUsersCountDecor
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtPermSystem:
						if (this.UsersCount == 0)
							return null;
						if (this.UsersCount == -1)
							return "неогр.";
						return this.UsersCount.ToString();
					case SolvMainType.MtFuoks:
						return null;
					default:
						if (this.UsersCount == -1)
							return "неогр.";
						return this.UsersCount.ToString();
				}
			}
		}

		/// <summary>
		/// Numeric form of VUsersCountDecor. It keeps -1 as is and applies the same null rules for
		/// MtPermSystem (0) and MtFuoks.
		/// </summary>
		public int? VUsersCount
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtPermSystem:
						if (this.UsersCount == 0)
							return null;
						return this.UsersCount;
					case SolvMainType.MtFuoks:
						return null;
					default:
						return this.UsersCount;
				}
			}
		}

		/// <summary>
		/// A branch count exists only for the multi binding of MtImns and MtInd. Single bindings
		/// and all other types give null, even if the field holds a value.
		/// </summary>
		public int? VBranchesCount
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtImns:
						if (this.BindType == SolvBindType.BtImnsMulti)
							return this.BranchesCount;
						return null;
					case SolvMainType.MtInd:
						if (this.BindType == SolvBindType.BtImnsMulti)
							return this.BranchesCount;
						return null;
					default:
						return null;
				}
			}
		}
		public int? VWorkersCount
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtInd:
						return this.ItemsCount;
					default:
						return null;
				}
			}
		}

		public string VAnchor
		{
			get { return this.Anchor; }
		}

		public int? VKeyNum
		{
			// Maps 0 to null so that licenses without a key number show an empty cell.
			get { return (this.KeyNum == 0) ? default(int?) : this.KeyNum; }
		}
		public string VSignature
		{
			get { return this.Signature; }
		}





		/// <summary>
		/// Returns the error text only when it is non-empty, so an empty string and null both
		/// display as nothing.
		/// </summary>
		public string VInfo
		{
			get
			{
				if (Stuff.NotNullOrEmpty(this.ErrorMessage))
					return this.ErrorMessage;
				return null;
			}
		}

		/// <summary>Скрывать ли лицензию из основного списка.</summary>
		/// <returns>Лицензия плохая и не является дубликатом, о котором настроено не беспокоить.</returns>
		internal bool IsVisualBad()
		{
			// A license that passed its last check is never hidden.
			if (!this.IsBad)
				return false;
			// A duplicate-only failure with SilentDup set stays visible in the main list.
			// IsMutedBad reports exactly this case.
			if ((this.IsDuplicatedOnly) && (this.SilentDup))
				return false;
			return true;
		}

		/// <summary>Лицензия - помечена как дубликат и специально настроенота за не беспокоище по такой ерунде</summary>
		internal bool IsMutedBad()
		{
			// Returns true exactly when IsVisualBad skips the failure because it is a muted
			// duplicate. For a bad license, the two methods are complements.
			if (this.IsBad && this.IsDuplicatedOnly && this.SilentDup)
				return true;
			return false;
		}

		public string VVisualInfo
		{
			get
			{
				// A muted duplicate shows no message, even though ErrorMessage still holds the
				// duplicate text.
				if (this.IsMutedBad())
					return null;
				if (Stuff.NotNullOrEmpty(this.ErrorMessage))
					return this.ErrorMessage;
				return null;
			}
		}

		#endregion

		#region ------------ Сохранение файла лицензии

		/// <summary>Записать лицензию в открытую на запись XML-документ.</summary>
		internal void WriteToXmlFormer(XmlFormer aXml)
		{
			// Attribute names here must match those read by ReadFromXNode. The switch writes only
			// the fields that apply to the type, and tokens come from SolvDicts so the file does
			// not depend on enum numbers. KeyClass, ID, UniqueHash, IsBad and the error fields are
			// not persisted.
			aXml.OpenNode("License");
			aXml.AddAttribute("MainType", SolvDicts.MainTypeToToken(this.MainType));
			aXml.AddAttribute("BindType", SolvDicts.BindTypeToToken(this.BindType));
			switch (this.MainType)
			{
				case SolvMainType.MtImns:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							aXml.AddAttribute("Inn", this.Inn);
							aXml.AddAttribute("Kpp", this.Kpp);
							// The tariff is written as its integer enum value, so renumbering
							// SolvSubType would change the meaning of existing files.
							aXml.AddAttribute("SubType", (int)this.SubType);
							break;
						case SolvBindType.BtImnsMulti:
							aXml.AddAttribute("Inn", this.Inn);
							AddXmlAttrIntInf(aXml, "BranchesCount", this.BranchesCount);
							break;
					};
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtInd:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							aXml.AddAttribute("Inn", this.Inn);
							aXml.AddAttribute("Kpp", this.Kpp);
							break;
						case SolvBindType.BtImnsMulti:
							aXml.AddAttribute("Inn", this.Inn);
							AddXmlAttrIntInf(aXml, "BranchesCount", this.BranchesCount);
							break;
					};
					AddXmlAttrIntInf(aXml, "WorkersCount", this.ItemsCount);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtPermSystem:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("Anchor", this.Anchor);
					// For MtPermSystem, a user count of 0 means it was not given, so the attribute
					// is left out. On reading, the missing attribute defaults back to 0.
					if (this.UsersCount != 0)
						AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtFuoks:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtBigNds:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtBigProfit:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtOfr:
					aXml.AddAttribute("Inn", this.Inn);
					// For MtOfr, SID is saved under the attribute name "Giin" and no KPP is
					// written.
					aXml.AddAttribute("Giin", this.SID);
					aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtTaxmon:
					aXml.AddAttribute("Inn", this.Inn);
					aXml.AddAttribute("Kpp", this.Kpp);
					// An undefined tariff is allowed for MtTaxmon, since HasLegacySubType is true
					// for it, so the attribute is written only when a tariff is set.
					if (SubType != SolvSubType.STUndef)
						aXml.AddAttribute("SubType", (int)this.SubType);
					AddXmlAttrIntInf(aXml, "UsersCount", this.UsersCount);
					aXml.AddAttribute("TermYear", this.TermYear);
					aXml.AddAttribute("TermMonth", this.TermMonth);
					break;
			};
			aXml.AddAttributeN("OrgName", this.OrgName);
			aXml.AddAttributeN("ContractNumber", this.ContractNumber);
			aXml.AddAttributeN("ContractDate", this.ContractDate, XmlDateFormat.SimpleDate);
			aXml.AddAttributeN("IssueDate", this.IssueDate, XmlDateFormat.SimpleDate);
			aXml.AddAttributeN("IssueSubject", this.IssueSubject);
			// Only true is written. ReadFromXNode treats a missing attribute as false.
			if (this.SilentDup)
				aXml.AddAttribute("IssueTrop", "1");
			aXml.AddAttribute("KeyNum", this.KeyNum);
			aXml.AddAttributeN("Signature", this.Signature);
			aXml.CloseNode();
		}

		/// <summary>
		/// Writes the count as a plain integer, so unlimited is stored as -1.
		/// </summary>
		private static void AddXmlAttrIntInf(XmlFormer aXml, string aName, int aValue)
		{
			aXml.AddAttribute(aName, aValue);
		}

		#endregion



		#region ------------ Загрузка файла лицензии

		/// <summary>
		/// Reverses WriteToXmlFormer. Missing string attributes become "" and missing integers
		/// become 0, never null. An unknown MainType token matches no case, so only the common
		/// trailing attributes are read. The result is not validated here; callers run Normalize
		/// and ValidateFields afterwards.
		/// </summary>
		internal static License ReadFromXNode(XElement aNode, out string rErrorMessage)
		{
			rErrorMessage = null;
			License Result = new License();

			Result.MainType = SolvDicts.TokenToMainType(XmlTools.StringAttribute(aNode, "MainType", ""));
			Result.BindType = SolvDicts.TokenToBindType(XmlTools.StringAttribute(aNode, "BindType", ""));
			switch (Result.MainType)
			{
				case SolvMainType.MtImns:
					switch (Result.BindType)
					{
						case SolvBindType.BtImnsSingle:
							Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
							Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
							// A missing tariff falls back to STUndef. An out-of-range integer is
							// cast without a check and caught later by Normalize or
							// ValidateFields.
							Result.SubType = (SolvSubType)XmlTools.IntAttribute(aNode, "SubType", (int)SolvSubType.STUndef);
							break;
						case SolvBindType.BtImnsMulti:
							Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
							Result.BranchesCount = GetXmlAttrIntInf(aNode, "BranchesCount", 0);
							break;
					};
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtInd:
					Result.MainType = SolvMainType.MtInd;
					switch (Result.BindType)
					{
						case SolvBindType.BtImnsSingle:
							Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
							Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
							break;
						case SolvBindType.BtImnsMulti:
							Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
							Result.BranchesCount = GetXmlAttrIntInf(aNode, "BranchesCount", 0);
							break;
					};
					Result.ItemsCount = GetXmlAttrIntInf(aNode, "WorkersCount", 0);
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtPermSystem:
					Result.MainType = SolvMainType.MtPermSystem;
					Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
					Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
					Result.Anchor = XmlTools.StringAttribute(aNode, "Anchor", "");
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtFuoks:
					Result.MainType = SolvMainType.MtFuoks;
					Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
					Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtBigNds:
					Result.MainType = SolvMainType.MtBigNds;
					Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
					Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
					Result.SubType = (SolvSubType)XmlTools.IntAttribute(aNode, "SubType", (int)SolvSubType.STUndef);
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtBigProfit:
					Result.MainType = SolvMainType.MtBigProfit;
					Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
					Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
					Result.SubType = (SolvSubType)XmlTools.IntAttribute(aNode, "SubType", (int)SolvSubType.STUndef);
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtOfr:
					Result.MainType = SolvMainType.MtOfr;
					Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
					Result.SID = XmlTools.StringAttribute(aNode, "Giin", "");
					Result.SubType = (SolvSubType)XmlTools.IntAttribute(aNode, "SubType", (int)SolvSubType.STUndef);
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
				case SolvMainType.MtTaxmon:
					Result.MainType = SolvMainType.MtTaxmon;
					Result.Inn = XmlTools.StringAttribute(aNode, "Inn", "");
					Result.Kpp = XmlTools.StringAttribute(aNode, "Kpp", "");
					Result.SubType = (SolvSubType)XmlTools.IntAttribute(aNode, "SubType", (int)SolvSubType.STUndef);
					Result.UsersCount = GetXmlAttrIntInf(aNode, "UsersCount", 0);
					Result.TermYear = XmlTools.IntAttribute(aNode, "TermYear", 0);
					Result.TermMonth = XmlTools.IntAttribute(aNode, "TermMonth", 0);
					break;
			};
			Result.OrgName = XmlTools.StringAttribute(aNode, "OrgName", "");
			Result.ContractNumber = XmlTools.StringAttribute(aNode, "ContractNumber", "");
			Result.ContractDate = XmlTools.DateAttribute(aNode, "ContractDate");
			Result.IssueDate = XmlTools.DateAttribute(aNode, "IssueDate");
			Result.IssueSubject = XmlTools.StringAttribute(aNode, "IssueSubject", "");
			// Reads the mute flag written as "IssueTrop"; when it is absent, the flag is false.
			Result.SilentDup = XmlTools.BoolAttribute(aNode, "IssueTrop", false);
			Result.KeyNum = XmlTools.IntAttribute(aNode, "KeyNum", 0);
			Result.Signature = XmlTools.StringAttribute(aNode, "Signature", "");

			return Result;
		}

		/// <summary>
		/// Reads the integer with the given default and returns it unchanged. A stored -1 therefore
		/// comes back as the unlimited marker.
		/// </summary>
		private static int GetXmlAttrIntInf(XElement aNode, string aName, int aDefault = 0)
		{
			int Result = XmlTools.IntAttribute(aNode, aName, aDefault);
			if (Result == -1)
				return -1;
			return Result;
		}

		/// <summary>
		/// Combines the term year and month through SolvUtils.YearAndMonthToTimer.
		/// </summary>
		public int GetTimer()
		{
			return SolvUtils.YearAndMonthToTimer(this.TermYear, this.TermMonth);
		}

		/// <summary>
		/// Worker capacity for comparisons. Unlimited (-1) for MtInd becomes 1000000000, so it
		/// exceeds any real count. Every other type has no worker limit and reports 0.
		/// </summary>
		public int WorkersCount
		{
			get
			{
				switch (this.MainType)
				{
					case SolvMainType.MtImns:
						return 0;
					case SolvMainType.MtInd:
						return this.ItemsCount == -1 ? 1000000000 : this.ItemsCount;
					case SolvMainType.MtPermSystem:
						return 0;
					case SolvMainType.MtFuoks:
						return 0;
					case SolvMainType.MtBigNds:
						return 0;
					case SolvMainType.MtBigProfit:
						return 0;
					case SolvMainType.MtOfr:
						return 0;
					case SolvMainType.MtTaxmon:
						return 0;
				};
				return 0;
			}
		}

		#endregion

		#region ----------------- Отношения подтипов, тарифов

		/// <summary>
		/// Returns the shared static list itself, so callers must not modify it. A type outside the
		/// switch, such as MtUndef, gets the empty list, so any BindType fails the membership test
		/// in ValidateFields.
		/// </summary>
		public static List<SolvBindType> GetBindTypesFor(SolvMainType aMainType)
		{
			switch (aMainType)
			{
				case SolvMainType.MtImns: return cBindTypes_Imns;
				case SolvMainType.MtInd: return cBindTypes_Ind;
				case SolvMainType.MtPermSystem: return cBindTypes_PermSystem;
				case SolvMainType.MtFuoks: return cBindTypes_Fuoks;
				case SolvMainType.MtBigNds: return cBindTypes_BigNds;
				case SolvMainType.MtBigProfit: return cBindTypes_BigProfit;
				case SolvMainType.MtOfr: return cBindTypes_Ofr;
				case SolvMainType.MtTaxmon: return cBindTypes_Taxmon;
			};
			return cBindTypesEmpty;
		}
		private static List<SolvBindType> cBindTypesEmpty = new List<SolvBindType>();
		private static List<SolvBindType> cBindTypes_Imns = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtImnsSingle, SolvBindType.BtImnsMulti });
		private static List<SolvBindType> cBindTypes_Ind = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtImnsSingle, SolvBindType.BtImnsMulti });
		private static List<SolvBindType> cBindTypes_PermSystem = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtPerm });
		private static List<SolvBindType> cBindTypes_Fuoks = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtImnsSingle });
		private static List<SolvBindType> cBindTypes_BigNds = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtImnsSingle });
		private static List<SolvBindType> cBindTypes_BigProfit = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtImnsSingle });
		private static List<SolvBindType> cBindTypes_Ofr = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtGiin });
		private static List<SolvBindType> cBindTypes_Taxmon = new List<SolvBindType>(
			new SolvBindType[] { SolvBindType.BtImnsSingle });


		/// <summary>
		/// True when the main type and binding pair has a non-empty tariff list. For example,
		/// MtImns with BtImnsSingle is true, MtImns with BtImnsMulti is false, and MtInd is always
		/// false.
		/// </summary>
		public static bool HasSubTypesFor(SolvMainType aMainType, SolvBindType aBindType)
		{
			var Ls = GetSubTypesFor(aMainType, aBindType);
			return ((Ls != null) && (Ls.Count > 0));
		}
		/// <summary>
		/// Only the single binding of MtImns has tariffs; the multi binding breaks out to the empty
		/// list. The other tariff-bearing types ignore the binding, and types not listed get the
		/// shared empty list.
		/// </summary>
		public static List<SolvSubType> GetSubTypesFor(SolvMainType aMainType, SolvBindType aBindType)
		{
			switch (aMainType)
			{
				case SolvMainType.MtImns:
					if (aBindType == SolvBindType.BtImnsSingle)
						return cSubTypesForImns_Single;
					break;
				case SolvMainType.MtBigNds: return cSubTypesForBigNds;
				case SolvMainType.MtBigProfit: return cSubTypesForBigProfit;
				case SolvMainType.MtOfr: return cSubTypesForOfr;
				case SolvMainType.MtTaxmon: return cSubTypesForTaxmon;
			};
			return cSubTypesEmpty;
		}

		private static List<SolvSubType> cSubTypesEmpty = new List<SolvSubType>();

		private static List<SolvSubType> cSubTypesForImns_Single = new List<SolvSubType>(
			new SolvSubType[] { 
				SolvSubType.STPro, SolvSubType.STProNoSE, 
				SolvSubType.STProSMALL, SolvSubType.STProMICRO, SolvSubType.STProMICRO2,
				SolvSubType.STNalogplatelschik, SolvSubType.STProAcc,
				SolvSubType.STPro2,
			});
		private static List<SolvSubType> cSubTypesForBigNds = new List<SolvSubType>(
			new SolvSubType[] { 
				SolvSubType.STBigNdsIP, SolvSubType.STBigNdsNorm, SolvSubType.STBigNdsCont, SolvSubType.STBigNdsGOZ,
			});
		private static List<SolvSubType> cSubTypesForBigProfit = new List<SolvSubType>(
			new SolvSubType[] { 
				SolvSubType.STBigProfitIP, SolvSubType.STBigProfitNorm,SolvSubType.STBigProfitCont, 
		});
		private static List<SolvSubType> cSubTypesForOfr = new List<SolvSubType>(
			new SolvSubType[] { 
				SolvSubType.STOfrFATCA, SolvSubType.STOfrCRS, SolvSubType.STOfrNonFATCA, SolvSubType.STOfrNonCRS,
				SolvSubType.STOfrFL, SolvSubType.STOfrFATCARecalc, SolvSubType.STOfrCRSRecalc,
				SolvSubType.STOfrFATCAFix, SolvSubType.STOfrCRSFix, SolvSubType.STOfrNonFATCAFix,
				SolvSubType.STOfrOnlyFlags,
			});
		private static List<SolvSubType> cSubTypesForTaxmon = new List<SolvSubType>(
			new SolvSubType[] { 
				SolvSubType.STTaxmon1, SolvSubType.STTaxmon2,SolvSubType.STTaxmon3, SolvSubType.STTaxmon4,
			});

		/// <summary>Имеется ли устаревший тариф у продукта</summary>
		public static bool HasLegacySubType(SolvMainType aMainType)
		{
			switch (aMainType)
			{
				case SolvMainType.MtTaxmon:
					return true;
			};
			return false;
		}

		/// <summary>К этой лицензии требуется указать GIIN или же его можно оставить пустым?</summary>
		/// <param name="aSubType">Тариф из лицензии.</param>
		public static bool IsRequiredGiin(SolvMainType aMainType, SolvSubType aSubType)
		{
			if (aMainType == SolvMainType.MtOfr)
			{
				switch (aSubType)
				{
					case SolvSubType.STOfrFATCARecalc:
					case SolvSubType.STOfrCRSRecalc:
					case SolvSubType.STOfrFATCAFix:
					case SolvSubType.STOfrCRSFix:
					case SolvSubType.STOfrNonFATCAFix:
					case SolvSubType.STOfrOnlyFlags:
						return true;
				}
			}
			return false;
		}

		/// <summary>Является ли лицензия флаговой.</summary>
		/// <param name="aSubType">Тариф из лицензии.</param>
		public static bool IsOfrFlagLicense(SolvMainType aMainType, SolvSubType aSubType)
		{
			if (aMainType == SolvMainType.MtOfr)
			{
				if ((aSubType == SolvSubType.STOfrFL) ||
					(aSubType == SolvSubType.STOfrOnlyFlags))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region ------------ Конвертация в/из записи базы

		/// <summary>
		/// Copies the stored row field by field, casting the stored integers to enums without a
		/// range check. KeyClass, OrgName and the contract and issue fields are not part of
		/// SolvRecord here, so they stay at their defaults.
		/// </summary>
		public License(SolvRecord aRawLic)
		{
			this.ID = aRawLic.ID;
			this.MainType = (SolvMainType)aRawLic.MainType;
			this.SubType = (SolvSubType)aRawLic.SubType;
			this.BindType = (SolvBindType)aRawLic.BindType;
			this.TermYear = aRawLic.TermYear;
			this.TermMonth = aRawLic.TermMonth;
			this.Inn = aRawLic.Inn;
			this.Kpp = aRawLic.Kpp;
			this.SID = aRawLic.SID;
			this.BranchesCount = aRawLic.BranchesCount;
			this.UsersCount = aRawLic.UsersCount;
			this.ItemsCount = aRawLic.ItemsCount;
			this.Anchor = aRawLic.Anchor;
			this.KeyNum = aRawLic.KeyNum;
			this.Signature = aRawLic.Signature;
			this.DontRemindLater = aRawLic.DontRemindLater;
			this.UniqueHash = aRawLic.UniqueHash;
			this.IsBad = aRawLic.IsBad;
			this.IsDuplicatedOnly = aRawLic.IsDuplicatedOnly;
			this.ErrorMessage = aRawLic.ErrorMessage;
			this.SilentDup = aRawLic.SilentDup;
		}
		/// <summary>
		/// Mirrors the SolvRecord constructor field by field. Fields that the constructor does not
		/// copy are also not stored, so they do not survive a round trip through the database row.
		/// </summary>
		public SolvRecord ToSolvRec()
		{
			return new SolvRecord()
			{
				ID = this.ID,
				MainType = (int)this.MainType,
				SubType = (int)this.SubType,
				BindType = (int)this.BindType,
				TermYear = this.TermYear,
				TermMonth = this.TermMonth,
				Inn = this.Inn,
				Kpp = this.Kpp,
				SID = this.SID,
				UsersCount = this.UsersCount,
				BranchesCount = this.BranchesCount,
				ItemsCount = this.ItemsCount,
				Anchor = this.Anchor,
				KeyNum = this.KeyNum,
				Signature = this.Signature,
				DontRemindLater = this.DontRemindLater,
				UniqueHash = this.UniqueHash,
				IsBad = this.IsBad,
				IsDuplicatedOnly = this.IsDuplicatedOnly,
				ErrorMessage = this.ErrorMessage,
				SilentDup = this.SilentDup,
			};
		}

		#endregion

		#region ------------ Подгонка значений полей под логичные

		/// <summary>Подгонка значений полей под логичные для легкого сравнения.</summary>
		public void Normalize()
		{
			// Values are cleaned before being compared, so equivalent licenses end up with
			// identical fields. The main type is fixed first because the tariff check that follows
			// depends on it.
			if (!SolvDicts.MainTypes.ContainsKey(this.MainType))
				this.MainType = SolvMainType.MtUndef;
			// Any tariff outside the allowed list for the pair becomes STUndef. For example, MtInd
			// always ends with STUndef, since its list is empty.
			if (!GetSubTypesFor(this.MainType, this.BindType).Contains(this.SubType))
				this.SubType = SolvSubType.STUndef;
			if (!SolvDicts.KeyClasses.ContainsKey(this.KeyClass))
				this.KeyClass = SolvKeyClass.LKUndef;
			this.Inn = this.Inn.XTrim();
			this.Kpp = this.Kpp.XTrim();
			this.SID = this.SID.XTrim();
			this.Anchor = SolvUtils.NormalizeAnchor(this.Anchor);

			// A 12-character INN belongs to an individual entrepreneur, who has no KPP, so any KPP
			// given is dropped.
			if (this.Inn.XLength() == 12) // ИНН ИП
				this.Kpp = "";
			// MtPermSystem keeps 0 because there it means the count was not given. For all other
			// types, a missing count is treated as one user.
			if ((this.MainType != SolvMainType.MtPermSystem) && (this.UsersCount == 0))
				this.UsersCount = 1;

			switch (this.MainType)
			{
				case SolvMainType.MtImns:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							this.BranchesCount = 0;
							break;
						// A multi binding covers the whole INN, so the KPP and tariff are cleared
						// and only BranchesCount remains.
						case SolvBindType.BtImnsMulti:
							this.SubType = SolvSubType.STUndef;
							this.Kpp = "";
							break;
					};
					this.SID = "";
					this.ItemsCount = 0;
					this.Anchor = "";
					break;
				case SolvMainType.MtInd:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							this.BranchesCount = 0;
							break;
						case SolvBindType.BtImnsMulti:
							this.SubType = SolvSubType.STUndef;
							this.Kpp = "";
							break;
					};
					this.SID = "";
					this.Anchor = "";
					break;
				case SolvMainType.MtPermSystem:
					this.SID = "";
					this.BranchesCount = 0;
					this.ItemsCount = 0;
					break;
				case SolvMainType.MtFuoks:
					this.SID = "";
					// MtFuoks licenses are yearly. The month is fixed at 12 and the user count at
					// 1, and ValidateFields checks only the year for this type.
					this.UsersCount = 1;
					this.BranchesCount = 0;
					this.ItemsCount = 0;
					this.Anchor = "";
					this.TermMonth = 12;
					break;
				case SolvMainType.MtBigNds:
					this.SID = "";
					this.BranchesCount = 0;
					this.ItemsCount = 0;
					this.Anchor = "";
					break;
				case SolvMainType.MtBigProfit:
					this.SID = "";
					this.BranchesCount = 0;
					this.ItemsCount = 0;
					this.Anchor = "";
					break;
				case SolvMainType.MtOfr:
					this.Kpp = "";
					this.BranchesCount = 0;
					this.ItemsCount = 0;
					this.Anchor = "";
					// The GIIN is kept only for tariffs where IsRequiredGiin is true. For example,
					// STOfrCRS ends with an empty SID, while STOfrCRSFix keeps it.
					if (!IsRequiredGiin(this.MainType, this.SubType))
						this.SID = "";
					break;
				case SolvMainType.MtTaxmon:
					this.SID = "";
					this.BranchesCount = 0;
					this.ItemsCount = 0;
					this.Anchor = "";
					break;
			};
		}

		#endregion

		#region ------------ Проверки лицензии

		/// <summary>
		/// Runs the full field check and records the outcome on the license. Success also clears
		/// ErrorMessage and IsBad, wiping any failure set by an earlier check.
		/// </summary>
		public bool ValidateFields()
		{
			string nErrMsg = null;
			if (!this.ValidateFields(out nErrMsg))
			{
				this.ErrorMessage = nErrMsg;
				this.IsBad = true;
				return false;
			}
			this.ErrorMessage = null;
			this.IsBad = false;
			return true;
		}

		/// <summary>Проверяет поля лицензии в соответствии с правилами корректности.</summary>
		/// <param name="rErrorMessage">Сообщение об ошибке, если возникнет ситуация неверных данных.</param>
		/// <returns>Результат проверки.</returns>
		public bool ValidateFields(out string rErrorMessage)
		{
			rErrorMessage = null;
			// MtUndef is rejected explicitly, because Normalize maps unknown types to it and it
			// may be a key in SolvDicts.MainTypes.
			if ((!SolvDicts.MainTypes.ContainsKey(this.MainType)) || (this.MainType == SolvMainType.MtUndef))
			{
				rErrorMessage = "Неправильный тип лицензии (" + ((int)this.MainType).ToString() + ").";
				return false;
			}
			if (this.BindType == SolvBindType.BtUndef)
			{
				rErrorMessage = "Отсутствует или указан неправильно тип привязки лицензии.";
				return false;
			}
			// Example: MtPermSystem accepts only BtPerm, and MtOfr only BtGiin.
			if (!GetBindTypesFor(this.MainType).Contains(this.BindType))
			{
				rErrorMessage = "Привязка лицензии указана неправильно (не соответствует типу лицензии).";
				return false;
			}
			if (HasSubTypesFor(this.MainType, this.BindType))
			{
				// An undefined tariff is an error unless the type allows a legacy tariff. For
				// example, MtTaxmon with STUndef passes, while MtBigNds with STUndef fails here.
				if (this.SubType == SolvSubType.STUndef)
				{
					if (!HasLegacySubType(this.MainType))
					{
						rErrorMessage = "Отсутствует или указан неправильно тариф лицензии.";
						return false;
					}
				}
				else if (!GetSubTypesFor(this.MainType, this.BindType).Contains(this.SubType))
				{
					rErrorMessage = "Тариф лицензии (" + ((int)this.SubType).ToString() + ") указан неправильно (не соответствует типу лицензии (" + ((int)this.MainType).ToString() + ")).";
					return false;
				}
			}
			else if (this.SubType != SolvSubType.STUndef)
			{
				rErrorMessage = "Тариф лицензии (" + ((int)this.SubType).ToString() + ") указан неправильно (не соответствует типу лицензии (" + ((int)this.MainType).ToString() + ")).";
				return false;
			}

			// After the generic type, binding and tariff checks, each type validates only the
			// fields it uses. The first failing check supplies the message.
			switch (this.MainType)
			{
				case SolvMainType.MtImns:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
							break;
						case SolvBindType.BtImnsMulti:
							if (!this.ValidateInn(ref rErrorMessage)) return false;
							if (!this.ValidateBranchesCount(ref rErrorMessage)) return false;
							break;
					};
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtInd:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
							break;
						case SolvBindType.BtImnsMulti:
							if (!this.ValidateInn(ref rErrorMessage)) return false;
							if (!this.ValidateBranchesCount(ref rErrorMessage)) return false;
							break;
					};
					if (!this.ValidateWorkersCount(ref rErrorMessage)) return false;
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtPermSystem:
					if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
					if (!this.ValidateAnchor(ref rErrorMessage)) return false;
					// A user count of 0 means it was not given for MtPermSystem, so it is checked
					// only when present.
					if (this.UsersCount != 0)
						if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtFuoks:
					if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
					if (!this.ValidateYear(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtBigNds:
					if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtBigProfit:
					if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtOfr:
					if (!this.ValidateInn(ref rErrorMessage)) return false;
					// An empty GIIN is allowed exactly when IsRequiredGiin is false for the
					// tariff.
					if (!this.ValidateGiin(ref rErrorMessage, !IsRequiredGiin(this.MainType, this.SubType))) return false;
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					break;
				case SolvMainType.MtTaxmon:
					if (!this.ValidateInnKpp(ref rErrorMessage)) return false;
					if (!this.ValidateYearAndMonth(ref rErrorMessage)) return false;
					if (!this.ValidateUsersCount(ref rErrorMessage)) return false;
					break;
			};
			return true;
		}

		private bool ValidateInn(ref string rErrorMessage)
		{
			// Accepts an INN of any kind. The result and message come straight from
			// B2Validators.ValidateInn.
			if (!B2Validators.ValidateInn(this.Inn, out rErrorMessage, 
				B2Validators.InnType.Any, null, false, true, true))
				return false;
			return true;
		}

		private bool ValidateInnKpp(ref string rErrorMessage)
		{
			if (!B2Validators.ValidateInn(this.Inn, out rErrorMessage,
				B2Validators.InnType.Any, null, false, true, true))
				return false;
			// The KPP is checked only for a 10-character INN. A 12-character INN belongs to an
			// individual entrepreneur and has no KPP, which Normalize already cleared.
			if (this.Inn.XLength() == 10)
				if (!B2Validators.ValidateKpp(this.Kpp, out rErrorMessage, null, false, true))
					return false;
			return true;
		}

		private bool ValidateUsersCount(ref string rErrorMessage)
		{
			// Allows -1 for unlimited and any count from 0 up; only other negative values fail.
			if ((this.UsersCount != -1) && (this.UsersCount < 0))
			{
				rErrorMessage = "Неправильное значение количества сетевых рабочих мест (" + this.UsersCount.ToString() + ").";
				return false;
			}
			return true;
		}

		private bool ValidateBranchesCount(ref string rErrorMessage)
		{
			// -1 passes as unlimited. Otherwise 0 is treated as missing and any other negative as
			// invalid. For example, 3 passes and -2 fails.
			if (this.BranchesCount != -1)
			{
				if (this.BranchesCount == 0)
				{
					rErrorMessage = "Не указано или неверно указано количество комплектов отчетности.";
					return false;
				}
				if (this.BranchesCount < 0)
				{
					rErrorMessage = "Неправильное значение количества комплектов отчетности (" + this.BranchesCount.ToString() + ").";
					return false;
				}
			}
			return true;
		}

		private bool ValidateWorkersCount(ref string rErrorMessage)
		{
			// Same rules as the branch count: -1 passes as unlimited, 0 means the count is
			// missing, and other negatives are invalid.
			if (this.ItemsCount != -1)
			{
				if (this.ItemsCount == 0)
				{
					rErrorMessage = "Не указано или неверно указано количество сотрудников.";
					return false;
				}
				if (this.ItemsCount < 0)
				{
					rErrorMessage = "Неправильное значение количества сотрудников (" + this.ItemsCount.ToString() + ").";
					return false;
				}
			}
			return true;
		}

		private bool ValidateKppsCount(ref string rErrorMessage)
		{
			if (this.ItemsCount != -1)
			{
				if (this.ItemsCount == 0)
				{
					rErrorMessage = "Не указано или неверно указано количество КПП.";
					return false;
				}
				if (this.ItemsCount < 0)
				{
					rErrorMessage = "Неправильное значение количества КПП (" + this.ItemsCount.ToString() + ").";
					return false;
				}
			}
			return true;
		}

		private bool ValidateGiin(ref string rErrorMessage, bool aCanBeEmpty)
		{
			// An empty SID fails only when a GIIN is required. A non-empty SID is always checked
			// with ValidateFatcaGiin.
			if (this.SID.IsNullOrEmpty())
			{
				if (!aCanBeEmpty)
				{
					rErrorMessage = "Не указан GIIN.";
					return false;
				}
			}
			else if (!B2Validators.ValidateFatcaGiin(this.SID))
			{
				rErrorMessage = "Неправильный формат GIIN.";
				return false;
			}
			return true;
		}

		private bool ValidateAnchor(ref string rErrorMessage)
		{
			// An empty anchor is rejected, because VerifyAnchoring needs a value to compare with
			// the database serial.
			if (this.Anchor.IsNullOrEmpty())
			{
				rErrorMessage = "Не указан код привязки к оборудованию.";
				return false;
			}
			return true;
		}

		private bool ValidateYearAndMonth(ref string rErrorMessage)
		{
			// Zero is reported as missing before the range check, so a term that was absent on
			// reading gets the "not given" message rather than the out-of-range one.
			if (this.TermYear == 0)
			{
				rErrorMessage = "Не указан или указан неверно год лицензии.";
				return false;
			}
			if (this.TermMonth == 0)
			{
				rErrorMessage = "Не указан или указан неверно период лицензии.";
				return false;
			}
			// Example: 2013 or 2051 fails here, while 2014 and 2050 pass.
			if ((this.TermYear < 2014) || (this.TermYear > 2050))
			{
				rErrorMessage = "Неправильно указан год лицензии.";
				return false;
			}
			if ((this.TermMonth < 1) || (this.TermMonth > 12))
			{
				rErrorMessage = "Неправильно указан период лицензии.";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same as ValidateYearAndMonth without the month checks. MtFuoks uses it because Normalize
		/// fixes its month.
		/// </summary>
		private bool ValidateYear(ref string rErrorMessage)
		{
			if (this.TermYear == 0)
			{
				rErrorMessage = "Не указан или указан неверно год лицензии.";
				return false;
			}
			if ((this.TermYear < 2014) || (this.TermYear > 2050))
			{
				rErrorMessage = "Неправильно указан год лицензии.";
				return false;
			}
			return true;
		}

		#endregion

		#region ------------ Подпись лицензии

		/// <summary>Записать подписываемые данные в обработчик.</summary>
		public void WriteToSerializer(ISolvSerializer aSer)
		{
			// Writes the signed or hashed content in a fixed order: a constant product name, then
			// the type tokens, then the type-specific fields. CalcUniqueHashStr hashes this
			// output, so adding, removing or reordering a field changes the UniqueHash of every
			// license and breaks duplicate lookups against hashes stored earlier.
			aSer.WriteString("Product", "B2Next");
			aSer.WriteString("MainType", SolvDicts.MainTypeToToken(this.MainType));
			aSer.WriteString("BindType", SolvDicts.BindTypeToToken(this.BindType));
			switch (this.MainType)
			{
				case SolvMainType.MtImns:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							aSer.WriteString("Inn", this.Inn);
							aSer.WriteString("Kpp", this.Kpp);
							aSer.WriteEnum<SolvSubType>("SubType", this.SubType);
							break;
						case SolvBindType.BtImnsMulti:
							aSer.WriteString("Inn", this.Inn);
							aSer.WriteIntOrInf("BranchesCount", this.BranchesCount);
							break;
					};
					// WriteIntOrInf is used for counts where -1 marks unlimited; the term is
					// written with WriteInt.
					aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtInd:
					switch (this.BindType)
					{
						case SolvBindType.BtImnsSingle:
							aSer.WriteString("Inn", this.Inn);
							aSer.WriteString("Kpp", this.Kpp);
							// Unlike WriteToXmlFormer, the single binding of MtInd includes
							// SubType in the serialized data.
							aSer.WriteEnum<SolvSubType>("SubType", this.SubType);
							break;
						case SolvBindType.BtImnsMulti:
							aSer.WriteString("Inn", this.Inn);
							aSer.WriteIntOrInf("BranchesCount", this.BranchesCount);
							break;
					};
					aSer.WriteIntOrInf("WorkersCount", this.ItemsCount);
					aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtPermSystem:
					aSer.WriteString("Inn", this.Inn);
					aSer.WriteString("Kpp", this.Kpp);
					aSer.WriteString("Anchor", this.Anchor);
					// Matches the XML rule: a user count of 0 for MtPermSystem is left out of the
					// data entirely.
					if (this.UsersCount != 0)
						aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtFuoks:
					aSer.WriteString("Inn", this.Inn);
					aSer.WriteString("Kpp", this.Kpp);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtBigNds:
					aSer.WriteString("Inn", this.Inn);
					aSer.WriteString("Kpp", this.Kpp);
					aSer.WriteEnum<SolvSubType>("SubType", this.SubType);
					aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtBigProfit:
					aSer.WriteString("Inn", this.Inn);
					aSer.WriteString("Kpp", this.Kpp);
					aSer.WriteEnum<SolvSubType>("SubType", this.SubType);
					aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtOfr:
					aSer.WriteString("Inn", this.Inn);
					aSer.WriteString("Giin", this.SID);
					aSer.WriteEnum<SolvSubType>("SubType", this.SubType);
					aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
				case SolvMainType.MtTaxmon:
					aSer.WriteString("Inn", this.Inn);
					aSer.WriteString("Kpp", this.Kpp);
					// The tariff is omitted when undefined, so legacy MtTaxmon licenses without a
					// tariff produce the same data as before tariffs existed.
					if (SubType != SolvSubType.STUndef)
						aSer.WriteEnum<SolvSubType>("SubType", this.SubType);
					aSer.WriteIntOrInf("UsersCount", this.UsersCount);
					aSer.WriteInt("TermYear", this.TermYear);
					aSer.WriteInt("TermMonth", this.TermMonth);
					break;
			};
		}

		/// <summary>Проверить подпись лицензии.</summary>
		/// <returns>Корректна.</returns>
		public bool VerifySignature()
		{
			// Delegates to SolvSigner. As in the other wrappers, success clears IsBad and
			// ErrorMessage set by earlier checks.
			string nErrMsg = null;
			if (!SolvSigner.VerifySignature(this, out nErrMsg))
			{
				this.ErrorMessage = nErrMsg;
				this.IsBad = true;
				return false;
			}
			this.ErrorMessage = null;
			this.IsBad = false;
			return true;
		}

		/// <summary>Посчитать UniqueHash лицензии.</summary>
		internal string CalcUniqueHashStr()
		{
			// Builds the hash input: fixed opening and closing markers around the serialized
			// license data, with KeyNum appended. Licenses with equal parameters but different key
			// numbers therefore get different hashes.
			byte[] Bytes = null;
			using (var Hasher = new SolvHasher())
			{
				Hasher.RawWrite("Uni<<<");
				this.WriteToSerializer(Hasher);
				Hasher.WriteInt("KeyNum", this.KeyNum);
				Hasher.RawWrite(">>>Hash");
				Bytes = Hasher.GetBytes();
			}
			byte[] Hashed = null;
			// SHA-256 gives 32 bytes, which Base64 turns into a 44-character string.
			using (SHA256Managed Hasher = new SHA256Managed())
			{
				Hashed = Hasher.ComputeHash(Bytes);
			}
			return Convert.ToBase64String(Hashed);
		}
		internal void RecalcUniqueHash()
		{
			// VerifyForDuplicating calls this before the lookup, so UniqueHash always matches the
			// current field values at that point.
			this.UniqueHash = this.CalcUniqueHashStr();
		}  

		#endregion

		#region ------------- Серверная полная проверка лицензии

		/// <summary>
		/// Records the outcome of the anchor check on the license. Success also clears IsBad and
		/// ErrorMessage from earlier checks.
		/// </summary>
		public bool VerifyAnchoring()
		{
			string nErrMsg = null;
			if (!this.VerifyAnchoring(out nErrMsg))
			{
				this.ErrorMessage = nErrMsg;
				this.IsBad = true;
				return false;
			}
			this.ErrorMessage = null;
			this.IsBad = false;
			return true;
		}

		/// <summary>Проверить подпись привязки.</summary>
		/// <param name="rErrorMessage">Причина, если не действительна.</param>
		/// <returns>Корректна.</returns>
		private bool VerifyAnchoring(out string rErrorMessage)
		{
			rErrorMessage = null;

			bool NeedCheck = false;
			// Only MtPermSystem licenses are bound to a database. All other types pass at once
			// without contacting the server.
			switch (this.MainType)
			{
				case SolvMainType.MtPermSystem:
					NeedCheck = true;
					break;
				default:
					return true;
			};

			if (NeedCheck)
			{
				// A missing anchor fails before any server call, and its message differs from the
				// one for a mismatch.
				if (this.Anchor.IsNullOrEmpty())
				{
					rErrorMessage = "В лицензии отсутствует серийный номер базы данных, к которому она привязана.";
					return false;
				}
				// The server's current database serial is requested. An empty answer is reported
				// as a retrieval error rather than as a mismatch.
				string CurAnchor = DrasaVex.Server.Solver.Server.SolverToServerPortal.Server.GetDbAnchor(true);
				if (CurAnchor.IsNullOrEmpty())
				{
					rErrorMessage = "Ошибка получения серийного номера базы данных.";
					return false;
				}
				// The comparison is exact and case-sensitive. Normalize passes Anchor through
				// SolvUtils.NormalizeAnchor before this point.
				if (CurAnchor != this.Anchor)
				{
					rErrorMessage = "Серийный номер текущей базы данных (" + CurAnchor + ") не соответствует указанному в лицензии (" + this.Anchor + ").";
					return false;
				}
			}
			return true;
		}

		public bool VerifyForDuplicating()
		{
			string nErrMsg = null;
			if (!this.VerifyForDuplicating(out nErrMsg))
			{
				this.ErrorMessage = nErrMsg;
				// The flag is read from IsBad before IsBad is set. For example, a license that
				// passed every earlier check and is found to be a duplicate gets IsDuplicatedOnly
				// true. One already marked bad gets false, so a later mute cannot hide its other
				// problem.
				this.IsDuplicatedOnly = !this.IsBad;
				this.IsBad = true;
				return false;
			}
			this.ErrorMessage = null;
			this.IsDuplicatedOnly = false;
			this.IsBad = false;
			return true;
		}


		/// <summary>Проверить уникальность унифицированного хэша.</summary>
		/// <param name="rErrorMessage">Причина, если не действительна.</param>
		/// <returns>Корректна.</returns>
		private bool VerifyForDuplicating(out string rErrorMessage)
		{
			rErrorMessage = null;
			// The hash is recomputed from the current fields first, so a stale stored hash is
			// never looked up.
			this.RecalcUniqueHash();
			// An empty hash is not looked up and counts as unique. The server is asked whether the
			// hash already exists in the database.
			if (this.UniqueHash.NotNullOrEmpty())
				if (DrasaVex.Server.Solver.Server.SolverToServerPortal.Server.HasUniqueHash(this.UniqueHash))
				{
					rErrorMessage = "В базе данных уже имеется лицензия с такими параметрами.";
					return false;
				}
			return true;
		}

		#endregion


	}
}
