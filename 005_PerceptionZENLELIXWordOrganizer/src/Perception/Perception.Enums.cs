/*
 * Defines the internal numeric codes of the Perception namespace: key errors, key types,
 * expiration and status values, product option bits, and selectors for key functions, key
 * information and programs.
 */
using System;

namespace Perception {
    internal enum KeyError {
        NoError = 0,
        Status = 1,
        Expired = 2,
    }
    internal enum KeyType {
        Undefined = -1,
        Hasp_Local = 0,
        Hasp_10 = 10,
        /// <summary>
        /// Hasp_50 reuses the value 10, so a stored value cannot tell it apart from Hasp_10.
        /// </summary>
        Hasp_50 = Hasp_10,
        Hasp_Unlimited = 250,
        File = 0x1000,
        Integrated = 0x1001,
        Free = 0x1002,
        Offline = 0x1003,
    }
    /// <summary>
    /// Bits combine, so Maintenance together with Demo is stored as 0x5, and None means no bit is
    /// set.
    /// </summary>
    [Flags]
    internal enum KeyExpiration {
        None = 0x0,
        Maintenance = 0x1,
        BetaExpired = 0x2,
        Demo = 0x4,
        BetaRequired = 0x8,
        PrivateExpired = 0x10,
    }
    internal enum KeyStatus {
#region Generic Status Codes
        Successful = 0,
        StationCountExceeded = 133,
#endregion
        DefectKey = 9999,
#region Status code for license class
        NoLicense = 0x40000000,
#endregion
#region Status codes for license RPC client proxy
        LicenseRpcBase = 0x40002000,
        /// <summary>
        /// Members without an explicit value count up from the base, so LicenseRpcCompose is
        /// 0x40002001 and LicenseRpcCallFailed is 0x40002006.
        /// </summary>
        LicenseRpcCompose,
        LicenseRpcBindFromString,
        LicenseRpcBindingResolve,
        LicenseRpcNoServer,
        LicenseRpcException,
        LicenseRpcCallFailed,
#endregion
#region Status codes for xml response evaluator
        LicenseXmlBase = 0x40003000,
        /// <summary>
        /// Counts up from 0x40003000 the same way, ending with LicenseInvalidSystem at 0x40003005.
        /// </summary>
        LicenseXmlDoc,
        LicenseTampered,
        LicenseNoSignature,
        LicenseInvalidXml,
        LicenseInvalidSystem,
#endregion
    }
    [Flags]
    internal enum PerceptionOptions {
        MultiWorkbook = 0x1,
        SingleMainframe = 0x2,
        MultiMainframe = 0x4,
        Analysis = 0x8,
        Reporting = 0x10,
        BasicFFT = 0x20,
        RemoteControl = 0x40,
        VideoPlayback = 0x80,
        ZENLELIXRuntime = 0x100,
        STL = 0x200,
        Info = 0x400,
        HighPowerHighVoltage = 0x800,
        Demo = 0x4000,
        Team = 0x10000,
        Sequencer = 0x20000,
        HighVoltageImpulseAnalysis = 0x40000,
        X64 = 0x80000,
        ZenlelixDemo = 0x400000,
        eDrive = 0x800000,
        Beckhoff = 0x1000000,
        /// <summary>
        /// Combines eight bits into 0x4FD, leaving out SingleMainframe, ZENLELIXRuntime, STL,
        /// HighPowerHighVoltage, Demo and every bit from Team upward.
        /// </summary>
        Options = MultiWorkbook | MultiMainframe |
            Analysis | Reporting | BasicFFT | RemoteControl |
            VideoPlayback | Info,
        /// <summary>
        /// Zero sets no bits, so a mask test with &amp; cannot detect this package, while
        /// Enum.HasFlag reports it present for any value.
        /// </summary>
        PackageFreeViewer = 0x0,
        PackageViewerEnterprise = X64 | Info | VideoPlayback | BasicFFT | Reporting | Analysis | MultiWorkbook,
        PackageStandard = X64 | SingleMainframe,
        /// <summary>
        /// Builds on PackageStandard, so it keeps X64 and SingleMainframe but, unlike
        /// PackageEnterprise, lacks BasicFFT and MultiMainframe.
        /// </summary>
        PackageAdvanced = PackageStandard | MultiWorkbook | Analysis | Reporting | VideoPlayback | Info,
        PackageEnterprise = X64 | Info | VideoPlayback | BasicFFT | Reporting | Analysis | MultiMainframe | SingleMainframe | MultiWorkbook,
    }
    internal enum KeyFunc {
        Init = 1,
        Exit = 2,
        Data = 3,
        Network = 4,
        UpdateKey = 5,
        ShutDown = 6,
        WriteData = 7,
        ReadData = 8,
    }
    internal enum KeyInfo {
        Status = 1,
        Id = 2,
        UserId = 3,
        Expiration = 4,
        ProgramData = 5,
        UserCount = 6,
        StationCount = 7,
        EngineeringKey = 8,
        KeyID = 9,
        Registered = 10,
        Request = 11,
        FileID = 12,
        KeyType = 13,
    }

    /// <summary>
    /// Every identifier is odd, running from 1 to 21 in steps of two.
    /// </summary>
    internal enum Prog {
        Perception = 1,
        PerceptionExports = 3,
        TeamProView = 5,
        DataViewer = 7,
        DemoProgrammer = 9,
        VisionNet = 11,
        PerceptionExtended = 13,
        GEN3t = 15,
        DSPAcquisitionBoard = 17,
        EngineeringTooling = 19,
        Calibration = 21,
    }
}
