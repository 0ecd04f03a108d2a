/*
 * Declares the internal enumerations that describe license key state: expiration flags, status
 * codes, licensed feature flags and package bundles, key info selectors, key types, error codes,
 * key functions and program identifiers. None of the types hold logic or shared state, so other
 * code only compares, combines or passes these values.
 */
using System;

namespace Perception
{
	#region Internal Perception Status Enum Classes

	/// <summary>
	/// Each member is a distinct power of two, so several expiration conditions can be combined in
	/// one value; None (0) means no flag is set.
	/// </summary>
	[Flags]
	internal enum KeyExpiration
	{
		None = 0,
		Maintenance = 1,
		BetaExpired = 2,
		Demo = 4,
		BetaRequired = 8,
		PrivateExpired = 16
	}

	internal enum KeyStatus: int
	{
		Successful = 0,
		StationCountExceeded = 133,
		DefectKey = 9999,

		/// <summary>
		/// NoLicense sets bit 30 alone. The RPC and XML groups below add a group offset of 0x2000
		/// or 0x3000 to it and number their codes upward from that base, e.g. LicenseTampered =
		/// 0x40003000 + 2.
		/// </summary>
		NoLicense = 0x40000000,				// No License Status (1073741824)

		LicenseRpcBase = 0x40002000,		// 1073750016
		LicenseRpcCompose = 0x40002001,		// 1073750017
		LicenseRpcBindFromString = 0x40002002, // 1073750018
		LicenseRpcBindingResolve = 0x40002003, // 1073750019
		LicenseRpcNoServer = 0x40002004,	// 1073750020
		LicenseRpcException = 0x40002005,   // 1073750021
		LicenseRpcCallFailed = 0x40002006,	// 1073750022

		LicenseXmlBase = 0x40003000,	    // 1073754112
		LicenseXmlDoc = 0x40003001,		    // 1073754113
		LicenseTampered = 0x40003002,	    // 1073754114
		LicenseNoSignature = 0x40003003,    // 1073754115
		LicenseInvalidXml = 0x40003004,     // 1073754116
		LicenseInvalidSystem = 0x40003005   // 1073754117
	}

	[Flags]
	internal enum PerceptionOptions
	{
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
		/// Options is a mask of eight feature bits; it leaves out SingleMainframe, X64, Demo and
		/// every bit above 0x800.
		/// </summary>
		Options = MultiWorkbook | MultiMainframe | Analysis | Reporting | BasicFFT | RemoteControl | VideoPlayback | Info,

		/// <summary>
		/// Packages are built with + rather than |, which gives the same value because each summed
		/// bit is distinct, e.g. PackageStandard = 0x2 + 0x80000 = 0x80002; PackageFreeViewer is 0
		/// and carries no feature.
		/// </summary>
		PackageFreeViewer = 0,
		PackageViewerEnterprise = MultiWorkbook + Analysis + Reporting + BasicFFT + VideoPlayback + Info + X64,
		PackageStandard = SingleMainframe + X64,
		PackageAdvanced = MultiWorkbook + SingleMainframe + Analysis + Reporting + VideoPlayback + Info + X64,
		PackageEnterprise = MultiWorkbook + SingleMainframe + MultiMainframe + Analysis + Reporting + BasicFFT + VideoPlayback + Info + X64
	}

	internal enum KeyInfo
	{
		Status = 1,
		/// <summary>
		/// Members after Status take consecutive values, so Id is 2 and KeyType is 13.
		/// </summary>
		Id,
		UserId,
		Expiration,
		ProgramData,
		UserCount,
		StationCount,
		EngineeringKey,
		KeyID,
		Registered,
		Request,
		FileID,
		KeyType
	}

	internal enum KeyType : int
	{
		Undefined = -1,
		Hasp_Local = 0,
		Hasp_10 = 10,
		Hasp_50 = 10,
		Hasp_Unlimited = 250,

		/// <summary>
		/// File through Offline take consecutive values from 0x1000, well above the counts used by
		/// the members before them.
		/// </summary>
		File = 0x1000,
		Integrated = 0x1001,
		Free = 0x1002,
		Offline = 0x1003
	}

	internal enum KeyError : int
	{
		NoError = 0,
		Status = 1,
		Expired = 2
	}

	internal enum KeyFunc : int
	{
		Init = 1,
		Exit = 2,
		Data = 3,
		Network = 4,
		UpdateKey = 5,
		ShutDown = 6,
		WriteData = 7,
		ReadData = 8
	}

	#endregion

	internal enum Prog : int
	{
		/// <summary>
		/// Values are the odd numbers from 1 to 21, each member two above the one before.
		/// </summary>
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
		Calibration = 21
	};
}
