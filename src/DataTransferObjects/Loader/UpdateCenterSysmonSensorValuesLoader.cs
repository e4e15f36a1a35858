/*
 * Copies an Update Center system monitor log to a working file in the constructor, then parses it
 * lazily on the first RawData read and caches the result. Parsing splits each line on semicolons.
 * Systemupdate_Error and Systemupdate_Finish lines are collected as outcomes, and Download_Started
 * lines as update details. The two are joined by uuid, so each report carries the type and update
 * id of its download. Outcomes without a matching download and lines that fail to parse are logged
 * and dropped; only a file read failure throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Common.Logging;
using MonitoringService.Entities;
using MonitoringService.Enums;
using MonitoringService.Infrastructure;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class UpdateCenterSysmonSensorValuesLoader
	{
		private readonly string _tempFilePath;
		private IEnumerable<UpdateCenterSysmonIncoming> _rawData;
		private static readonly ILog Logger = LogManager.GetLogger(typeof(UpdateCenterSysmonSensorValuesLoader));

		public UpdateCenterSysmonSensorValuesLoader(
			string updateCenterSysMonSensorsFile,
			string updateCenterSysMonSensorsTempFile,
			FileOperationHelper fileOperationHelper)
		{
			// The path is kept because parsing happens later, on first RawData access.
			_tempFilePath = updateCenterSysMonSensorsTempFile;
			fileOperationHelper.CreateWorkingCopy(updateCenterSysMonSensorsFile, _tempFilePath);
		}

		public IEnumerable<UpdateCenterSysmonIncoming> RawData
		{
			get
			{
				// An empty result is cached too, since GetRelevantRawDataFromFileContent returns a
				// list and not null. If reading throws, _rawData stays null and the next access
				// tries again.
				if (_rawData == null)
				{
					_rawData = GetRelevantRawDataFromFileContent();
				}
				return _rawData;
			}
		}

		/// <summary>
		/// Each get rereads the file; the foreach below evaluates it once per parse.
		/// </summary>
		private string[] FileContent
		{
			get
			{
				try
				{
					return File.ReadAllLines(_tempFilePath);
				}
				catch (Exception e)
				{
					Logger.Error($"Could not read Update Center sensor data from file {_tempFilePath},", e);
					throw new UpdateCenterSysmonSensorValuesLoaderException("Error while reading Update Center sensor values from disc.", e);
				}
			}
		}

		private IEnumerable<UpdateCenterSysmonIncoming> GetRelevantRawDataFromFileContent()
		{
			var systemUpdateReportList = new List<UpdateCenterSysmonIncoming>();
			var downloadStartedList = new List<UpdateCenterSysmonIncoming>();
			foreach (var line in FileContent)
			{
				if (string.IsNullOrWhiteSpace(line))
				{
					continue;
				}

				var values = line.Split(';');
				// Seven fields are needed because every record type reads the timestamp at index
				// 1, the record type at index 4 and the uuid at index 6.
				if (values.Length < 7)
				{
					continue;
				}

				// The three type checks are separate ifs, but index 4 holds one value, so at most
				// one branch runs per line.
				if (values[4].Equals("Systemupdate_Error"))
				{
					try
					{
						// Index 8 holds the error code, so a seven- or eight-field error line
						// throws and is skipped by the catch. With eleven fields and 'Task' at
						// index 9, the failed task id is read from index 10.
						if (values.Length >= 11 && values[9].Equals("Task"))
						{
							systemUpdateReportList.Add(new UpdateCenterSysmonIncoming(
								uuid: values[6],
								timestamp: ConvertStringToLocalDateTime(values[1]),
								type: null,
								updateId: null,
								result: SystemUpdateResult.Error,
								errorCode: values[8],
								failedTaskId: values[10]));
						}
						else
						{
							systemUpdateReportList.Add(new UpdateCenterSysmonIncoming(
								uuid: values[6],
								timestamp: ConvertStringToLocalDateTime(values[1]),
								type: null,
								updateId: null,
								result: SystemUpdateResult.Error,
								errorCode: values[8],
								failedTaskId: null));
						}

					}
					catch (Exception e)
					{
						Logger.Warn("Could not add 'Systemupdate_Error' item.", e);
					}
				}

				if (values[4].Equals("Systemupdate_Finish"))
				{
					try
					{
						systemUpdateReportList.Add(
							new UpdateCenterSysmonIncoming(
								uuid: values[6],
								timestamp: ConvertStringToLocalDateTime(values[1]),
								type: null,
								updateId: null,
								result: SystemUpdateResult.Finished,
								errorCode: null,
								failedTaskId: null));
					}
					catch (Exception e)
					{
						Logger.Warn("Could not add 'Systemupdate_Finish' item.", e);
					}
				}

				// The type comes from index 8 and the update id from index 10, so lines with fewer
				// than eleven fields throw and are logged and skipped.
				if (values[4].Equals("Download_Started"))
				{
					try
					{
						downloadStartedList.Add(
							new UpdateCenterSysmonIncoming(
								uuid: values[6],
								timestamp: ConvertStringToLocalDateTime(values[1]),
								type: ConvertStringToSystemUpdateType(values[8]),
								updateId: values[10],
								result: SystemUpdateResult.None,
								errorCode: null,
								failedTaskId: null));
					}
					catch (Exception e)
					{
						Logger.Warn("Could not add 'Download_Started' item.", e);
					}
				}
			}

			var reports = new List<UpdateCenterSysmonIncoming>();
			// Only outcome records become reports; download records serve only as lookups.
			foreach (var systemUpdate in systemUpdateReportList)
			{
				try
				{
					// Find returns null when no download shares the uuid, and item.Type then
					// throws the NullReferenceException handled below. If several downloads match,
					// the first in file order wins. For example, an error for 'u1' plus a download
					// for 'u1' with type Release and id 'R5' gives one report: Error, Release,
					// 'R5'.
					var item = downloadStartedList.Find(e => e.Uuid.Equals(systemUpdate.Uuid));
					reports.Add(new UpdateCenterSysmonIncoming(
						uuid: systemUpdate.Uuid,
						timestamp: systemUpdate.Timestamp,
						type: item.Type,
						updateId: item.UpdateId,
						result: systemUpdate.Result,
						errorCode: systemUpdate.ErrorCode,
						failedTaskId: systemUpdate.FailedTaskId));
				}
				catch (NullReferenceException)
				{
					Logger.Warn($"Could not combine scan results to assemble 'result' entity as no 'Download_Started' log entry is given for {systemUpdate.Uuid}.");
				}
				catch (Exception e)
				{
					Logger.Error("Could not combine scan results to assemble 'result' entity.", e);
					Logger.Warn($"Will skip entry {systemUpdate.Uuid}");
				}
			}

			return reports;
		}
		
		/// <summary>
		/// Matching is exact and case-sensitive. Any other text, including null, maps to Unknown,
		/// so this never returns null.
		/// </summary>
		private SystemUpdateType? ConvertStringToSystemUpdateType(string type)
		{
			switch (type)
			{
				case "Addon":
					return SystemUpdateType.Addon;
				case "Release":
					return SystemUpdateType.Release;
				default:
					return SystemUpdateType.Unknown;
			}
		}

		/// <summary>
		/// Fractional seconds are dropped, so '12:30:05.123456' becomes 12:30:05.
		/// </summary>
		private DateTime ConvertStringToLocalDateTime(string timestamp)
		{
			DateTime isoDate;
			try
			{	
				// Uses implicit local timezone
				isoDate = DateTime.ParseExact(timestamp, "yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.CurrentCulture);
			}
			catch (Exception e)
			{
				Logger.Warn("Could not parse timestamp with exact format. Try to parse string again with unspecific format.");
				Logger.Error(e.Message);
				// If this also fails, isoDate stays DateTime.MinValue, and the entry keeps that
				// timestamp instead of being skipped.
				DateTime.TryParse(timestamp, out isoDate);
			}

			// Converts implicit local timezone to explicit local timezone
			return new DateTime(isoDate.Year, isoDate.Month, isoDate.Day, isoDate.Hour, isoDate.Minute, isoDate.Second, DateTimeKind.Local);
		}
	}
}
