/*
 * Maps code strings to other code strings through one static dictionary, EnB2PfrVolumeType.
 * Lookups match the whole string exactly. For example, "81" gives "8.1" and "20" gives "2", while
 * "31" maps to itself. A key such as "8" or "080" is absent, so the indexer would throw
 * KeyNotFoundException for it.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.PrintDoc.Dictionary
{
    /// <summary>
    /// Справочник с параметрами документов bigdata
    /// </summary>
    public class BigDataVolumeType
    {
        #region Конструктор

        /// <summary>
        /// The constructor does nothing, and the table is static, so it can be read without
        /// creating an instance.
        /// </summary>
        public BigDataVolumeType()
        {
        }

        #endregion

        
        /// <summary>
        /// Сопоставленние собственных документов с документами ПФР - ВолумеТип
        /// </summary>
        public static Dictionary<string, string> EnB2PfrVolumeType = new Dictionary
            <string, string>
            {
                {
                    "80", "8"
                },
                {
                    "81", "8.1"
                },
                {
                    "90", "9"
                },
                {
                    "91", "9.1"
                },
                {
                    "10", "10"
                },
                {
                    "11", "11"
                },
                {
                    "12", "12"
                },
                {
                    "20", "2"
                },
                {
                    "30", "3"
                },
                {
                    "31", "31"
                },
                {
                    "40", "4"
                },
                {
                    "41", "41"
                },
                {
                    "32", "32"
                },
                {
                    "33", "33"
                },
                {
                    "42", "42"
                }
            };
    }
}
