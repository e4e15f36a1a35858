/*
 * Copies an HHTWin log to a working file and reads the copy as semicolon-separated records,
 * building one entry per line from its second and sixth fields. Blank lines and lines with fewer
 * than six fields are skipped rather than failing. Any exception while reading or building entries
 * is logged and rethrown as HhtWinSensorValuesLoaderException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Logging;
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class HhtWinSensorValuesLoader
	{
		public List<HhtWinSensorEntryDto> SensorEntries { get; }
		private static readonly ILog Logger = LogManager.GetLogger(typeof(HhtWinSensorValuesLoader));

		public HhtWinSensorValuesLoader(string hhtWinSensorLogFile, string hhtWinSensorLogTempFile, FileOperationHelper fileOperationHelper)
		{
			fileOperationHelper.CreateWorkingCopy(hhtWinSensorLogFile, hhtWinSensorLogTempFile);
			SensorEntries = DeserializeObject(hhtWinSensorLogTempFile);
		}

		private List<HhtWinSensorEntryDto> DeserializeObject(string filename)
		{
			try
			{
				var content = File.ReadAllLines(filename);
				var sensorEntries = new List<HhtWinSensorEntryDto>();
				foreach (var line in content)
				{
					if (string.IsNullOrWhiteSpace(line))
					{
						continue;
					}

					var values = line.Split(';');
					if (values.Length < 6)
					{
						continue;
					}

					// Fields are zero-based, so 'a;OK;c;d;e;G' gives success 'OK' and global 'G'.
					// Fields after the sixth are ignored.
					var success = values[1];
					var global = values[5];
					sensorEntries.Add(new HhtWinSensorEntryDto(success, global));
				}

				return sensorEntries;
			}
			catch (Exception e)
			{
				Logger.Error($"Could not deserialize HHTWin sensor data from file {filename},", e);
				throw new HhtWinSensorValuesLoaderException("Error while reading and deserializing HHTWin sensor values from disc.", e);
			}
		}
	}
}
