using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.Caching;
using DrasaVex.Domain.Security.Context.B2NEntity.Info;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Info;
using DrasaVex.Domain.Security.PermMultiBlock.Info;

namespace DrasaVex.Domain.Security.Context
{
    /// <summary>
    /// Контроллер прав безопасности.
    /// </summary>
    [Serializable]
    public class SecController
    {
        #region Переменные

        /// <summary> Контекст безопасности. </summary>
        private readonly ISecurityContext _sc;
        /// <summary> Кэш генеалогии. </summary>
        private static MemoryCache _cache;
        #endregion

        #region Конструкторы

        /// <summary> Конструктор. </summary>
        /// <param name="sc"> Контекст безопасности. </param>
        public SecController(ISecurityContext sc)
        {
            _sc = sc;
        }

        static SecController()
        {
            // A single cache shared by all instances, capped at 100 MB or 10% of physical memory,
            // with limits checked once a minute.
            _cache = new MemoryCache("SecurityCache",
                new NameValueCollection()
                {
                    {"CacheMemoryLimitMegabytes", "100"},
                    {"PhysicalMemoryLimitPercentage", "10"},
                    {"PollingInterval", "00:01:00"}
                });
        }
        #endregion

        /// <summary> Права для всех объектов. </summary>
        public bool IsGrantForGlobal(GlobalPermissions perms)
        {
            // The None type with an empty id skips the lineage lookup and uses only global
            // permissions.
            return CheckIsGrantedForObj((int) perms, B2NEntityType.None, Guid.Empty);
        }

        /// <summary> Права для плательщика. </summary>
        public bool IsGrantForTaxPayer(int perms, Guid id)
        {
            return CheckIsGrantedForObj(perms, B2NEntityType.TaxPayer, id);
        }

        /// <summary> Права для репортирующего объекта. </summary>
        public bool IsGrantForReportStream(ReportStreamPermissions perms, Guid id)
        {
            return CheckIsGrantedForObj((int)perms, B2NEntityType.ReportStream, id);
        }

        /// <summary> Права для документа. </summary>
        public bool IsGrantForDoc(DocPermissions perms, Guid id)
        {
            return CheckIsGrantedForObj((int)perms, B2NEntityType.Document, id);
        }

        /// <summary> Если объект нулевой, то проверка идёт на права только для корневых объектов. 
        /// Иначе учитывается генеалогия объекта. </summary>
        /// <param name="perms"> Битовое поле прав доступа на выполнение операций. </param>
        /// <param name="objType"> Тип объекта для проверки. </param>
        /// <param name="objId"> Id объекта для проверки. </param>
        private bool CheckIsGrantedForObj(int perms, B2NEntityType objType, Guid objId)
        {
            // если включен режим "безопасность выключена" или пользователь является администратором.
            if (!_sc.IsSecurityOn || _sc.IsAdmin)
            {
                // Security turned off or an admin user grants every right, and no lineage or role
                // data is read.
                return true;
            }
            
            B2NEntityInfo genInfo = null;
            if (objType != B2NEntityType.None)
            {
                genInfo = GetObjectGenealogy(objType, objId);
            }
            // Each object type also demands its own Access bit. Example: asking for 4 on a
            // document where Access is 1 requires both bits, so 5.
            int permsResult = perms;
            
            int permissions = 0;
            switch (objType)
            {
                case B2NEntityType.None:
                    permissions = CalcPermissions(PermissionItemType.Global, Guid.Empty, Guid.Empty, Guid.Empty);
                    break;
                case B2NEntityType.TaxPayer:
                    permsResult |= (int)TaxPayerPermissions.Access;
                    // A null lineage leaves permissions at 0, so any check with a non-zero request
                    // fails.
                    if (genInfo != null)
                    {
                        permissions = CalcPermissions(genInfo.IsBranch ? PermissionItemType.Branch : PermissionItemType.TaxPayer,
                            genInfo.TaxPayerId, genInfo.BranchId, genInfo.ReportStreamId);
                    }
                    break;
                case B2NEntityType.ReportStream:
                    permsResult |= (int)ReportStreamPermissions.Access; 
                    if (genInfo != null)
                    {
                        permissions = CalcPermissions(PermissionItemType.ReportStream, genInfo.TaxPayerId, genInfo.BranchId, genInfo.ReportStreamId);
                    }
                    break;
                case B2NEntityType.Document:
                    permsResult |= (int)DocPermissions.Access; 
                    if (genInfo != null)
                    {
                        permissions = CalcPermissionsForDoc(genInfo.TaxPayerId, genInfo.BranchId, genInfo.ReportStreamId, genInfo.DocTypeId);
                    }
                    break;
            }
            
            // Every requested bit must be present; one missing bit means denial.
            return (permissions & permsResult) == permsResult;
        }

