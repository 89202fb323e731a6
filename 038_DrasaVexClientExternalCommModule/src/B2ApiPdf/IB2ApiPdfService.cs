/*
 * Contract for converting files to PDF asynchronously and exporting a document by Guid.
 */
using System;
using System.Threading.Tasks;

namespace DrasaVex.Client.ExternalComm.Module.Interface.B2ApiPdf
{
	public interface IB2ApiPdfService
	{
		string Error { get; }

		Task<string[]> ConvertToPdfFileAsync(params string[] files);
		void ExportAndExecute(Guid docId);
	}
}
