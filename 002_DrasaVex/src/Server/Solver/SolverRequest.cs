/*
 * Answers licence questions about report documents and periods. It packs the arguments into a
 * SolvRequestData and asks the shared GearsPlane from GearsGlobal. Most public methods hand off to
 * a private Int method that clears the previous error text, returns a permissive answer when
 * SolverEngine reports solving disabled, and otherwise maps the plane's response. A refusal leaves
 * ErrorMessage and ErrorCaption set on the instance, so callers should read them right after the
 * call that returned false.
 */
using System;
using System.Runtime;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Solver;
using DrasaVex.Server.Solver.Gears;
using DrasaVex.Domain.QueryRecords.Solver;

namespace DrasaVex.Server.Solver
{
	public class SolverRequest: ISolverRequest
	{
		public string ErrorMessage;
		public string ErrorCaption;

		/// <summary>
		/// Fixed to true and also exposed, together with the two error fields, through explicit
		/// ISolverRequest members.
		/// </summary>
		public bool SilentMode
		{
			get { return true; /*silent mode is always TRUE*/ }
		}

		bool ISolverRequest.SilentMode { get { return SilentMode; } }

		string ISolverRequest.ErrorMessage { get { return ErrorMessage; } }

		string ISolverRequest.ErrorCaption { get { return ErrorCaption; } }

		/// <summary>
		/// Called at the start of most Int methods so that an earlier refusal message does not
		/// linger. IntCheckAndRegisterSharing does not call it, so a granted sharing check keeps
		/// whatever text was there before.
		/// </summary>
		private void ResetResults()
		{
			ErrorMessage = null;
			ErrorCaption = null;
		}

