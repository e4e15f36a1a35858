/*
 * Copies an application usage log to a working file, parses each non-blank line of the copy as a
 * JSON entry, and keeps only the entries for one application name and trigger action. The
 * constructor does all the work, so SensorEntries is complete once the object exists. A read or
 * parse failure is logged and surfaces from the constructor as
 * ApplicationUsageSensorValuesLoaderException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Logging;
using MonitoringService.Enums;
using MonitoringService.Infrastructure;
using Newtonsoft.Json;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class ApplicationUsageSensorValuesLoader
	{
		public List<ApplicationUsageSensorEntryDto> SensorEntries { get; }

		private static readonly ILog Logger = LogManager.GetLogger(typeof(ApplicationUsageSensorValuesLoader));

		public ApplicationUsageSensorValuesLoader(string applicationName, ApplicationUsageTriggerAction triggerAction,
			string applicationUsageLogFile, string applicationUsageLogTempFile, FileOperationHelper fileOperationHelper)
		{
			// The parse below reads only the temp path, so the working copy has to be created
			// first.
			fileOperationHelper.CreateWorkingCopy(applicationUsageLogFile, applicationUsageLogTempFile);
			var tempSensorEntries = DeserializeObject(applicationUsageLogTempFile);

			// The name match ignores case, so 'Editor' and 'EDITOR' both pass. Null entries from
			// blank lines are dropped before ApplicationName is read.
			SensorEntries = tempSensorEntries
				.Where(entry => entry != null && entry.ApplicationName.Equals(applicationName, StringComparison.InvariantCultureIgnoreCase)
					&& entry.TriggerAction == triggerAction)
				.ToList();
		}

		private static List<ApplicationUsageSensorEntryDto> DeserializeObject(string filename)
		{
			try
			{
				// ToList parses every line here, so bad JSON lands in this catch. Blank lines
				// become null and are filtered out later.
				return File.ReadAllLines(filename).Select(line => !string.IsNullOrWhiteSpace(line)
						? JsonConvert.DeserializeObject<ApplicationUsageSensorEntryDto>(line)
						: null).ToList();
			}
			catch (Exception e)
			{
				Logger.Error($"Could not deserialize sensor data from file '{filename}'.", e);
				Logger.Info("Will throw exception.");
				throw new ApplicationUsageSensorValuesLoaderException("Error while reading and deserializing sensor values from disc.", e);
			}
		}
	}
}
