/*
 * Declares one method returning a FilePos, selected by aForEnd.
 */
namespace DrasaVex.CoreLib.Xml
{
	public interface IFilePosProvider
	{
		FilePos GetPos(bool aForEnd);
	}
}
