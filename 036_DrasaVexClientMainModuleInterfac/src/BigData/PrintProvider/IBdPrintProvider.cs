/*
 * Declares read access to volume data for printing. It finds or initializes a volume, lists or
 * counts the volume's sub-documents, and reads typed cell values of a sub-document by cell key,
 * with an optional line number that defaults to 0. The value getters return object, so callers
 * cast.
 */
using DrasaVex.Domain.BigData.Info;

namespace DrasaVex.Client.Main.Module.Interface.BigData.PrintProvider
{
	public interface IBdPrintProvider
	{
		 int FindVolume(string volumeType);
		 ListRowIdInfo GetSubDocsInVolume(int volumeId);

		 bool IsVolumeContainAnySubDoc(int volumeId);

		 int GetSubDocsCountInVolume(int volumeId);
		 object GetString(int subDocId, int cellKey, int aLineNum = 0);
		 object GetVMoney(int subDocId, int cellKey, int aLineNum = 0);
		 object GetDate(int subDocId, int cellKey, int aLineNum = 0);
		 object GetVLong(int subDocId, int cellKey, int aLineNum = 0);
		 int GetCounter(int subDocId, int cellKey);
		 int InitVolumeData(string  volume);
	}
}
