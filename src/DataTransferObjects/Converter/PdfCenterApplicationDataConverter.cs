/*
 * Flattens an incoming PDF center payload into the outgoing PdfCenterApplicationDataDto. FromInput
 * copies three optional lists from the document quota into new DTO lists. It builds a
 * DocumentQuotaDto from the scalar quota values plus those lists, and a UserSettingsDto from the
 * settings, then logs the input and output at debug level. A null DocumentQuota or Settings does
 * not throw: its scalar values pass on as null and its lists stay empty.
 */
using System;
using System.Collections.Generic;
using Common.Logging;

namespace MonitoringService.DataTransferObjects.Converter
{
    public class PdfCenterApplicationDataConverter
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PdfCenterApplicationDataConverter));

        public PdfCenterApplicationDataDto FromInput(PdfCenterApplicationDataIncomingDto dto)
        {
            // Starts empty so the quota DTO gets an empty list rather than null when the incoming
            // list is missing.
            var documentFileTypeQuota = new List<FileTypeQuotaDto>();
            if (dto.DocumentQuota?.DiagnosisFileTypeQuota != null)
            {
                foreach (var diagnosisFileTypeCount in dto.DocumentQuota.DiagnosisFileTypeQuota)
                {
                    documentFileTypeQuota.Add(new FileTypeQuotaDto(diagnosisFileTypeCount.Type, diagnosisFileTypeCount.PrintedDocuments, diagnosisFileTypeCount.ReceivedDocuments));
                }
            }

            var fileSizeQuota = new List<FileSizeCountDto>();
            if (dto.DocumentQuota?.FileSizeQuota != null)
            {
                foreach (var fileSizeGroupCount in dto.DocumentQuota.FileSizeQuota)
                {
                    // Size groups with a count of zero or less are dropped, e.g. counts 3, 0 and 5
                    // give two entries.
                    if (fileSizeGroupCount.Count > 0)
                    {
                        fileSizeQuota.Add(new FileSizeCountDto(fileSizeGroupCount.FileSizeGroup, fileSizeGroupCount.Count));
                    }
                }
            }

            var fileNameAndSize = new List<FileNameAndSizeDto>();
            if (dto.DocumentQuota?.FileNameAndSize != null)
            {
                foreach (var fileNameAndSizeEntry in dto.DocumentQuota.FileNameAndSize)
                {
                    fileNameAndSize.Add(new FileNameAndSizeDto(fileNameAndSizeEntry.Name, fileNameAndSizeEntry.Length));
                }
            }
            var documentQuotaDto = new DocumentQuotaDto(dto.DocumentQuota?.Received, dto.DocumentQuota?.Printed, dto.DocumentQuota?.Collected, dto.DocumentQuota?.Uploaded, dto.DocumentQuota?.Notes, dto.DocumentQuota?.AvgSize, dto.DocumentQuota?.MaxSize, documentFileTypeQuota, fileSizeQuota, fileNameAndSize);
                

            var userSettingsDto = new UserSettingsDto(dto.Settings?.CloudService, dto.Settings?.DefaultPaperPrinter, dto.Settings?.PdfOutputPathType, dto.Settings?.PdfOutputPathSubLevelOne, dto.Settings?.PdfOutputPathSubLevelTwo, dto.Settings?.PdfOutputPathSubLevelThree);
            var outputDto = new PdfCenterApplicationDataDto(documentQuotaDto, userSettingsDto);

            Logger.Debug($"Converted given dto: {Environment.NewLine}{dto} into new dto: {outputDto}.");
            return outputDto;
        }
    }
}
