namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Shares values between the sensor data of one run and the next; safe to use from several threads.
    /// </summary>
    public class InMemoryStore : IInMemoryStore
    {
        private readonly object _sync = new object();
        private string _systemNumberOpenShell;
        private int _xus21CrashCount;

        public string SystemNumberOpenShell
        {
            get
            {
                lock (_sync)
                {
                    return _systemNumberOpenShell;
                }
            }
        }

        public int Xus21CrashCount
        {
            get
            {
                lock (_sync)
                {
                    return _xus21CrashCount;
                }
            }
        }

        /// <summary>
        /// A null or blank value keeps the number stored before.
        /// </summary>
        public void TryUpdateSystemNumberOpenShell(string newValue)
        {
            if (string.IsNullOrWhiteSpace(newValue))
            {
                return;
            }

            lock (_sync)
            {
                _systemNumberOpenShell = newValue;
            }
        }

        public void UpdateXus21CrashCount(int newValue)
        {
            lock (_sync)
            {
                _xus21CrashCount = newValue;
            }
        }
    }
}
