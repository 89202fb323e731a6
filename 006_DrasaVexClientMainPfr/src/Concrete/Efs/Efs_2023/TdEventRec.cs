/*
 * Holds one labour-activity event record, either an event or a cancellation, as a child record
 * whose fields can be shown in a grid, copied and hashed. Each value lives in a private backing
 * field and is read and written through the base class's GetProperty/SetProperty with a static
 * descriptor registered with its caption. The static constructor hands the base class a list of
 * cell rules that pair each descriptor with a PfrKey, AssignFrom copies every backing field, and
 * AddToHasher feeds the same values to a FieldsHasher. The V-prefixed read-only properties build
 * display strings from several fields, and GetParentRootRec reaches the record two levels up.
 */
using System;
using System.Collections.Generic;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
  /// <summary>... копия для версии 2023</summary>
  internal class TdEventRec : SDChildRecord<TdEventRec>, IFieldsHasheable
  {
    /// <summary>
    /// Every field below follows the same triple: a private backing field, a public property that
    /// routes through GetProperty/SetProperty with the descriptor, and a static descriptor created
    /// by RegisterProperty with a caption; a new field also needs a cell rule, a line in AssignFrom
    /// and a line in AddToHasher.
    /// </summary>
    private EnEfsTdRecType fEvRecType;
    /// <summary>Тип</summary>
    public EnEfsTdRecType EvRecType { get { return this.GetProperty(PEvRecType, ref fEvRecType); } set { this.SetProperty(PEvRecType, ref fEvRecType, value); } }
    /// <summary>Тип</summary>
    public static OiPropertyInfo<EnEfsTdRecType> PEvRecType = RegisterProperty(x => x.EvRecType, "Тип записи (мероприятие / отмена)");

    /// <summary>
    /// Kept as a plain string; nothing in this class checks its format.
    /// </summary>
    private string fUuid;
    /// <summary>UUID</summary>
    public string Uuid { get { return GetProperty(PUuid, ref fUuid); } set { SetProperty(PUuid, ref fUuid, value); } }
    /// <summary>UUID</summary>
    public static OiPropertyInfo<string> PUuid = RegisterProperty(x => x.Uuid, "UUID мероприятия");

    /// <summary>
    /// Nullable, so null means no date was entered; VDate passes this value through unchanged.
    /// </summary>
    private DateTime? fEvDate;
    /// <summary>Дата мероприятия</summary>
    public DateTime? EvDate { get { return this.GetProperty(PEvDate, ref fEvDate); } set { this.SetProperty(PEvDate, ref fEvDate, value); } }
    /// <summary>Дата мероприятия</summary>
    public static OiPropertyInfo<DateTime?> PEvDate = RegisterProperty(x => x.EvDate, "Дата мероприятия");

    /// <summary>
    /// VKind turns this enum into display text through EfsDicts.GetSzvTdEventKindName.
    /// </summary>
    private EnWjEventKind fKind;
    /// <summary>Вид мероприятия</summary>
    public EnWjEventKind Kind { get { return this.GetProperty(PKind, ref fKind); } set { this.SetProperty(PKind, ref fKind, value); } }
    /// <summary>Вид мероприятия</summary>
    public static OiPropertyInfo<EnWjEventKind> PKind = RegisterProperty(x => x.Kind, "Вид мероприятия");

    /// <summary>
    /// Placed first in the VDivision text, before Post and Division.
    /// </summary>
    private string fDetails;
    /// <summary>Иные сведения о мероприятии</summary>
    public string Details { get { return GetProperty(PDetails, ref fDetails); } set { SetProperty(PDetails, ref fDetails, value); } }
    /// <summary>Иные сведения о мероприятии</summary>
    public static OiPropertyInfo<string> PDetails = RegisterProperty(x => x.Details, "Иные сведения о мероприятии");

    /// <summary>
    /// Mapped to a grid cell and hashed, but none of the display properties below use it.
    /// </summary>
    private string fNorthCode;
    /// <summary>Код вида условий работы (признака РКС)</summary>
    public string NorthCode { get { return GetProperty(PNorthCode, ref fNorthCode); } set { SetProperty(PNorthCode, ref fNorthCode, value); } }
    /// <summary>Код вида условий работы (признака РКС)</summary>
    public static OiPropertyInfo<string> PNorthCode = RegisterProperty(x => x.NorthCode, "Работа в районах Крайнего Севера");

    private string fPost;
    /// <summary>Должность</summary>
    public string Post { get { return GetProperty(PPost, ref fPost); } set { SetProperty(PPost, ref fPost, value); } }
    /// <summary>Должность</summary>
    public static OiPropertyInfo<string> PPost = RegisterProperty(x => x.Post, "Должность");

    /// <summary>
    /// Stored as a code string, not as an enum.
    /// </summary>
    private string fPartTime;
    /// <summary>Совместительство (код)</summary>
    public string PartTime { get { return GetProperty(PPartTime, ref fPartTime); } set { SetProperty(PPartTime, ref fPartTime, value); } }
    /// <summary>Совместительство (код)</summary>
    public static OiPropertyInfo<string> PPartTime = RegisterProperty(x => x.PartTime, "Совместительство (код)");

    private string fDivision;
    /// <summary>Структурное подразделение</summary>
    public string Division { get { return GetProperty(PDivision, ref fDivision); } set { SetProperty(PDivision, ref fDivision, value); } }
    /// <summary>Структурное подразделение</summary>
    public static OiPropertyInfo<string> PDivision = RegisterProperty(x => x.Division, "Структурное подразделение");

    private string fJobDescription;
    /// <summary>Конкретный вид поручаемой работы</summary>
    public string JobDescription { get { return GetProperty(PJobDescription, ref fJobDescription); } set { SetProperty(PJobDescription, ref fJobDescription, value); } }
    /// <summary>Конкретный вид поручаемой работы</summary>
    public static OiPropertyInfo<string> PJobDescription = RegisterProperty(x => x.JobDescription, "Конкретный вид поручаемой работы");

    /// <summary>
    /// Joined with FuncCodeGpc by "; " in VFuncCode.
    /// </summary>
    private string fFuncCode;
    /// <summary>Код выполняемой функции</summary>
    public string FuncCode { get { return GetProperty(PFuncCode, ref fFuncCode); } set { SetProperty(PFuncCode, ref fFuncCode, value); } }
    /// <summary>Код выполняемой функции</summary>
    public static OiPropertyInfo<string> PFuncCode = RegisterProperty(x => x.FuncCode, "Код выполняемой функции");

    /// <summary>
    /// Second half of the VFuncCode text.
    /// </summary>
    private string fFuncCodeGpc;
    /// <summary>Код выполняемой функции ГПХ</summary>
    public string FuncCodeGpc { get { return GetProperty(PFuncCodeGpc, ref fFuncCodeGpc); } set { SetProperty(PFuncCodeGpc, ref fFuncCodeGpc, value); } }
    /// <summary>Код выполняемой функции ГПХ</summary>
    public static OiPropertyInfo<string> PFuncCodeGpc = RegisterProperty(x => x.FuncCodeGpc, "Код выполняемой функции ГПХ");

    /// <summary>
    /// Chooses the prefix in VDismReason ("ТК" for WorkCodex, a shortened DismBasisName for Other)
    /// and whether BuildDismReasonCode appends "тк".
    /// </summary>
    private EnWjDismBaseType fDismBType;
    /// <summary>Тип основания увольнения</summary>
    public EnWjDismBaseType DismBType { get { return this.GetProperty(PDismBType, ref fDismBType); } set { this.SetProperty(PDismBType, ref fDismBType, value); } }
    /// <summary>Тип основания увольнения</summary>
    public static OiPropertyInfo<EnWjDismBaseType> PDismBType = RegisterProperty(x => x.DismBType, "Тип основания увольнения");

    /// <summary>
    /// Only read for display when DismBType is Other, where VDismReason cuts it to six characters
    /// plus an ellipsis.
    /// </summary>
    private string fDismBasisName;
    /// <summary>Нормативный документ</summary>
    public string DismBasisName { get { return GetProperty(PDismBasisName, ref fDismBasisName); } set { SetProperty(PDismBasisName, ref fDismBasisName, value); } }
    /// <summary>Нормативный документ</summary>
    public static OiPropertyInfo<string> PDismBasisName = RegisterProperty(x => x.DismBasisName, "Нормативный документ");

    /// <summary>
    /// This and the next four parts are joined by BuildDismReasonCode, smallest unit first, so the
    /// article ends up last in the built code.
    /// </summary>
    private string fDismBSect;
    /// <summary>Статья</summary>
    public string DismBSect { get { return GetProperty(PDismBSect, ref fDismBSect); } set { SetProperty(PDismBSect, ref fDismBSect, value); } }
    /// <summary>Статья</summary>
    public static OiPropertyInfo<string> PDismBSect = RegisterProperty(x => x.DismBSect, "Основание, статья");

    private string fDismBPart;
    /// <summary>Часть</summary>
    public string DismBPart { get { return GetProperty(PDismBPart, ref fDismBPart); } set { SetProperty(PDismBPart, ref fDismBPart, value); } }
    /// <summary>Часть</summary>
    public static OiPropertyInfo<string> PDismBPart = RegisterProperty(x => x.DismBPart, "Основание, часть");

    private string fDismBPara;
    /// <summary>Пункт</summary>
    public string DismBPara { get { return GetProperty(PDismBPara, ref fDismBPara); } set { SetProperty(PDismBPara, ref fDismBPara, value); } }
    /// <summary>Пункт</summary>
    public static OiPropertyInfo<string> PDismBPara = RegisterProperty(x => x.DismBPara, "Основание, пункт");

    private string fDismBSubPara;
    /// <summary>Подпункт</summary>
    public string DismBSubPara { get { return GetProperty(PDismBSubPara, ref fDismBSubPara); } set { SetProperty(PDismBSubPara, ref fDismBSubPara, value); } }
    /// <summary>Подпункт</summary>
    public static OiPropertyInfo<string> PDismBSubPara = RegisterProperty(x => x.DismBSubPara, "Основание, подпункт");

    private string fDismBMiniPara;
    /// <summary>Абзац</summary>
    public string DismBMiniPara { get { return GetProperty(PDismBMiniPara, ref fDismBMiniPara); } set { SetProperty(PDismBMiniPara, ref fDismBMiniPara, value); } }
    /// <summary>Абзац</summary>
    public static OiPropertyInfo<string> PDismBMiniPara = RegisterProperty(x => x.DismBMiniPara, "Основание, абзац");

    /// <summary>
    /// Appended as the last piece of the VDismReason text.
    /// </summary>
    private string fDismReason;
    /// <summary>Причина</summary>
    public string DismReason { get { return GetProperty(PDismReason, ref fDismReason); } set { SetProperty(PDismReason, ref fDismReason, value); } }
    /// <summary>Причина</summary>
    public static OiPropertyInfo<string> PDismReason = RegisterProperty(x => x.DismReason, "Причины увольнения");

    /// <summary>
    /// When non-empty, VDismReason shows this code and does not build one from the section parts.
    /// </summary>
    private string fDismReasonCode;
    /// <summary>Код причины</summary>
    public string DismReasonCode { get { return GetProperty(PDismReasonCode, ref fDismReasonCode); } set { SetProperty(PDismReasonCode, ref fDismReasonCode, value); } }
    /// <summary>Код причины</summary>
    public static OiPropertyInfo<string> PDismReasonCode = RegisterProperty(x => x.DismReasonCode, "Код причины увольнения");

    /// <summary>
    /// Begin and end dates are set independently of each other and none of the display properties
    /// read them.
    /// </summary>
    private DateTime? fBegDate;
    /// <summary>Дата начала</summary>
    public DateTime? BegDate { get { return this.GetProperty(PBegDate, ref fBegDate); } set { this.SetProperty(PBegDate, ref fBegDate, value); } }
    /// <summary>Дата начала</summary>
    public static OiPropertyInfo<DateTime?> PBegDate = RegisterProperty(x => x.BegDate, "Дата начала");

    private DateTime? fEndDate;
    /// <summary>Дата окончания</summary>
    public DateTime? EndDate { get { return this.GetProperty(PEndDate, ref fEndDate); } set { this.SetProperty(PEndDate, ref fEndDate, value); } }
    /// <summary>Дата окончания</summary>
    public static OiPropertyInfo<DateTime?> PEndDate = RegisterProperty(x => x.EndDate, "Дата окончания");

    /// <summary>
    /// First basis document block of four fields; Bd1_IsEmpty checks all four and VBasis formats
    /// them as one piece of text.
    /// </summary>
    private string fBd1_Name;
    /// <summary>Документ-основние 1, наименование</summary>
    public string Bd1_Name { get { return GetProperty(PBd1_Name, ref fBd1_Name); } set { SetProperty(PBd1_Name, ref fBd1_Name, value); } }
    /// <summary>Документ-основние 1, наименование</summary>
    public static OiPropertyInfo<string> PBd1_Name = RegisterProperty(x => x.Bd1_Name, "Документ-основние 1, наименование");

    private string fBd1_Series;
    /// <summary>Документ-основние 1, серия</summary>
    public string Bd1_Series { get { return GetProperty(PBd1_Series, ref fBd1_Series); } set { SetProperty(PBd1_Series, ref fBd1_Series, value); } }
    /// <summary>Документ-основние 1, серия</summary>
    public static OiPropertyInfo<string> PBd1_Series = RegisterProperty(x => x.Bd1_Series, "Документ-основние 1, серия");

    private string fBd1_Number;
    /// <summary>Документ-основние 1, номер</summary>
    public string Bd1_Number { get { return GetProperty(PBd1_Number, ref fBd1_Number); } set { SetProperty(PBd1_Number, ref fBd1_Number, value); } }
    /// <summary>Документ-основние 1, номер</summary>
    public static OiPropertyInfo<string> PBd1_Number = RegisterProperty(x => x.Bd1_Number, "Документ-основние 1, номер");

    private DateTime? fBd1_IssueDate;
    /// <summary>Документ-основние 1, дата выдачи</summary>
    public DateTime? Bd1_IssueDate { get { return this.GetProperty(PBd1_IssueDate, ref fBd1_IssueDate); } set { this.SetProperty(PBd1_IssueDate, ref fBd1_IssueDate, value); } }
    /// <summary>Документ-основние 1, дата выдачи</summary>
    public static OiPropertyInfo<DateTime?> PBd1_IssueDate = RegisterProperty(x => x.Bd1_IssueDate, "Документ-основние 1, дата");

    /// <summary>
    /// Second basis document block, the same shape as the first; checked by Bd2_IsEmpty and shown
    /// after "; " in VBasis.
    /// </summary>
    private string fBd2_Name;
    /// <summary>Документ 2, наименование</summary>
    public string Bd2_Name { get { return GetProperty(PBd2_Name, ref fBd2_Name); } set { SetProperty(PBd2_Name, ref fBd2_Name, value); } }
    /// <summary>Документ 2, наименование</summary>
    public static OiPropertyInfo<string> PBd2_Name = RegisterProperty(x => x.Bd2_Name, "Документ-основние 2, наименование");

    private string fBd2_Series;
    /// <summary>Документ-основние 2, серия</summary>
    public string Bd2_Series { get { return GetProperty(PBd2_Series, ref fBd2_Series); } set { SetProperty(PBd2_Series, ref fBd2_Series, value); } }
    /// <summary>Документ-основние 2, серия</summary>
    public static OiPropertyInfo<string> PBd2_Series = RegisterProperty(x => x.Bd2_Series, "Документ-основние 2, серия");

    private string fBd2_Number;
    /// <summary>Документ-основние 2, номер</summary>
    public string Bd2_Number { get { return GetProperty(PBd2_Number, ref fBd2_Number); } set { SetProperty(PBd2_Number, ref fBd2_Number, value); } }
    /// <summary>Документ-основние 2, номер</summary>
    public static OiPropertyInfo<string> PBd2_Number = RegisterProperty(x => x.Bd2_Number, "Документ-основние 2, номер");

    private DateTime? fBd2_IssueDate;
    /// <summary>Документ-основние 2, дата выдачи</summary>
    public DateTime? Bd2_IssueDate { get { return this.GetProperty(PBd2_IssueDate, ref fBd2_IssueDate); } set { this.SetProperty(PBd2_IssueDate, ref fBd2_IssueDate, value); } }
    /// <summary>Документ-основние 2, дата выдачи</summary>
    public static OiPropertyInfo<DateTime?> PBd2_IssueDate = RegisterProperty(x => x.Bd2_IssueDate, "Документ-основние 2, дата");

    /// <summary>
    /// Per its caption, the date of the event being cancelled.
    /// </summary>
    private DateTime? fSrcDate;
    /// <summary>... дата мероприятия-основания (для типа мер. "Отмена")</summary>
    public DateTime? SrcDate { get { return this.GetProperty(PSrcDate, ref fSrcDate); } set { this.SetProperty(PSrcDate, ref fSrcDate, value); } }
    /// <summary>... дата мероприятия-основания (для типа мер. "Отмена")</summary>
    public static OiPropertyInfo<DateTime?> PSrcDate = RegisterProperty(x => x.SrcDate, "Дата отменяемого мероприятия");

    /// <summary>
    /// Its cell rule uses the key EfEvCancellerUuid, whose name differs from this property's name.
    /// </summary>
    private string fCancellerGuid;
    /// <summary>... ссылка на отменяющее сведения мер., для Оформитель</summary>
    public string CancellerGuid { get { return GetProperty(PCancellerGuid, ref fCancellerGuid); } set { SetProperty(PCancellerGuid, ref fCancellerGuid, value); } }
    /// <summary>... ссылка на отменяющее сведения мер., для Оформитель</summary>
    public static OiPropertyInfo<string> PCancellerGuid = RegisterProperty(x => x.CancellerGuid, "Guid отменяющего (текущего) мероприятия");

    /// <summary>
    /// Runs once, before the type is first used; C# runs the static field initializers first, in
    /// textual order, so every descriptor above is already assigned when GetCellRules reads it.
    /// </summary>
    static TdEventRec()
    {
      // Registers the rule list with the base class for this record type.
      SetCellRules(GetCellRules());
    }

    /// <summary>Возвращает список правил DynGrid для данной записи</summary>
    protected static List<PropertyToCellRule> GetCellRules()
    {
      // Rules follow the declaration order of the fields; Rule_Enum is used for the three enum
      // fields, Rule_Date for the nullable dates and Rule_String for the rest, so a field's rule
      // kind must match its type.
      return new List<PropertyToCellRule>
      {
      Rule_Enum(PEvRecType, PfrKey.EfEvEvRecType),
      Rule_String(PUuid, PfrKey.EfEvUuid),
      Rule_Date(PEvDate, PfrKey.EfEvEvDate),
      Rule_Enum(PKind, PfrKey.EfEvKind),
      Rule_String(PDetails, PfrKey.EfEvDetails),
      Rule_String(PNorthCode, PfrKey.EfEvNorthCode),
      Rule_String(PPost, PfrKey.EfEvPost),
      Rule_String(PPartTime, PfrKey.EfEvPartTime),
      Rule_String(PDivision, PfrKey.EfEvDivision),
      Rule_String(PJobDescription, PfrKey.EfEvJobDescription),
      Rule_String(PFuncCode, PfrKey.EfEvFuncCode),
      Rule_String(PFuncCodeGpc, PfrKey.EfEvFuncCodeGpc),
      Rule_Enum(PDismBType, PfrKey.EfEvDismBType),
      Rule_String(PDismBasisName, PfrKey.EfEvDismBasisName),
      Rule_String(PDismBSect, PfrKey.EfEvDismBSect),
      Rule_String(PDismBPart, PfrKey.EfEvDismBPart),
      Rule_String(PDismBPara, PfrKey.EfEvDismBPara),
      Rule_String(PDismBSubPara, PfrKey.EfEvDismBSubPara),
      Rule_String(PDismBMiniPara, PfrKey.EfEvDismBMiniPara),
      Rule_String(PDismReason, PfrKey.EfEvDismReason),
      Rule_String(PDismReasonCode, PfrKey.EfEvDismReasonCode),
      Rule_Date(PBegDate, PfrKey.EfEvBegDate),
      Rule_Date(PEndDate, PfrKey.EfEvEndDate),
      Rule_String(PBd1_Name, PfrKey.EfEvBd1_Name),
      Rule_String(PBd1_Series, PfrKey.EfEvBd1_Series),
      Rule_String(PBd1_Number, PfrKey.EfEvBd1_Number),
      Rule_Date(PBd1_IssueDate, PfrKey.EfEvBd1_IssueDate),
      Rule_String(PBd2_Name, PfrKey.EfEvBd2_Name),
      Rule_String(PBd2_Series, PfrKey.EfEvBd2_Series),
      Rule_String(PBd2_Number, PfrKey.EfEvBd2_Number),
      Rule_Date(PBd2_IssueDate, PfrKey.EfEvBd2_IssueDate),
      Rule_Date(PSrcDate, PfrKey.EfEvSrcDate),
      Rule_String(PCancellerGuid, PfrKey.EfEvCancellerUuid),
      };
    }

    /// <summary>Делает копию всех полей, кроме идентификатора и комментариев</summary>
    public override void AssignFrom(TdEventRec aSrc)
    {
      // The base part is copied first, then each backing field is assigned directly, so the copy
      // does not go through SetProperty for these fields.
      base.AssignFrom(aSrc);
      this.fEvRecType = aSrc.fEvRecType;
      this.fUuid = aSrc.fUuid;
      this.fEvDate = aSrc.fEvDate;
      this.fKind = aSrc.fKind;
      this.fDetails = aSrc.fDetails;
      this.fNorthCode = aSrc.fNorthCode;
      this.fPost = aSrc.fPost;
      this.fPartTime = aSrc.fPartTime;
      this.fDivision = aSrc.fDivision;
      this.fJobDescription = aSrc.fJobDescription;
      this.fFuncCode = aSrc.fFuncCode;
      this.fFuncCodeGpc = aSrc.fFuncCodeGpc;
      this.fDismBType = aSrc.fDismBType;
      this.fDismBasisName = aSrc.fDismBasisName;
      this.fDismBSect = aSrc.fDismBSect;
      this.fDismBPart = aSrc.fDismBPart;
      this.fDismBPara = aSrc.fDismBPara;
      this.fDismBSubPara = aSrc.fDismBSubPara;
      this.fDismBMiniPara = aSrc.fDismBMiniPara;
      this.fDismReason = aSrc.fDismReason;
      this.fDismReasonCode = aSrc.fDismReasonCode;
      this.fBegDate = aSrc.fBegDate;
      this.fEndDate = aSrc.fEndDate;
      this.fBd1_Name = aSrc.fBd1_Name;
      this.fBd1_Series = aSrc.fBd1_Series;
      this.fBd1_Number = aSrc.fBd1_Number;
      this.fBd1_IssueDate = aSrc.fBd1_IssueDate;
      this.fBd2_Name = aSrc.fBd2_Name;
      this.fBd2_Series = aSrc.fBd2_Series;
      this.fBd2_Number = aSrc.fBd2_Number;
      this.fBd2_IssueDate = aSrc.fBd2_IssueDate;
      this.fSrcDate = aSrc.fSrcDate;
      // CancellerGuid is copied along with the rest, so a copy keeps the link to the cancelling
      // event.
      this.fCancellerGuid = aSrc.fCancellerGuid;
    }

    /// <summary>
    /// Explicit interface implementation, so it can only be called through an IFieldsHasheable
    /// reference; unlike AssignFrom it reads through the property getters. Values go in declaration
    /// order, with AddEnum for the three enum fields and Add for strings and nullable dates; since
    /// the hasher receives them one after another, keep this order when adding or removing a field.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
    {
      aHasher.AddEnum(EvRecType);
      aHasher.Add(Uuid);
      aHasher.Add(EvDate);
      aHasher.AddEnum(Kind);
      aHasher.Add(Details);
      aHasher.Add(NorthCode);
      aHasher.Add(Post);
      aHasher.Add(PartTime);
      aHasher.Add(Division);
      aHasher.Add(JobDescription);
      aHasher.Add(FuncCode);
      aHasher.Add(FuncCodeGpc);
      aHasher.AddEnum(DismBType);
      aHasher.Add(DismBasisName);
      aHasher.Add(DismBSect);
      aHasher.Add(DismBPart);
      aHasher.Add(DismBPara);
      aHasher.Add(DismBSubPara);
      aHasher.Add(DismBMiniPara);
      aHasher.Add(DismReason);
      aHasher.Add(DismReasonCode);
      aHasher.Add(BegDate);
      aHasher.Add(EndDate);
      aHasher.Add(Bd1_Name);
      aHasher.Add(Bd1_Series);
      aHasher.Add(Bd1_Number);
      aHasher.Add(Bd1_IssueDate);
      aHasher.Add(Bd2_Name);
      aHasher.Add(Bd2_Series);
      aHasher.Add(Bd2_Number);
      aHasher.Add(Bd2_IssueDate);
      aHasher.Add(SrcDate);
      aHasher.Add(CancellerGuid);
    }

    /// <summary>Для показа в таблице</summary>
    public string VRecType { get { return EvRecType == EnEfsTdRecType.Cancel ? "отмена" : ""; } }
    /// <summary>Для показа в таблице</summary>
    public DateTime? VDate { get { return EvDate; } }
    /// <summary>Для показа в таблице</summary>
    public string VKind { get { return EfsDicts.GetSzvTdEventKindName(Kind, true); } }
    /// <summary>Для показа в таблице</summary>
    public string VDivision { get { return Stuff.Combine(Details, ". ", Post, Division); } }
    /// <summary>Для показа в таблице</summary>
    public string VFuncCode { get { return Stuff.Combine(FuncCode, "; ", FuncCodeGpc); } }

    /// <summary>Для показа в таблице</summary>
    public string VDismReason
    {
      // Builds a short dismissal text as prefix, code and reason. Example: DismBType WorkCodex,
      // DismReasonCode empty, DismBSect "81", DismBPara "3", DismReason null gives prefix "ТК" and
      // built code "п3с81", which Combine joins with a space.
      get
      {
        // Starts as null, and stays null for any DismBType other than WorkCodex and Other, so no
        // prefix is added in that case.
        var strref = default(string);
        // For Other, a basis name longer than six characters becomes its first six plus "…"; a
        // name of six or fewer characters is kept whole.
        switch (DismBType)
        { case EnWjDismBaseType.WorkCodex: { strref = "ТК"; } break; case EnWjDismBaseType.Other: { if (Stuff.XLength(DismBasisName) > 6) strref = Stuff.Left(DismBasisName, 6) + "…"; else strref = DismBasisName; } break; }
        // Prefers the stored code; otherwise builds one with aNoTkSuffix true, because the "ТК"
        // prefix already names the labour code and "тк" would repeat it.
        strref = Stuff.Combine(strref, " ", Stuff.NotNullOrEmpty(DismReasonCode) ? DismReasonCode : BuildDismReasonCode(true), DismReason);
        // If the combined result is exactly the bare "ТК" prefix, with no code or reason after it,
        // null is returned so that a lone label is not shown.
        if (strref == "ТК")
          strref = null;
        return strref;
      }
    }
    /// <summary>Для показа в таблице</summary>
    public string VBasis
    {
      // Each block is built as name, ", ", then series and number joined by a space, then the
      // issue date. A null Nullable<DateTime> gives an empty string from ToString; a set date uses
      // the current culture's default date-and-time format, time included.
      get
      {
        var bd = Stuff.Combine(Bd1_Name,
          ", ", Stuff.Combine(Bd1_Series, " ", Bd1_Number),
          Bd1_IssueDate.ToString());
        var basis2 = Stuff.Combine(Bd2_Name,
          ", ", Stuff.Combine(Bd2_Series, " ", Bd2_Number),
          Bd2_IssueDate.ToString());
        // The two blocks are joined by "; ", so the second block's text follows the first.
        return Stuff.Combine(bd, "; ", basis2);
      }
    }

    /// <summary>Для отмены старого формата</summary>
    public string BuildDismReasonCode(bool aNoTkSuffix = false)
    {
      // Concatenates the non-empty parts with prefixes "а", "пп", "п", "ч", "с" from smallest unit
      // to largest. Example: DismBSect "81", DismBPart "1", DismBPara "5", DismBType WorkCodex and
      // aNoTkSuffix false give "п5ч1с81тк"; with aNoTkSuffix true the result is "п5ч1с81". If
      // every part is empty and the type is not WorkCodex, the result is "".
      return (Stuff.NotNullOrEmpty(DismBMiniPara) ? "а" + DismBMiniPara : "") +
      (Stuff.NotNullOrEmpty(DismBSubPara) ? "пп" + DismBSubPara : "") +
      (Stuff.NotNullOrEmpty(DismBPara) ? "п" + DismBPara : "") +
      (Stuff.NotNullOrEmpty(DismBPart) ? "ч" + DismBPart : "") +
      (Stuff.NotNullOrEmpty(DismBSect) ? "с" + DismBSect : "") +
      (!aNoTkSuffix && DismBType == EnWjDismBaseType.WorkCodex ? "тк" : "");
    }

    /// <summary>Возвращает true если данные в блоке Bd1 пусты</summary>
    public bool Bd1_IsEmpty()
    {
      // Returns false as soon as any of the four fields holds a value; the issue date goes through
      // the same helper with its nullable-date argument.
      if (Stuff.NotNullOrEmpty(Bd1_Name)) return false;
      if (Stuff.NotNullOrEmpty(Bd1_Series)) return false;
      if (Stuff.NotNullOrEmpty(Bd1_Number)) return false;
      if (Stuff.NotNullOrEmpty(Bd1_IssueDate)) return false;
      return true;
    }

    /// <summary>Возвращает true если данные в блоке Bd2 пусты</summary>
    public bool Bd2_IsEmpty()
    {
      // Same check as Bd1_IsEmpty, applied to the second block's four fields.
      if (Stuff.NotNullOrEmpty(Bd2_Name)) return false;
      if (Stuff.NotNullOrEmpty(Bd2_Series)) return false;
      if (Stuff.NotNullOrEmpty(Bd2_Number)) return false;
      if (Stuff.NotNullOrEmpty(Bd2_IssueDate)) return false;
      return true;
    }

    /// <summary>Возвращает ссылку на родительскую запись + null если такой нет</summary>
    public RootRec GetParentRootRec()
    {
      // The root record is the grandparent, not the parent; null is returned when either level is
      // missing.
      if (Parent == null)
        return null;
      if (Parent.Parent == null)
        return null;
      // The as cast also gives null when the grandparent exists but is not a RootRec.
      return Parent.Parent as RootRec;
    }
  } // TdEventRec
}
