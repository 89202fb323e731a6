using DrasaVex.Domain.DocCollab.Criteria;
using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.DocCollab.Command
{
    /// <summary>
    /// Command. Получение юзеров, которых звали к документу.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocCollab.Command.DocCollabCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocCollabCommand : CommandBase<DocCollabCommand>
    {
        /// <summary>
        /// Критерии поиска и выборки. 
        /// </summary>
        /// <value>The criteria.</value>
        public DrasaVex.Domain.DocCollab.Criteria.DocCollabCriteria Criteria { get; set; }



        /// <summary>
        /// Command. Получение юзеров, которых звали к документу.
        /// </summary>
        public DocCollabCommand(DocCollabCriteria criteria)
        {
            // The criteria object travels with the command to the data portal, so it must stay
            // serializable.
            Criteria = criteria;
        }

        /// <summary>
        /// The command runs through the server factory named in the ObjectFactory attribute, and
        /// the returned instance carries the results.
        /// </summary>
        public static DocCollabCommand Execute(DocCollabCriteria criteria)
        {
            var cmd = new DocCollabCommand(criteria);
            return DataPortal.Execute(cmd);
        }

    }

	
}
