/*
 * Bundles monitoring values into one flat payload: the constructor copies its 76 readably named
 * parameters, one by one, into readonly fields K01 to K78. No field can be reassigned after
 * construction. The lists, sequences and dictionary the fields point to can still be changed by
 * anyone else holding them. Nested data arrives already built, such as hourly usage sequences, a
 * PdfCenterApplicationDataDto and a name-to-version dictionary.
 */
namespace MonitoringService.DataTransferObjects;

using System;
using System.Collections.Generic;
using Entities;

/// <summary>
/// Reporting payload with opaque field names. K46 and K67 are absent, so the numbering is not
/// contiguous and a K number must never be inferred from its position.
/// Public readonly fields rather than properties; any serializer that reads only properties
/// would leave them out.
/// </summary>
public class SensorDataDto
{
    /// <summary>
    /// Set from addAdminExists. As with every field here the type is nullable, so null stays
    /// distinct from false or 0.
    /// </summary>
    public readonly bool? K01;

    public readonly int? K02;

    /// <summary>
    /// Set from addOnTopicality and kept as a raw long, with no conversion here.
    /// </summary>
    public readonly long? K03;

    public readonly string? K04;

    public readonly string? K05;

    public readonly string? K06;

    public readonly int? K07;

    public readonly string? K08;

    public readonly int? K09;

    public readonly string? K10;

    /// <summary>
    /// K11, K12 and K26 take driveSize, emptySpaceDriveC and partitionSizeDriveC as raw longs, with
    /// no unit conversion here.
    /// </summary>
    public readonly long? K11;

    public readonly long? K12;

    /// <summary>
    /// Set from flashwareCatalogDate, which is a long rather than a DateTime.
    /// </summary>
    public readonly long? K13;

    public readonly string? K14;

    public readonly int? K15;

    public readonly string? K16;

    /// <summary>
    /// Set from hhtWinUsage and kept by reference. If a lazy LINQ query is passed in, it is re-run
    /// each time the field is enumerated, for example by a serializer.
    /// </summary>
    public readonly IEnumerable<HhtWinHourlyData>? K17;

    public readonly string? K18;

    public readonly string? K19;

    /// <summary>
    /// Set from lastFullRecovery. The DateTime keeps whatever Kind the caller gave it, since
    /// nothing here converts it to UTC or local time.
    /// </summary>
    public readonly DateTime? K20;

    public readonly string? K21;

    /// <summary>
    /// Set from localTime, while K48 separately carries utcOffset as a string.
    /// </summary>
    public readonly DateTime? K22;

    public readonly string? K23;

    public readonly string? K24;

    public readonly IEnumerable<OneClickHourlyData>? K25;

    public readonly long? K26;

    public readonly string? K27;

    public readonly bool? K28;

    public readonly bool? K29;

    public readonly string? K30;

    public readonly int? K31;

    public readonly int? K32;

    public readonly string? K33;

    public readonly int? K34;

    /// <summary>
    /// Set from startKeyExpirationDate and held as an unparsed string, while K36 takes
    /// startKeyValidity as an int.
    /// </summary>
    public readonly string? K35;

    public readonly int? K36;

    /// <summary>
    /// K37 and K38 count switches to the new and to the old release. K39 to K42 hold a switch time
    /// and a version for each direction.
    /// </summary>
    public readonly int? K37;

    public readonly int? K38;

    public readonly DateTime? K39;

    public readonly string? K40;

    public readonly DateTime? K41;

    public readonly string? K42;

    public readonly int? K43;

    /// <summary>
    /// K44 and K45 take the custom update issues and success rates, and K69 and K70 take the hybrid
    /// ones of identical types, so swapping the pairs compiles unnoticed.
    /// </summary>
    public readonly IEnumerable<UpdateCenterIssueData>? K44;

    public readonly IEnumerable<UpdateCenterSuccessRateHourlyData>? K45;

    /// <summary>
    /// Set from upTime, the 46th parameter; as a ulong it cannot hold a negative value.
    /// </summary>
    public readonly ulong? K47;

    public readonly string? K48;

    public readonly bool? K49;

    public readonly string? K50;

    public readonly bool? K51;

    public readonly string? K52;

