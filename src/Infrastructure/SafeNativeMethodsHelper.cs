namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Its only member is a P/Invoke into kernel32.
    /// </summary>
    internal static class SafeNativeMethodsHelper
    {
        /// <summary>
		/// Native implementation of GetTickCount64 call
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32")]
        internal static extern ulong GetTickCount64();
    }
}
