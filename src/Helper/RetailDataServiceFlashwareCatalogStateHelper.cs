/*
 * Fetches the flashware catalog state from a service reached through a URI pattern with an IP
 * placeholder, and turns it into a RetailDataServiceFlashwareCatalogStateResult holding a catalog
 * name. Every read of Result assembles the URI, creates a fresh loader and maps its DTO when one
 * is present; when the DTO is null, it logs a warning and returns the string "-2" as the name. No
 * result is kept between reads.
 */
using System;
using System.Text;
using Common.Logging;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;

namespace MonitoringService.Helper
{
    public class RetailDataServiceFlashwareCatalogStateHelper
    {
        /// <summary>
        /// Construction fails with ArgumentException only for a null or empty IP; the pattern and
        /// endpoint are accepted as given.
        /// </summary>
        public RetailDataServiceFlashwareCatalogStateHelper(string xentryUpdateServiceIp, string retailTicketServiceApiUriPattern,
            string retailTicketServiceApiCatalogueStateEndpoint)
        {
            if (string.IsNullOrEmpty(xentryUpdateServiceIp))
            {
                throw new ArgumentException("Cannot initialize RetailDataServiceFlashwareCatalogStateHelper with invalid IP address for Xentry Update Service!");
            }

            _xentryUpdateServiceIp = xentryUpdateServiceIp;
            _retailTicketServiceApiUriPattern = retailTicketServiceApiUriPattern;
            _retailTicketServiceApiCatalogueStateEndpoint = retailTicketServiceApiCatalogueStateEndpoint;
        }

        private readonly string _retailTicketServiceApiUriPattern;
        private readonly string _retailTicketServiceApiCatalogueStateEndpoint;
        private readonly string _xentryUpdateServiceIp;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(RetailDataServiceFlashwareCatalogStateHelper));

        /// <summary>
        /// Held as a string because CatalogName is a string, so callers see "-2" as the name when
        /// no DTO was loaded.
        /// </summary>
        private const string BifFallbackResult = "-2";
        private const string BifIpAddressIdentifier = "<IP>";

        /// <summary>
        /// This will return the RetailDataServiceFlashwareCatalogStateResult when the RDS is online.
        /// If the RDS is offline, it will return the fallback value "-2".
        /// </summary>
        public RetailDataServiceFlashwareCatalogStateResult Result
        {
            get
            {
                var loader = new RetailDataServiceFlashwareCatalogStateLoader(AssembleUri());

                if (loader.Dto != null)
                {
                    var mapper = new RetailDataServiceFlashwareCatalogStateMapper();

                    return mapper.FromDto(loader.Dto);
                }

                Logger.Warn($"Will create result object with fallback value '{BifFallbackResult} (no catalog data retrievable)' as catalog name.");

                return new RetailDataServiceFlashwareCatalogStateResult(BifFallbackResult);
            }
        }

        private string AssembleUri()
        {
            var stringBuilder = new StringBuilder();

            // Replaces each "<IP>" occurrence and then appends the endpoint with no separator, so
            // any slash must already be in the pattern or endpoint; for example, "a/<IP>/b" with
            // IP "h" and endpoint "/s" gives "a/h/b/s".
            stringBuilder.Append(_retailTicketServiceApiUriPattern.Replace(BifIpAddressIdentifier, _xentryUpdateServiceIp));
            stringBuilder.Append(_retailTicketServiceApiCatalogueStateEndpoint);

            return stringBuilder.ToString();
        }
    }
}
