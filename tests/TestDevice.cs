using System.Diagnostics;
using Common.Logging;
using Common.Logging.Simple;
using MonitoringService.DataTransferObjects.AppSettings;
using MonitoringService.Entities;
using MonitoringService.Enums;
using MonitoringService.Factories;
using MonitoringService.Helper;
using MonitoringService.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The stand-in device of stubs/ laid out for the tests: its data dated anew in a temporary folder,
/// Mono's event log seeded from it, standin.json beside the program and one settings object for
/// all tests (the service caches some files for the life of the process).
/// </summary>
internal static class TestDevice
{
    public static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
    public static readonly string Data = Path.Combine(Path.GetTempPath(), "monitoring-service-tests-" + Process.GetCurrentProcess().Id);
    public static readonly TestBackend Backend = new TestBackend(Data);
    public static readonly AppSettings Settings;

    static TestDevice()
    {
        var stubs = Path.Combine(BaseDirectory, "stubs");
        var yesterday = DateTime.Today.AddDays(-1);
        foreach (var file in Directory.GetFiles(Path.Combine(stubs, "data"), "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(Data, file.Substring(stubs.Length + "data".Length + 2));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllText(target, File.ReadAllText(file).Replace("@TODAY@", DateTime.Today.ToString("yyyy-MM-dd"))
                .Replace("@YESTERDAY@", yesterday.ToString("yyyy-MM-dd")).Replace("@YESTERDAY_DE@", yesterday.ToString("dd.MM.yyyy")));
        }

        Process.Start("chmod", "+x " + Path.Combine(Data, "pdfcenter", "PdfCenterStatistics.sh")).WaitForExit();
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Data, "eventlog"));
        foreach (var entry in File.ReadAllLines(Path.Combine(Data, "eventlog.txt")).Select(line => line.Split('|')))
        {
            WriteEvent(entry[0], entry[1], entry[2]);
        }

        Settings = JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(Path.Combine(stubs, "appsettings.json"))
            .Replace("@DATA@", Data).Replace("@OUT@", BaseDirectory.TrimEnd('/')).Replace("@PORT@", Backend.Port.ToString()));
        StandIn();
    }

    /// <summary>
    /// Sensor data as the service wires it, over the stand-in device.
    /// </summary>
    public static ISensorData SensorData(DataAmountMode mode, IInMemoryStore store = null)
    {
        var eventLogHelper = new EventLogHelper(new EventLogFactory());
        return new SensorDataFactory(new DiagnosisPlatformApiHelper(), store ?? new InMemoryStore(), ValueHelper(), eventLogHelper, new NetworkHelper(), Settings)
            .CreateSensorData(mode);
    }

    public static ValueHelper ValueHelper(AppSettings settings = null)
    {
        settings = settings ?? Settings;
        return new ValueHelper(SystemUpdateSensorHelper(settings.UpdateCenterSysMonSensorsFile), settings);
    }

    public static SystemUpdateSensorHelper SystemUpdateSensorHelper(string sysMonFile, int issuesDays = 7, int successRateDays = 7)
    {
        return new SystemUpdateSensorHelper(new EventLogHelper(new EventLogFactory()), issuesDays, successRateDays, sysMonFile,
            sysMonFile + ".tmp", new FileOperationHelper(Path.Combine(Data, "temp")));
    }

    /// <summary>
    /// A copy of the settings with the given values changed.
    /// </summary>
    public static AppSettings SettingsWith(object changes)
    {
        var settings = JObject.FromObject(Settings);
        settings.Merge(JObject.FromObject(changes));
        return settings.ToObject<AppSettings>();
    }

    public static CapturingLoggerFactoryAdapter Log => (CapturingLoggerFactoryAdapter)LogManager.Adapter;

    /// <summary>
    /// Writes stubs/standin.json beside the program, with the given answers changed.
    /// </summary>
    public static void StandIn(object changes = null)
    {
        var answers = JObject.Parse(File.ReadAllText(Path.Combine(BaseDirectory, "stubs", "standin.json")));
        if (changes != null)
        {
            answers.Merge(JObject.FromObject(changes), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
        }

        File.WriteAllText(Path.Combine(BaseDirectory, "standin.json"), answers.ToString());
    }

    public static void WriteEvent(string log, string source, string message)
    {
        if (!EventLog.SourceExists(source))
        {
            EventLog.CreateEventSource(source, log);
        }

        EventLog.WriteEntry(source, message);
    }

    /// <summary>
    /// A file in the temporary folder, written with the given lines.
    /// </summary>
    public static string CaseFile(string name, params string[] lines)
    {
        var path = Path.Combine(Data, "cases", name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        System.IO.File.WriteAllLines(path, lines);
        return path;
    }
}
