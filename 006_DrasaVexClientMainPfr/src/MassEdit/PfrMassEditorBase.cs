using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
    /// <summary>
    /// Класс-основа сервисов массового редактирования персонифицированных сведений.
    /// </summary>
    internal abstract class PfrMassEditorBase<TOptions> : IPfrMassEditor where TOptions : IMassEditOptions, new()
    {
        /// <summary>
        /// Системное имя блокнота настроек спец. запроса.
        /// </summary>
        protected abstract string StorageName { get; }

        /// <summary>
        /// Запрос параметров массового редактирования у пользователя. Возвращает результат - заполнена ли структура или нет.
        /// </summary>
        protected abstract bool ExecuteAskForOptions(TOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction);

        /// <summary>
        /// Непосредственно массовое редактирование записей.
        /// </summary>
        public abstract PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions);

        /// <summary>
        /// Выполнение преобразования записи.
        /// </summary>
        public abstract void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData);

        /// <summary>
        /// Запрос у пользователя параметров массового редактирования. Считывание сохранённых параметров и сохранение новых делается здесь.
        /// </summary>
        public virtual IMassEditOptions AskForOptions(PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
        {
            string storageName = StorageName;
            // Copying from another document keeps its options apart from the other actions for the
            // same service.
            if (aAction == MassEditAction.CopyFromAnotherDoc)
            {
                // для переноса из другого документа настройки хранятся отдельно
                storageName += "_cfod";
            }

            // Options are also kept per volume. For example, StorageName "X" with
            // CopyFromAnotherDoc and volume "V1" gives "X_cfod_V1". A null or empty volume code
            // adds no suffix.
            if (Stuff.NotNullOrEmpty(aVolumeCode))
            {
                storageName = storageName + "_" + aVolumeCode;
            }
            var op = new TOptions();
            using (var storage = SettingsStorage.DialogSettings(storageName))
            {
                // Loaded before the dialog is shown, so the user starts from the last confirmed
                // options for this name.
                op.LoadFromStorage(storage, aAction);
                if (ExecuteAskForOptions(op, aDocContext, aVolumeCode, aAction))
                {
                    // Saved only when the user confirms. On cancel nothing is stored and null is
                    // returned, so callers must treat null as "not confirmed".
                    op.SaveToStorage(storage);
                    return op;
                }
                return null;
            }
        }


        /// <summary>
        /// Настройка для подготовки кэшируемых данных перед непосредственно циклом редактирования.
        /// </summary>
        public virtual IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions)
        {
            // By default nothing is cached and null is returned. Subclasses override this when
            // they need shared data before the loop.
            return null;
        }


        /// <summary>
        /// Обеспечить загрузку данных о Персоне.
        /// </summary>
        protected void EnsurePersonLoaded(Guid aPfrPersonID, ref TrPfrPerson aRecord)
        {
            // попросили отредактировать персону то, которую надо загрузить
            if (aRecord == null && Stuff.NotEmpty(aPfrPersonID))
            {
                // Loads only when nothing is loaded yet and the ID is not empty. An already loaded
                // record is kept, and with an empty ID the reference stays null.
                aRecord = TrPfrPerson.LoadRecord(aPfrPersonID, true, true);
            }
        }
    }
}
