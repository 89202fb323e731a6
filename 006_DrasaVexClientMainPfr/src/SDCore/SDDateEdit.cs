using System;
using System.ComponentModel;
using System.Windows.Forms;

using Prism.Commands;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	/// <summary>
    /// Специализированный редактор дат для СД. 
    /// Добавляет поддержку команд Копировать и Вставить. 
    /// </summary>
    [ToolboxItem(true)]
	public class SDDateEdit : OiDateEdit
	{
        #region Поля.

        /// <summary>
		/// <c>True</c> если команды уже зарегистрированы.
		/// </summary>
        private bool fIsCommandsRegistered = false;

        private DelegateCommand fCopyCommand;
        private DelegateCommand fPasteCommand;

        #endregion

        #region Конструкторы.

        /// <summary>
        /// Конструктор.
        /// </summary>
        public SDDateEdit() 
            : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		#endregion

        #region Методы.

        /// <summary>
		/// Форсирует очистку неуправляемых ресурсов  
		/// и при необходимости управляемых, используемых данным компонентом.		
		/// </summary>
        /// <param name="disposing">
        /// <c>True</c> для освобождения управляемых и неуправляемых ресурсов; <c>False</c> - только для неуправляемых ресурсов.
        /// </param>
		protected override void Dispose(bool disposing)
		{
			// Commands are dropped here so the shared document commands never keep a disposed
			// editor registered and call Copy or Paste on it.
			if (disposing)
			{
                UnregisterCommands();
			}

			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором компонентов.

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

		#endregion

        #region Команды

        /// <summary>
        /// Команда копирования.
        /// </summary>
        public DelegateCommand CopyCommand
        {
            get
            {
                // Created once and then reused, so registration and unregistration always see the
                // same instance.
                if (fCopyCommand == null)
                {
                    fCopyCommand = new DelegateCommand(DoCopy, IsCopyAllowed);
                }
                return fCopyCommand;
            }
        }

        /// <summary>
        /// Команда вставки.
        /// </summary>
        public DelegateCommand PasteCommand
        {
            get
            {
                if (fPasteCommand == null)
                {
                    fPasteCommand = new DelegateCommand(DoPaste, IsPasteAllowed);
                }
                return fPasteCommand;
            }
        }

        #endregion

        /// <summary>
        /// Registration follows focus, so the shared Copy and Paste commands act on the editor the
        /// user is in; entering registers and leaving unregisters.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            RegisterCommands();
            base.OnEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            UnregisterCommands();
            base.OnLeave(e);
        }

        /// <summary>
        /// Регистрация команд для текущего контрола.
        /// </summary>
        protected void RegisterCommands()
        {
            // The flag keeps Enter and Leave idempotent: a second Enter without a Leave does not
            // register the same command twice, and Unregister after Dispose does nothing.
            if (!fIsCommandsRegistered)
            {
                fIsCommandsRegistered = true;
                // The same lazily created command instances are passed here and to
                // UnregisterCommand, so removal finds the exact objects that were added.
                DocumentCommands.CopyCommand.RegisterCommand(CopyCommand);
                DocumentCommands.PasteCommand.RegisterCommand(PasteCommand);
            }
        }

        /// <summary>
        /// Снятие регистрации команд для текущего контрола.
        /// </summary>
        protected void UnregisterCommands()
        {
            if (fIsCommandsRegistered)
            {
                fIsCommandsRegistered = false;
                DocumentCommands.CopyCommand.UnregisterCommand(CopyCommand);
                DocumentCommands.PasteCommand.UnregisterCommand(PasteCommand);
            }
        }

        private bool IsCopyAllowed() { return true; }

        private void DoCopy()
        {
            Copy();
        }

        /// <summary>
        /// Paste is offered only while the editor is editable; copying is always allowed, even when
        /// read-only.
        /// </summary>
        private bool IsPasteAllowed() 
        { 
            return !ReadOnly;
        }

        private void DoPaste()
        {
            Paste();
        }

        #endregion
    }
}
