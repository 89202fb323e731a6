/*
 * Holds a set of string, enum and XML settings as public fields, with no logic of its own beyond
 * giving each new instance a unique identifier.
 */
using System;
using System.Xml.Linq;
using DrasaVex.CoreLib.Xml;
using System.Windows;

namespace DrasaVex.Client.Main.Controller.VerifyKS
{
	public class B2Checkup
	{
		public string Id;
		public CheckupEnum TypeCheck;

		public XElement elem;

		public string Key;
		public string KeyB2;

		public ErrorLevelEnum ErrorLevel;

		public string Filter;

		public string ExpressR;
		public string ExpressL;
		public string CompareOk;

		public string FilterDynamicRow;

		public string FilterDynamicSheet;

		public string CellList;

		// Точность сравнения
		public string Precision;

		public string Formula;

		public string Desc;
		public string DescB2;
		public string Group;
		public string GroupRowKey;
		public string GroupTablekey;

		public string Calc;
		public string CalcPartCode;
		public string CalcParameters;

		public B2Checkup()
		{
			// A fresh GUID string for each instance keeps Id distinct even when two objects carry
			// identical settings.
			Id = Guid.NewGuid().ToString();
		}
	}
}
