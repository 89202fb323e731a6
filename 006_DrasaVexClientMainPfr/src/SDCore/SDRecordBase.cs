/*
 * Base for records mapped onto storage cells by a static list of PropertyToCellRule entries, one
 * per property. A subclass builds the entries with the Rule_* factories and installs them through
 * SetCellRules. InternalReadFromStorage and InternalWriteToStorage walk that list in order.
 * Sub-record rules recurse into the child record with the rule's key shifted by the current
 * offset. List rules hand off to the list object. Every other rule reads or writes one cell
 * itself. GetRootRecord, Duplicate and AllSDChilds navigate or copy the record tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal abstract class SDRecordBase<TRecord> : OiBindableRecord<TRecord>, ISDRecord
		where TRecord : SDRecordBase<TRecord>, new()
	{
		public virtual SDRecordType RecordType { get { return SDRecordType.None; } }
		protected static readonly List<PropertyToCellRule> fCellRules = new List<PropertyToCellRule>();

		#region -- Определение правил для полей --

		protected static void SetCellRules(List<PropertyToCellRule> aCellRules)
		{
			// Clearing before adding makes a repeated call replace the rules rather than append
			// duplicates.
			fCellRules.Clear();
			fCellRules.AddRange(aCellRules);
		}

		protected static PropertyToCellRule Rule_String(OiPropertyInfoBase aProp, PfrKey aKey)
		{
			return new PropertyToCellRule{ Type = CellRuleType.String, Prop = aProp, Key = aKey };
		}

		protected static PropertyToCellRule Rule_Int(OiPropertyInfoBase aProp, PfrKey aKey, CellRuleOptions aOptions = CellRuleOptions.None)
		{
			// Each option is decoded as a bit test, so passing Nullable | ConvertZeroToNull sets
			// both Nullable and ConvertZeroToNull to true.
			return new PropertyToCellRule
			{
				Type = CellRuleType.Int,
				Prop = aProp,
				Key = aKey,
				Nullable = ((aOptions & CellRuleOptions.Nullable) == CellRuleOptions.Nullable),
				ConvertZeroToNull = ((aOptions & CellRuleOptions.ConvertZeroToNull) == CellRuleOptions.ConvertZeroToNull),
			};
		}

		protected static PropertyToCellRule Rule_Money(OiPropertyInfoBase aProp, PfrKey aKey, CellRuleOptions aOptions = CellRuleOptions.None)
		{
			return new PropertyToCellRule
			{
				Type = CellRuleType.Money,
				Prop = aProp,
				Key = aKey,
				Nullable = ((aOptions & CellRuleOptions.Nullable) == CellRuleOptions.Nullable),
			};
		}

		protected static PropertyToCellRule Rule_Decimal(OiPropertyInfoBase aProp, PfrKey aKey, CellRuleOptions aOptions = CellRuleOptions.None)
		{
			return new PropertyToCellRule
			{
				Type = CellRuleType.Decimal,
				Prop = aProp,
				Key = aKey,
				Nullable = ((aOptions & CellRuleOptions.Nullable) == CellRuleOptions.Nullable),
			};
		}

		protected static PropertyToCellRule Rule_Date(OiPropertyInfoBase aProp, PfrKey aKey)
		{
			// Dates are always nullable, so this factory takes no options.
			return new PropertyToCellRule { Type = CellRuleType.Date, Prop = aProp, Key = aKey, Nullable = true };
		}

		protected static PropertyToCellRule Rule_Bool(OiPropertyInfoBase aProp, PfrKey aKey, CellRuleOptions aOptions = CellRuleOptions.None)
		{
			return new PropertyToCellRule
			{
				Type = CellRuleType.Bool,
				Prop = aProp,
				Key = aKey,
				Nullable = ((aOptions & CellRuleOptions.Nullable) == CellRuleOptions.Nullable),
			};
		}

		protected static PropertyToCellRule Rule_Enum<T>(OiPropertyInfoBase aProp, PfrKey aKey, CellRuleOptions aOptions = CellRuleOptions.None) where T : struct
		{
			return new PropertyToCellRule
			{
				Type = CellRuleType.Enum,
				Prop = aProp,
				Key = aKey,
				Nullable = ((aOptions & CellRuleOptions.Nullable) == CellRuleOptions.Nullable),
				ConvertZeroToNull = ((aOptions & CellRuleOptions.ConvertZeroToNull) == CellRuleOptions.ConvertZeroToNull),
				EnumType = typeof(T),
			};
		}

		/// <summary>As Rule_Enum&lt;T&gt;, the enum type taken from the property (a nullable enum stored as its enum).</summary>
		protected static PropertyToCellRule Rule_Enum(OiPropertyInfoBase aProp, PfrKey aKey, CellRuleOptions aOptions = CellRuleOptions.None)
		{
			// This reuses Rule_Enum<int> for the option decoding, then replaces EnumType; a
			// property of type SomeEnum? yields EnumType SomeEnum.
			var rule = Rule_Enum<int>(aProp, aKey, aOptions);
			rule.EnumType = Nullable.GetUnderlyingType(aProp.ValueType) ?? aProp.ValueType;
			return rule;
		}

		protected static PropertyToCellRule Rule_SubRec<T>(OiPropertyInfoBase aProp, PfrKey aBaseKey) where T : IOiBindableRecord
		{
			return new PropertyToCellRule
			{
				Type = CellRuleType.SubRecord,
				Prop = aProp,
				Key = aBaseKey,
				SubRecordType = typeof(T),
			};
		}

		protected static PropertyToCellRule Rule_List<T>(OiPropertyInfoBase aProp, PfrKey aCounterKey, ListDimension aDimension) where T : IOiBindableRecord
		{
			return new PropertyToCellRule
			{
				Type = CellRuleType.RecsList,
				Prop = aProp,
				Key = aCounterKey,
				ListDim = aDimension,
				SubRecordType = typeof(T),
			};
		}

		/// <summary>As Rule_SubRec&lt;T&gt; and Rule_List&lt;T&gt;, the record type taken from the property (a list's from its item type).</summary>
		protected static PropertyToCellRule Rule_SubRec(OiPropertyInfoBase aProp, PfrKey aBaseKey)
		{
			// The rule's SubRecordType is overwritten with the property's own value type; the
			// IOiBindableRecord argument only satisfies the generic constraint.
			var rule = Rule_SubRec<IOiBindableRecord>(aProp, aBaseKey);
			rule.SubRecordType = aProp.ValueType;
			return rule;
		}

		// the list's type taken from its property, as most records name their lists
		protected static PropertyToCellRule Rule_List<T>(OiPropertyInfo<T> aProp, PfrKey aCounterKey, ListDimension aDimension) where T : IOiBindableRecord
		{
			// The cast selects the OiPropertyInfoBase overload; without it, the call would resolve
			// back to this method and recurse.
			return Rule_List<T>((OiPropertyInfoBase)aProp, aCounterKey, aDimension);
		}

		#endregion

		#region -- ISDRecord impl --

		public virtual void InternalReadFromStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset)
		{
			// Property-change notifications are held back while cells are loaded. The finally
			// block resumes them even if a rule throws.
			SuspendPropertyChangedEvents();
			try
			{
				foreach (var rule in fCellRules)
				{
					switch (rule.Type)
					{
						case CellRuleType.SubRecord:
							{
								// A null sub-record is skipped. A non-null one reads with the rule
								// key shifted by aOffset, so its own keys are relative to that
								// base.
								var subRec = rule.Prop.GetAs_SubRecord(this) as ISDRecord;
								if (subRec != null)
									subRec.InternalReadFromStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, rule.Key.OffsetBy(aOffset));
							}
							break;
						case CellRuleType.RecsList:
							{
								var list = (rule.Prop.GetAs_List(this) as ISDRecord);
								// The list receives its counter key and dimension plus the
								// unshifted aOffset, and the list object does the reading.
								list.ReadListFromStorage(rule.Key, rule.ListDim, aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);
							}
							break;
						default:
							// String, Int, Money, Decimal, Date, Bool and Enum rules read their
							// single cell through the rule itself.
							rule.ExecuteSimpleRead(this, aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);
							break;
					}
				}
			}
			finally
			{
				ResumePropertyChangedEvents(true);
			}
			// The hook runs only after notifications are resumed, and only when no rule threw.
			AfterReadFromStorage();
		}

		public virtual void InternalWriteToStorage(ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset)
		{
			// The hook runs before any cell is written; writing does not suspend notifications.
			BeforeWriteToStorage();
			foreach (var rule in fCellRules)
			{
				switch (rule.Type)
				{
					case CellRuleType.SubRecord:
						{
							var subRec = rule.Prop.GetAs_SubRecord(this) as ISDRecord;
							if (subRec != null)
								subRec.InternalWriteToStorage(aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, rule.Key.OffsetBy(aOffset));
						}
						break;
					case CellRuleType.RecsList:
						{
							var list = (rule.Prop.GetAs_List(this) as ISDRecord);
							// A null list writes nothing.
							if (list != null)
								list.WriteListToStorage(rule.Key, rule.ListDim, aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);
						}
						break;
					default:
						rule.ExecuteSimpleWrite(this, aCells, aExFields, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, aOffset);
						break;
				}
			}
		}

		protected virtual void AfterReadFromStorage() { }
		protected virtual void BeforeWriteToStorage() { }

		void ISDRecord.ReadListFromStorage(PfrKey aItemsCountKey, ListDimension aDimension, ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset) { }
		void ISDRecord.WriteListToStorage(PfrKey aItemsCountKey, ListDimension aDimension, ISdCellsStorage aCells, IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aOffset) { }

		#endregion

		public ISDRootRecord GetRootRecord()
		{
			// A root returns itself. Any other record climbs Parent links to the top, and the cast
			// throws InvalidCastException if that top record is not an ISDRootRecord.
			if (RecordType == SDRecordType.Root)
				return (ISDRootRecord)this;
			var rec = (IOiBindableRecord)this;
			while (rec.Parent != null)
				rec = rec.Parent;
			return (ISDRootRecord)rec;
		}
		public virtual TRecord Duplicate()
		{
			// The copy is a fresh TRecord filled by AssignFrom. The base AssignFrom copies
			// nothing, so a copy carries data only where a subclass overrides it.
			var dst = new TRecord();
			dst.AssignFrom((TRecord)this);
			return dst;
		}
		public virtual void AssignFrom(TRecord aSrc)
		{
		}
		protected IEnumerable<ISDRecord> AllSDChilds()
		{
			// The iterator is lazy. It yields sub-records before lists, skipping null values and
			// values that are not ISDRecord.
			if (SubRecordProperties != null)
				foreach (OiPropertyInfoBase prop in SubRecordProperties)
				{
					var item = prop.GetAs_SubRecord(this) as ISDRecord;
					if (item != null) yield return item;
				}
			if (ListProperties != null)
				foreach (OiPropertyInfoBase prop in ListProperties)
				{
					var item = prop.GetAs_List(this) as ISDRecord;
					if (item != null) yield return item;
				}
		}
		public static void HashingAdd<T>(FieldsHasher aHasher, SDList<T> aList)
			where T : SDRecordBase<T>, IFieldsHasheable, new()
		{
			if (aList == null)
				aHasher.AddNullReference();
			else
			{
				// A null list adds a null-reference marker, while an empty list adds Dive and a
				// counter of 0, so the two hash differently.
				aHasher.Dive();
				foreach (T item in aList)
					aHasher.Add(aList);
				aHasher.AddCounter(aList.Count);
			}
		}
	}

	internal abstract class SDChildRecord<TRecord> : SDRecordBase<TRecord> where TRecord : SDChildRecord<TRecord>, new()
	{
		/// <summary>
		/// Overriding RecordType with Child makes GetRootRecord walk the parent chain for these
		/// records.
		/// </summary>
		public override SDRecordType RecordType { get { return SDRecordType.Child; } }
	}
}
