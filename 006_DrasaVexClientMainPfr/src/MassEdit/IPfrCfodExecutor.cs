/*
 * Declares a two-step contract: ask for options against a document context, then execute with
 * those options.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	internal interface IPfrCfodExecutor
	{
		ICfodOptions AskForOptions(PfrDocContext aDocContext);
		PfrCfodExecutorResult Execute(PfrDocContext aDocContext, ICfodOptions aOptions);
	}
}
