/*
 * Carries an integer id and a byte level as a serializable CSLA criteria object, set through its
 * constructor.
 */
using Csla;
using System;


namespace DrasaVex.Domain.Address.Criteria
{
    [Serializable]
    public class KladrInfoCriteria : CriteriaBase<KladrInfoCriteria>
    {
        public int Id { get; set; }

        public byte Level { get; set; }

        public KladrInfoCriteria(int id , byte level)
        {
            this.Id = id;
            this.Level = level;
        }
    }
}
