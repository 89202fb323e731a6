using System;
using DrasaVex.Domain.Solver;
using DrasaVex.Domain.QueryRecords.Solver;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using SolverToServerPortal = DrasaVex.Server.Solver.Server.SolverToServerPortal;
using DrasaVex.Server.Solver.Gears;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Solver.Server {
	/// <summary>
	/// Фабрика для вызова интерфейса модуля солвера из сервера DrasaVex.
	/// </summary>
	public class SolvFactory : ISolverFactory {

		/// <summary>
		/// Each call returns a new request object; nothing is shared between callers.
		/// </summary>
		ISolverRequest ISolverFactory.NewRequest() {
			return new SolverRequest();
		}

		/// <summary>
		/// A single proxy is kept for the process. The proxy holds no state of its own and only
		/// forwards to the static SolverEngine, so even if two threads each create one, they behave
		/// the same.
		/// </summary>
		private static ISolverEngine fCachedSolverEngine = null;
		private static object fCachedSolverEngineLocker = new object();
		/// <summary>
		/// Получить главный объект движка. Его можно просто кэшировать.
		/// </summary>
		/// <returns>Интерфейс ISolverEngine</returns>
		ISolverEngine ISolverFactory.GetEngine() {
			// The lock only guards the assignment, so two racing threads may both build a proxy.
			// The last one stored wins, which is harmless because the proxies are interchangeable.
			if (fCachedSolverEngine == null) {
				ISolverEngine x = new SolvEngineProxy();
				if (fCachedSolverEngine == null) {
					lock (fCachedSolverEngineLocker) {
						fCachedSolverEngine = x;
					}
				}
			}
			return fCachedSolverEngine;
		}

		#region Прокси на статический класс SolverEngine.
		/// <summary>
		/// Прокси на статический класс SolverEngine.
		/// </summary>
		public class SolvEngineProxy : ISolverEngine {

			/// <summary>
			/// Последняя ошибка движка.
			/// </summary>
			public string LastError { get { return SolverEngine.LastError; } }
			/// <summary>
			/// Taken from the static engine, so it reflects the latest engine call from any thread,
			/// not only this caller's.
			/// </summary>
			public string LastCaption { get { return SolverEngine.LastCaption; } }

			/// <returns>Истина, если можно работать с движком солвер.</returns>
			public bool IsEngineEnabled() {
				return SolverEngine.IsEngineEnabled();
			}

			public string GetDbAnchor(bool aCreateIfNotExists, bool aMakeFine) {
				return SolverEngine.GetDbAnchor(aCreateIfNotExists, aMakeFine);
			}

			public void InvalidateSolverCaches() {
				SolverEngine.InvalidateSolverCaches();
			}

		}
		#endregion //Прокси на статический класс SolverEngine.
	}

	/// <summary>
	/// Вспомогательные команды сервера, связанные с солвером.
	/// 
	/// Можно было бы все скинуть в одну команду, но опыт подсказывает, что лучше разделять их на отдельные
	/// задачи. Причин этому много, но самая большая заключается в том, что если отказ по одной задаче
	/// значительно увеличивает время ответа или выполнения, то для остальных задач, это может все привести
	/// кратному снижению производительности и вылетам по таймауту. С другой стороны, мы не всегда можем знать,
	/// что будет задачей крита, лучше спроектировать сразу их разделение, нежели потом это делать второпях
	/// в случае проблем.
	/// </summary>
	static class SolvQueries {
		/// <summary>
		/// Была задача: "Для оптимизации запроса по декорированию. Вернуть только признак наличия периода и/или документа".
		/// Т.е. по документу аналог приложения с формами из запроса 10016, но:
		/// - без выгрузки полей формы;
		/// - с формированием иерархии по признаку наличия периода и/или документа.
		/// </summary>
		public static TrSolvResponse SolvePeriodForDecoration(TrSolvRequestData aRequest) {
			// Every query reads GearsGlobal.Plane afresh at call time, so a Plane that has been
			// replaced is picked up on the next request.
			GearsPlane xGp = GearsGlobal.Plane;
			// The transport record is wrapped in SolvRequestData, which may read document or
			// template data in its constructor before the solver runs.
			return xGp.SolvePeriodForDecoration(new SolvRequestData(aRequest)).ToTrSolvResponse();
		}

		/// <summary>
		/// Запрос о состоянии периода. Определяет разрешено ли создавать документы в этом периоде и о наличии
		/// тех или иных документов.
		/// </summary>
		public static TrSolvResponse SolvePeriod(TrSolvRequestData aRequest) {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.SolvePeriod(new SolvRequestData(aRequest)).ToTrSolvResponse();
		}

		/// <summary>
		/// Запрос о корректности заполнения периода и корректности заполнения определенного переданным ШаблонID документа.
		/// </summary>
		public static TrSolvResponse SolvePeriodAndDocument(TrSolvRequestData aRequest) {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.SolvePeriodAndDocument(new SolvRequestData(aRequest)).ToTrSolvResponse();
		}

		/// <summary>
		/// IDL_SolvGetMapForDecoration. Запрос для декоратора узлов: надо вернуть карту прав.
		/// </summary>
		public static LMapStorage GetMap(List<int> aYears) {
			GearsPlane xGp = GearsGlobal.Plane;
			// Builds the rights map for the given years only; the list is passed through
			// unchanged.
			return xGp.BuildMapForYears(aYears);
		}

		public static OiDataTable GetMainOrgsForMap() {
			// Goes straight to the server portal and does not use the solver Plane.
			OiDataTable lAnswerTable = SolverToServerPortal.Server.GetMainOrgsForMapSolver();
			return lAnswerTable;
		}

		/// <summary>
		/// IDL_SolvGetDynamicsForDocument Запрос на рассчет состояния и изменения состояния в динамике всех запрошенных отчетов (до заданного ограничения).
		/// Изменение относится ко всем от последнего к первому за все существующие года в целом.
		/// </summary>
		public static TrSolvDynResponse SolveDynamicsForDocument(TrSolvRequestData aRequest) {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.SolveDynamicsForDocument(new SolvRequestData(aRequest)).ToTrSolvDynResponse();
		}

		/// <summary>
		/// IDL_SolvDocCreate Решение задачи по разрешению создания документа(ов).
		/// </summary>
		public static TrSolvOperResponse SolveDocCreate(TrSolvRequestData aRequest) {
			GearsPlane xGp = GearsGlobal.Plane;
			// The operation result is turned into the transport response only after the Plane has
			// decided.
			SolvOperResponse xSolvResult = xGp.CanCreateDoc(new SolvRequestData(aRequest));
			return xSolvResult.ToTrSolvOperResponse();
		}

		/// <summary>
		/// IDL_SolvCheckAndRegSharing Зарегистрировать папку.
		/// </summary>
		public static TrSolvSharingResponse CheckAndRegisterSharing(TrSolvRequestData aRequest) {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.CheckAndRegisterSharing(new SolvRequestData(aRequest)).ToTrRecord();
		}

		/// <summary>
		/// IDL_SolvGetAllSharingTokens Получить ВСЕ УСТАРЕВШИЕ токены папок.
		/// </summary>
		public static List<Tuple<string, DateTime>> GetAllSharingTokensList() {
			// Each tuple pairs a sharing token with a DateTime; the caller decides which ones to
			// delete through DeleteSharingToken.
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.GetAllSharingTokensList();
		}

		/// <summary>
		/// IDL_SolvDeleteSharingTokenByLife
		/// </summary>
		public static void DeleteSharingToken(string aToken) {
			GearsPlane xGp = GearsGlobal.Plane;
			xGp.DeleteSharingToken(aToken);
		}

		/// <summary>
		/// IDL_SolvGetDbAnchor Запрос на создание или просто определение наличия базового файла для краевого типа.
		/// </summary>
		public static string GetDbAnchor(bool aCreateIfNotExists) {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.GetDbAnchor(aCreateIfNotExists);
		}

		/// <summary>
		/// IDL_SolvSetAndCheckPermSys Запрос лицензии для модуля РПД
		/// </summary>
		public static TrSolvPermSysResponse SolvePermSys() {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.SolvePermSys().ToTrRecord();
		}

		/// <summary>
		/// IDL_SolvGetAccessOperation Рассчет операции над документами.
		/// </summary>
		public static TrSolvOperResponse SolveOperation(TrSolvRequestData aRequest) {
			GearsPlane xGp = GearsGlobal.Plane;
			SolvOperResponse xSolvResult = xGp.SolveOperation(new SolvRequestData(aRequest));
			return xSolvResult.ToTrSolvOperResponse();
		}

		/// <summary>
		/// IDL_SolvCheckForPermAct Проверка необходимости активации РПД
		/// </summary>
		public static int CheckForPermSystemActivation() {
			GearsPlane xGp = GearsGlobal.Plane;
			// The int code comes from the Plane as is, with no mapping done here.
			int xResult = xGp.CheckForPermActivation();
			return xResult;
		}

		/// <summary>
		/// IDL_SolvGetAsuCode Запрос кода для проверки имя владельца
		/// </summary>
		public static string GetASUCode() {
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.GetASUCode();
		}

		/// <summary>
		/// IDL_SolvCheckAsuAnswer Проверка ответа по коду для определения имя владельца
		/// </summary>
		public static bool CheckASUAnswer(string aCode, string aAnswer) {
			// Both the code and the answer are passed unchanged; matching them is left to the
			// Plane.
			GearsPlane xGp = GearsGlobal.Plane;
			return xGp.CheckASUAnswer(aCode, aAnswer);
		}
	}
}
