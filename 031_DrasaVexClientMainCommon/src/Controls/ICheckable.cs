/*
 * Exposes a read-write Checked flag that controls can share through one interface.
 */
using System;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Common.Controls
{
	public interface ICheckable
	{
		Boolean Checked { get; set; }
	}
}
