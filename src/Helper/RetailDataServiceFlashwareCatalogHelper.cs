/*
 * Fetches flashware catalog data from a service whose address comes from a URI pattern with an IP
 * placeholder, and maps it to a RetailDataServiceFlashwareCatalogResult. Each read of Result
 * builds the URI and creates a loader for it; if the loader yields a DTO, that DTO is mapped, and
 * otherwise a warning is logged and a result holding -2 is returned. Nothing is cached, so every
 * read constructs a new loader and mapper.
 */
using System;
using System.Text;
using Common.Logging;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;

namespace MonitoringService.Helper
{
    public class RetailDataServiceFlashwareCatalogHelper
    {
        /// <summary>
        /// Only the IP is validated: a null or empty value makes construction fail with
        /// ArgumentException, while the pattern and endpoint are stored without any check.
        /// </summary>
        public RetailDataServiceFlashwareCatalogHelper(string xentryUpdateServiceIp, string retailTicketServiceApiUriPattern, string retailTicketServiceApiCatalogueInfoEndpoint)
        {
            if (string.IsNullOrEmpty(xentryUpdateServiceIp))
            {
                throw new ArgumentException("Cannot initialize RetailDataServiceStateHelper with invalid IP address for Xentry Update Service!");
            }

            _retailTicketServiceApiUriPattern = retailTicketServiceApiUriPattern;
            _retailTicketServiceApiCatalogueInfoEndpoint = retailTicketServiceApiCatalogueInfoEndpoint;
            _xentryUpdateServiceIp = xentryUpdateServiceIp;
        }

        private readonly string _retailTicketServiceApiUriPattern;
        private readonly string _retailTicketServiceApiCatalogueInfoEndpoint;
        private readonly string _xentryUpdateServiceIp;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(RetailDataServiceFlashwareCatalogHelper));

        private const long BifFallbackResult = -2;
        private const string BifIpAddressIdentifier = "<IP>";

        /// <summary>
        /// This will return the RetailDataServiceFlashwareCatalogResult when the RDS is online.
        /// If the RDS is offline, it will return the fallback value "-2".
        /// </summary>
        public RetailDataServiceFlashwareCatalogResult Result
        {
            get
            {
                var loader = new RetailDataServiceFlashwareCatalogLoader(AssembleUri());

                if (loader.Dto != null)
                {
                    var mapper = new RetailDataServiceFlashwareCatalogMapper();

                    return mapper.FromDto(loader.Dto);
                }

                Logger.Warn($"Will create result object with fallback value '{BifFallbackResult} (no catalog data retrievable)' as RDS id.");

                return new RetailDataServiceFlashwareCatalogResult(BifFallbackResult);
            }
        }

        private string AssembleUri()
        {
            var stringBuilder = new StringBuilder();

            // Every "<IP>" in the pattern is replaced, then the endpoint is appended directly with
            // no separator; for example, pattern "x/<IP>/y" with IP "h" and endpoint "/e" gives
            // "x/h/y/e".
            stringBuilder.Append(_retailTicketServiceApiUriPattern.Replace(BifIpAddressIdentifier, _xentryUpdateServiceIp));
            stringBuilder.Append(_retailTicketServiceApiCatalogueInfoEndpoint);

            return stringBuilder.ToString();
        }
    }
}
