/*
 * Decides once per process whether licence solving is active, by reading a LocalMachine registry
 * value. It also formats the database anchor taken from GearsGlobal.Plane and lets callers drop
 * the cached plane. The enabled flag and its calculated marker are static and shared by every
 * caller, so the first call fixes the answer until the process ends.
 */
using System.Linq.Expressions;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using Microsoft.Win32;

using DrasaVex.Server.Solver.Gears;

namespace DrasaVex.Server.Solver
{
	public static class SolverEngine
	{
		public static string LastError;
		public static string LastCaption;

		static bool fIsEngineEnabled = false;
		static bool fIsEngineEnabledCalculated = false;

		/// <summary>
		/// Solving defaults to enabled. Only a stored value whose text is exactly "0" turns it off,
		/// and any registry error leaves it on. Registry changes made after the first call are not
		/// seen.
		/// </summary>
		public static bool IsEngineEnabled()
		{
			if (!fIsEngineEnabledCalculated)
			{
				// The marker is set before the read, so a failed or missing read is never retried.
				fIsEngineEnabledCalculated = true;
				fIsEngineEnabled = true; //по умолчанию - включен

				object val = null;
				try
				{
					//64
					using (var regk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
					{
						using (var roiss = regk.OpenSubKey(@"SOFTWARE\Wellaren Inform Development\Balance2N"))
						{
							// The key in the 64-bit view is read first. The Wow6432Node path is
							// tried only when that key is absent.
							if (roiss != null)
								val = roiss.GetValue("TestNewLics");
							else
							{
								//32 - используется в старых ОС x64
								using (var roiss32 = regk.OpenSubKey(@"SOFTWARE\Wow6432Node\Wellaren Inform Development\Balance2N"))
								{
									if (roiss32 != null)
										val = roiss32.GetValue("TestNewLics");
								}
							}
						}
					}
				}
				catch { }


				if (val!=null)
				{
					try
					{
						var sval = val.ToString();
						if (sval=="0")
							fIsEngineEnabled = false; //спасет только если этот код выполнится до
					}
					catch { }
				}
			}


			return fIsEngineEnabled;
		}


        /// <summary>
        /// With aMakeFine, a 12-character anchor is split into four groups of three: "ABCDEFGHIJKL"
        /// becomes "ABC DEF GHI JKL". Any other length, and an empty or null value, is returned
        /// unchanged.
        /// </summary>
        public static string GetDbAnchor(bool aCreateIfNotExists, bool aMakeFine)
        {
            var gearsPlane= GearsGlobal.Plane;

            string s= gearsPlane.GetDbAnchor(aCreateIfNotExists);
            if (aMakeFine && s.NotNullOrEmpty() && s.Length==12)
                s=Stuff.XSubstring(s, 0, 3) + " " + Stuff.XSubstring(s, 3, 3) + " " + 
                    Stuff.XSubstring(s, 6, 3) + " " + Stuff.XSubstring(s, s.Length-3, 3);

            return s;
        }


        /// <summary>
        /// Drops the shared plane held by GearsGlobal, so the next GearsGlobal.Plane access works
        /// from fresh state.
        /// </summary>
        public static void InvalidateSolverCaches()
        {
            GearsGlobal.InvalidatePlane();
        }
	}


}
