/*
 * Hosts sensor monitoring as a Windows service. The constructor logs process details, reads
 * appsettings.json from the assembly directory, and builds the helpers, an in-memory store and the
 * sensor data factory, then passes them to a SensorDataApplication. OnStart runs that
 * application's startup handler on a dedicated foreground thread, and OnStop forwards to its
 * shutdown handler. When the settings deserialize to null, the constructor leaves
 * _sensorDataApplication null, and both OnStart and OnStop check for that.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using Common.Logging;
using MonitoringService.DataTransferObjects.AppSettings;
using MonitoringService.Factories;
using MonitoringService.Helper;
using MonitoringService.Infrastructure;
using Newtonsoft.Json;

namespace MonitoringService
{
    public class MonitoringService : ServiceBase
    {
        /// <summary>
        /// Resolved against the AppDomain base directory, not the working directory, so the lookup
        /// does not depend on where the service process was started.
        /// </summary>
        private const string BifApplicationSettingsFileName = "appsettings.json";
        private static readonly ILog Logger = LogManager.GetLogger(typeof(MonitoringService));
        /// <summary>
        /// Assigned only in the constructor and stays null when the settings could not be read.
        /// </summary>
        private readonly SensorDataApplication _sensorDataApplication;
        /// <summary>
        /// Created once in OnStart; null means no worker has been started.
        /// </summary>
        private Thread _workerThread;

        public MonitoringService()
        {
            InitializeComponent();

            // Only stop and system shutdown notifications are accepted. AutoLog makes ServiceBase
            // write start and stop entries to the Application event log.
            CanPauseAndContinue = false;
            CanStop = true;
            CanShutdown = true;
            CanHandlePowerEvent = false;
            AutoLog = true;

            Logger.Info("-----------------------------------------------------------");
            Logger.Info("Starting Diagnosis Devices Monitoring Source Data Provider Service...");

            var bits = Environment.Is64BitProcess ? "64" : "32";
            Logger.Info("Service is running as a " + bits + "bit application.");

            Logger.Info(string.Format("Service Version: {0}", Assembly.GetExecutingAssembly().GetName().Version));
            Logger.Info("Service is running under context user " + WindowsIdentity.GetCurrent().Name);
            Logger.Info("Working Directory: " + Directory.GetCurrentDirectory());
            Logger.Info("Assembly Directory: " + AppDomain.CurrentDomain.BaseDirectory);

            // These are literals that match the retry count and timeouts passed to
            // SensorDataApplication below. If one is changed without the other, this log line no
            // longer matches.
            Logger.Info(string.Format("Maximum request retries set to {0} with a timeout of {1}ms or {2}ms.",
                3, 480000,
                10000));

            Logger.Info("Service Logging directory is USERDATAFOLDER\\logs\\MonitorBetriebsbereitschaft\\UC1MonitoringService.log");

            // StreamReader throws if the file is missing, so that case raises from the constructor
            // and never reaches the null check below.
            using (var reader =
                new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, BifApplicationSettingsFileName)))
            {
                // With NullValueHandling.Ignore, JSON nulls leave properties at their defaults. An
                // empty file deserializes to null as a whole.
                var appSettings = JsonConvert.DeserializeObject<AppSettings>(reader.ReadToEnd(),
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });

                if (appSettings == null)
                {
                    Logger.Error("Application settings not available. Please check 'appsettings.json' existence and content.");
                    Logger.Error("Will stop service.");
                    // Returning here skips all wiring, so OnStart starts no thread and OnStop has
                    // nothing to call.
                    Stop();
                    return;
                }

                // The configured base URL goes into the HTTP client that the transmitter below
                // uses.
                var factory = new HttpClientFactory(new NetworkHelper(),
                    appSettings.MonitoringServiceBaseUrl);

                var eventLogHelper = new EventLogHelper(new EventLogFactory());
                var systemUpdateSensorHelper = new SystemUpdateSensorHelper(eventLogHelper,
                    appSettings.SystemUpdateIssuesReportTimeSpanInDays,
                    appSettings.SystemUpdateSuccessRateReportTimeSpanInDays,
                    appSettings.UpdateCenterSysMonSensorsFile,
                    appSettings.UpdateCenterSysMonSensorsTempFile,
                    new FileOperationHelper(appSettings.UC1TempFolder));

                var platformApiHelper = new DiagnosisPlatformApiHelper();

                var valueHelper = new ValueHelper(systemUpdateSensorHelper, appSettings);

                var memoryStore = new InMemoryStore();
                
                // This gets its own NetworkHelper instance, separate from the one given to the
                // HTTP client factory.
                var dataFactory = new SensorDataFactory(platformApiHelper, memoryStore, valueHelper, eventLogHelper, new NetworkHelper(), appSettings);

                // TimerIntervalInSec is read as seconds, so 60 gives a one-minute interval. The
                // three remaining literals are the same values reported in the log above.
                _sensorDataApplication = new SensorDataApplication(
                    new SensorDataTransmitter(factory.Create()),
                    dataFactory,
                    TimeSpan.FromSeconds(appSettings.TimerIntervalInSec),
                    3,
                    10000,
                    480000);
            }
        }

        protected override void OnStart(string[] args)
        {
            // This guard keeps a repeated OnStart from starting a second worker thread, and a
            // service without settings from starting one at all.
            if (_workerThread == null && _sensorDataApplication != null)
            {
                // IsBackground = false makes this a foreground thread, so the runtime keeps the
                // process alive until it ends.
                _workerThread = new Thread(_sensorDataApplication.HandleStartupEvent)
                {
                    IsBackground = false
                };
                _workerThread.Start();
            }

            if (_workerThread != null)
            {
                // The state is read right after Start, so it may show the thread as not yet
                // running.
                Logger.Debug("Worker thread state (initial and timed runs): " + _workerThread.ThreadState);
            }

            base.OnStart(args);
            Logger.Info("...Service started.");
            Logger.Info("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        }

        protected override void OnStop()
        {
            Logger.Info("Service received OnStop event and will exit.");
            // The worker thread is not joined here; the shutdown handler runs on the service
            // control thread.
            _sensorDataApplication?.HandleShutdownEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent and is released only on the explicit
            // disposing path.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
