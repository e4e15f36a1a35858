/*
 * Maps Update Center data into the shapes the service stores. FromDto copies counters from a
 * values DTO and converts its two release-switch times from local strings to UTC.
 * ToHourlySuccessRateData groups entries by their When key and counts errors and finishes per
 * update type. The two ToIssueList overloads keep only error entries that are complete enough to
 * form an issue; the system monitor overload also requires an error code and keeps the failed task
 * id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Logging;
using MonitoringService.Entities;
using MonitoringService.Enums;

namespace MonitoringService.DataTransferObjects.Mapper
{
	public class UpdateCenterSensorValuesMapper
	{
		/// <summary>
		/// The month comes before the day, and hours use the 24-hour clock.
		/// </summary>
		private const string DateFormatPattern = "MM-dd-yyyy HH:mm:ss";
		private static readonly ILog Logger = LogManager.GetLogger(typeof(UpdateCenterSensorValuesMapper));

		public UpdateInformationFile FromDto(UpdateCenterSensorValues dto)
		{
			if (dto == null)
			{
				throw new ArgumentNullException("dto");
			}

			// Either time is null when its string is empty or cannot be parsed. The counters pass
			// through unchanged.
			DateTime? switchToNewRelease = ConvertToUniversalTime(dto.TimeSwitchToNewRelease);
			DateTime? switchToOldRelease = ConvertToUniversalTime(dto.TimeSwitchToOldRelease);

			return new UpdateInformationFile(
				dto.NumberSoftRecovery,
				dto.NumberErrorSystemUpdateWithAddon,
				dto.NumberErrorSystemUpdateWithRelease,
				dto.NumberReleaseInstallation,
				dto.DestinationVersionSwitchToNewRelease,
				dto.DestinationVersionSwitchToOldRelease,
				switchToNewRelease,
				switchToOldRelease,
				dto.NumberSwitchToNewRelease,
				dto.NumberSwitchToOldRelease);
		}

		public IEnumerable<UpdateCenterSuccessRateHourlyData> ToHourlySuccessRateData(IEnumerable<UpdateCenterIncomingBase> entities)
		{
			// The query is lazy and regroups on each enumeration, with rows in order of each key's
			// first appearance. Entries of Unknown or null type, or with Result None, count in no
			// column. For example, two Addon errors and one Release finish with the same key give
			// one row with counts 2, 0, 0, 1.
			return from e in entities
				   group e by e.When into grouped
				   select new UpdateCenterSuccessRateHourlyData(GetLocalDateAndHour(grouped.Key),
																grouped.Count(g => g.Type == SystemUpdateType.Addon && g.Result == SystemUpdateResult.Error),
																grouped.Count(g => g.Type == SystemUpdateType.Addon && g.Result == SystemUpdateResult.Finished),
																grouped.Count(g => g.Type == SystemUpdateType.Release && g.Result == SystemUpdateResult.Error),
																grouped.Count(g => g.Type == SystemUpdateType.Release && g.Result == SystemUpdateResult.Finished));
		}

		public IEnumerable<UpdateCenterIssueData> ToIssueList(IEnumerable<UpdateCenterIncomingBase> entities)
		{
			var issues = new List<UpdateCenterIssueData>();
			foreach (var item in entities)
			{
				// Entries that fail validation are skipped, so the result may be empty but is
				// never null.
				if (TryCreateValidIssue(item, out var issue) && issue != null)
				{
					issues.Add(issue);
				}
			}

			return issues;
		}

		public IEnumerable<UpdateCenterIssueData> ToIssueList(IEnumerable<UpdateCenterSysmonIncoming> entities)
		{
			var issues = new List<UpdateCenterIssueData>();
			foreach (var item in entities)
			{
				if (TryCreateValidIssue(item, out UpdateCenterIssueData issue) && issue != null)
				{
					issues.Add(issue);
				}
			}

			return issues;
		}

		/// <summary>
		/// Null or empty input yields null. Otherwise the exact pattern is tried first, then
		/// DateTime.Parse with the current culture, and if both fail the result is null.
		/// </summary>
		private DateTime? ConvertToUniversalTime(string localDateTimeString)
		{
			if (string.IsNullOrEmpty(localDateTimeString))
			{
				return null;
			}

			Logger.Debug("Got this local date time to convert to universal date time: " + localDateTimeString);
			Logger.Debug("Got this pattern as format: " + DateFormatPattern);
			try
			{
				var parsedLocalDateTime = DateTime.ParseExact(localDateTimeString, DateFormatPattern, CultureInfo.InvariantCulture);
				Logger.Info("Original local date time: " + parsedLocalDateTime.ToString("u") + " (universal sortable format)");

				// ParseExact returns an unspecified kind, which ToUniversalTime treats as local,
				// so the machine's offset is removed: at UTC+2, 14:00 becomes 12:00.
				DateTime universalTime = parsedLocalDateTime.ToUniversalTime();
				Logger.Info("Converted local date time: " + universalTime.ToString("u") + " (universal sortable format)");
				return universalTime;
			}
			catch (Exception ex)
			{
				Logger.Warn($"Could not parse input with format: '{DateFormatPattern}'. Try to parse with default behaviour.", ex);
				try
				{
					var localDateTime = DateTime.Parse(localDateTimeString);
					Logger.Info("\tOriginal local date time: " + localDateTime.ToString("u") + " (universal sortable format)");
					DateTime universalTime = localDateTime.ToUniversalTime();
					Logger.Info("\tConverted local date time: " + universalTime.ToString("u") + " (universal sortable format)");
					return universalTime;
				}
				catch (Exception e)
				{
					Logger.Error("\tCould not parse input! Will return null.", e);
					return null;
				}
			}
		}

		/// <summary>
		/// Minutes and seconds are zeroed, so each row is stamped at the start of its hour.
		/// </summary>
		private DateTime GetLocalDateAndHour(DateAndHour dateAndHour)
		{
			return new DateTime(dateAndHour.Year, dateAndHour.Month, dateAndHour.Day, dateAndHour.Hour, 0, 0, DateTimeKind.Local);
		}

		private bool TryCreateValidIssue(UpdateCenterIncomingBase incoming, out UpdateCenterIssueData updateCenterIssueData)
		{
			// An event log entry becomes an issue only if it is an error with a non-blank update
			// id and a non-null type. Its error code is set to an empty string and it has no
			// failed task id.
			if (incoming.Result == SystemUpdateResult.Error && !string.IsNullOrWhiteSpace(incoming.UpdateId))
			{
				if (incoming.Type != null)
				{
					updateCenterIssueData = new UpdateCenterIssueData(incoming.Timestamp, string.Empty, incoming.Type.Value, incoming.UpdateId, null);
					return true;
				}
			}

			updateCenterIssueData = null;
			return false;
		}

		private bool TryCreateValidIssue(UpdateCenterSysmonIncoming incoming, out UpdateCenterIssueData updateCenterIssueData)
		{
			// A system monitor entry needs an error result, a non-blank error code, a non-null
			// type and a non-blank update id. Without any of these, it yields no issue.
			if (incoming.Result == SystemUpdateResult.Error)
			{
				if (!string.IsNullOrWhiteSpace(incoming.ErrorCode))
				{
					if (incoming.Type != null && !string.IsNullOrWhiteSpace(incoming.UpdateId))
					{
						updateCenterIssueData = new UpdateCenterIssueData(incoming.Timestamp, incoming.ErrorCode, incoming.Type.Value, incoming.UpdateId, incoming.FailedTaskId);
						return true;
					}
				}
				updateCenterIssueData = null;
				return false;
			}
			updateCenterIssueData = null;
			return false;
		}
	}
}
