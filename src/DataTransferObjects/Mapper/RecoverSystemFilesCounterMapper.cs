/*
 * Copies errors, starts and uses from the recovery counter into its file entity, in the
 * constructor's errors-first order.
 */
using MonitoringService.Entities;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class RecoverSystemFilesCounterMapper
    {
        public SystemFileRecoveriesFile FromDto(RecoverSystemFilesCounter dto)
        {
            return new SystemFileRecoveriesFile(dto.Errors, dto.Starts, dto.Uses);
        }
    }
}
