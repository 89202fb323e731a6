/*
 * Changes a user's password. Change hashes the plain password and saves a small editable object
 * holding the user id and the hash. The ObjectFactory attribute routes that save to the named SQL
 * Server factory.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Core;

namespace DrasaVex.Domain.Security.User.Edit
{
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.User.Edit.PasswordChangerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class PasswordChangerEdit : BusinessBase<PasswordChangerEdit>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> PasswordProperty = RegisterProperty<string>(c => c.Password);
        public string Password
        {
            get { return GetProperty(PasswordProperty); }
            set { SetProperty(PasswordProperty, value); }
        }

        public static void Change(Guid id, string password)
        {
            // The object is built with new rather than through the data portal. The hash comes
            // from B2NSecurity.GetPasswordHash, given the id's text and the plain password, so the
            // plain text never reaches the object.
            var changer = new PasswordChangerEdit
            {
                Id = id,
                Password = B2NSecurity.GetPasswordHash(id.ToString(), password)
            };
            changer.Save();
        }
    }
}
