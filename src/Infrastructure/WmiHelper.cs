/*
 * Reads motherboard and memory-module serial numbers through WMI queries in root\cimv2. Both
 * getters delegate to GetFromWmi, which collects the named property from every returned object and
 * joins the non-null values with commas. A ManagementException is logged, and whatever was
 * collected before it is still returned.
 */
using System.Collections.Generic;
using System.Management;
using Common.Logging;

namespace MonitoringService.Infrastructure
{
    public class WmiHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(WmiHelper));

        public string GetBaseBoardSerialNumber()
        {
            return GetFromWmi(@"root\cimv2", "SELECT * FROM Win32_BaseBoard", "SerialNumber");
        }

        public string GetMemoryChipSerialNumber()
        {
            // A machine with two modules whose serials are A and B yields "A,B".
            return GetFromWmi(@"root\cimv2", "SELECT * FROM Win32_PhysicalMemory", "SerialNumber");
        }

        private string GetFromWmi(string scope, string queryString, string queryObject)
        {
            var result = new List<string>();

            try
            {
                var searcher = new ManagementObjectSearcher(scope, queryString);

                foreach (ManagementObject o in searcher.Get())
                {
                    var value = o[queryObject];
                    if (value != null)
                    {
                        result.Add((string)value);
                    }
                }
            }
            catch (ManagementException ex)
            {
                Logger.Error("An error occurred while querying for WMI data: " + ex.Message);
            }

            // If no values were collected, this yields an empty string.
            var resultString = string.Join(",", result);
            Logger.Info(queryString + " returns " + resultString + " as " + queryObject + ".");

            return resultString;
        }
    }
}