        /// <summary> Получить генеалогию объекта. </summary>
        /// <param name="objType"> Тип объекта. </param>
        /// <param name="objId"> Id объекта. </param>
        private static B2NEntityInfo GetObjectGenealogy(B2NEntityType objType, Guid objId)
        {
            // The key is the id alone, without the type, so two types sharing an id would share
            // one entry.
            string key = objId.ToString();
            B2NEntityInfo ent = _cache.Get(key) as B2NEntityInfo;
            if (ent != null)
                return ent;
            
            ent = B2NEntityInfo.GetGenealogy(objType, objId);

            // A five-second absolute expiry bounds how long stale lineage can affect permission
            // checks.
            var policy = new CacheItemPolicy
            {
                AbsoluteExpiration = DateTime.Now.AddMilliseconds(5000)
            };
            // Add does not replace an entry another thread stored first; this call still returns
            // its own fetched value.
            _cache.Add(key, ent, policy);
            return ent;
        }

        /// <summary> Рассчитать права по генеалогии объекта и ролям пользователя. </summary>
        /// <param name="permItemType"> Условный объект, для которого производятся расчеты. </param>
        /// <param name="taxPayerId"> Id плательщика. </param>
        /// <param name="branchId"> Id обособленного подразделения. </param>
        /// <param name="reportStreamId"> Id отчетного потока. </param>
        private int CalcPermissions(PermissionItemType permItemType, Guid taxPayerId, Guid branchId, Guid reportStreamId)
        {
            // With no base set, everything is denied, even rights that roles would grant.
            if (_sc.BasePb == null)
            {
                return 0;
            }

            // Roles are applied in UserRoles order over the base value, so a later role's mask
            // overrides an earlier one.
            int perms = _sc.BasePb.GetValue(permItemType);
            foreach (Guid roleId in _sc.User.UserRoles)
            {
                RoleInfo role = null;
                // Role ids missing from the loaded role set are ignored.
                if (_sc.Roles.TryGetValue(roleId, out role))
                {
                    CalcRolePermissions(role, ref perms, permItemType, taxPayerId, branchId, reportStreamId);
                }
            }

            return perms;
        }

