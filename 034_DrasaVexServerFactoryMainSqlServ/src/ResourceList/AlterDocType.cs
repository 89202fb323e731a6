/*
 * Keeps a fixed, two-way mapping between pairs of document type ids, built once when the class is
 * first used. Each id maps to its partner, and the partner maps back. GetDocType turns the Guid
 * into an upper-case string, looks it up, and returns the partner id, or Guid.Empty if the id is
 * not listed.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer.ResourceList
{
    /// <summary>
    /// Заменяемые типы документов
    /// </summary>
    public static class AlterDocType
    {
        /// <summary>
        /// Список заменяемых типов документов
        /// </summary>
        private static readonly Dictionary<string, string> ListAlterDocType;

        #region Constructors
        /// <summary>
        /// Конструктор статического класса
        /// </summary>
        static AlterDocType()
        {
            // The default string comparer is case-sensitive, so every key is written in upper case
            // to match the upper-cased lookup in GetDocType.
            ListAlterDocType = new Dictionary<string, string>();
            // Entries come in pairs, A to B and B to A, so GetDocType(GetDocType(x)) returns x for
            // any listed id. A duplicated key would make Add throw and the static constructor
            // fail.
            ListAlterDocType.Add("F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D", "7CDC6BF2-A9C2-4637-8C79-6DFADD905618");
            ListAlterDocType.Add("7CDC6BF2-A9C2-4637-8C79-6DFADD905618", "F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D");
            ListAlterDocType.Add("4398FEC7-FCB2-4CE0-BB2D-B440CD13B53B", "558837A0-FD3C-4FBB-B3A2-3ECB632C825E");
            ListAlterDocType.Add("558837A0-FD3C-4FBB-B3A2-3ECB632C825E", "4398FEC7-FCB2-4CE0-BB2D-B440CD13B53B");
            ListAlterDocType.Add("CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2", "164C54E9-F6CB-4691-A7EB-3E06AD442EFA");
            ListAlterDocType.Add("164C54E9-F6CB-4691-A7EB-3E06AD442EFA", "CF63C4EB-F3D4-4E10-B3E6-503EC6BE64B2");
            ListAlterDocType.Add("639365BC-9DBB-4F81-ACA1-27B02760AE29", "8D8599BD-6B85-447D-8590-843E8A90BCAC");
            ListAlterDocType.Add("8D8599BD-6B85-447D-8590-843E8A90BCAC", "639365BC-9DBB-4F81-ACA1-27B02760AE29");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Метод позволяет получить заменяемый тип документа
        /// </summary>
        /// <param name="key">Id типа документа</param>
        /// <returns>Id заменяемого типа документа или System.Guid.Empty</returns>
        public static Guid GetDocType(Guid key)
        {
            string alterKey = null;
            // Guid.ToString() gives lower-case hyphenated text, so ToUpper is needed; for example
            // f6f73cdc-… becomes F6F73CDC-… and is found.
            if (ListAlterDocType.TryGetValue(key.ToString().ToUpper(), out alterKey))
            {
                return new Guid(alterKey);
            }

            // Unlisted ids, including Guid.Empty itself, come back as Guid.Empty, so callers must
            // check for it.
            return Guid.Empty;
        }
        #endregion
    }
}
