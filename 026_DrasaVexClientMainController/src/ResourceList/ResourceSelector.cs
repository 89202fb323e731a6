/*
 * Maps a resource name to a key-value list, passing the one recognized name to OperationType and
 * returning an empty dictionary otherwise.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Controller.BigData.Enums;

namespace DrasaVex.Client.Main.Controller.ResourceList
{
    public class ResourceSelector
    {
        public static Dictionary<string, string> GetResource(string resourceName, OperCodePeriodEnum isFilter, Parts part = Parts.NONE, DateTime? periodStart = null)
        {

            switch (resourceName)
            {

                case "VidOper":
                    return OperationType.GetListOperation(isFilter, part, periodStart);

            }

            // Unknown names, null included, get a new empty dictionary, never null.
            return new Dictionary<string, string>();
        }
    }
}
