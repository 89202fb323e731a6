/*
 * Handles the general per-person ЕФС-1 data section. It mirrors ImplSubDoc_TdData but builds its
 * RootBox and RootRec with aIsTd false. New records take defaults from the "static" Efs2023_Def
 * special section, which is cached per batch, and then get the person's register fields. Unlike
 * the employment-record handler, it leaves IsDsv untouched. Linking reads name, INN, SNILS and
 * birth date from express fields and citizenship from a cell, clearing the value 990. Raw export
 * covers Efs2023 records on the volume coded "main", with the non-employment flag.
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
    class ImplSubDoc_Data : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
    {
        /// <inheritdoc />
        public SDCore.ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // Keyed by the type name, so this box is kept apart from the ImplSubDoc_TdData box,
            // which is built with the opposite aIsTd flag.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(aIsTd: false, aIsOptions: false));
        }

        /// <inheritdoc />
        public ISDRootRecord CreateRecord()
        {
            return new RootRec(aIsTd: false, aIsOptions: false);
        }

        /// <summary>
        /// Being a separate closed generic type, this cache has its own static non-batch instance
        /// and does not share state with the ImplSubDoc_TdData cache.
        /// </summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            public RootRec OptionsRec;

            protected override void MakeNonLoaded()
            {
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
            var lCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);

            // The lookup runs only while nothing is cached. If the Efs2023_Def section does not
            // exist, it is tried again on each call.
            if (lCache.OptionsRec == null)
            {
                lCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.Efs2023_Def, false) as RootRec;
            }
            // The copy happens before the person fields are set, so register values replace the
            // defaults for name, SNILS, INN, birth date and citizenship.
            if(lCache.OptionsRec != null)
                // ^ для документов РСВ-ЕФС еще может не существовать спецраздела
                lRec.AssignFrom(lCache.OptionsRec);

            // With no person given, the record keeps only the copied defaults, or the defaults
            // CreateRecord produced if there is no options section.
            if (aPfrPerson != null)
            {
                // ФИО, ИНН, СНИЛС, др
                lRec.Surname = aPfrPerson.Surname;
                lRec.Name = aPfrPerson.Name;
                lRec.Patronymic = aPfrPerson.Patronymic;
                lRec.Snils = aPfrPerson.Snils;
                lRec.Inn = aPfrPerson.Inn;
                lRec.IsSbd = false;
                lRec.BirthDate = aPfrPerson.BirthDate;
                lRec.CitizenshipID = aPfrPerson.CitizenshipCountryId.Denull();
            }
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
        /// Lists the one cell that FillPerson needs from the cell storage: the citizenship code.
        /// </summary>
        private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey> { PfrKey.EfsCitizenshipID };

        PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
        {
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
            aResPerson.Surname = aExFields.Surname;
            aResPerson.Name = aExFields.Name;
            aResPerson.Patronymic = aExFields.Patronymic;
            aResPerson.Inn = aExFields.Inn;
            aResPerson.Snils = aExFields.Snils;
            aResPerson.BirthDate = aExFields.BirthDate;

            // для случаев л/с 990 (город Байконур) гражданства на самом деле не было: значение 990 обрубается в NULL
            aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.EfsCitizenshipID);
            // For example, 990 is stored as null; other codes, and missing values, are passed
            // through.
            if (aResPerson.CizizenshipID.Denull() == 990)
            {
                aResPerson.CizizenshipID = null;
            }
        }

        /// <inheritdoc />
        bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
        {
            // Records of any other type, or on a volume not coded "main", are rejected, so the Td
            // handler and this one split the raw export by section type.
            return aRecord.SubDocType == PfrSubDocType.Efs2023 && aVolumeCode == ImplDoc_Td.cMainVolumeCode;
        }

        /// <inheritdoc />
        void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
        {
            // The false argument selects the non-employment form, matching aIsTd: false used for
            // this section's box and records.
            Raw_Efs.RawExportSubDoc_Efs_2023(aXml, aRecord, false);
        }

        #endregion
    }


}
