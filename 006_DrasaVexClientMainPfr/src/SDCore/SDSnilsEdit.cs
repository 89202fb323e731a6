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
	/// Редактор СНИЛСа для СД.
	/// </summary>
    [ToolboxItem(true)]
	public class SDSnilsEdit : OiSnilsEdit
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
        public SDSnilsEdit() 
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
			// Commands are dropped so the shared commands never keep a disposed editor registered.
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
        /// Registration follows focus, so the shared Copy and Paste commands act on the editor that
        /// has focus; leaving undoes it.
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
            // The flag keeps repeated Enter calls from registering the commands twice and makes
            // Unregister a no-op when nothing is registered.
            if (!fIsCommandsRegistered)
            {
                fIsCommandsRegistered = true;
                // The lazily created instances are reused here and at unregistration, so removal
                // finds the objects that were added.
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
        /// Paste is offered only while the editor is editable; copy stays available when read-only.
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