    public readonly int? K53;

    public readonly int? K54;

    public readonly int? K55;

    public readonly string? K56;

    public readonly string? K57;

    public readonly string? K58;

    public readonly string? K59;

    public readonly string? K60;

    public readonly string? K61;

    public readonly string? K62;

    public readonly string? K63;

    public readonly int? K64;

    public readonly int? K65;

    /// <summary>
    /// Set from installedAddOnsMinified as plain ints and kept by reference.
    /// </summary>
    public readonly IEnumerable<int>? K66;

    /// <summary>
    /// Set from pdfCenterApplicationData, the 66th parameter, whose own properties keep their short
    /// names Q and S.
    /// </summary>
    public readonly PdfCenterApplicationDataDto? K68;

    public readonly IEnumerable<UpdateCenterIssueData>? K69;

    public readonly IEnumerable<UpdateCenterSuccessRateHourlyData>? K70;

    public readonly int? K71;

    public readonly DateTime? K72;

    public readonly IEnumerable<CanToolHourlyData>? K73;

    public readonly string? K74;

    public readonly IEnumerable<ApplicationUsageHourlyData>? K75;

    /// <summary>
    /// Set from proxyAddressAndPort as a Uri, so host and port travel as one value. K77 keeps the
    /// bypass list as a single unsplit string.
    /// </summary>
    public readonly Uri? K76;

    public readonly string? K77;

    /// <summary>
    /// Set from assemblyNameAndVersion. Its values may be null, and the dictionary is kept by
    /// reference, so later changes by the caller show up here.
    /// </summary>
    public readonly Dictionary<string, string?>? K78;

