/*
 * Keeps one editable block of role permissions as a CSLA business object whose data portal calls
 * go to the factory class named in the ObjectFactory attribute. The block holds two child lists,
 * nested multi-blocks and directly assigned objects, along with registered scalar and text
 * properties. BlockType decides both the short type label and how RefreshDisplayText fills the
 * TaxPayer, Branch and ReportStream display strings. For branch and report stream blocks, that
 * method passes this block's Id and the ObjectId values from PermObjects to lookup lists, then
 * sums up what comes back. The method must run after PermObjects holds the objects to be shown,
 * because the labels come only from that list.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Security.BranchOffice.Criteria;
using DrasaVex.Domain.Security.BranchOffice.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Criteria;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Domain.Security.ReportStream.Criteria;
using DrasaVex.Domain.Security.ReportStream.Info;
using DrasaVex.Domain.Security.TaxPayer.Info;
using System.Linq;

namespace DrasaVex.Domain.Security.PermBlock.Edit
{
	/// <summary>
	/// Редактируемый объект прав. Блок прав, состоит из множества "под-блоков" и прямых назначений
	/// </summary>
    [Serializable]
	[global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermBlock.Edit.PermBlockEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class PermBlockEdit
		: BusinessBase<PermBlockEdit>
	{
		#region Свойства

		#region Id

		/// <summary>
		/// Together with the ObjectId values in PermObjects, this Id goes into the criteria for the
		/// branch and report stream lookups in RefreshDisplayText.
		/// </summary>
		public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);

		public System.Guid Id
		{
			get { return GetProperty(IdProperty); }
			set { SetProperty(IdProperty, value); }
		}

		#endregion

		#region RoleId

		public static readonly PropertyInfo<System.Guid> RoleIdProperty = RegisterProperty<System.Guid>(c => c.RoleId);

		public System.Guid RoleId
		{
			get { return GetProperty(RoleIdProperty); }
			set { SetProperty(RoleIdProperty, value); }
		}

		#endregion

		#region RoleName

		public static readonly PropertyInfo<string> RoleNameProperty = RegisterProperty<string>(c => c.RoleName);

		public string RoleName
		{
			get { return GetProperty(RoleNameProperty); }
			set { SetProperty(RoleNameProperty, value); }
		}

		#endregion

		#region BlockType

		/// <summary>
		/// The single switch value for this class: TaxPayer, Branch and ReportStream are rewritten
		/// by RefreshDisplayText only for UserRoot, TaxPayerBlock, BranchBlock and
		/// ReportStreamBlock, and TypeName returns a label only for those four plus GlobalRoot.
		/// </summary>
		public static readonly PropertyInfo<PermissionBlockType> BlockTypeProperty = RegisterProperty<PermissionBlockType>(c => c.BlockType);

		public PermissionBlockType BlockType
		{
			get { return GetProperty(BlockTypeProperty); }
			set { SetProperty(BlockTypeProperty, value); }
		}

		#endregion

		#region AreaType

		public static readonly PropertyInfo<PermissionBlockAreaType> AreaTypeProperty = RegisterProperty<PermissionBlockAreaType>(c => c.AreaType);

		public PermissionBlockAreaType AreaType
		{
			get { return GetProperty(AreaTypeProperty); }
			set { SetProperty(AreaTypeProperty, value); }
		}

		#endregion

		#region OrderNum

		public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c => c.OrderNum);

		public int OrderNum
		{
			get { return GetProperty(OrderNumProperty); }
			set { SetProperty(OrderNumProperty, value); }
		}

		#endregion

		#region M1

		public static readonly PropertyInfo<int> M1Property = RegisterProperty<int>(c => c.M1);

		public int M1
		{
			get { return GetProperty(M1Property); }
			set { SetProperty(M1Property, value); }
		}

		#endregion

		#region V1

		public static readonly PropertyInfo<int> V1Property = RegisterProperty<int>(c => c.V1);

		public int V1
		{
			get { return GetProperty(V1Property); }
			set { SetProperty(V1Property, value); }
		}

		#endregion

		#region M2

		public static readonly PropertyInfo<int> M2Property = RegisterProperty<int>(c => c.M2);

		public int M2
		{
			get { return GetProperty(M2Property); }
			set { SetProperty(M2Property, value); }
		}

		#endregion

		#region V2

		public static readonly PropertyInfo<int> V2Property = RegisterProperty<int>(c => c.V2);

		public int V2
		{
			get { return GetProperty(V2Property); }
			set { SetProperty(V2Property, value); }
		}

		#endregion

		#region M3

		public static readonly PropertyInfo<int> M3Property = RegisterProperty<int>(c => c.M3);

		public int M3
		{
			get { return GetProperty(M3Property); }
			set { SetProperty(M3Property, value); }
		}

		#endregion

		#region V3

		public static readonly PropertyInfo<int> V3Property = RegisterProperty<int>(c => c.V3);

		public int V3
		{
			get { return GetProperty(V3Property); }
			set { SetProperty(V3Property, value); }
		}

		#endregion

		#region M4

		public static readonly PropertyInfo<int> M4Property = RegisterProperty<int>(c => c.M4);

		public int M4
		{
			get { return GetProperty(M4Property); }
			set { SetProperty(M4Property, value); }
		}

		#endregion

		#region V4

		public static readonly PropertyInfo<int> V4Property = RegisterProperty<int>(c => c.V4);

		public int V4
		{
			get { return GetProperty(V4Property); }
			set { SetProperty(V4Property, value); }
		}

		#endregion

		#region M5

		public static readonly PropertyInfo<int> M5Property = RegisterProperty<int>(c => c.M5);

		public int M5
		{
			get { return GetProperty(M5Property); }
			set { SetProperty(M5Property, value); }
		}

		#endregion

		#region V5

		public static readonly PropertyInfo<int> V5Property = RegisterProperty<int>(c => c.V5);

		public int V5
		{
			get { return GetProperty(V5Property); }
			set { SetProperty(V5Property, value); }
		}

		#endregion

        #region MultiBlocks

        /// <summary>
        /// The constructor fills this with an empty list, so a block built through it never starts
        /// with a null collection.
        /// </summary>
        public static readonly PropertyInfo<PermMultiBlockEditList> MultiBlocksProperty = RegisterProperty<PermMultiBlockEditList>(c => c.MultiBlocks);

        public PermMultiBlockEditList MultiBlocks
        {
            get { return GetProperty(MultiBlocksProperty); }
            set { SetProperty(MultiBlocksProperty, value); }
        }

        #endregion

        #region PermObjects

        /// <summary>
        /// The size of this list and the ObjectId of each entry decide what RefreshDisplayText
        /// writes: more than one entry gives a count, exactly one gives a resolved name, and none
        /// leaves the text alone.
        /// </summary>
        public static readonly PropertyInfo<PermObjectEditList> PermObjectsProperty = RegisterProperty<PermObjectEditList>(c => c.PermObjects);

        public PermObjectEditList PermObjects
        {
            get { return GetProperty(PermObjectsProperty); }
            set { SetProperty(PermObjectsProperty, value); }
        }

        #endregion

        #region TypeName
        /// <summary>
        /// Тип
        /// </summary>
        public static readonly PropertyInfo<string> TypeNameProperty = RegisterProperty<string>(c => c.TypeName, "Тип");
        /// <summary>
        /// Тип
        /// </summary>
        public string TypeName
        {
            // The getter computes the label from BlockType on every read and never reads the
            // stored property value; there is no setter, and any BlockType outside the five
            // checked gives an empty string.
            get
            {
                if (BlockType == PermissionBlockType.GlobalRoot)
                    return "Баз.";
                if (BlockType == PermissionBlockType.UserRoot)
                    return "Польз.";
                if (BlockType == PermissionBlockType.TaxPayerBlock)
                    return "НП";
                if (BlockType == PermissionBlockType.BranchBlock)
                    return "ОП";
                if (BlockType == PermissionBlockType.ReportStreamBlock)
                    return "КО";
                return string.Empty;
            }
        }
        #endregion

        #region TaxPayer
        /// <summary>
        /// Налогоплательщик
        /// </summary>
        public static readonly PropertyInfo<string> TaxPayerProperty = RegisterProperty<string>(c => c.TaxPayer);
        /// <summary>
        /// Налогоплательщик
        /// </summary>
        public string TaxPayer
        {
            // Holds display text that RefreshDisplayText overwrites. Depending on BlockType it
            // receives a fixed label, a count, a taxpayer name, or the owner or head name of
            // report streams.
            get { return GetProperty(TaxPayerProperty); }
            set { SetProperty(TaxPayerProperty, value); }
        }
        #endregion

        #region Branch
        /// <summary>
        /// Обособленное подразделение
        /// </summary>
        public static readonly PropertyInfo<string> BranchProperty = RegisterProperty<string>(c => c.Branch);
        /// <summary>
        /// Обособленное подразделение
        /// </summary>
        public string Branch
        {
            // Written by RefreshDisplayText for branch and report stream blocks; a report stream
            // block can clear it to an empty string.
            get { return GetProperty(BranchProperty); }
            set { SetProperty(BranchProperty, value); }
        }
        #endregion

        #region ReportStream
        /// <summary>
        /// Контур отчетности
        /// </summary>
        public static readonly PropertyInfo<string> ReportStreamProperty = RegisterProperty<string>(c => c.ReportStream);
        /// <summary>
        /// Контур отчетности
        /// </summary>
        public string ReportStream
        {
            // Written by RefreshDisplayText only for report stream blocks, as either the stream
            // count or the single stream's name.
            get { return GetProperty(ReportStreamProperty); }
            set { SetProperty(ReportStreamProperty, value); }
        }
        #endregion

        #region GlobalPermissions
        /// <summary>
        /// Общие права
        /// </summary>
        public static readonly PropertyInfo<string> GlobalPermissionsProperty = RegisterProperty<string>(c => c.GlobalPermissions);
        /// <summary>
        /// Общие права
        /// </summary>
        public string GlobalPermissions
        {
            get { return GetProperty(GlobalPermissionsProperty); }
            set { SetProperty(GlobalPermissionsProperty, value); }
        }
        #endregion

        #region TaxPayerPermissions
        /// <summary>
        /// Права НП
        /// </summary>
        public static readonly PropertyInfo<string> TaxPayerPermissionsProperty = RegisterProperty<string>(c => c.TaxPayerPermissions);
        /// <summary>
        /// Права НП
        /// </summary>
        public string TaxPayerPermissions
        {
            get { return GetProperty(TaxPayerPermissionsProperty); }
            set { SetProperty(TaxPayerPermissionsProperty, value); }
        }
        #endregion

        #region BranchPermissions
        /// <summary>
        /// Права ОП
        /// </summary>
        public static readonly PropertyInfo<string> BranchPermissionsProperty = RegisterProperty<string>(c => c.BranchPermissions);
        /// <summary>
        /// Права ОП
        /// </summary>
        public string BranchPermissions
        {
            get { return GetProperty(BranchPermissionsProperty); }
            set { SetProperty(BranchPermissionsProperty, value); }
        }
        #endregion

        #region ReportStreamPermissions
        /// <summary>
        /// Права КО
        /// </summary>
        public static readonly PropertyInfo<string> ReportStreamPermissionsProperty = RegisterProperty<string>(c => c.ReportStreamPermissions);
        /// <summary>
        /// Права КО
        /// </summary>
        public string ReportStreamPermissions
        {
            get { return GetProperty(ReportStreamPermissionsProperty); }
            set { SetProperty(ReportStreamPermissionsProperty, value); }
        }
        #endregion

        #region DocPermissions
        /// <summary>
        /// Права На формы
        /// </summary>
        public static readonly PropertyInfo<string> DocPermissionsProperty = RegisterProperty<string>(c => c.DocPermissions);
        /// <summary>
        /// Права На формы
        /// </summary>
        public string DocPermissions
        {
            get { return GetProperty(DocPermissionsProperty); }
            set { SetProperty(DocPermissionsProperty, value); }
        }
        #endregion
		#endregion

        #region Конструкторы

        /// <summary>
        /// Both child lists are created here so that RefreshDisplayText can read PermObjects.Count
        /// and call Select without a null check.
        /// </summary>
        public PermBlockEdit()
        {
            MultiBlocks = new PermMultiBlockEditList();
            PermObjects = new PermObjectEditList();
        }

        #endregion

		#region Фабричные методы

		/// <summary>
		/// CreateChild builds the object as a child for a parent collection. The root creation
		/// below goes through DataPortal.Create instead, so the two are not interchangeable.
		/// </summary>
		public static PermBlockEdit NewChild()
		{
            return Csla.DataPortal.CreateChild<PermBlockEdit>();
		}

		public static PermBlockEdit New()
		{
			return Csla.DataPortal.Create<PermBlockEdit>();
		}

		/// <summary>
		/// Получить базовый блок прав
		/// </summary>
		public static PermBlockEdit GetBasePermBlock()
		{
			// The fetch sends a FetchBaseCriteria with no arguments. The factory from the
			// ObjectFactory attribute decides which block counts as the base one.
			return Csla.DataPortal.Fetch<PermBlockEdit>(new FetchBaseCriteria());
		}
		#endregion

        /// <summary>
        /// Обновить отображаемые строковые значения (по полям блоков)
        /// </summary>
        public void RefreshDisplayText()
        {
            // Inside this block the setters skip CSLA's authorization and rule checks, so the
            // display strings can be written even where those checks would refuse a normal set.
            using (BypassPropertyChecks)
            {
                // BlockType has one value at a time, so at most one of the following if branches
                // runs. A GlobalRoot block falls through all of them and its text stays as it was.
                if (BlockType == PermissionBlockType.UserRoot)
                    TaxPayer = "Права роли";

                if (BlockType == PermissionBlockType.TaxPayerBlock)
                {
                    // Example: 3 objects give "Количество: 3". With 0 objects TaxPayer is left as
                    // it was. With exactly 1 object, its ObjectId is resolved through
                    // TaxPayerInfo, and a null result also leaves the old value.
                    if (PermObjects.Count > 1)
                        TaxPayer = "Количество: " + PermObjects.Count;
                    else if (PermObjects.Count == 1)
                    {
                        var taxPayer = TaxPayerInfo.GetById(PermObjects.First().ObjectId);
                        if (taxPayer != null)
                            TaxPayer = taxPayer.ComplexName;
                    }
                }

                if (BlockType == PermissionBlockType.BranchBlock)
                {
                    // The name is fully qualified because the ReportStream criteria namespace,
                    // which is also imported, declares a ByPermBlockCriteria type too, so the bare
                    // name would be ambiguous.
                    var byPermBlockCrit = new BranchOffice.Criteria.ByPermBlockCriteria(
                        Id,
                        PermObjects.Select(po => po.ObjectId).ToList());

                    var bago = BranchOfficeInfoList.GetBranchByPermBlock(byPermBlockCrit);

                    // The count comes from the branches the lookup returns, not from
                    // PermObjects.Count, so the two numbers can differ. An empty result leaves
                    // Branch unchanged.
                    if (bago.Count > 1)
                        Branch = "Количество: " + bago.Count;
                    else if (bago.Count == 1)
                        Branch = bago.First().ComplexName;

                    // Distinct head names decide TaxPayer. Two branches under the same head set
                    // TaxPayer to that head's name, and branches under two heads give "Количество:
                    // 2". No branches means TaxPayer is not touched.
                    var headcomplexNames = bago.Select(b => b.HeadComplexName).Distinct().ToList();

                    if (headcomplexNames.Count > 1)
                        TaxPayer = "Количество: " + headcomplexNames.Count;
                    else if (headcomplexNames.Count == 1)
                        TaxPayer = headcomplexNames.First();
                }

                if (BlockType == PermissionBlockType.ReportStreamBlock)
                {
                    // Qualified for the same reason as the branch criteria above, since both
                    // ByPermBlockCriteria types are in scope.
                    var bPBlockCrit = new Security.ReportStream.Criteria.ByPermBlockCriteria(
                        Id,
                        PermObjects.Select(po => po.ObjectId).ToList());

                    var streamInfos = ReportStreamInfoList.GetByPermBlock(bPBlockCrit);

                    if (streamInfos.Count > 1)
                        ReportStream = "Количество: " + streamInfos.Count;
                    else if (streamInfos.Count == 1)
                        ReportStream = streamInfos.First().Name;

                    // OwnerName values are de-duplicated as they are. The head list keeps only
                    // HeadOwnerName values that differ from string.Empty, and it is used below to
                    // tell whether the single owner has a head.
                    var taxPayerList = streamInfos.Select(s => s.OwnerName).Distinct().ToList();
                    var taxBranchList = streamInfos.Where(s => s.HeadOwnerName != string.Empty).Select(s => s.HeadOwnerName).Distinct().ToList();

                    // With streams from several owners, Branch is cleared and TaxPayer gets a
                    // fixed marker. ReportStream still keeps the count set above.
                    if (taxPayerList.Count > 1)
                    {
                        Branch = string.Empty;
                        TaxPayer = "(несколько)";
                    }
                    else if (taxPayerList.Count == 1)
                    {
                        // Trace for a single owner X: if any stream has head H, then TaxPayer = H
                        // and Branch = X. Without a head, TaxPayer = X and Branch is empty. If no
                        // streams come back, both lists are empty, and TaxPayer and Branch keep
                        // their earlier values.
                        TaxPayer = taxBranchList.Any()
                                ? taxBranchList.First()
                                : taxPayerList.First();

                        Branch = taxBranchList.Any()
                               ? taxPayerList.First()
                               : string.Empty;
                    }
                }
            }
        }
	}
}