		public bool CanCreateDocument(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
		{
			var request = new SolvRequestData(aReportStreamID, aPeriodID, aTemplateID);
			return IntCanCreateDocument(request);
		}

		public bool CanCreateDocument(Guid aReportStreamID, int aYear, B2WMonth aMonthID, Guid aTemplateID)
		{
			var request = new SolvRequestData(aReportStreamID, aYear, aMonthID, aTemplateID);
			return IntCanCreateDocument(request);
		}

		/// <summary>
		/// Returns true without asking the plane when solving is disabled. On a refusal it copies
		/// the plane's caption and message.
		/// </summary>
		private bool IntCanCreateDocument(SolvRequestData aRequest)
		{
			ResetResults();

			if (!SolverEngine.IsEngineEnabled())
				return true;


			GearsPlane plane = GearsGlobal.Plane;

			var resp = plane.CanCreateDoc(aRequest);

			if (!resp.IsGranted)
			{
				ErrorCaption = resp.ErrorCaption;
				ErrorMessage = resp.ErrorMessage;
			}

			return resp.IsGranted;
		}


		public SolvPower SolvePeriodForDecoration(Guid aReportStreamID, Guid aPeriodID)
		{
			var request = new SolvRequestData(aReportStreamID, aPeriodID);
			return IntSolvePeriodForDecoration(request);
		}

		public SolvPower SolvePeriodForDecoration(Guid aReportStreamID, int aYear, B2WMonth aMonthID)
		{
			var request = new SolvRequestData(aReportStreamID, aYear, aMonthID);
			return IntSolvePeriodForDecoration(request);
		}

		private SolvPower IntSolvePeriodForDecoration(SolvRequestData aRequest)
		{
			ResetResults();

			// When solving is disabled the answer is SolvPower.License. A null response from the
			// plane becomes SolvPower.NotDefined.
			if (!SolverEngine.IsEngineEnabled())
				return SolvPower.License;

			GearsPlane plane = GearsGlobal.Plane;

			var resp = plane.SolvePeriodForDecoration(aRequest);
			if (resp == null)
				return SolvPower.NotDefined;

			return resp.Power;
		}


		public TrSolvDynResponse GetDynamicsLimits(Guid aDocID)
		{
			var request = new SolvRequestData(aDocID);
			return IntGetDynamicsLimits(request);
		}

		public TrSolvDynResponse GetDynamicsLimits(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
		{
			var request = new SolvRequestData(aReportStreamID, aPeriodID, aTemplateID);
			return IntGetDynamicsLimits(request);
		}

		public TrSolvDynResponse GetDynamicsLimits(Guid aReportStreamID, int aYear, B2WMonth aMonthID, Guid aTemplateID)
		{
			var request = new SolvRequestData(aReportStreamID, aYear, aMonthID, aTemplateID);
			return IntGetDynamicsLimits(request);
		}


		private TrSolvDynResponse IntGetDynamicsLimits(SolvRequestData aRequest)
		{
			ResetResults();

			// When solving is disabled the answer is License power with row and sheet limits of
			// one billion. When enabled, a null plane response is passed on as null rather than as
			// a value.
			if (!SolverEngine.IsEngineEnabled())
				return new TrSolvDynResponse()
								   {
									   Power = SolvPower.License,
									   RowsLimit = 1000000000,
									   SheetsLimit = 1000000000
								   };

			GearsPlane plane = GearsGlobal.Plane;

			SolvDynResponse resp = plane.SolveDynamicsForDocument(aRequest);
			if (resp == null)
				return null; //НеОпределeно для этого тоже

			return resp.ToTrSolvDynResponse();
		}

		public int GetPfrWorkersLimit(Guid aDocID)
		{
			var request = new SolvRequestData(aDocID);
			return IntGetPfrWorkersLimit(request);
		}
		public int GetPfrWorkersLimit(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID)
		{
			var request = new SolvRequestData(aReportStreamID, aPeriodID, aTemplateID);
			return IntGetPfrWorkersLimit(request);
		}

		public int GetPfrWorkersLimit(Guid aReportStreamID, int aYear, B2WMonth aMonthID, Guid aTemplateID)
		{
			var request = new SolvRequestData(aReportStreamID, aYear, aMonthID, aTemplateID);
			return IntGetPfrWorkersLimit(request);
		}

		/// <summary>
		/// When solving is disabled the limit is one billion workers. Otherwise the WorkersCount
		/// from SolvePeriodAndDocument is returned as it is.
		/// </summary>
		private int IntGetPfrWorkersLimit(SolvRequestData aRequest)
		{
			ResetResults();

			if (!SolverEngine.IsEngineEnabled())
				return 1000000000;

			GearsPlane plane = GearsGlobal.Plane;
			var resp = plane.SolvePeriodAndDocument(aRequest);

			return resp.WorkersCount;
		}


		public bool CheckAndRegisterSharing(Guid aDocID, string aUToken)
		{
			var request = new SolvRequestData(aDocID);
			request.UToken = aUToken;
			return IntCheckAndRegisterSharing(request);
		}

		public bool CheckAndRegisterSharing(Guid aReportStreamID, Guid aPeriodID, Guid aTemplateID, string aUToken)
		{
			var request = new SolvRequestData(aReportStreamID, aPeriodID, aTemplateID);
			request.UToken = aUToken;
			return IntCheckAndRegisterSharing(request);
		}

		/// <summary>
		/// The disabled check comes before the token check, so a missing user token throws only
		/// when solving is enabled.
		/// </summary>
		private bool IntCheckAndRegisterSharing(SolvRequestData aRequest)
		{
			if (!SolverEngine.IsEngineEnabled())
				return true;

			if (Stuff.IsNullOrEmpty(aRequest.UToken))
				throw new ArgumentException("Не указано имя пользователя.");

			GearsPlane plane = GearsGlobal.Plane;
			var resp = plane.CheckAndRegisterSharing(aRequest);

			bool result = resp.IsGranted;
			if (result)
				return true;

			// On a refusal, both texts are built here from the sharing response rather than copied
			// from it.
			ErrorMessage = OverSharing_BuildMessage(resp);
			ErrorCaption = OverSharing_BuildMessageCaption(resp);

			return result;
		}

		/// <summary>
		/// The opening phrase depends on whether Power is License. A MaxUsersCount of 3 gives "...
		/// не более чем с 3 рабочих мест", while any count of 1 or less gives the singular phrase.
		/// </summary>
		static string OverSharing_BuildMessage(SolvSharingResponse aResp)
		{
			string msg = "";
			if (aResp.Power == SolvPower.License)
				msg = "Согласно имеющимся лицензиям, ";
			else
				msg = "Согласно органичениям базового (нелицензионного) режима, ";


			msg = msg + "в данном отчетном периоде с данным документом допускается работа не более чем с " +
				(aResp.MaxUsersCount > 1 ? (aResp.MaxUsersCount.ToString() + " рабочих мест") : "одного рабочего места") +
				".\r\n\r\nВаше подключение превышает этот предел.";

			return msg;
		}

		/// <summary>
		/// The caption is a constant, and the response is not read.
		/// </summary>
		internal static string OverSharing_BuildMessageCaption(SolvSharingResponse aResp)
		{
			return "Ограничение сетевого режима";
		}


		/// <summary>
		/// This method and IsPermSysLicActiveEx do not check SolverEngine.IsEngineEnabled and
		/// always ask the plane. This one returns true for any power other than Nothing.
		/// </summary>
		public bool IsPermSysLicActive()
		{
			GearsPlane plane = GearsGlobal.Plane;
			var resp = plane.SolvePermSys();
			return resp.PowerEx != SolvPermSysPower.Nothing;
		}


		public SolvPermSysPower IsPermSysLicActiveEx()
		{
			GearsPlane plane = GearsGlobal.Plane;
			var resp = plane.SolvePermSys();
			return resp.PowerEx;
		}

		public bool IsOperationAllowedForDocument(Guid aDocID, SolvOperation aOperation)
		{
			var request = new SolvRequestData(aDocID);
			request.Operation = aOperation;
			return IntIsOperationAllowedForDocument(request);
		}

		public bool IsOperationAllowedForDocument(Guid aDocID, SolvOperation aOperation, int aSheet, int aRow, int aCol)
		{
			var request = new SolvRequestData(aDocID);
			request.Operation = aOperation;
			request.Sheet = aSheet;
			request.Row = aRow;
			request.Col = aCol;
			return IntIsOperationAllowedForDocument(request);
		}

		private bool IntIsOperationAllowedForDocument(SolvRequestData aRequest)
		{
			ResetResults();

			if (!SolverEngine.IsEngineEnabled())
				return true;


			GearsPlane plane = GearsGlobal.Plane;
			var resp = plane.SolveOperation(aRequest);

			if (!resp.IsGranted)
			{
				ErrorCaption = resp.ErrorCaption;
				ErrorMessage = resp.ErrorMessage;
			}

			return resp.IsGranted;
		}

		/// <summary>
		/// Returns 0 when solving is disabled. Otherwise it returns the plane's integer result
		/// unchanged.
		/// </summary>
		public int CheckForPermActivation()
		{
			ResetResults();

			if (!SolverEngine.IsEngineEnabled())
				return 0;


			GearsPlane plane = GearsGlobal.Plane;
			var resp = plane.CheckForPermActivation();
			return resp;
		}



	}
}
