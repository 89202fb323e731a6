/*
 * Answers license and access questions for one caller by packing the supplied keys into a
 * TrSolvRequestData and sending it through WcfSolverQueries. Public overloads differ only in how
 * they identify the document: by document ID, by stream, period ID and template, or by stream,
 * year, month and template. Each family funnels into one private Int method. Before calling the
 * service, most checks consult SolverEngine.IsEngineEnabled and return a permissive value when
 * licensing is off. Denials copy error text into ErrorMessage and ErrorCaption and, unless
 * SilentMode is set, show a dialog; read the error fields right after the failing call, since the
 * next check clears them.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib;

using DrasaVex.Domain;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.Solver;

using DrasaVex.Client.Solver.Common;
using DrasaVex.Client.Solver.LicList;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Solver
{
    ///////////////////////////////////////////////////////////
    //
    // Отдельный запрос на тиражирование
    //
    public class SolverRequest
    {
        ///////////////////////////////////////////////////////////
        //
        //
        // Режим "молчок"
        //
        public bool SilentMode;


        /// <summary>
        /// Filled when a check is denied; most checks clear both at their start, so they describe
        /// only the latest call.
        /// </summary>
        public string ErrorMessage;
        public string ErrorCaption;


        public SolverRequest()
        {
        }// ctor

        /// <summary>
        /// With aSilentMode true, denials only fill ErrorMessage and ErrorCaption and no dialog is
        /// shown; the parameterless constructor leaves it false, so dialogs appear.
        /// </summary>
        public SolverRequest(bool aSilentMode)
        {
            SilentMode = aSilentMode;
        }// ctor


        public static SolverRequest NewSilentRequest()
        {
            return new SolverRequest(true);
        }// NewSilentRequest


        private void ResetResults()
        {
            ErrorMessage = null;
            ErrorCaption = null;
        }// ResetResults


        // Запросы на возможность создания экземпляра отчета
        public bool CanCreateDocument(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
        {
            // This overload identifies the period by ID and the next by year and month; both go
            // through IntCanCreateDocument.
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID, TemplateID = aTemplateID,
            };

            return IntCanCreateDocument(dRequest);
        }// CanCreateDocument

        public bool CanCreateDocument(Guid aReportStreamID, int aYear, B2WMonth aMonthID, Guid aTemplateID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodYear = aYear, PeriodMonthID = aMonthID, TemplateID = aTemplateID,
            };

            return IntCanCreateDocument(dRequest);
        }// CanCreateDocument



        // Запрос на возможность создания экземпляра отчета по типу отчетного документа
        public bool CanCreateDocumentByDocType(Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID, TemplTypeID = aDocTypeID,
            };


            // Unlike IntCanCreateDocument, a denial here returns false without storing error text
            // or showing a dialog, whatever SilentMode is.
            ResetResults();
            if (!SolverEngine.IsEngineEnabled())
                return true;

            var dResponse = WcfSolverQueries.SolveDocCreate(dRequest);
            return dResponse.IsGranted;
        }// CanCreateDocumentByDocType





        ///////////////////////////////////////////////////////////
        //
        //
        // Запросы в модуль "Отчетные формы"

        private bool IntCanCreateDocument(TrSolvRequestData aRequest)
        {
            ResetResults();
            // With licensing disabled, the check answers yes without contacting the service.
            if (!SolverEngine.IsEngineEnabled())
                return true;

            var dResponse = WcfSolverQueries.SolveDocCreate(aRequest);
            if (!dResponse.IsGranted)
            {
                ErrorCaption = dResponse.ErrorCaption;
                ErrorMessage = dResponse.ErrorMessage;

                // A dialog appears only in non-silent mode and only when the service supplied a
                // message. A denial with an empty message returns false without a dialog, though
                // the caption and message are still copied.
                if (!SilentMode && Stuff.NotNullOrEmpty(dResponse.ErrorMessage))
                {
                    LicLimitationForm.Execute(dResponse.ErrorMessage, dResponse.ErrorCaption);
                }
            }

            return dResponse.IsGranted;
        }// IntCanCreateDocument



        ///////////////////////////////////////////////////////////
        //
        //
        // Запросы в модуль "Бухгалтерии"
        // Запросы только по периодам

        public SolvPower SolvePeriodForDecoration(Guid aReportStreamID, Guid aPeriodID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID,
            };

            return IntSolvePeriodForDecoration(dRequest);
        }// SolvePeriodForDecoration


        public SolvPower SolvePeriodForDecoration(Guid aReportStreamID, int aYear, B2WMonth aMonthID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodYear = aYear, PeriodMonthID = aMonthID,
            };

            return IntSolvePeriodForDecoration(dRequest);
        }// SolvePeriodForDecoration


        private SolvPower IntSolvePeriodForDecoration(TrSolvRequestData aRequest)
        {
            ResetResults();
            // A disabled engine grants enAlways. A null service response is treated as enNever, so
            // a missing answer blocks rather than allows.
            if (!SolverEngine.IsEngineEnabled())
                return SolvPower.enAlways;

            var dResponce = WcfSolverQueries.SolvePeriodForDecoration(aRequest);
            if (dResponce == null)
                return SolvPower.enNever;

            return dResponce.Power;
        }// IntSolvePeriodForDecoration





        /////////////////////////////////////////////////////////////
        //
        //
        // Запросы ограничений динамики документа
        //


        public TrSolvDynResponse GetDynamicsLimits(Guid aDocID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                DocID = aDocID,
            };

            return IntGetDynamicsLimits(dRequest);
        }// GetDynamicsLimits


        public TrSolvDynResponse GetDynamicsLimits(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID, TemplateID = aTemplateID,
            };

            return IntGetDynamicsLimits(dRequest);
        }// GetDynamicsLimits


        public TrSolvDynResponse GetDynamicsLimits(Guid aReportStreamID, Int32 aYear, B2WMonth aMonthID, Guid aTemplateID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodYear = aYear, PeriodMonthID = aMonthID, TemplateID = aTemplateID,
            };

            return IntGetDynamicsLimits(dRequest);
        }// GetDynamicsLimits


        private TrSolvDynResponse IntGetDynamicsLimits(TrSolvRequestData aRequest)
        {
            ResetResults();
            if (!SolverEngine.IsEngineEnabled())
                return new TrSolvDynResponse { Power = SolvPower.enAlways, RowsLimit = 1000000000, SheetsLimit = 1000000000 };

            // The service response is returned as is; unlike the period check, there is no
            // substitution for a null response.
            var dResponse = WcfSolverQueries.SolveDynamicsForDocument(aRequest);
            return dResponse;
        }// IntGetDynamicsLimits




        // Запрос для количества работающих в ПФР
        public int GetPfrWorkersLimit(Guid aDocID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                DocID = aDocID,
            };

            return IntGetPfrWorkersLimit(dRequest);
        }// GetPfrWorkersLimit


        public int GetPfrWorkersLimit(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID, TemplateID = aTemplateID,
            };

            return IntGetPfrWorkersLimit(dRequest);
        }// GetPfrWorkersLimit


        public int GetPfrWorkersLimit(Guid aReportStreamID, Int32 aYear, B2WMonth aMonthID, Guid aTemplateID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodYear = aYear, PeriodMonthID = aMonthID, TemplateID = aTemplateID,
            };

            return IntGetPfrWorkersLimit(dRequest);
        }// GetPfrWorkersLimit


        private int IntGetPfrWorkersLimit(TrSolvRequestData aRequest)
        {
            ResetResults();
            // Same bypass value as the dynamics limits: 1000000000 workers when licensing is off;
            // otherwise WorkersCount from the service response.
            if (!SolverEngine.IsEngineEnabled())
                return 1000000000;

            var dResponse = WcfSolverQueries.SolvePeriodAndDocument(aRequest);
            return dResponse.WorkersCount;
        }// IntGetPfrWorkersLimit



        // Запрос ограничения и статуса
        public void GetPfrWorkersLimitEx(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID, out int rWorkersCount, out SolvPower rPower)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID, TemplateID = aTemplateID,
            };


            // Both out values must be assigned on every path. The disabled branch supplies
            // 1000000000 and enAlways before returning, and the enabled branch takes WorkersCount
            // and Power from one service response.
            ResetResults();
            if (!SolverEngine.IsEngineEnabled())
            {
                rWorkersCount = 1000000000;
                rPower = SolvPower.enAlways;
                return;
            }

            var dResponse = WcfSolverQueries.SolvePeriodAndDocument(dRequest);

            rWorkersCount = dResponse.WorkersCount;
            rPower = dResponse.Power;
        }// GetPfrWorkersLimitEx






        ///////////////////////////////////////////////////////////
        //
        //
        // Разграничение доступа
        //

        // Запросы на регистрацию токена пользователя для документа
        public bool CheckAndRegisterSharing(Guid aDocID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                DocID = aDocID,
            };

            // The document ID alone identifies the document here; the next overload identifies it
            // by stream, period and template instead.
            return IntCheckAndRegisterSharing(dRequest);
        }// CheckAndRegisterSharing

        public bool CheckAndRegisterSharing(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                AccStreamID = aReportStreamID, PeriodID = aPeriodID, TemplateID = aTemplateID,
            };

            return IntCheckAndRegisterSharing(dRequest);
        }// CheckAndRegisterSharing

        private bool IntCheckAndRegisterSharing(TrSolvRequestData aRequest)
        {
            if (!SolverEngine.IsEngineEnabled())
                return true;


            // A token already present in the request is kept. Otherwise the current machine and
            // user are used, so each Windows login on each computer registers separately.
            if (Stuff.IsNullOrEmpty(aRequest.UToken))
                aRequest.UToken = GetUToken();

            var dResponce = WcfSolverQueries.CheckAndRegisterSharing(aRequest);
            if (dResponce.IsGranted)
                return true;


            // Message and caption are built from the response by OverSharingForm rather than
            // copied from it. They are stored before the SilentMode check, so silent callers can
            // still report them.
            ErrorMessage = OverSharingForm.BuildMessage(dResponce);
            ErrorCaption = OverSharingForm.BuildMessageCaption(dResponce);

            if (SilentMode)
                return false;

            // OverSharingForm gets the request too, with its UToken already filled in above.
            OverSharingForm.Execute(dResponce, aRequest);

            return false;
        }// IntCheckAndRegisterSharing



        private static string GetUToken()
        {
            return Stuff.Combine(Environment.MachineName, "\\", Environment.UserName);
        }// GetUToken


        public bool IsPermSysLicActive()
        {
            // Queries the service directly, without consulting IsEngineEnabled; any power other
            // than enNever counts as active.
            var dResponce = WcfSolverQueries.SolvePermSys();
            return dResponce.PowerEx != SolvPermSysPower.enNever;
        }// IsPermSysLicActive


        public SolvPermSysPower IsPermSysLicActiveEx()
        {
            var dResponce = WcfSolverQueries.SolvePermSys();
            return dResponce.PowerEx;
        }// IsPermSysLicActiveEx


        public int CheckForPermSystemActivation()
        {
            // Only 1 (activated) and -1 (deactivated) produce a notice. Any other result, e.g. 0,
            // is returned without a message, as are all results in silent mode.
            int dResult = WcfSolverQueries.CheckForPermSystemActivation();

            if (!SilentMode)
            {
                if (dResult == 1)
                {
                    OiDialogs.InfoMsgBox("Система разграничения прав доступа АКТИВИРОВАНА.", "Система разграничения прав доступа");
                }
                else if (dResult == -1)
                {
                    OiDialogs.InfoMsgBox("Система разграничения прав доступа ДЕАКТИВИРОВАНА.", "Система разграничения прав доступа");
                }
            }

            return dResult;
        }// CheckForPermSystemActivation



        ///////////////////////////////////////////////////////////
        //
        //
        // Работа с ASU доступом
        //

        public bool IsOperationAllowedForDocument(Guid aDocID, SolvOperation aOperation)
        {
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                DocID = aDocID, Operation = aOperation,
            };

            return IntIsOperationAllowedForDocument(dRequest);
        }// IsOperationAllowedForDocument


        public bool IsOperationAllowedForDocument(Guid aDocID, SolvOperation aOperation, int aSheet, int aRow, int aCol)
        {
            // Sheet, Row and Col narrow the check to one cell; the shorter overload leaves them
            // unset.
            TrSolvRequestData dRequest = new TrSolvRequestData
            {
                DocID = aDocID, Operation = aOperation, Sheet = aSheet, Row = aRow, Col = aCol,
            };

            return IntIsOperationAllowedForDocument(dRequest);
        }// IsOperationAllowedForDocument


        private bool IntIsOperationAllowedForDocument(TrSolvRequestData aRequest)
        {
            ResetResults();
            if (!SolverEngine.IsEngineEnabled())
                return true;

            var dResponse = WcfSolverQueries.SolveOperation(aRequest);
            // Same denial handling as IntCanCreateDocument: the error text is copied, and a
            // limitation dialog appears only in non-silent mode with a non-empty message.
            if (!dResponse.IsGranted)
            {
                ErrorCaption = dResponse.ErrorCaption;
                ErrorMessage = dResponse.ErrorMessage;

                if (!SilentMode && Stuff.NotNullOrEmpty(dResponse.ErrorMessage))
                {
                    LicLimitationForm.Execute(dResponse.ErrorMessage, dResponse.ErrorCaption);
                }
            }

            return dResponse.IsGranted;
        }// IntIsOperationAllowedForDocument


        /// <summary>
        /// This and the methods below pass straight through to WcfSolverQueries, ignoring both
        /// IsEngineEnabled and SilentMode.
        /// </summary>
        public string GetASUCode()
        {
            return WcfSolverQueries.GetASUCode();
        }// GetASUCode

        public bool CheckASUAnswer(string aCode, string aAnswer)
        {
            return WcfSolverQueries.CheckASUAnswer(aCode, aAnswer);
        }// CheckASUAnswer


        public List<TrSolvSharingResponse_UserRec> GetAllSharingTokensList()
        {
            return WcfSolverQueries.GetAllSharingTokensList();
        }// GetAllSharingTokensList

        public void DeleteSharingToken(string aToken)
        {
            WcfSolverQueries.DeleteSharingToken(aToken);
        }
    }
}
