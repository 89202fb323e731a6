/*
 * Holds one license record as flat settable properties, with no related objects and no
 * constructor. A new instance therefore has every int at 0, including the counts and term fields,
 * and every string, such as Signature, at null.
 */
using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NLicenses
    {
        public System.Guid Id { get; set; }
        public int MainType { get; set; }
        public int SubType { get; set; }
        public int TermYear { get; set; }
        public int TermMonth { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Sid { get; set; }
        public int UsersCount { get; set; }
        public int BranchesCount { get; set; }
        public int ItemsCount { get; set; }
        public string Anchor { get; set; }
        public int KeyNum { get; set; }
        public string Signature { get; set; }
        public int DontRemindLater { get; set; }
        public string UniqueHash { get; set; }
        public int BindType { get; set; }
    }
}
