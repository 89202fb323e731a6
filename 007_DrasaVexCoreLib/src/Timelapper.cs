/*
 * Measures elapsed time from construction until disposal, then shows the result in seconds in a
 * debug message box. The caption, or a default one, titles the box.
 */
using System;
using System.Diagnostics;
using DrasaVex.CoreLib.Internal;

namespace DrasaVex.CoreLib
{
	public class Timelapper : IDisposable
	{
		private Stopwatch fTimer;
		private string fCaption;

		void IDisposable.Dispose()
		{
			fTimer.Stop();
			// Whole milliseconds divided as decimal; for example, 1234 ms shows as 1.234.
			var rez = (decimal)fTimer.ElapsedMilliseconds / 1000;
			var mess = (String.IsNullOrEmpty(fCaption) ? "Время" : fCaption) + ": " + rez.ToString() + " с.";
			CoreLibMsgBoxer.DebugMsgBox(mess, String.IsNullOrEmpty(fCaption) ? "Время" : fCaption); 
		}

		public Timelapper()
		{
			fTimer = new Stopwatch();
			fTimer.Start();
		}
		public Timelapper(string aCaption)
		{
			fCaption = aCaption;
			fTimer = new Stopwatch();
			fTimer.Start();
		}

		/// <summary>
		/// Stopwatch.Reset also stops the timer, so Start is needed afterwards for timing to
		/// continue.
		/// </summary>
		public void Reset() {fTimer.Reset();}
		public void Stop() {fTimer.Stop();}
		public void Start() {fTimer.Start();}
	}
}
