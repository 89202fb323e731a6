/*
 * Declares a single key-value pair that carries an edited flag.
 */
namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2KeyBinding
	{
		string Key { get; }
		string Value { get; }
		bool IsEdited { get; set; }
	}
}
