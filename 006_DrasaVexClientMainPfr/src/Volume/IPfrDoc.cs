/*
 * Contexts for volume pages. A volume context exposes the document slot and context, database
 * name, volume id and code, and implementer. A custom page control is given its document id, XML
 * node, codes, editor and read-only flag, and is told on activation and deactivation.
 */
using System;
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Volume
{
	internal interface IVolumeContext
	{
		DocSlot Doc { get; }
		PfrDocContext DocContext { get; }
		string DbName { get; }
		int VolumeID { get; }
		string VolumeCode { get; }
		IPfrDocImplementer Implementer { get; }
	}

	internal interface ICustomPageContentControl
	{
		Guid DocId { get; set; }
		XElement XmlNode { get; set; }
		string Code { get; set; }
		string PageCode { get; set; }
		IFormDocument2 DocEditor { get; set; }
		bool ReadOnly { get; set; }

		void OnActivated();
		void OnDeactivated();
	}
}
