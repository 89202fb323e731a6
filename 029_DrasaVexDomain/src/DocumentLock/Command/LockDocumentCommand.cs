/*
 * Requests a lock on one document through the CSLA data portal and carries the outcome back. It
 * also holds static helpers that turn a list of DocumentLockInfo records into user-facing
 * messages. Execute builds the command from the caller's user, machine, domain, IP address, UTC
 * time, document id, requested lock type and list of existing lock types. It then runs the empty
 * BeforeServer and AfterServer hooks around DataPortal.Execute and returns the command as it came
 * back. The message helpers share one identity rule: a lock is the caller's when both its user
 * name and machine name equal the current Environment values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security;
using System.Security.Permissions;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentLock.Info;

namespace DrasaVex.Domain.DocumentLock.Command
{
	/// <summary>
	/// Lock document command
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Command.LockDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class LockDocumentCommand : CommandBase<LockDocumentCommand>
	{
		#region Allowed Actions
		/// <summary>
		/// Verify user can perform operation
		/// </summary>
		/// <returns></returns>
		public static bool CanExecuteCommand()
		{
			// Returns true unconditionally, so the permission check in Execute always passes.
			return true;
		}
		/// <summary>
		/// Execute the command
		/// </summary>
		public static LockDocumentCommand Execute(Guid docId, LockDocumentType needLock = LockDocumentType.DocWrite, List<LockDocumentType> existLock = null)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно полномочий для выполнения команды");

			// Example: Execute(id) with defaults yields LocType DocWrite and, through the
			// constructor's default, LocTypeList [DocWrite].
			LockDocumentCommand cmd = new LockDocumentCommand(docId, needLock, existLock);
			cmd.BeforeServer();
			// The reassignment matters: DataPortal.Execute returns the command as it came back
			// from the portal, so values set during execution are visible only on the returned
			// instance, and AfterServer runs on that instance.
			cmd = DataPortal.Execute<LockDocumentCommand>(cmd);
			cmd.AfterServer();
			return cmd;
		}
		#endregion

		/// <summary>
		/// Same as Execute(docId) with the defaults: a DocWrite request with existing-lock list
		/// [DocWrite].
		/// </summary>
		public static LockDocumentCommand tryLock(Guid docId)
		{
			var docLock = Execute(docId);

			return docLock;
		}

		/// <summary>
		/// Only three distinct values exist: Success 0, DocumentNotFound 1 and AlreadyBlocked 2;
		/// every other member is an alias. Aliases compare equal to their target, a switch cannot
		/// list both, and ToString on such a value may return any name sharing it, so compare
		/// values, not strings.
		/// </summary>
		public enum LockDocumentResult
		{
			Success,
			DocumentNotFound,
			AlreadyBlocked,
			AlreadyLocked = AlreadyBlocked,
			OK = Success,
			Ok = Success, RecordNotFound = DocumentNotFound,
			DocumentNotFount = DocumentNotFound, Locked = AlreadyBlocked,
			NotFound = DocumentNotFound, NotExist = DocumentNotFound,
			Succesfull = Success,
			Failed = AlreadyBlocked,
		}

		/// <summary>
		/// Four distinct values, Unknown 0 through DocMultiWrite 3; the rest alias them. For
		/// example, Edit, Lock, Open and Editor all equal DocWrite, so they also trigger the
		/// constructor's default existing-lock list.
		/// </summary>
		public enum LockDocumentType
		{
			Unknown = 0,
			DocRead = 1,
			DocWrite = 2,
			DocMultiWrite = 3,
			Edit = DocWrite,
			Lock = DocWrite,
			None = Unknown,
			ExclusiveWrite = DocWrite, SharedRead = DocRead, SharedMultiEdit = DocMultiWrite,
			Open = DocWrite, AccessToEdit = DocWrite,
			LockA = DocWrite,
			Editor = DocWrite, Reader = DocRead,
		}

		#region Data Access

		/// <summary>
		/// Runs on the calling side inside Execute, so the identity, address and time fields
		/// describe the client machine.
		/// </summary>
		private LockDocumentCommand(Guid docId, LockDocumentType needLock = LockDocumentType.DocWrite, List<LockDocumentType> existLock = null)
		{
			// Only a DocWrite request, or any alias of it, with no list gets the default
			// [DocWrite]. DocRead or DocMultiWrite with null leaves LocTypeList null, and an
			// explicitly passed list, even an empty one, is kept as given.
			if (needLock == LockDocumentType.DocWrite && existLock == null)
			{
				existLock = new List<LockDocumentType>() { LockDocumentType.DocWrite };
			}

			LoadProperty<string>(ComputerUserNameProperty, Environment.UserName);
			LoadProperty<string>(ComputerNameProperty, Environment.MachineName);
			LoadProperty<string>(DomainProperty, Environment.UserDomainName);
			LoadProperty<string>(IpAddressProperty, NetworkHelper.GetLocalIpAddress());
			// Stored in UTC; ListLockToString converts DocumentLockInfo times back with
			// ToLocalTime for display.
			LoadProperty<DateTime>(LockDateTimeProperty, DateTime.UtcNow);
			LoadProperty<Guid>(DocumentIdProperty, docId);
			LoadProperty<LockDocumentType>(LocTypeProperty, needLock);
			LoadProperty<List<LockDocumentType>>(LocTypeListProperty, existLock);
		}
		/// <summary>
		/// BeforeServer and AfterServer are empty hooks that Execute calls around the portal call;
		/// code added to either runs on the calling side.
		/// </summary>
		private void BeforeServer()
		{
		}
		private void AfterServer()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// LockInfo, LockResult and Id have public setters, unlike the input properties; callers
		/// read them from the command Execute returns.
		/// </summary>
		public static readonly PropertyInfo<List<DocumentLockInfo>> LockInfoProperty = RegisterProperty<List<DocumentLockInfo>>(c => c.LockInfo);
		public List<DocumentLockInfo> LockInfo
		{
			get { return ReadProperty<List<DocumentLockInfo>>(LockInfoProperty); }
			set { LoadProperty<List<DocumentLockInfo>>(LockInfoProperty, value); }
		}

		public static readonly PropertyInfo<LockDocumentResult> LockResultProperty = RegisterProperty<LockDocumentResult>(c => c.LockResult);
		public LockDocumentResult LockResult
		{
			get { return ReadProperty<LockDocumentResult>(LockResultProperty); }
			set { LoadProperty<LockDocumentResult>(LockResultProperty, value); }
		}

		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		public Guid Id
		{
			get { return ReadProperty<Guid>(IdProperty); }
			set { LoadProperty<Guid>(IdProperty, value); }
		}

		public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
		public Guid DocumentId
		{
			get { return ReadProperty<Guid>(DocumentIdProperty); }
			private set { LoadProperty<Guid>(DocumentIdProperty, value); }
		}

		/// <summary>
		/// The constructor does not load this property, so it holds its default unless something
		/// else loads it.
		/// </summary>
		public static readonly PropertyInfo<string> ComputerFullNameProperty = RegisterProperty<string>(c => c.ComputerFullName);
		public string ComputerFullName
		{
			get { return ReadProperty<string>(ComputerFullNameProperty); }
			private set { LoadProperty<string>(ComputerFullNameProperty, value); }
		}

		public static readonly PropertyInfo<string> ComputerUserNameProperty = RegisterProperty<string>(c => c.ComputerUserName);
		public string ComputerUserName
		{
			get { return ReadProperty<string>(ComputerUserNameProperty); }
			private set { LoadProperty<string>(ComputerUserNameProperty, value); }
		}

		public static readonly PropertyInfo<string> DomainProperty = RegisterProperty<string>(c => c.Domain);
		public string Domain
		{
			get { return ReadProperty<string>(DomainProperty); }
			private set { LoadProperty<string>(DomainProperty, value); }
		}

		public static readonly PropertyInfo<string> IpAddressProperty = RegisterProperty<string>(c => c.IpAddress);
		public string IpAddress
		{
			get { return ReadProperty<string>(IpAddressProperty); }
			private set { LoadProperty<string>(IpAddressProperty, value); }
		}

		public static readonly PropertyInfo<string> ComputerNameProperty = RegisterProperty<string>(c => c.ComputerName);
		public string ComputerName
		{
			get { return ReadProperty<string>(ComputerNameProperty); }
			private set { LoadProperty<string>(ComputerNameProperty, value); }
		}

		public static readonly PropertyInfo<DateTime> LockDateTimeProperty = RegisterProperty<DateTime>(c => c.LockDateTime);
		public DateTime LockDateTime
		{
			get { return ReadProperty<DateTime>(LockDateTimeProperty); }
			private set { LoadProperty<DateTime>(LockDateTimeProperty, value); }
		}

		public static readonly PropertyInfo<LockDocumentType> LocTypeProperty = RegisterProperty<LockDocumentType>(c => c.LocType);
		public LockDocumentType LocType
		{
			get { return ReadProperty<LockDocumentType>(LocTypeProperty); }
			private set { LoadProperty<LockDocumentType>(LocTypeProperty, value); }
		}

		/// <summary>
		/// Holds the existLock argument, or the constructor's [DocWrite] default; it may be null.
		/// </summary>
		public static readonly PropertyInfo<List<LockDocumentType>> LocTypeListProperty = RegisterProperty<List<LockDocumentType>>(c => c.LocTypeList);
		public List<LockDocumentType> LocTypeList
		{
			get { return ReadProperty<List<LockDocumentType>>(LocTypeListProperty); }
			private set { LoadProperty<List<LockDocumentType>>(LocTypeListProperty, value); }
		}
		#endregion

		#region static methods

		/// <summary>
		/// A lock is the caller's when user name and machine name both match the current process;
		/// domain and IP are not compared. An empty list gives false, and a null list throws
		/// NullReferenceException.
		/// </summary>
		public static bool IsSameUser(List<Info.DocumentLockInfo> list)
		{
			return list.Exists(l => l.ComputerUserName == Environment.UserName && l.ComputerName == Environment.MachineName);
		}

		/// <summary>
		/// Adds a lock-type filter: DocRead here, DocWrite in IsSameUserWrite. A DocMultiWrite or
		/// Unknown lock held by the caller satisfies neither.
		/// </summary>
		public static bool IsSameUserRead(List<Info.DocumentLockInfo> list)
		{
			return list.Exists(l => l.ComputerUserName == Environment.UserName && 
				l.ComputerName == Environment.MachineName &&
				l.LockType == LockDocumentType.DocRead);
		}
		public static bool IsSameUserWrite(List<Info.DocumentLockInfo> list)
		{
			return list.Exists(l => l.ComputerUserName == Environment.UserName &&
				l.ComputerName == Environment.MachineName && 
				l.LockType == LockDocumentType.DocWrite);
		}

		/// <summary>
		/// Lists only other users' locks by negating the IsSameUser test, so a list holding just
		/// the caller's locks yields only the header line.
		/// </summary>
		public static string ListLockToString(List<Info.DocumentLockInfo> list)
		{
			string locks = "";

			locks += "Список блокировок: \n";
			foreach (var l in list.Where(l => l.ComputerName != Environment.MachineName || l.ComputerUserName != Environment.UserName))
			{
				// LockDateTime is nullable. A value goes through ToLocalTime, which treats an
				// Unspecified kind as UTC, and prints as dd.MM.yyyy HH:mm:ss; a missing one leaves
				// the field empty. Example: 09:15:00 UTC on a machine at UTC+3 prints 12:15:00.
				locks += string.Format("Пользователь: {0}, имя компьютера: {1}, IP-адрес: {2}, начало работы с документом: {3}, режим работы: {4} \n",
					l.ComputerUserName,
					l.ComputerName,
					l.IpAddress,
					l.LockDateTime.HasValue ? l.LockDateTime.Value.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss") : string.Empty,
					GetLockTypeName(l.LockType));
			}

			return locks;
		}
		#region Error Results		

		/// <summary>
		/// Each GetLockMessage method returns one of two texts. If any lock in the list is the
		/// caller's, it returns a short own-lock text; otherwise it returns a text followed by
		/// ListLockToString. Because IsSameUser needs only one match, a list with both the caller's
		/// lock and another user's lock takes the first branch and names no one.
		/// </summary>
		public static string GetLockMessageOpenReadonly(List<Info.DocumentLockInfo> list)
		{
			if (IsSameUser(list))
				return "Вы уже открыли данный документ для редактирования.\nОткрыть документ еще раз в режиме \"только для чтения\"?";
			return "Данный документ уже в работе. \nОткрыть его в режиме чтения? \n\n" + ListLockToString(list);
		}
		public static string GetLockMessageStatusChange(List<Info.DocumentLockInfo> list)
		{
			if (IsSameUser(list))
				return "Нельзя изменить состояние документа, так как он открыт в данный момент.\nЗакройте документ и повторите попытку.";
			return "Нельзя изменить состояние документа, так как документ уже в работе.\n\n" + ListLockToString(list);
		}
		public static string GetLockMessageDelete(List<Info.DocumentLockInfo> list)
		{
			if (IsSameUser(list))
				return "Нельзя удалить документ, так как он открыт в данный момент.\nЗакройте документ и повторите попытку.";
			return "Нельзя удалить документ, так как документ уже в работе.\n\n" + ListLockToString(list);
		}
		public static string GetLockMessageCorrect(List<Info.DocumentLockInfo> list)
		{
			if (IsSameUser(list))
				return "Нельзя уточнить документ, так как он открыт в данный момент.\nЗакройте документ и повторите попытку.";
			return "Нельзя уточнить документ, так как документ уже в работе.\n\n" + ListLockToString(list);
		}

		/// <summary>
		/// This method and the two import messages skip the IsSameUser check and always append
		/// ListLockToString, which still filters out the caller's own locks.
		/// </summary>
		public static string GetOpenMessageDoc(List<Info.DocumentLockInfo> list)
		{
			return "В данный момент этот документ открыт другим пользователем. Продолжить? \n\n" + ListLockToString(list);
		}

		public static string GetImportDocWarning(List<Info.DocumentLockInfo> list)
		{
			return "В данный момент этот документ открыт другим пользователем. \n Продолжить импорт? \n\n" + ListLockToString(list);
		}
		public static string GetImportDocError(List<Info.DocumentLockInfo> list)
		{
			return "В данный момент этот документ открыт другим пользователем. \n Импорт невозможен. \n\n" + ListLockToString(list);
		}

		/// <summary>
		/// This method and GetImportSameOpenDocRead take no list and return fixed text; the read
		/// variant ends in blank lines but appends nothing after them.
		/// </summary>
		public static string GetImportSameOpenDocWrite()
		{
			return "Импорт в открытый документ выполняется соответствующими пунктами меню <Документ>.";
		}

		public static string GetImportSameOpenDocRead() 
		{
			return "В данный момент документ открыт на чтение.\nПродолжить импорт? \n\n";
		}

		#endregion

		/// <summary>
		/// Fallback pair of texts with the same own-lock versus other-user split as the
		/// GetLockMessage methods above.
		/// </summary>
		public static string GetLockMessageDefault(List<Info.DocumentLockInfo> list)
		{
			if (IsSameUser(list))
				return "Данный документ заблокирован Вами.\nЗакройте документ и повторите попытку.";
			return "Данный документ заблокирован другим пользователем.\n\n" + ListLockToString(list);
		}

		public static string GetNotFoundMessageDefault()
		{
			return "Документ не найден, возможно он уже удален другим пользователем.";
		}

		/// <summary>
		/// Maps the three real lock types to display names. Unknown and any undefined numeric value
		/// fall to the default text, and aliases need no cases because they share these values.
		/// </summary>
		public static string GetLockTypeName(LockDocumentType lockk)
		{
			string ret = "";
			switch(lockk)
			{
				case LockDocumentType.DocRead: ret = "Просмотр"; break;
				case LockDocumentType.DocWrite: ret = "Редактирование"; break;
				case LockDocumentType.DocMultiWrite: ret = "Совместное редактирование"; break;
				default: ret = "Неизвестная блокировка"; break;
			}

			return ret;
		}
		#endregion
	}
}
