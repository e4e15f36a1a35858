/*
 * Copies a one click log to a working file and parses each line of the copy as a JSON entry into
 * SensorEntries, in file order. No entries are filtered out. Any read or parse error is rethrown
 * from the constructor as OneClickSensorValuesLoaderException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Logging;
using MonitoringService.Infrastructure;
using Newtonsoft.Json;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class OneClickSensorValuesLoader
	{
		public List<OneClickSensorEntryDto> SensorEntries { get; }
		private static readonly ILog Logger = LogManager.GetLogger(typeof(OneClickSensorValuesLoader));

		public OneClickSensorValuesLoader(string oneClickSensorLogFile, string oneClickSensorLogTempFile, FileOperationHelper fileOperationHelper)
		{
			// DeserializeObject reads only the temp path, so the working copy has to be created
			// first.
			fileOperationHelper.CreateWorkingCopy(oneClickSensorLogFile, oneClickSensorLogTempFile);
			SensorEntries = DeserializeObject(oneClickSensorLogTempFile);
		}

		private List<OneClickSensorEntryDto> DeserializeObject(string filename)
		{
			try
			{
				// ToList parses every line here, so parse errors land in this catch. Blank lines
				// can yield null entries, which are kept.
				return File.ReadAllLines(filename).Select(JsonConvert.DeserializeObject<OneClickSensorEntryDto>).ToList();
			}
			catch (Exception e)
			{
				Logger.Error($"Could not deserialize one click sensor data from file {filename}.", e);
				Logger.Info("Will return null.");
				throw new OneClickSensorValuesLoaderException("Error while reading and deserializing one click sensor values from disc.", e);
			}
		}
	}
}
