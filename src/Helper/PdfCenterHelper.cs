/*
 * Loads PDF center application monitoring data through a loader built on the given path and
 * converts it with a converter on each read of Result, returning null when the loader yields no
 * data.
 */
using Common.Logging;
using MonitoringService.DataTransferObjects;
using MonitoringService.DataTransferObjects.Converter;
using MonitoringService.DataTransferObjects.Loader;

namespace MonitoringService.Helper
{
    public class PdfCenterHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PdfCenterHelper));

        private readonly string _path;

        public PdfCenterHelper(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Each get creates a new loader and converter, so the data is reloaded from _path every
        /// time and never cached.
        /// </summary>
        public PdfCenterApplicationDataDto Result
        {
            get
            {
                var loader = new PdfCenterApplicationDataLoader(_path);

                if (loader.Dto != null)
                {
                    var converter = new PdfCenterApplicationDataConverter();
                    return converter.FromInput(loader.Dto);
                }

                Logger.Info("No pdf center application monitoring data available. Will return null.");
                return null;
            }
        }
    }
}
