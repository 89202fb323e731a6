namespace DrasaVex.CoreLib.Meta.Internal
{
	/// <summary>Marks this assembly's module, to which the emitted dynamic methods are attached.</summary>
	internal sealed class EmittedModuleStub { }
}
