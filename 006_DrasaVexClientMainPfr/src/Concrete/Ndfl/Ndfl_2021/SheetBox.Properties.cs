/*
 * Holds the root record of the current sheet and derives its resident status, falling back to None
 * while no root record is attached.
 */
using System.Windows.Forms;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox
	{
		private RootRec RootRecord;


		private PfrResidentStatus ResidentStatus
		{
			get
			{
				if (RootRecord == null)
				{
					return PfrResidentStatus.None;
				}

				return RootRecord.ResidentStatus.Denull();
			}
		}
	}
}
