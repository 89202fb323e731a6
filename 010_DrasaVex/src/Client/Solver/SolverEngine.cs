/*
 * Static entry point to the licensing subsystem. It opens the license list and limitation dialogs
 * and reads the database serial. It also decides, once per process, whether license checking is
 * active at all. IsEngineEnabled caches that answer in two static fields, and SolverRequest
 * consults it before its service calls, so a disabled engine turns those checks into permissive
 * defaults.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

using DrasaVex.CoreLib;

using DrasaVex.Domain;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.Solver;

using DrasaVex.Client.Solver.Common;
using DrasaVex.Client.Solver.LicList;

namespace DrasaVex.Client.Solver
{
    ///////////////////////////////////////////////////////////
    //
    // Доступ к функционарности подсистемы
    //
    public static class SolverEngine
    {

        ///////////////////////////////////////////////////////////
        //
        //
        // Главный запрос
        //
        public static void ExecuteLicensesListDialog()
        {
            // LastError and LastCaption are cleared before the license list dialog opens, so they
            // never carry values from an earlier session.
            ResetOptionalResults();

            LicListForm.Execute();
        }// ExecuteLicensesListDialog


        public static void LicLimitationsMessageBox(string aMessage, string aCaption)
        {
            LicLimitationForm.Execute(aMessage, aCaption);
        }// LicLimitationsMessageBox



        ///////////////////////////////////////////////////////////
        //
        //
        // Сервисные запросы
        //
        private static bool fIsEngineEnabled = false;
        /// <summary>
        /// Set on the first call and never cleared, so the registry is read at most once per
        /// process and later changes to the value are ignored until restart.
        /// </summary>
        private static bool fIsEngineEnabledCalculated = false;

        public static bool IsEngineEnabled()
        {
            if (fIsEngineEnabledCalculated)
                return fIsEngineEnabled;

            fIsEngineEnabledCalculated = true;
            // Enabled is the default: it stays true when the key or value is missing or the
            // registry cannot be read, since the catch below swallows every exception.
            fIsEngineEnabled = true;

            object dRegVal = null;
            try
            {
                // Opens the 64-bit view of HKLM whatever the variable name says. The key is looked
                // up directly under SOFTWARE first, and under SOFTWARE\Wow6432Node only when that
                // is absent.
                using (var dRegistry32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (var dB2KeyH64 = dRegistry32.OpenSubKey("SOFTWARE\\Wellaren Inform Development\\Balance2N"))
                    {
                        if (dB2KeyH64 != null)
                            dRegVal = dB2KeyH64.GetValue("TestNewLics");
                        else
                        {
                            using (var dB2KeyH32 = dRegistry32.OpenSubKey("SOFTWARE\\Wow6432Node\\Wellaren Inform Development\\Balance2N"))
                            {
                                if (dB2KeyH32 != null)
                                    dRegVal = dB2KeyH32.GetValue("TestNewLics");
                            }
                        }
                    }
                    
                }
            }
            catch
            {
            }

            if (dRegVal != null)
            {
                try
                {
                    String dSValue = dRegVal.ToString();

                    // Only the exact string "0" disables checking; any other value, such as "1" or
                    // "false", leaves it enabled.
                    if (dSValue == "0")
                        fIsEngineEnabled = false;
                }
                catch
                {
                }
            }

            return fIsEngineEnabled;
        }// IsEngineEnabled



        public static string GetDbAnchor(bool aCreateIfNotExists, bool aMakeFine)
        {
            string dResult = WcfSolverQueries.GetDbAnchor(aCreateIfNotExists);

            // Formatting applies only to a non-empty 12-character result, e.g. "123456789012"
            // becomes "123 456 789 012". Any other length, or aMakeFine false, returns the service
            // value unchanged, which may be null.
            if (aMakeFine && Stuff.NotNullOrEmpty(dResult) && dResult.Length == 12)
            {
                // Делаем красивый формат
                dResult = Stuff.XSubstring(dResult, 0, 3) + " " +
                            Stuff.XSubstring(dResult, 3, 3) + " " +
                            Stuff.XSubstring(dResult, 6, 3) + " " +
                            Stuff.XSubstring(dResult, 9, 3);
            }

            return dResult;
        }// GetDbAnchor



        public static IReadOnlyCollection<FufloAdapdedLic> GetFufloAdaptedLics()
        {
            return FufloSupport.GetFufloAdaptedLics();
        }// GetFufloAdaptedLics


        public static void InvalidateSolverCaches()
        {
            WcfSolverQueries.InvalidatePlane();
        }// InvalidateSolverCaches


        /// <summary>
        /// Public and shared by all callers; cleared by ResetOptionalResults before the license
        /// list opens and not assigned anywhere else in this class.
        /// </summary>
        public static string LastError;
        public static string LastCaption;


        private static void ResetOptionalResults()
        {
            LastError = null;
            LastCaption = null;
        }// ResetOptionalResults
    }
}
