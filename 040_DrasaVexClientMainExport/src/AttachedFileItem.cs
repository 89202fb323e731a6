/*
 * Wraps an attached-file record for export; SetFileNameToExport sets the output name and marks the
 * item for export, and ExportToFile writes the record to a given path.
 */
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export
{
	internal class AttachedFileItem
	{
		internal AttachedFile Record;
		internal bool NeedExport;
		internal string OutFileName;

		internal AttachedFileItem (AttachedFile aRecord)
		{
			Record = aRecord;
			NeedExport = false;
			OutFileName = "";
		}

		/// <summary>
		/// Keeps the record's extension: base "att1" with "scan.pdf" gives "att1.pdf", and a file
		/// with no extension gets the base name as is.
		/// </summary>
		internal string SetFileNameToExport (string aFileNameWithoutExt)
		{
			string ext = Stuff.SplitFileName (Record.FileName, EnSplitFilePart.Ext);
			if (Stuff.IsNullOrEmpty (ext))
				OutFileName = aFileNameWithoutExt;
			else
				OutFileName = aFileNameWithoutExt + "." + ext;

			NeedExport = true;
			return OutFileName;
		}
		internal void ExportToFile (string aFileName)
		{
			Record.WriteToFile (aFileName);
		}
	}
}
