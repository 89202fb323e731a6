/*
 * Keeps import identification rules in the order they are added. FindMatchingRule scans them in
 * that order and returns the first rule whose Concept equals the data's Concept and whose Filter
 * accepts the data, otherwise null, so insertion order decides which rule wins when several
 * filters accept. A null Filter never matches. PostProcess forwards to each rule.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Dicts {

    class ImportIdentificationRule {
        public int ExchangeTemplateNum;
        public int AccStreamType;
        public string Schema;
        public FormatConcept Concept;
        public ImportIdentificationRuleFilter Filter;

        internal void PostProcess() {
        }
    }

    class ImportIdentificationRulesDict {
        /// <summary>
        /// Returns the internal list itself, so changes made through it affect matching.
        /// </summary>
        public List<ImportIdentificationRule> Items { get { return fItems; } }

        /// <summary>
        /// Returns the same instance it stores, so the caller can keep using or configuring the
        /// added rule.
        /// </summary>
        internal ImportIdentificationRule AddItem(ImportIdentificationRule aItem) {
            fItems.Add(aItem);
            return aItem;
        }

        public ImportIdentificationRule FindMatchingRule(RecognizedData aData) {
            foreach (var rule in fItems) {
                if (aData.Concept != rule.Concept)
                    continue;
                if (rule.Filter != null && rule.Filter(aData))
                    return rule;
            }
            return null;
        }

        internal void PostProcess() {
            foreach (var rule in fItems)
                rule.PostProcess();
        }
        #region fields
        readonly List<ImportIdentificationRule> fItems = new List<ImportIdentificationRule>();
        #endregion
    }
}
