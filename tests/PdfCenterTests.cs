/*
 * Checks the PDF Center figures the sensor data carries, and that a failing or absent application
 * gives null instead of data.
 */
using MonitoringService.Enums;
using Xunit;

/// <summary>
/// PDF Center statistics, taken from what the application prints.
/// </summary>
public class PdfCenterTests
{
    [Fact]
    public void TheStatisticsOfThePdfCenterAreReported()
    {
        TestDevice.StandIn();

        var pdfCenter = TestDevice.SensorData(DataAmountMode.Default).PdfCenterApplicationData;

        Assert.Equal((40L, 12L, 7L, 5L, 2L, 180000L, 2400000L), (pdfCenter.Q.R, pdfCenter.Q.P, pdfCenter.Q.C, pdfCenter.Q.U, pdfCenter.Q.N, pdfCenter.Q.S, pdfCenter.Q.Ms));
        Assert.Equal(new[] { (DiagnosisFileType.Protocol, 8, 20), (DiagnosisFileType.Screenshot, 4, 20) }, pdfCenter.Q.T.Select(t => (t.T, t.Pd, t.Rd)));
        Assert.Equal(new[] { (FileSizeGroup.Azure, 30), (FileSizeGroup.Red, 10) }, pdfCenter.Q.F.Select(f => (f.G, f.C)));
        Assert.Equal(("Workshop Printer", FolderLevelOptions.Date), (pdfCenter.S.P, pdfCenter.S.L1));
    }

    [Fact]
    public void AFaultyResponseGivesNoData()
    {
        // The script prints only an error line; chmod makes it runnable so the helper can start it
        // in place of the application.
        var script = TestDevice.CaseFile("faulty.sh", "#!/bin/sh", "echo 'PC-8989E: no statistics'");
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();

        Assert.Null(TestDevice.ValueHelper(TestDevice.SettingsWith(new { PdfCenterApplication = script })).GetPdfCenterApplicationData());
        // A path that does not exist must also give null rather than an exception.
        Assert.Null(TestDevice.ValueHelper(TestDevice.SettingsWith(new { PdfCenterApplication = script + ".missing" })).GetPdfCenterApplicationData());
    }
}
