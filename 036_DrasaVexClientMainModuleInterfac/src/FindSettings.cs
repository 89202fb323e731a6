/*
 * Holds the search options of one form plus the position and per-sheet hit count of the last hit.
 * ResetSearchResult clears the position, and SetSearchResult records a hit and advances the count
 * within the current sheet. CloneObject and Assign copy the whole state between instances.
 * GetFindMode turns the match flags into a numeric code.
 */
using System;
using System.Windows.Forms;


namespace DrasaVex.Client.Main.Module.Interface
{
	public class FindSettings
	{
		/// <summary>
		/// The defaults search all dynamic parts, forward, by rows, with Contains matching, so
		/// GetFindMode returns 2 until the flags change.
		/// </summary>
		public FindSettings()
		{
			InAllDynParts = true;
			WholeString = false;
			StartWith = false;
			EndWith = false;
			Contains = true;

			Forward = true;
			Backward = false;
			ForRows = true;
			ForCurrColumn = false;
		}
                
		public string Query
		{
			// The getter never returns null: a null backing field becomes String.Empty on first
			// read, and the setter stores String.Empty for null.
			get { return _query ?? (_query = String.Empty); }
			set { _query = value ?? String.Empty; }
		}
        	
		public int CurrentSheetIdx{ get; set; }
		public int SearchPosInSheet { get; set; }
		public int SkippedInSheet { get; set; }

		public Control CurrentControl { get; set; }
		public int CurrentRowIdx { get; set; }
		public int CurrentColumnIdx { get; set; }
		        
		public bool Forward { get; set; }
		public bool Backward { get; set; }
		public bool ForRows { get; set; }
		public bool ForCurrColumn { get; set; }

		// результат
		public bool Accomplished { get; set; }
		public bool InAllDynParts { get; set; }
		public bool WholeString { get; set; }
		public bool StartWith { get; set; }
		public bool EndWith { get; set; }
		public bool Contains { get; set; }
		public string ReportPartId { get; set; }

		private string _query;
		
		/// <summary>
		/// Clears only the hit position and counters, using -1 for no row, column or sheet. The
		/// query, the match flags and ReportPartId keep their values.
		/// </summary>
		public void ResetSearchResult()
		{
			CurrentControl = null;
			CurrentRowIdx = -1;
			CurrentColumnIdx = -1;
			CurrentSheetIdx = -1;					
			
			Accomplished = false;
			SearchPosInSheet = 0;
			SkippedInSheet = 0;
		}
		
		/// <summary>
		/// Stores a hit and sets SearchPosInSheet, the running hit number within a sheet, adding
		/// SkippedInSheet as set before the call. For example, after ResetSearchResult a hit on
		/// sheet 2 sees -1 != 2 and gives position 1. With SkippedInSheet then set to 3, the next
		/// hit on sheet 2 gives 1 + 1 + 3 = 5.
		/// </summary>
		public void SetSearchResult(bool accomplished, string reportPart, Control control, int currentRowIdx = -1, int currentColumnIdx = -1, int currentSheetIdx = -1)
		{
			Accomplished = accomplished;
			ReportPartId = reportPart;
			
			CurrentControl = control;
			CurrentRowIdx = currentRowIdx;
			CurrentColumnIdx = currentColumnIdx;
			if (CurrentSheetIdx != currentSheetIdx)
				SearchPosInSheet = 1 + SkippedInSheet;
			else
				SearchPosInSheet += 1 + SkippedInSheet;
			CurrentSheetIdx = currentSheetIdx;
			SkippedInSheet = 0;
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy, so the clone refers to the same CurrentControl
		/// object as the original.
		/// </summary>
		public FindSettings CloneObject()
		{
			return (FindSettings) this.MemberwiseClone();
		}

		/// <summary> Скопировать настройки. </summary>
		public void Assign(FindSettings fs)
		{
			// Copies every public property of fs, settings and search state alike. Reading
			// fs.Query yields String.Empty instead of null, and a null fs throws.
			Query				= fs.Query;
			ReportPartId		= fs.ReportPartId;

			SearchPosInSheet	= fs.SearchPosInSheet;
			WholeString			= fs.WholeString;
			StartWith			= fs.StartWith;
			EndWith				= fs.EndWith;
			Contains			= fs.Contains;
			InAllDynParts		= fs.InAllDynParts;
			Accomplished		= fs.Accomplished;
			CurrentControl		= fs.CurrentControl;
			CurrentColumnIdx	= fs.CurrentColumnIdx;
			CurrentRowIdx		= fs.CurrentRowIdx;
			CurrentSheetIdx		= fs.CurrentSheetIdx;
			SkippedInSheet		= fs.SkippedInSheet;

			Forward				= fs.Forward;
			Backward			= fs.Backward;
			ForRows				= fs.ForRows;
			ForCurrColumn		= fs.ForCurrColumn;
		}
        
		/// <summary>
		/// Checks the flags in a fixed priority: StartWith gives 1, then Contains 2, then EndWith
		/// 3, otherwise 4. For example, StartWith and Contains both true return 1, and WholeString
		/// alone returns 4.
		/// </summary>
		public short GetFindMode()
		{
			if (StartWith)
				return 1;
			if (Contains)
				return 2;
			if (EndWith)
				return 3;
			return 4; 
		}
	}
}
