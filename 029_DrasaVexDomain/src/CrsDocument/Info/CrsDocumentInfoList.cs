/*
 * Read-only CSLA list of CrsDocumentInfo items. The ObjectFactory attribute sends data-portal
 * fetches to the named server factory type.
 */
using System;

using Csla;
using Csla.Server;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Core;

namespace DrasaVex.Domain.CrsDocument.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Info.CrsDocumentInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CrsDocumentInfoList : ReadOnlyListBase<CrsDocumentInfoList, CrsDocumentInfo>
    {
    }
}
