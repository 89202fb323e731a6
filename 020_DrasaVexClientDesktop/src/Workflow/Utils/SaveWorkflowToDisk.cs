using System;
using System.IO;
using Csla;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Domain.Workflow.Info;

namespace DrasaVex.Client.Desktop.Workflow.Utils
{
	/// <summary>
	/// Выгрузка сохраненного в базе документооборота документа в папку на диске.
	/// </summary>
	public static class SaveWorkflowToDisk
	{
		/// <summary>
		/// Files go into a new subfolder of directory (folderName, by default the document id followed by the current ticks),
		/// each into its own subfolder if it has one. Returns the subfolder, or null when the path is too long.
		/// </summary>
		public static string SaveToDisk(string directory, string folderName, Guid docId)
		{
			try
			{
				string path = Path.Combine(directory, folderName ?? docId.ToString().ToUpper() + DateTime.Now.Ticks);
				Directory.CreateDirectory(path);
				foreach (var att in DataPortal.Fetch<WorkflowInfoList>(docId))
				{
					string dir = string.IsNullOrEmpty(att.SubFolder) ? path : Path.Combine(path, att.SubFolder);
					Directory.CreateDirectory(dir);
					byte[] data = GetFileDataCommand.Execute(att.FileId);
					if (data != null)
						File.WriteAllBytes(Path.Combine(dir, att.FileName), data);
				}
				return path;
			}
			catch (PathTooLongException)
			{
				return null;
			}
		}
	}
}
