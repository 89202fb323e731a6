/*
 * Read-only CSLA object holding one collaboration entry: its id, the user's id and name, and a
 * collaboration type as free text. Each value is a registered managed property read through
 * GetProperty. The class exposes getters only, so nothing in it can change these values.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.DocCollab.Info
{
    [Serializable]
    public class DocCollabInfo : ReadOnlyBase<DocCollabInfo>
    {

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<Guid> UserIdProperty = RegisterProperty<Guid>(c => c.UserId);
        public Guid UserId
        {
            get { return GetProperty(UserIdProperty); }
        }

        public static readonly PropertyInfo<string> UserNameProperty = RegisterProperty<string>(c => c.UserName);
        public string UserName
        {
            get { return GetProperty(UserNameProperty); }
        }

        public static readonly PropertyInfo<string> CollabTypeProperty = RegisterProperty<string>(c => c.CollabType);
        public string CollabType
        {
            get { return GetProperty(CollabTypeProperty); }
        }
    }
}
