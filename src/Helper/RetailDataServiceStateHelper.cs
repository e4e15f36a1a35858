/*
 * Reads the service's id through a state endpoint and returns it as a
 * RetailDataServiceStateResult. Each read of Result puts the IP into the URI pattern, appends the
 * endpoint, creates a loader for that URI and maps its DTO; when no DTO is available, it logs a
 * warning and returns "[rds_offline]" as the id. The result is not cached.
 */
using System;
using System.Text;
using Common.Logging;
using MonitoringService.DataTransferObjects.Loader;
using MonitoringService.DataTransferObjects.Mapper;
using MonitoringService.Entities;

namespace MonitoringService.Helper
{
    public class RetailDataServiceStateHelper
    {
        /// <summary>
        /// Throws ArgumentException for a null or empty IP before storing anything; the pattern and
        /// endpoint are not validated.
        /// </summary>
        public RetailDataServiceStateHelper(string xentryUpdateServiceIp, string retailTicketServiceApiUriPattern, string retailTicketServiceApiStateEndpoint)
        {
            if (string.IsNullOrEmpty(xentryUpdateServiceIp))
            {
                throw new ArgumentException("Cannot initialize RetailDataServiceStateHelper with invalid IP address for Xentry Update Service!");
            }

            _xentryUpdateServiceIp = xentryUpdateServiceIp;
            _retailTicketServiceApiUriPattern = retailTicketServiceApiUriPattern;
            _retailTicketServiceApiStateEndpoint = retailTicketServiceApiStateEndpoint;
        }

        private readonly string _retailTicketServiceApiUriPattern;
        private readonly string _retailTicketServiceApiStateEndpoint;
        private readonly string _xentryUpdateServiceIp;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(RetailDataServiceStateHelper));

        private const string BifIpAddressIdentifier = "<IP>";

        /// <summary>
        /// This will return the RetailDataServiceStateResult when the RDS is online.
        /// If the RDS is offline, it will return the fallback value "[rds_offline]".
        /// </summary>
        public RetailDataServiceStateResult Result
        {
            get
            {
                var loader = new RetailDataServiceStateLoader(AssembleUri());

                if (loader.Dto != null)
                {
                    var mapper = new RetailDataServiceStateMapper();

                    return mapper.FromDto(loader.Dto);
                }

                Logger.Warn("Will create result object with fallback value '[rds_offline]' as RDS id.");

                return new RetailDataServiceStateResult("[rds_offline]");
            }
        }

        private string AssembleUri()
        {
            var stringBuilder = new StringBuilder();

            // The pattern may contain "<IP>" several times and each occurrence is replaced; the
            // endpoint is then appended as-is, so pattern "a/<IP>" with IP "h" and endpoint "/s"
            // yields "a/h/s".
            stringBuilder.Append(_retailTicketServiceApiUriPattern.Replace(BifIpAddressIdentifier, _xentryUpdateServiceIp));
            stringBuilder.Append(_retailTicketServiceApiStateEndpoint);

            return stringBuilder.ToString();
        }
    }
}
