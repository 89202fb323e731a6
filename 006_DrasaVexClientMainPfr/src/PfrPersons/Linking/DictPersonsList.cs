/*
 * Keeps an ordered, read-only view of DictPerson entries with at most one entry per ExistingPerson
 * ID. fList preserves the order of first addition, and fByID finds the entry for an ID. Adding a
 * person who is already present does not create a second entry; it ORs the new match flags into
 * the existing one. Null inputs are ignored.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

#endregion


namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
    internal class DictPersonsList : IReadOnlyList<DictPerson>
    {
        public DictPerson this[Int32 index] { get { return fList[index]; } }
        public Int32 Count { get { return fList.Count; } }

        public IEnumerator<DictPerson> GetEnumerator()
        {
            return fList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return fList.GetEnumerator();
        }

        private readonly List<DictPerson> fList = new List<DictPerson>();
        private readonly Dictionary<Guid, DictPerson> fByID = new Dictionary<Guid, DictPerson>();

        public void Add(ExistingPerson aPerson, EnLinkMatch aMatch)
        {
            if (aPerson == null)
            {
                return;
            }
            
            // A null lookup result means this ID is not listed yet, so a new wrapper is created
            // and registered in both collections.
            DictPerson lItem = fByID.GetValueDef(aPerson.ID);

            if (lItem == null)
            {
                lItem = new DictPerson();
                lItem.ExistingPerson = aPerson;

                fByID.Add(aPerson.ID, lItem);
                fList.Add(lItem);
            }

            // For example, adding the same person twice with two different match flags leaves one
            // entry carrying both flags.
            lItem.LinkMatches = lItem.LinkMatches | aMatch;
        }


     
        /// <summary>
        /// Stores the given instance itself, keeping its own flags and merging aMatch into them. If
        /// the ID is already listed, the passed instance is not stored, and only aMatch is merged
        /// into the existing entry.
        /// </summary>
        public void Add(DictPerson aPerson, EnLinkMatch aMatch)
        {
            if (aPerson == null)
            {
                return;
            }

            if (aPerson.ExistingPerson == null)
            {
                return;
            }
            
            DictPerson lItem = fByID.GetValueDef(aPerson.ExistingPerson.ID);

            if (lItem == null)
            {
                fByID.Add(aPerson.ExistingPerson.ID, aPerson);
                fList.Add(aPerson);
                
                aPerson.LinkMatches = aPerson.LinkMatches | aMatch;
            }
            else
            {
                lItem.LinkMatches = lItem.LinkMatches | aMatch;
            }
        }

        
     
        
        /// <summary>
        /// Null elements are skipped by the single-person overload.
        /// </summary>
        public void Add(IEnumerable<ExistingPerson> aPersons, EnLinkMatch aMatch)
        {
            if (aPersons == null)
            {
                return;
            }

            foreach (ExistingPerson lPerson in aPersons)
            {
                Add(lPerson, aMatch);
            }
      }
    }
}