    /// <summary>
    /// Arguments are matched by position only. Parameter n fills Kn for n up to 45, K(n+1) for n
    /// from 46 to 65, and K(n+2) for n from 66 to 76; for example wiso, parameter 50, lands in K51.
    /// </summary>
    public SensorDataDto(
        bool? addAdminExists,
        int? addOnIssues,
        long? addOnTopicality,
        string? appType,
        string? baseBoardSerial,
        string? biosVersion,
        int? bitsJobDeletions,
        string? country,
        int? currentOs,
        string? deviceName,
        long? driveSize,
        long? emptySpaceDriveC,
        long? flashwareCatalogDate,
        string? flashwareCatalogName,
        int? fullRecoveries,
        string? hardwareId,
        IEnumerable<HhtWinHourlyData>? hhtWinUsage,
        string? id,
        string? imageVersion,
        DateTime? lastFullRecovery,
        string? licenseHardwareId,
        DateTime? localTime,
        string? memorySerial,
        string? monitorVersion,
        IEnumerable<OneClickHourlyData>? newRtsTickets,
        long? partitionSizeDriveC,
        string? rdsId,
        bool? recentBitsJobDeletion,
        bool? recentBsodFile,
        string? recoveryVersion,
        int? releaseIssues,
        int? releaseUpdates,
        string? serialNo,
        int? softRecoveries,
        string? startKeyExpirationDate,
        int? startKeyValidity,
        int? switchesToNewRelease,
        int? switchesToOldRelease,
        DateTime? switchToNewReleaseAt,
        string? switchToNewReleaseVer,
        DateTime? switchToOldReleaseAt,
        string? switchToOldReleaseVer,
        int? systemIdRecoveries,
        IEnumerable<UpdateCenterIssueData>? systemUpdateIssuesCustom,
        IEnumerable<UpdateCenterSuccessRateHourlyData>? systemUpdateSuccessRateCustom,
        ulong? upTime,
        string? utcOffset,
        bool? validRecoveryPartition,
        string? windowsVersion,
        bool? wiso,
        string? xdRelease,
        int? xentryLink,
        int? xentryStartsOffline,
        int? xentryStartsOnline,
        string? xus21MetaStatus,
        string? xus21Mode,
        string? xus21RdsId,
        string? xus21RdsState,
        string? xus21RdsVersion,
        string? xus21State,
        string? xus21UpstreamState,
        string? xus21Version,
        int? xusMode,
        int? xusServiceState,
        IEnumerable<int>? installedAddOnsMinified,
        PdfCenterApplicationDataDto? pdfCenterApplicationData,
        IEnumerable<UpdateCenterIssueData>? systemUpdateIssuesHybrid,
        IEnumerable<UpdateCenterSuccessRateHourlyData>? systemUpdateSuccessRateHybrid,
        int? xus21CrashCount,
        DateTime? xdReleaseInstalledAt,
        IEnumerable<CanToolHourlyData>? canToolUsage,
        string? networkInterfaceHardwareId,
        IEnumerable<ApplicationUsageHourlyData>? xentryScopeNvhUsage,
        Uri? proxyAddressAndPort,
        string? proxyBypassList,
        Dictionary<string, string?>? assemblyNameAndVersion)
    {
        // Each line copies one parameter. A new parameter also needs a field and a line here, or
        // its value is dropped and the field stays null.
        this.K01 = addAdminExists;
        this.K02 = addOnIssues;
        this.K03 = addOnTopicality;
        this.K04 = appType;
        this.K05 = baseBoardSerial;
        this.K06 = biosVersion;
        this.K07 = bitsJobDeletions;
        this.K08 = country;
        this.K09 = currentOs;
        this.K10 = deviceName;
        this.K11 = driveSize;
        this.K12 = emptySpaceDriveC;
        this.K13 = flashwareCatalogDate;
        this.K14 = flashwareCatalogName;
        this.K15 = fullRecoveries;
        this.K16 = hardwareId;
        this.K17 = hhtWinUsage;
        this.K18 = id;
        this.K19 = imageVersion;
        this.K20 = lastFullRecovery;
        this.K21 = licenseHardwareId;
        this.K22 = localTime;
        this.K23 = memorySerial;
        this.K24 = monitorVersion;
        this.K25 = newRtsTickets;
        this.K26 = partitionSizeDriveC;
        this.K27 = rdsId;
        this.K28 = recentBitsJobDeletion;
        this.K29 = recentBsodFile;
        this.K30 = recoveryVersion;
        this.K31 = releaseIssues;
        this.K32 = releaseUpdates;
        this.K33 = serialNo;
        this.K34 = softRecoveries;
        this.K35 = startKeyExpirationDate;
        this.K36 = startKeyValidity;
        this.K37 = switchesToNewRelease;
        this.K38 = switchesToOldRelease;
        this.K39 = switchToNewReleaseAt;
        this.K40 = switchToNewReleaseVer;
        this.K41 = switchToOldReleaseAt;
        this.K42 = switchToOldReleaseVer;
        this.K43 = systemIdRecoveries;
        this.K44 = systemUpdateIssuesCustom;
        this.K45 = systemUpdateSuccessRateCustom;
        // The numbering skips here: upTime, parameter 46, goes to K47.
        this.K47 = upTime;
        this.K48 = utcOffset;
        this.K49 = validRecoveryPartition;
        this.K50 = windowsVersion;
        this.K51 = wiso;
        this.K52 = xdRelease;
        this.K53 = xentryLink;
        this.K54 = xentryStartsOffline;
        this.K55 = xentryStartsOnline;
        this.K56 = xus21MetaStatus;
        this.K57 = xus21Mode;
        this.K58 = xus21RdsId;
        this.K59 = xus21RdsState;
        this.K60 = xus21RdsVersion;
        this.K61 = xus21State;
        this.K62 = xus21UpstreamState;
        this.K63 = xus21Version;
        this.K64 = xusMode;
        this.K65 = xusServiceState;
        this.K66 = installedAddOnsMinified;
        // Second skip: pdfCenterApplicationData, parameter 66, goes to K68, and
        // assemblyNameAndVersion, parameter 76, ends in K78.
        this.K68 = pdfCenterApplicationData;
        this.K69 = systemUpdateIssuesHybrid;
        this.K70 = systemUpdateSuccessRateHybrid;
        this.K71 = xus21CrashCount;
        this.K72 = xdReleaseInstalledAt;
        this.K73 = canToolUsage;
        this.K74 = networkInterfaceHardwareId;
        this.K75 = xentryScopeNvhUsage;
        this.K76 = proxyAddressAndPort;
        this.K77 = proxyBypassList;
        this.K78 = assemblyNameAndVersion;
    }
}
