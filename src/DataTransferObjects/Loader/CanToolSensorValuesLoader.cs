/*
 * Copies a can tool log to a working file and turns each line that matches a caller-supplied regex
 * into an application-start entry. The pattern is stored before the copy and parse run because
 * DeserializeObject reads it. Every entry gets CanToolAction.ApplicationStart, and read failures
 * surface from the constructor as CanToolSensorValuesLoaderException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Common.Logging;
using MonitoringService.Enums;
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class CanToolSensorValuesLoader
	{
		private readonly string _pattern;
		private static readonly ILog Logger = LogManager.GetLogger(typeof(CanToolSensorValuesLoader));

		public List<CanToolSensorEntryDto> SensorEntries { get; }

		public CanToolSensorValuesLoader(string canToolSensorApplicationStartPattern, string canToolSensorLogFile, string canToolSensorLogTempFile, FileOperationHelper fileOperationHelper)
		{
			_pattern = canToolSensorApplicationStartPattern;
			fileOperationHelper.CreateWorkingCopy(canToolSensorLogFile, canToolSensorLogTempFile);
			SensorEntries = DeserializeObject(canToolSensorLogTempFile);
		}

		private List<CanToolSensorEntryDto> DeserializeObject(string filename)
		{
			var sensorEntries = new List<CanToolSensorEntryDto>();
			try
			{
				foreach (var line in File.ReadAllLines(filename))
				{
					if (!string.IsNullOrWhiteSpace(line))
					{
						// Group 1 of the pattern must capture the application name, and matching
						// ignores case. For example, the pattern 'started (\w+)' on 'App started
						// Foo' yields 'Foo'. A non-matching line gives an empty Value, which the
						// check below skips.
						var applicationName = Regex.Match(line, _pattern, RegexOptions.IgnoreCase).Groups[1].Value;
						if (!string.IsNullOrWhiteSpace(applicationName))
						{
							sensorEntries.Add(new CanToolSensorEntryDto(applicationName, CanToolAction.ApplicationStart));
						}
					}
				}
				return sensorEntries;
			}
			catch (Exception e)
			{
				Logger.Error($"Could not deserialize can tool sensor data from file {filename}.", e);
				Logger.Info("Will return null.");
				throw new CanToolSensorValuesLoaderException("Error while reading and deserializing can tool sensor values from disc.", e);
			}
		}
	}
}
