namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Документ, удостоверяющий личность для 986
    /// </summary>
    public class B2NIcrsDul
    {
        /// <summary>
        /// A document belongs only to a private person; unlike the other records there is no
        /// legal-person id.
        /// </summary>
        private int _id;
        /// <summary>
        /// Nullable, so a document row can exist without an owner as far as this class is
        /// concerned.
        /// </summary>
        private int? _privatePersonId;
        private string _dul;
        /// <summary>
        /// Backs a virtual navigation property for Entity Framework lazy loading.
        /// </summary>
        private B2NIcrsPrivatePerson _b2NIcrsPrivatePerson;
        /// <summary>
        /// id
        /// </summary>
        public int Id { get => _id; set => _id = value; }
        /// <summary>
        /// id физика
        /// </summary>
        public int? PrivatePersonId { get => _privatePersonId; set => _privatePersonId = value; }
        /// <summary>
        /// DUL
        /// </summary>
        public string Dul { get => _dul; set => _dul = value; }
        /// <summary>
        /// Физик
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get => _b2NIcrsPrivatePerson; set => _b2NIcrsPrivatePerson = value; }
    }
}
