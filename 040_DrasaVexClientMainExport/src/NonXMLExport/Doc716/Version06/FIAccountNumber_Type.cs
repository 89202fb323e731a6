using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc716;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    public class FIAccountNumber_Type : TextOnlyStringerIndexed
    {
        private const string cUndocumentedAccount = "undocumentedaccount";
        private const string cClosedAccount = "closedaccount";
        private const string cDormantAccount = "dormantaccount";
        private const string cClosedAccountEnforced = "closedaccountenforced";
        private const string cJointAccount = "jointaccount";
        private const string cUnreportedAccount = "unreportedaccount";

        private xmlString _acctnumbertype;
        private xmlBoolean _unreportedAccount;
        private xmlBoolean _undocumentedaccount;
        private xmlBoolean _closedaccount;
        private xmlBoolean _dormantaccount;
        private xmlDate _dateopen;
        private xmlString _acctnumberclass;
        private xmlBoolean _closedAccountEnforced;
        private xmlBoolean _jointAccount;
        private xmlString _acctContractType;
        #region Свойства
        /// <summary>
        /// Тип номера счета.
        /// </summary>
        public xmlString AcctNumberType => _acctnumbertype;
        /// <summary>
        /// Признак счета, не подлежащего отчетности.
        /// </summary>
        public xmlBoolean UnreportedAccount => _unreportedAccount;
        /// <summary>
        /// Признак недокументированного счета.
        /// </summary>
        public xmlBoolean UndocumentedAccount => _undocumentedaccount;
        /// <summary>
        /// Юрисдикция вправе указать, что статус аккаунта закрыт в течение отчетного
        /// периода. Когда это показатель не установлен, предполагается, что аккаунт не закрыт.
        /// </summary>
        public xmlBoolean ClosedAccount => _closedaccount;
        /// <summary>
        /// Юрисдикция вправе указать, что статус аккаунта бездействующий в течение отчётного
        /// периода. Когда данный показатель не установлен, предполагается, что аккаунт не бездействующий.
        /// </summary>
        public xmlBoolean DormantAccount => _dormantaccount;
        /// <summary>
        /// Дата открытия счета.
        /// </summary>
        public xmlDate DateOpen => _dateopen;
        /// <summary>
        /// Класс номера счета.
        /// </summary>
        public xmlString AcctNumberClass => _acctnumberclass;
        /// <summary>
        /// Юрисдикция вправе указать, что счет закрыт финансовой
        /// организацией по собственной инициативе (принудительно).
        /// </summary>
        public xmlBoolean ClosedAccountEnforced => _closedAccountEnforced;
        /// <summary>
        /// Юрисдикция вправе указать, что счет является "объединенным" (совместным).
        /// </summary>
        public xmlBoolean JointAccount => _jointAccount;

        /// <summary>
        /// Тип договора, к которому относится номер счета (например, номер страхового договора).
        /// </summary>
        public xmlString AcctContractType => _acctContractType;

        #endregion Свойства



        #region Методы
        /// <summary>
        /// Начальная инициализация xml-тегов
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("AcctNumberType", AcctNumberType, false);
            AddAttrib("UnreportedAccount", UnreportedAccount, false);
            AddAttrib("UndocumentedAccount", UndocumentedAccount, false);
            AddAttrib("ClosedAccount", ClosedAccount, false);
            AddAttrib("ClosedAccountEnforced", ClosedAccountEnforced, false);
            AddAttrib("DormantAccount", DormantAccount, false);
            AddAttrib("JointAccount", JointAccount, false);
            // Only DateOpen and AcctNumberClass are passed true in the third argument of
            // AddAttrib, unlike every other attribute here.
            AddAttrib("DateOpen", DateOpen, true);
            AddAttrib("AcctNumberClass", AcctNumberClass, true);
            AddAttrib("AcctContractType", AcctContractType, false);
        }

        /// <summary>
        /// Инициализация данных из источника exportData
        /// </summary>
        /// <param name="exportData"></param>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The AcctNumberType attribute is set only for a non-empty value. Otherwise the field
            // stays unset.
            var acc = ((ExportData716)exportData).getAccountNumber(index);
            if (!string.IsNullOrEmpty(acc.AcctNumberType))
            {
                xmlString.strProp(ref _acctnumbertype, acc.AcctNumberType);
            }
            // accState is lower-cased before matching, so "ClosedAccount" and "closedaccount" are
            // treated the same. Unmatched states set no flag. A null accState would throw here.
            switch (acc.accState.ToLower())
            {
                // Only one status flag can come from accState, so an account is never marked both
                // closed and dormant through this switch.
                case cUndocumentedAccount:
                    xmlBoolean.boolProp(ref _undocumentedaccount, true);
                    break;
                case cClosedAccount:
                    xmlBoolean.boolProp(ref _closedaccount, true);
                    break;
                case cDormantAccount:
                    xmlBoolean.boolProp(ref _dormantaccount, true);
                    break;
                case cUnreportedAccount:
                    xmlBoolean.boolProp(ref _unreportedAccount, true);
                    break;
            }

            bool bValue;//закрыт ли счет финансовой организацией инициативно (принудительно)
            // ClosedAccountEnforced is considered only for an account flagged closed. Its source
            // text must parse with bool.TryParse ("true" or "false", case-insensitive), and any
            // other text leaves the attribute unset.
            if (_closedaccount!=null)
            {
                if (_closedaccount.boolValue&&bool.TryParse(acc.ClosedAccountEnforced, out bValue))
                {
                    xmlBoolean.boolProp(ref _closedAccountEnforced, bValue);
                }
            }
            // JointAccount is set only when true. A false source leaves the attribute absent
            // rather than writing false.
            if (acc.JointAccount)//объединенный счет
            {
                xmlBoolean.boolProp(ref _jointAccount, true);
            }
            // These three fields are filled unconditionally, unlike the flags above.
            xmlDate.dateProp(ref _dateopen, acc.DateOpen);
            xmlString.strProp(ref _acctnumberclass, acc.AcctNumberClass);
            xmlString.strProp(ref _acctContractType, acc.AcctContractType);
            // The account number becomes the element's text content, while everything above
            // becomes attributes.
            text = acc.AccountNumber;
        }
        #endregion Методы
    }
}
