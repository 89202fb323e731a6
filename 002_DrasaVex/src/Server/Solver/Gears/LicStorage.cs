/*
 * Loads every license record from the server portal, wraps each in a License and sorts it into an
 * accepted set or a rejected set. ReadLicensesFromDB is the only method that changes state. On
 * each call it rebuilds the per-main-type lists, the flat list of accepted licenses and the
 * rejected list from scratch, so the read-only views exposed here show the latest load. A record
 * is accepted only when its fields validate and its signature verifies, and, for Extending
 * licenses, when its anchor also equals the database serial. Each rejected license keeps the
 * reason in its ErrorMessage.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Server.Solver.Server;
using DrasaVex.Solver.LicsCommon;
using DrasaVex.Solver.Signing;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;

namespace DrasaVex.Server.Solver.Gears {
    internal class LicStorage
    {
        /// <summary>
        /// Accepted licenses grouped by main type. Every license added here is also added to
        /// fAllLics, so the two collections stay in step.
        /// </summary>
        private readonly Dictionary<SolvMainType, List<License>> fLicLists = new Dictionary<SolvMainType, List<License>>();
        private readonly List<License> fAllLics = new List<License>();
        /// <summary>
        /// Licenses that failed the field, signature or anchor check, each carrying its
        /// ErrorMessage.
        /// </summary>
        private readonly List<License> fBadLics = new List<License>();

        /// <summary>
        /// Shared empty result for main types that have no list, so callers never receive null.
        /// </summary>
        private readonly IReadOnlyCollection<License> fEmptyLicsList = new List<License>();


        public LicStorage()
        {
            
        }

        public IReadOnlyCollection<License> LicensesWithMainType(SolvMainType aMainType)
        {
            // Returns the live internal list, so a later ReadLicensesFromDB clear or refill shows
            // through the collection already handed out.
            var xList = fLicLists.GetValueDef(aMainType);
            if (xList != null) {
                return xList;
            }
            return fEmptyLicsList;
        }

        public IReadOnlyCollection<License> AllLics { get { return fAllLics; } }

        public IReadOnlyCollection<License> BadLics { get { return fBadLics; } }

        /// <summary>
        /// This filter and the three below are lazy: each enumeration rescans fAllLics with its
        /// current contents.
        /// </summary>
        public IEnumerable<License> IndSLics
        {
            get { return fAllLics.Where(x => x.MainType == SolvMainType.Individual && x.BindType == SolvBindType.Static); }
        }
        public IEnumerable<License> IndMLics
        {
            get { return fAllLics.Where(x => x.MainType == SolvMainType.Individual && x.BindType == SolvBindType.Moveable); }
        }
        public IEnumerable<License> ImnsSLics
        {
            get { return fAllLics.Where(x => x.MainType == SolvMainType.Institution && x.BindType == SolvBindType.Static); }
        }
        public IEnumerable<License> ImnsMLics
        {
            get { return fAllLics.Where(x => x.MainType == SolvMainType.Institution && x.BindType == SolvBindType.Moveable); }
        }

        public void ReadLicensesFromDB()
        {
            // All three collections are filled together, so a non-empty type map means a previous
            // load. Clearing stops the Add calls below from throwing on duplicate keys.
            if (fLicLists.Count > 0) {
                fLicLists.Clear();
                fAllLics.Clear();
                fBadLics.Clear();
            }
            // Seeds these types so LicensesWithMainType returns the same list object for them even
            // when no license of that type is loaded.
            fLicLists.Add(SolvMainType.Institution, new List<License>());
            fLicLists.Add(SolvMainType.Individual, new List<License>());
            fLicLists.Add(SolvMainType.Extending, new List<License>());
            fLicLists.Add(SolvMainType.Automation, new List<License>());
            fLicLists.Add(SolvMainType.Stream_Card, new List<License>());
            fLicLists.Add(SolvMainType.Stream_Extention, new List<License>());
            fLicLists.Add(SolvMainType.Order_Payment, new List<License>());
            
            // One context is shared by ref across the whole loop, so once the database serial has
            // been fetched it is reused for the rest of this load.
            var xAnchors = default(AnchorsContext);
            var xLics = Server.SolverToServerPortal.Server.GetAllRecords();
            foreach (SolvRecord xRecord in xLics) {
                License xLic = new License(xRecord);
                bool xValidSigned = false;
                bool xValidAnchor = false;
                xValidSigned = ValidateReadedLic(xLic);
                if (xValidSigned)
                {
                    // The anchor check runs only after a good signature, so a license with bad
                    // fields or a bad signature never triggers the database serial request.
                    xValidAnchor = ValidateAnchorOfReadedLic(xLic, ref xAnchors);
                }
                if (xValidSigned && xValidAnchor)
                {
                    fAllLics.Add(xLic);
                    List<License> xCtList = fLicLists.GetValueDef(xLic.MainType);
                    // Covers main types that were not seeded above.
                    if (xCtList == null)
                    {
                        xCtList = new List<License>();
                        fLicLists.Add(xLic.MainType, xCtList);
                    }
                    xCtList.Add(xLic);
                }
                else
                {
                    fBadLics.Add(xLic);
                }
            }
        }

        private bool ValidateReadedLic(License aLic)
        {
            string xErrorMessage = null;
            // Normalization runs before both checks, so fields and signature are verified on the
            // normalized values.
            aLic.Normalize();
            if (!aLic.ValidateFields(out xErrorMessage))
            {
                aLic.ErrorMessage = xErrorMessage;
                return false;
            }
            if (!SolvSigner.VerifySignature(aLic, out xErrorMessage))
            {
                aLic.ErrorMessage = xErrorMessage;
                return false;
            }
            return true;
        }

        private bool ValidateAnchorOfReadedLic(License aLic, ref AnchorsContext aAnchors)
        {
            bool xCheckPresense = false;
            // Only Extending licenses are bound to the database; every other type passes at once.
            switch (aLic.MainType)
            {
                case SolvMainType.Extending:
                    xCheckPresense = true;
                    break;
                default:
                    return true;
            }
            if (xCheckPresense) { 
                // The serial is fetched lazily, on the first Extending license. If the fetch
                // returns empty, the serial stays empty and the next Extending license tries
                // again.
                if (aAnchors.DbSerial.IsNullOrEmpty()) {
                    aAnchors.DbSerial = Server.SolverToServerPortal.Server.GetDbAnchor(true);
                    if (aAnchors.DbSerial.IsNullOrEmpty()) {
                        aLic.ErrorMessage = "Ошибка получения серийного номера базы данных.";
                        return false;
                    }
                }
                if (aLic.Anchor.IsNullOrEmpty()) {
                    aLic.ErrorMessage = "В лицензии отсутствует серийный номер базы данных, к которому она привязана.";
                    return false;
                }
                // C# string equality is an exact ordinal comparison, so any difference in case or
                // characters rejects the license.
                if (aAnchors.DbSerial != aLic.Anchor) {
                    aLic.ErrorMessage = "Серийный номер текущей базы данных (" + aAnchors.DbSerial + ") не соответствует указанному в лицензии (" + aLic.Anchor + ").";
                    return false;
                }
            }

            return true;
        }

        private struct AnchorsContext
        {
	        public string DbSerial;
        }
    }
}
