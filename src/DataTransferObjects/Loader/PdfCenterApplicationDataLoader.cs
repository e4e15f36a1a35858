/*
 * Runs the executable at the given path and parses its console output as JSON into Dto.
 * RetrieveData builds a hidden, non-shell process with redirected output and hands it to
 * ProcessHelper with a time limit and a list of fault texts. It deserializes the response only
 * when RunProcess reports success. Every failure path logs and leaves Dto null, so callers must
 * check for null rather than catch exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Common.Logging;
using MonitoringService.Infrastructure;
using Newtonsoft.Json;
using SystemWrapper.Diagnostics;

namespace MonitoringService.DataTransferObjects.Loader
{
	public class PdfCenterApplicationDataLoader
	{
		private static readonly ILog Logger       = LogManager.GetLogger(typeof(PdfCenterApplicationDataLoader));
		public                  PdfCenterApplicationDataIncomingDto Dto { get; }
		
		public PdfCenterApplicationDataLoader(string path)
		{
			Dto = RetrieveData(path);
		}
		
		private static PdfCenterApplicationDataIncomingDto DeserializeObject(string json)
		{
			// A null or empty response yields null without reaching the JSON parser.
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}

			return JsonConvert.DeserializeObject<PdfCenterApplicationDataIncomingDto>(json);
		}
		
		private PdfCenterApplicationDataIncomingDto RetrieveData(string fileName)
		{
			try
			{
				var workingDir = Path.GetDirectoryName(fileName);
				// UseShellExecute has to be false for the standard output and error redirects to
				// be allowed. The working directory is the folder that holds the executable.
				var pdfInfo = new ProcessStartInfo
				{
					FileName               = fileName,
					WorkingDirectory       = workingDir,
					RedirectStandardError  = true,
					RedirectStandardOutput = true,
					UseShellExecute        = false,
					CreateNoWindow         = true,
					WindowStyle            = ProcessWindowStyle.Hidden
				};
				// An output that contains one of these texts is a faulty response.
				var faultResponses = new List<string> { "PC-8989E" };
				var processHelper = new ProcessHelper(new ProcessExtended());
				// The executable gets 10 seconds to answer.
				if (processHelper.RunProcess(new ProcessStartInfoWrap(pdfInfo), 10, faultResponses, out var response))
				{
					Logger.Debug("Response from PDF Center: " + response);
					return DeserializeObject(response);
				}
				else
				{
					Logger.Warn($"Error while retrieving data from {fileName}. The executable returned a faulty response.");
					return null;
				}
			}
			catch (Exception e)
			{
				// JSON errors from DeserializeObject also land here, so malformed output gives
				// null, the same as a failed run.
				Logger.Error($"Error while retrieving or deserializing data from {fileName}", e);
				return null;
			}
		}
	}
}
