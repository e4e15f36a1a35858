/*
 * Writes registry values and WMI answers, then checks what the value helper and the sensor data
 * read back from them.
 */
using Microsoft.Win32;
using MonitoringService.Enums;
using Xunit;

/// <summary>
/// Host facts read through Mono's registry and the WMI stand-in.
/// </summary>
public class HostTests
{
    [Fact]
    public void TheRegistryGivesTheWindowsVersionAndTheExtraAdminAccount()
    {
        var settings = TestDevice.Settings;
        var valueHelper = TestDevice.ValueHelper();
        // With the current version value empty, the historic 2009 is expected; once that value
        // holds 22H2, 22H2 is expected instead.
        Registry.SetValue(settings.RegistryWindowsVersionKeyName, settings.RegistryWindowsVersionValueName, "");
        Registry.SetValue(settings.RegistryWindowsVersionKeyName, settings.RegistryWindowsVersionHistoricValueName, "2009");
        // The value 0 still counts as an existing account, since presence is what matters; only
        // deleting the value makes the check false.
        Registry.SetValue(settings.RegistryAdminUserAccountKeyName, settings.RegistryAdminUserAccountValueName, 0);

        Assert.Equal("2009", valueHelper.GetWindowsVersion());
        Assert.True(valueHelper.AdditionalAdminUserAccountExists());

        Registry.SetValue(settings.RegistryWindowsVersionKeyName, settings.RegistryWindowsVersionValueName, "22H2");
        // Registry.SetValue takes the full key name with its root, while OpenSubKey on CurrentUser
        // needs the path below it, hence the stripped prefix. This assumes the key lies under
        // HKEY_CURRENT_USER.
        Registry.CurrentUser.OpenSubKey(settings.RegistryAdminUserAccountKeyName.Substring("HKEY_CURRENT_USER\\".Length), true)
            .DeleteValue(settings.RegistryAdminUserAccountValueName);

        Assert.Equal("22H2", valueHelper.GetWindowsVersion());
        Assert.False(valueHelper.AdditionalAdminUserAccountExists());
    }

    [Fact]
    public void WmiGivesSerialsBiosAndDiskSize()
    {
        TestDevice.StandIn(new
        {
            Wmi = new
            {
                Win32_DiskDrive = new[]
                {
                    new { Name = @"\\.\PHYSICALDRIVE0", Size = 100L }, new { Name = @"\\.\physicaldrive0", Size = 23L },
                    new { Name = @"\\.\PHYSICALDRIVE1", Size = 1000L }
                }
            }
        });

        var data = TestDevice.SensorData(DataAmountMode.Default);

        Assert.Equal("BB-20261213", data.BaseBoardSerial);
        Assert.Equal("MEM-A1,MEM-B2", data.MemorySerial);
        Assert.Equal("BIOS 1.14.0", data.BiosVersion);
        // 123 is 100 plus 23: both spellings of drive 0 are summed, and drive 1 with its 1000 is
        // left out.
        Assert.Equal(123, data.DriveSize);
    }
}
