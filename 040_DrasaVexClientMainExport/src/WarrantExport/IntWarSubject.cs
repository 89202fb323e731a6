/*
 * Builds a flat description of a warrant party that holds organization fields and natural-person
 * fields side by side. Two factory methods fill it. One copies a WarrantSubject record field for
 * field. The other builds it from a Person: it picks the subject type and address from the
 * person's nature, and takes the leader fields from the person's formal boss or, failing that,
 * from a fallback subject.
 */
using System;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.WarrantExport
{
	class IntWarSubject
	{
		public WarrantSubjectType PersonType;

        //org
        public string FullName;
        public string Inn;
        public string Kpp;
        public string Ogrn;
        public Address Address;
        public string LeaderSurname;
        public string LeaderName;
        public string LeaderPatronymic;
        public string LeaderInn;
        public string LeaderPost;

        //natural
        public string Surname;
        public string Name;
        public string Patronymic;
        public Country Citizenship;
        public DateTime? BirthDate;
        public Certificate Passport;

        /// <summary>
        /// Copies each field of aSrc into a new instance with no conversion or checks, so any value
        /// that is null on the record is null here too.
        /// </summary>
        internal static IntWarSubject CreateFromWarrantSubjectRecord(WarrantSubject aSrc)
        {
            IntWarSubject res = new IntWarSubject()
            {
                PersonType = aSrc.PersonType,
                //org
                FullName = aSrc.FullName,
                Inn = aSrc.Inn,
                Kpp = aSrc.Kpp,
                Ogrn = aSrc.Ogrn,
                Address = aSrc.Address,
                LeaderSurname = aSrc.LeaderSurname,
                LeaderName = aSrc.LeaderName,
                LeaderPatronymic = aSrc.LeaderPatronymic,
                LeaderInn = aSrc.LeaderInn,
                LeaderPost = aSrc.LeaderPost,
                //nat
                Surname = aSrc.Surname,
                Name = aSrc.Name,
                Patronymic = aSrc.Patronymic,
                Citizenship = aSrc.Citizenship,
                BirthDate = aSrc.BirthDate,
                Passport = aSrc.Passport,
            };

            return res;
        }

		/// <summary>
		/// Maps a Person onto the export shape; the leader fields are the only part that can come
		/// from somewhere other than aSrc.
		/// </summary>
		internal static IntWarSubject CreateFromPersonRecord(Person aSrc, IntWarSubject aFalloutFormalBoss = null)
		{
			IntWarSubject res = new IntWarSubject()
			{
				PersonType = aSrc.Nature == PersonNature.LegalPerson ? WarrantSubjectType.RepresentedPerson : WarrantSubjectType.PrincipalLowLegal,
				//org
				FullName = aSrc.FullName,
				Inn = aSrc.Inn,
				Kpp = aSrc.Kpp,
				Ogrn = aSrc.Ogrn,
                Address = aSrc.Nature == PersonNature.LegalPerson ? (aSrc.IsBranch() ? aSrc.PostAddress : aSrc.RegAddress) : aSrc.HomeAddress,
				//nat
				Surname = aSrc.Surname,
				Name = aSrc.Name,
				Patronymic = aSrc.Patronymic,
				Citizenship = aSrc.Citizenship,
				BirthDate = aSrc.BirthDate,
				Passport = aSrc.Passport,
			};
            // When GetFormalBoss returns a signer, its worker supplies the leader's name and INN,
            // and its position's full name supplies the leader's post.
            Signer fboss = aSrc.GetFormalBoss();
            if (fboss != null)
            {
                res.LeaderSurname = fboss.Worker.Surname;
                res.LeaderName = fboss.Worker.Name;
                res.LeaderPatronymic = fboss.Worker.Patronymic;
                res.LeaderInn = fboss.Worker.Inn;
                res.LeaderPost = fboss.Position.FullName;
            }
            else
                if (aFalloutFormalBoss != null)
                {
                    res.LeaderSurname = aFalloutFormalBoss.LeaderSurname;
                    res.LeaderName = aFalloutFormalBoss.LeaderName;
                    res.LeaderPatronymic = aFalloutFormalBoss.LeaderPatronymic;
                    res.LeaderInn = aFalloutFormalBoss.LeaderInn;
                    res.LeaderPost = aFalloutFormalBoss.LeaderPost;
                }
			return res;
		}
	}
}
