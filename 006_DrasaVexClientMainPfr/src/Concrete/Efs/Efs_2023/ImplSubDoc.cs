/*
 * Defines two section handlers for the employment-record document. ImplSubDoc_Orders is a special
 * section with one box per volume, a fixed caption and a sort weight of -50; its fill routine does
 * nothing. ImplSubDoc_TdData handles the per-person employment-data section, and its boxes and
 * records are built with aIsTd true. A new record first gets defaults copied from the "static"
 * EfTd2023_Def section that ImplDoc_Td adds to each document. Person fields from the register are
 * written on top of those defaults. For linking, person fields are read back from the record,
 * dropping the 990 citizenship code. Raw export happens only for EfTd2023 records on the main
 * volume.
 */
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Export;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Export.Efs;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.Import.Efs;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.MassEdit;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    class ImplSubDoc_Orders : IPfrSubDocImplementer
    {
        /// <inheritdoc />
        public SDCore.ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // спец.раздел: только один бокс на том
            return aCache.GetOrCreateBox(GetType().Name, () => new DsvOrdersRootBox());
        }

        /// <inheritdoc />
        public ISDRootRecord CreateRecord()
        {
            return new DsvOrdersRootRec();
        }

        /// <inheritdoc />
        // это спец.раздел: он всегда создается на том при его открытии. Эта процедура никогда не должна вызываться.							
        public void PopulateNewSubDoc(
            ISDRootRecord aRecord,
            PfrDocContext aDocCtx,
            TrPfrPerson aPfrPerson,
            bool aBatchMode, ref object aBatchCache)
        {
        }

        /// <inheritdoc />
        public bool IsSpecial()
        {
            // Being special is why PopulateNewSubDoc is left empty, since the section is created
            // with the volume and not per person.
            return true;
        }

        /// <inheritdoc />
        public SubDocCaptionRule CaptionRule()
        {
            // With a static caption rule, the caption shown is the fixed text from GetCaption and
            // is not built from a person's name.
            return SubDocCaptionRule.Static;
        }

        /// <inheritdoc />
        public string GetCaption(SDCore.ISubDocExItem aItem = null)
        {
            return "Платежные поручения ДСВ";
        }

        /// <inheritdoc />
        public int GetSortWeight()
        {
            // первый среди спецразделов		
            return -50;
        }

        /// <inheritdoc />
        // снимаем 4 способность: клонирование
        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
        {
            return false;
        }
    }

    /// <summary>
    /// Handles the per-person employment-data section. It uses the same RootRec/RootBox types as
    /// ImplSubDoc_Data, with aIsTd set to true.
    /// </summary>
    class ImplSubDoc_TdData : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
    {
        /// <inheritdoc />
        public SDCore.ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // The flags passed here must match those in CreateRecord, so that records created by
            // this handler fit the box that holds them.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(aIsTd: true, aIsOptions: false));
        }

        /// <inheritdoc />
        public ISDRootRecord CreateRecord()
        {
            return new RootRec(aIsTd: true, aIsOptions: false);
        }

        /// <summary>
        /// Holds the defaults record between calls. In batch mode one instance lives for the whole
        /// batch, so the special section is looked up once.
        /// </summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            public RootRec OptionsRec;

            protected override void MakeNonLoaded()
            {
                // Called on each non-batch request, so a single call never reuses defaults left
                // over from an earlier call.
                OptionsRec = null;
            }
        }

        /// <inheritdoc />
        public void PopulateNewSubDoc(
            ISDRootRecord aRecord,
            PfrDocContext aDocContext,
            TrPfrPerson aPfrPerson,
            bool aBatchMode,
            ref object aBatchCache)
        {
            RootRec lRec = aRecord as RootRec;
            // See PopulateNewSubdocCacheBase: aBatchCache carries the cache across calls in a
            // batch, and outside a batch a shared static instance is reset and returned.
            var lCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);

            // If the special section is missing, OptionsRec stays null, so the lookup is retried
            // on every later call in the batch.
            if (lCache.OptionsRec == null)
            {
                lCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.EfTd2023_Def, false) as RootRec;
            }
            if (lCache.OptionsRec != null)
            // ^ для документов РСВ-ЕФС еще может не существовать спецраздела
            {
                // Defaults are copied before the person fields below, so the person's own values
                // replace any the options record supplies.
                lRec.AssignFrom(lCache.OptionsRec);
            }

            if (aPfrPerson != null)
            {
                // ФИО, ИНН, СНИЛС, др
                lRec.Surname = aPfrPerson.Surname;
                lRec.Name = aPfrPerson.Name;
                lRec.Patronymic = aPfrPerson.Patronymic;
                lRec.Snils = aPfrPerson.Snils;
                lRec.Inn = aPfrPerson.Inn;
                // IsSbd is reset to false even if the copied defaults set it.
                lRec.IsSbd = false;
                lRec.BirthDate = aPfrPerson.BirthDate;
                lRec.CitizenshipID = aPfrPerson.CitizenshipCountryId.Denull();
            }

            // Runs even when aPfrPerson is null, so every new record starts with IsDsv false,
            // whatever the defaults held; ImplSubDoc_Data has no such step.
            lRec.IsDsv = false;
        }

        /// <inheritdoc />
        public bool IsSpecial()
        {
            return false;
        }

        /// <inheritdoc />
        public SubDocCaptionRule CaptionRule()
        {
            return SubDocCaptionRule.Fio;
        }

        /// <inheritdoc />
        public string GetCaption(SDCore.ISubDocExItem aItem = null)
        {
            return null;
        }

        /// <inheritdoc />
        public int GetSortWeight()
        {
            return 0;
        }

        /// <inheritdoc />
        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
        {
            return false;
        }





        #region 5 способность (загрузка ссылок Лицо в описатели)

        /// <summary>
        /// This is the only cell key requested when loading a record for linking. FillPerson reads
        /// exactly this cell from aCells.
        /// </summary>
        private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey> { PfrKey.EfsCitizenshipID};

        PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
        {
            // The flags match the identifying fields that FillPerson fills: SNILS, INN, birth date
            // and citizenship.
            return PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn |
                        PersonLinkFieldSet.HasBirthDate | PersonLinkFieldSet.HasCitizenship;
        }

        /// <inheritdoc/>
        // Нужен для CitizenshipCountryId! для того чтобы заполнять и удалять л/с 990
        List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
        {
            return c__CellKeysForLoadPersonRecord;
        }

        /// <inheritdoc/>
        void IPfrSubDocPersonLinkingImplementer.FillPerson(
            PfrSubDocExpressFields aExFields,
            LightCellsStorage aCells, FilePerson aResPerson)
        {
            // Name, INN, SNILS and birth date come from the express fields. Citizenship is not
            // among them and is read from the cell storage instead.
            aResPerson.Surname = aExFields.Surname;
            aResPerson.Name = aExFields.Name;
            aResPerson.Patronymic = aExFields.Patronymic;
            aResPerson.Inn = aExFields.Inn;
            aResPerson.Snils = aExFields.Snils;
            aResPerson.BirthDate = aExFields.BirthDate;

            // для случаев л/с 990 (город Байконур) гражданства на самом деле не было: значение 990 обрубается в NULL
            aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.EfsCitizenshipID);
            // For example, a stored 990 becomes null, while any other value, or no value at all,
            // passes through unchanged.
            if (aResPerson.CizizenshipID.Denull() == 990)
            {
                aResPerson.CizizenshipID = null;
            }
        }

        /// <inheritdoc />
        bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
        {
            // Both conditions must hold, so an EfTd2023 record on any volume other than "main" is
            // not raw-exported here.
            return aRecord.SubDocType == PfrSubDocType.EfTd2023 && aVolumeCode == ImplDoc_Td.cMainVolumeCode;
        }

        /// <inheritdoc />
        void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
        {
            // The true argument selects the employment-record form, matching the aIsTd: true used
            // for this section's box and records.
            Raw_Efs.RawExportSubDoc_Efs_2023(aXml, aRecord, true);
        }

        #endregion
    }

}
