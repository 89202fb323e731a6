/*
 * Translates the reference-coded fields of a CRS account sheet between codes and display texts
 * through a dictionary container. InitCrs must run first, since it is the only place that sets
 * _dict, which GetRefValue, GetRefChoiceValues and ExistsRefValue all read. InitRef walks one
 * CrsSheetEdit and its citizenship, address, control-person and document lists. It passes each
 * field through GetRefValue with isKey true to get the key and with isKey false to get the text.
 * GetRefValue returns the input code whenever the container yields nothing, so unmatched codes
 * survive unchanged and their text fields receive the code itself.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Controller.Bindings;
using Unity;
using CommonServiceLocator;
using DrasaVex.Domain.CrsDocument.Edit;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Controller.Crs

{
    public class CrsOthers : ICrsOthers
    {
        /// <summary>
        /// The container used by every lookup. It stays null until InitCrs assigns it, so calling
        /// any other method first dereferences null.
        /// </summary>
        private IB2DictionaryContainer _dict;

        public CrsOthers()
        {
            
        }


        /// <summary>
        /// A supplied container is taken as is, and reportId is not checked against it. Otherwise
        /// the container registered in Unity is resolved through the service locator. If that
        /// container returns false from IsExistrRefReportId for this reportId, the
        /// B2DictionaryContainer.Instance singleton is used instead.
        /// </summary>
        public void InitCrs(string reportId, IB2DictionaryContainer dict = null)
        {
            if (dict != null)
            {
                _dict = dict;
                return;
            }
            else
            { 
                _dict = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DictionaryContainer>();
                if (!_dict.IsExistrRefReportId(reportId))
                    _dict = B2DictionaryContainer.Instance; 
            }
        }


        /// <summary>
        /// Normalises codes and fills texts in place. For the account's own fields each key line
        /// runs before its text line, so the text is looked up with the already-normalised code.
        /// For example, if AccType holds a code the container does not know, both AccType and
        /// AccTypeText end up equal to that code. Nested lists are skipped when null, and each list
        /// below keeps its own order of key and text calls.
        /// </summary>
        public void InitRef(CrsSheetEdit oneAccount, string reportId)
        {
            oneAccount.AccType = GetRefValue("dict_tipns", reportId, oneAccount.AccType, true);
            oneAccount.AccTypeText = GetRefValue("dict_tipns", reportId, oneAccount.AccType, false);
            oneAccount.TypeClient = GetRefValue("dict_vlad_type", reportId, oneAccount.TypeClient, true);
            oneAccount.TypeClientText = GetRefValue("dict_vlad_type", reportId, oneAccount.TypeClient, false);
            oneAccount.B1000000 = GetRefValue("ConfirmBeneficiary", reportId, oneAccount.B1000000, true);
            oneAccount.B1000000Text = GetRefValue("ConfirmBeneficiary", reportId, oneAccount.B1000000, false);
            oneAccount.IsDeleteAcc = GetRefValue("dict_utoch_del", reportId, oneAccount.IsDeleteAcc, true);
            oneAccount.IsDeleteAccText = GetRefValue("dict_utoch_del", reportId, oneAccount.IsDeleteAcc, false);
            oneAccount.AccSpecialType = GetRefValue("dict_acc_typeC", reportId, oneAccount.AccSpecialType, true);
            oneAccount.AccSpecialTypeText = GetRefValue("dict_acc_typeC", reportId, oneAccount.AccSpecialType, false);
            oneAccount.CategoryAcc = GetRefValue("AcctNumberClass", reportId, oneAccount.CategoryAcc, true);
            oneAccount.CategoryAccText = GetRefValue("AcctNumberClass", reportId, oneAccount.CategoryAcc, false);
            oneAccount.AccState = GetRefValue("dict_sost_acc", reportId, oneAccount.AccState, true);
            oneAccount.AccStateText = GetRefValue("dict_sost_acc", reportId, oneAccount.AccState, false);
            oneAccount.ForClient = GetRefValue("ReportingPersonCode", reportId, oneAccount.ForClient, true);
            oneAccount.ForClientText = GetRefValue("ReportingPersonCode", reportId, oneAccount.ForClient, false);
            oneAccount.ReasonNonInnFl = GetRefValue("ReasonNoINNFL", reportId, oneAccount.ReasonNonInnFl, true);
            oneAccount.ReasonNonInnFlText = GetRefValue("ReasonNoINNFL", reportId, oneAccount.ReasonNonInnFl, false);
            oneAccount.ReasonNonInnUl = GetRefValue("ReasonNoINNUL", reportId, oneAccount.ReasonNonInnUl, true);
            oneAccount.ReasonNonInnUlText = GetRefValue("ReasonNoINNUL", reportId, oneAccount.ReasonNonInnUl, false);
            oneAccount.OrgType = GetRefValue("dict_prenum", reportId, oneAccount.OrgType, true);
            oneAccount.OrgTypeText = GetRefValue("dict_prenum", reportId, oneAccount.OrgType, false);
            oneAccount.OrgNameType = GetRefValue("dict_tipname_UL", reportId, oneAccount.OrgNameType, true);
            oneAccount.OrgNameTypeText = GetRefValue("dict_tipname_UL", reportId, oneAccount.OrgNameType, false);

            // Unless FlTypeNameText is exactly the empty string, the current text rather than the
            // code is the lookup input for both the key and the text of this field.
            oneAccount.FlTypeName = GetRefValue("dict_tipname_FL", reportId, oneAccount.FlTypeNameText == "" ? oneAccount.FlTypeName : oneAccount.FlTypeNameText, true);
            oneAccount.FlTypeNameText = GetRefValue("dict_tipname_FL", reportId, oneAccount.FlTypeNameText == "" ? oneAccount.FlTypeName : oneAccount.FlTypeNameText, false);
            oneAccount.ReasonNonBirthData = GetRefValue("ReasonNoBirth", reportId, oneAccount.ReasonNonBirthData, true);
            oneAccount.ReasonNonBirthDataText = GetRefValue("ReasonNoBirth", reportId, oneAccount.ReasonNonBirthData, false);

            oneAccount.ConfirmDiff = GetRefValue("ConfirmCountryCode", reportId, oneAccount.ConfirmDiff, true);
            oneAccount.ConfirmDiffText = GetRefValue("ConfirmCountryCode", reportId, oneAccount.ConfirmDiff, false);

            oneAccount.AcctContractType = GetRefValue("AcctContractType", reportId, oneAccount.AcctContractType, true);
            oneAccount.AcctContractTypeText = GetRefValue("AcctContractType", reportId, oneAccount.AcctContractType, false);
            oneAccount.ClosedEnforce = GetRefValue("closed_enforce", reportId, oneAccount.ClosedEnforce, true);
            oneAccount.ClosedEnforceTxt = GetRefValue("closed_enforce", reportId, oneAccount.ClosedEnforce, false);
            oneAccount.JointAcc = GetRefValue("joint_acc", reportId, oneAccount.JointAcc, true);
            oneAccount.JointAccTxt = GetRefValue("joint_acc", reportId, oneAccount.JointAcc, false);
            oneAccount.Audit = GetRefValue("DueDilThirdParty", reportId, oneAccount.Audit, true);
            oneAccount.AuditTxt = GetRefValue("DueDilThirdParty", reportId, oneAccount.Audit, false);
            oneAccount.TrustIndicia = GetRefValue("TrustIndicia", reportId, oneAccount.TrustIndicia, true);
            oneAccount.TrustIndiciaTxt = GetRefValue("TrustIndicia", reportId, oneAccount.TrustIndicia, false);
            oneAccount.OrgTranslitType = GetRefValue("TranslitType_org", reportId, oneAccount.OrgTranslitType, true);
            oneAccount.OrgTranslitTypeTxt = GetRefValue("TranslitType_org", reportId, oneAccount.OrgTranslitType, false);
            oneAccount.FizTranslitType = GetRefValue("TranslitType_ind", reportId, oneAccount.FizTranslitType, true);
            oneAccount.FizTranslitTypeTxt = GetRefValue("TranslitType_ind", reportId, oneAccount.FizTranslitType, false);

            if (oneAccount.CitizenShipFl != null)
                foreach (CrsCitizenshipFlEdit t in oneAccount.CitizenShipFl)
                {
                    t.CitizenShip = GetRefValue("d02", reportId, t.CitizenShip, true);
                    t.CitizenShipText = GetRefValue("d02", reportId, t.CitizenShip, false);
                    t.ReasonNoIdCode = GetRefValue("ReasonNoTinFL", reportId, t.ReasonNoIdCode, true);
                    t.ReasonNoIdText = GetRefValue("ReasonNoTinFL", reportId, t.ReasonNoIdCode, false);
                    t.ResultCode = GetRefValue("RequestResult", reportId, t.ResultCode, true);
                    t.ResultText = GetRefValue("RequestResult", reportId, t.ResultCode, false);
                    // ResultCodeOffshore holds several codes joined by '|'. Texts are built only
                    // when codes exist and no text is present, so existing text is kept. Each code
                    // is looked up on its own and the texts are rejoined with '|'. For example,
                    // codes "A|B" give "textA|textB", and an unknown code is kept as itself.
                    if (!string.IsNullOrEmpty(t.ResultCodeOffshore) && string.IsNullOrEmpty(t.ResultTextOffshore))
                    {
                        t.ResultTextOffshore = "";
                        foreach (string v in t.ResultCodeOffshore.Split('|'))
                        {
                            // The separator is added only once the text already has content, so
                            // the first piece gets none.
                            if (!string.IsNullOrEmpty(t.ResultTextOffshore))
                                t.ResultTextOffshore += "|";
                            t.ResultTextOffshore += GetRefValue("RequestOffshoreResult", reportId, v, false);
                        }
                    }
                }

            // Same key-then-text pattern as the individual list, but with no offshore results and
            // with its own reason dictionary.
            if (oneAccount.CitizenShipUl != null)
                foreach (CrsCitizenshipUlEdit t in oneAccount.CitizenShipUl)
                {
                    t.CitizenShip = GetRefValue("d02", reportId, t.CitizenShip, true);
                    t.CitizenShipText = GetRefValue("d02", reportId, t.CitizenShip, false);
                    t.ReasonNoIdCode = GetRefValue("ReasonNoTinUL", reportId, t.ReasonNoIdCode, true);
                    t.ReasonNoIdText = GetRefValue("ReasonNoTinUL", reportId, t.ReasonNoIdCode, false);
                    t.ResultCode = GetRefValue("RequestResult", reportId, t.ResultCode, true);
                    t.ResultText = GetRefValue("RequestResult", reportId, t.ResultCode, false);
                }
            if (oneAccount.Address != null)
                foreach (CrsAddressEdit t in oneAccount.Address)
                {
                    // The text is taken from the original address type before the type is
                    // normalised on the next line, the reverse of the account fields above.
                    // Swapping these two lines would make the text lookup use the normalised key
                    // instead.
                    t.AddressTypeText = GetRefValue("dict_vidaddress", reportId, t.AddressType, false);
                    t.AddressType = GetRefValue("dict_vidaddress", reportId, t.AddressType, true);
                    t.CountryText = GetRefValue("d02", reportId, t.CountryCode, false);
                    t.CountryCode = GetRefValue("d02", reportId, t.CountryCode, true);
                }
            
            if (oneAccount.ControlPersons != null)
                foreach (CrsControlPersonEdit t in oneAccount.ControlPersons)
                {
                    // When VidCl is blank the existing VidClText is passed in its place. The text
                    // is reassigned first, so in that case the key lookup on the next line
                    // receives the newly looked-up text, not the original.
                    t.VidClText = GetRefValue("dict_vidkl", reportId, string.IsNullOrWhiteSpace(t.VidCl) ? t.VidClText : t.VidCl, false);
                    t.VidCl = GetRefValue("dict_vidkl", reportId, string.IsNullOrWhiteSpace(t.VidCl) ? t.VidClText : t.VidCl, true);
                    t.CitizenShipText = GetRefValue("d02", reportId, t.CitizenShip, false);
                    t.CitizenShip = GetRefValue("d02", reportId, t.CitizenShip, true);
                    // Here the key is computed before the text. When ReasonNoId was blank, the
                    // text line then uses the new ReasonNoId whenever it is no longer blank.
                    t.ReasonNoId = GetRefValue("ReasonNoTinFL", reportId, string.IsNullOrWhiteSpace(t.ReasonNoId) ? t.ReasonNoIdText : t.ReasonNoId, true);
                    t.ReasonNoIdText = GetRefValue("ReasonNoTinFL", reportId, string.IsNullOrWhiteSpace(t.ReasonNoId) ? t.ReasonNoIdText : t.ReasonNoId, false);
                    t.ClNameTypeText = GetRefValue("dict_tipname_FL", reportId, string.IsNullOrWhiteSpace(t.ClNameType) ? t.ClNameTypeText : t.ClNameType, false);
                    t.ClNameType = GetRefValue("dict_tipname_FL", reportId, string.IsNullOrWhiteSpace(t.ClNameType) ? t.ClNameTypeText : t.ClNameType, true);
                    t.AddressTypeText = GetRefValue("dict_vidaddress", reportId, string.IsNullOrWhiteSpace(t.AddressType) ? t.AddressTypeText : t.AddressType, false);
                    t.AddressType = GetRefValue("dict_vidaddress", reportId, string.IsNullOrWhiteSpace(t.AddressType) ? t.AddressTypeText : t.AddressType, true);
                    // Only the key is normalised for the address country; no text field is filled.
                    t.AddressCountryCode = GetRefValue("d02", reportId, t.AddressCountryCode, true);
                    // ReasonNoBirthData receives the text and ReasonNoBirthDataCode the key, both
                    // from the original code because the text line runs first.
                    t.ReasonNoBirthData = GetRefValue("ReasonNoBirth", reportId, t.ReasonNoBirthDataCode, false);
                    t.ReasonNoBirthDataCode = GetRefValue("ReasonNoBirth", reportId, t.ReasonNoBirthDataCode, true);
                    t.ReasonNoInnText = GetRefValue("ReasonNoINNFL", reportId, t.ReasonNoInnCode, false);
                    t.ReasonNoInnCode = GetRefValue("ReasonNoINNFL", reportId, t.ReasonNoInnCode, true);
                    t.ConfirmDiffCountryText = GetRefValue("ConfirmCountryCode", reportId, string.IsNullOrWhiteSpace(t.ConfirmDiffCountry) ? t.ConfirmDiffCountryText : t.ConfirmDiffCountry, false);
                    t.ConfirmDiffCountry = GetRefValue("ConfirmCountryCode", reportId, string.IsNullOrWhiteSpace(t.ConfirmDiffCountry) ? t.ConfirmDiffCountryText : t.ConfirmDiffCountry, true);
                    // Same '|'-joined offshore conversion as for individual citizenships, under
                    // the same rule of filling only an empty text.
                    if (!string.IsNullOrEmpty(t.ResultOffshorCode) && string.IsNullOrEmpty(t.ResultOffshorText))
                    {
                        t.ResultOffshorText = "";
                        foreach (string v in t.ResultOffshorCode.Split('|'))
                        {
                            if (!string.IsNullOrEmpty(t.ResultOffshorText))
                                t.ResultOffshorText += "|";
                            t.ResultOffshorText += GetRefValue("RequestOffshoreResult", reportId, v, false);
                        }
                    }
                }
           
            if (oneAccount.Duls != null)
                foreach (CrsDulEdit t in oneAccount.Duls)
                {
                    // Fills a missing Jur from the third comma-separated part of Dul; for example,
                    // Dul "a,b,c,d" gives Jur "c". With fewer than three parts Jur is left as it
                    // was, and a Jur that already has text is kept.
                    if (!string.IsNullOrWhiteSpace(t.Dul) && string.IsNullOrWhiteSpace(t.Jur))
                    {
                        string[] dul = t.Dul.Split(',');
                        if (dul.Length >= 3)
                            t.Jur = dul[2];
                    }
                }
           }

        /// <summary>
        /// Passes the request to the container's GetDictionary with a null final argument. It
        /// returns the flag and the key and name outputs, and drops the header list that also comes
        /// back.
        /// </summary>
        public bool GetRefChoiceValues(string keyRef, string reportId, out string keyVal, out string namVal, string currVal = null)
        {
            List<string> headerList;
            
            bool flag = _dict.GetDictionary(reportId, keyRef, out keyVal, out namVal, out headerList, currVal, null);

            return flag;


        }

        /// <summary>
        /// Looks up the key through GetKeyValue when isKey is true, or the display value through
        /// GetValue, the only path that passes numCol. A null or empty result falls back to the
        /// code itself, so the return value is empty or null only when code is.
        /// </summary>
        public string GetRefValue(string keyRef, string reportId, string code, bool isKey, int numCol = -1)
        {
            string keyVal = "";
            if (isKey)
            {
                keyVal = _dict.GetKeyValue(keyRef, reportId, code);
            }
            else
            { 
                keyVal = _dict.GetValue(keyRef, reportId, code, numCol);
            }

            if (string.IsNullOrEmpty(keyVal))
                keyVal = code;

            return keyVal;
        }

        /// <summary>
        /// Delegates the existence check to the container chosen by InitCrs.
        /// </summary>
        public bool ExistsRefValue(string keyRef, string reportId, string code)
        {
            return _dict.IfExistsCode(keyRef, reportId, code);
        }
    }
}
