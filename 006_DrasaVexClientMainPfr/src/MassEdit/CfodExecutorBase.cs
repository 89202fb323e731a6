/*
 * Abstract base for IPfrCfodExecutor; subclasses gather copy options and then execute with them.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	internal abstract class CfodExecutorBase : IPfrCfodExecutor
	{
		public abstract ICfodOptions AskForOptions(PfrDocContext aDocContext);
		public abstract PfrCfodExecutorResult Execute(PfrDocContext aDocContext, ICfodOptions aOptions);
	}
}