        /// <summary> Рассчитать права по правилам безопасности в роли. </summary>
        /// <param name="role"> Роль. </param>
        /// <param name="perms"> Результат расчета прав. </param>
        /// <param name="permItemType"> Условный объект, для которого производятся расчеты. </param>
        /// <param name="taxPayerId"> Id плательщика. </param>
        /// <param name="branchId"> Id обособленного подразделения. </param>
        /// <param name="reportStreamId"> Id отчетного потока. </param>
        private void CalcRolePermissions(RoleInfo role, ref int perms, PermissionItemType permItemType, Guid taxPayerId,
            Guid branchId, Guid reportStreamId)
        {
            if (role == null)
            {
                return;
            }

            // Blocks go from broad to narrow, root, taxpayer, branch, report stream, so the
            // narrowest level's masked bits win.
            switch (permItemType)
            {
                case PermissionItemType.Global:
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.UserRoot, Guid.Empty, permItemType);
                    break;
                case PermissionItemType.TaxPayer:
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.UserRoot, Guid.Empty, permItemType);
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.TaxPayerBlock, taxPayerId, permItemType);
                    break;
                case PermissionItemType.Branch:
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.UserRoot, Guid.Empty, permItemType);
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.TaxPayerBlock, taxPayerId, permItemType);
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.BranchBlock, branchId, permItemType);
                    break;
                case PermissionItemType.ReportStream:
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.UserRoot, Guid.Empty, permItemType);
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.TaxPayerBlock, taxPayerId, permItemType);
                    // A report stream with no branch skips the branch block rather than looking up
                    // the empty id.
                    if (branchId != Guid.Empty)
                    {
                        CalcBlockListPermissions(role, ref perms, PermissionBlockType.BranchBlock, branchId, permItemType);
                    }
                    CalcBlockListPermissions(role, ref perms, PermissionBlockType.ReportStreamBlock, reportStreamId, permItemType);
                    break;
            }
        }

        /// <summary> Рассчитать права по правилу безопасности из роли. </summary>
        private void CalcBlockListPermissions(RoleInfo role, ref int perms,
            PermissionBlockType permBlockType, Guid objectId, PermissionItemType permItemType)
        {
            if (role.BlockDict == null)
            {
                return;
            }

            List<PermBlockInfo> list;
            // Only blocks stored under this exact type and id pair take part; other keys are never
            // read.
            if (role.BlockDict.TryGetValue(PermBlockInfo.GetKey(permBlockType, objectId), out list))
            {
                foreach (PermBlockInfo block in list)
                {
                    CalcBlockPermissions(block, permItemType, ref perms);
                }
            }
        }

        /// <summary> Рассчитать права по одному блоку безопасности объектов. </summary>
        /// <param name="block"> Блок безопасности объектов. </param>
        /// <param name="permItemType"> Условный объект, для которого производятся расчеты. </param>
        /// <param name="perms"> Результат расчета прав. </param>
        private void CalcBlockPermissions(PermBlockInfo block, PermissionItemType permItemType, ref int perms)
        {
            if (block == null)
            {
                return;
            }

            int mask = block.GetMask(permItemType);
            // A zero mask would leave perms unchanged, so it returns early.
            if (mask == 0)
            {
                // по этому объекту нет правил.
                return;
            }
            int val = block.GetValue(permItemType);
            // недостающие права дополняются из значения (val), но только биты значения маски применяются.
            perms = (perms & ~mask) | (val & mask);
        }

        /// <summary> Рассчитать права на документ по генеалогии объекта и ролям пользователя. </summary>
        /// <param name="taxPayerId"> Id налогоплательщика. </param>
        /// <param name="branchId"> Id обособленного подразделения. </param>
        /// <param name="reportStreamId"> Id отчетного потока. </param>
        /// <param name="docTypeId"> Id вида документа. </param>
        private int CalcPermissionsForDoc(Guid taxPayerId, Guid branchId, Guid reportStreamId, Guid docTypeId)
        {
            if (_sc.BasePb == null)
            {
                return 0;
            }
            // The base set for documents is picked by document type, not by item type.
            int perms = _sc.BasePb.GetValueForDoc(docTypeId);
            foreach (Guid roleId in _sc.User.UserRoles)
            {
                RoleInfo role = null;
                if (_sc.Roles.TryGetValue(roleId, out role))
                {
                    CalcRolePermissionsForDoc(role, ref perms, taxPayerId, branchId, reportStreamId, docTypeId);
                }
            }

            return perms;
        }

        /// <summary> Рассчитать права на документ по правилам безопасности в роли. </summary>
        /// <param name="role"> Роль. </param>
        /// <param name="perms"> Результат расчета прав. </param>
        /// <param name="taxPayerId"> Id налогоплательщика. </param>
        /// <param name="branchId"> Id обособленного подразделения. </param>
        /// <param name="reportStreamId"> Id отчетного потока. </param>
        /// <param name="docTypeId"> Id вида документа. </param>
        private static void CalcRolePermissionsForDoc(RoleInfo role, ref int perms, Guid taxPayerId,
            Guid branchId, Guid reportStreamId, Guid docTypeId)
        {
            if (role == null)
            {
                return;
            }

            // Same broad-to-narrow order as CalcRolePermissions, so narrower blocks override
            // broader ones.
            CalcBlockListPermissionsForDoc(role, ref perms, PermissionBlockType.UserRoot, Guid.Empty, docTypeId);
            CalcBlockListPermissionsForDoc(role, ref perms, PermissionBlockType.TaxPayerBlock, taxPayerId, docTypeId);
            if (branchId != Guid.Empty)
            {
                CalcBlockListPermissionsForDoc(role, ref perms, PermissionBlockType.BranchBlock, branchId, docTypeId);
            }
            CalcBlockListPermissionsForDoc(role, ref perms, PermissionBlockType.ReportStreamBlock, reportStreamId, docTypeId);
        }

        /// <summary> Рассчитать права на документ по правилу безопасности из роли. </summary>
        private static void CalcBlockListPermissionsForDoc(RoleInfo role, ref int perms,
            PermissionBlockType permBlockType, Guid objectId, Guid docTypeId)
        {
            if (role.BlockDict == null)
            {
                return;
            }

            List<PermBlockInfo> list;
            if (role.BlockDict.TryGetValue(PermBlockInfo.GetKey(permBlockType, objectId), out list))
            {
                foreach (PermBlockInfo block in list)
                {
                    CalcBlockPermissionsForDoc(block, ref perms, docTypeId);
                }
            }
        }

        /// <summary> Рассчитать права по одному блоку безопасности объектов. </summary>
        /// <param name="block"> Блок безопасности объектов. </param>
        /// <param name="perms"> Результат расчета прав. </param>
        /// <param name="docTypeId"> Id вида документа. </param>
        private static void CalcBlockPermissionsForDoc(PermBlockInfo block, ref int perms, Guid docTypeId)
        {
            if (block.MultiBlocks == null)
            {
                // по этому объекту нет правил.
                return;
            }
            // The cast throws if MultiBlocks is not a Collection of PermMultiBlockInfo. Every
            // matching entry is applied in order, so the last match wins on overlapping mask bits.
            foreach (PermMultiBlockInfo mi in (Collection<PermMultiBlockInfo>)block.MultiBlocks)
            {
                if (mi.IsDocMatch(docTypeId))
                {
                    CalcMultiBlockPermissions(mi, ref perms);
                }
            }
        }

        /// <summary> Рассчитать права по одному блоку кусков битовых данных для документа. </summary>
        /// <param name="block"> Блок кусков битовых данных для документа. </param>
        /// <param name="perms"> Результат расчета прав. </param>
        private static void CalcMultiBlockPermissions(PermMultiBlockInfo block, ref int perms)
        {
            // недостающие права дополняются из значения (val), но только биты значения маски применяются.
            perms = (perms & ~block.M) | (block.V & block.M);
        }

        /// <summary>
        /// Checks rights on a document type inside a report stream without a specific document.
        /// Both ids are required.
        /// </summary>
        public bool IsGrantForDocType(DocPermissions perms, Guid docTypeId, Guid reportStreamId)
        {
            // если включен режим "безопасность выключена" или пользователь является администратором.
            if (!_sc.IsSecurityOn || _sc.IsAdmin)
            {
                return true;
            }
            // если не указаны объекты, то возвращается false.
            if (docTypeId == Guid.Empty || reportStreamId == Guid.Empty)
            {
                return false;
            }
            // Uses the cached lineage and reads TaxPayerId without a null check.
            B2NEntityInfo genInfo = GetObjectGenealogy(B2NEntityType.ReportStream, reportStreamId);
            // An empty taxpayer id means no usable lineage, so access is denied.
            if (genInfo.TaxPayerId == Guid.Empty)
            {
                return false;
            }

            int permsResult = (int)perms;
            // если выполняется проверка на работу с документом, то должно задано право "Доступ в ИС".
            permsResult |= (int)DocPermissions.Access;
            int permissions = CalcPermissionsForDoc(genInfo.TaxPayerId, genInfo.BranchId, genInfo.ReportStreamId, docTypeId);

            return (permissions & permsResult) == permsResult;
        }
    }
}
