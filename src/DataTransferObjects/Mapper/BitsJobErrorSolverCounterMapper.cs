/*
 * Maps the error solver counter into its file entity, copying starts, uses and errors and parsing
 * Timestamp with DateTime.Parse, which throws on unreadable text.
 */
using MonitoringService.Entities;
using System;

namespace MonitoringService.DataTransferObjects.Mapper
{
    public class BitsJobErrorSolverCounterMapper
    {
        public BitsJobErrorSolverCounterFile FromDto(BitsJobErrorSolverCounter dto)
        {
            return new BitsJobErrorSolverCounterFile(dto.Starts, dto.Uses, dto.Errors, DateTime.Parse(dto.Timestamp));
        }
    }
}
