/*
 * Key status codes: zero for success, small values for station and defect states, and licence
 * failures from 0x40000000 grouped into ranges.
 */
#region Using Directives


#endregion

namespace Perception
{
    internal enum KeyStatus
    {
        Successful = 0,
        StationCountExceeded = 133,
        DefectKey = 9999,
        NoLicense = 0x40000000,

        /// <summary>
        /// RPC failures are numbered upward from this base, 0x40002001 to 0x40002006.
        /// </summary>
        LicenseRpcBase = 0x40002000,
        LicenseRpcCompose = 0x40002001,
        LicenseRpcBindFromString = 0x40002002,
        LicenseRpcBindingResolve = 0x40002003,
        LicenseRpcNoServer = 0x40002004,
        LicenseRpcException = 0x40002005,
        LicenseRpcCallFailed = 0x40002006,

        /// <summary>
        /// XML and signature failures follow the same pattern from 0x40003000.
        /// </summary>
        LicenseXmlBase = 0x40003000,
        LicenseXmlDoc = 0x40003001,
        LicenseTampered = 0x40003002,
        LicenseNoSignature = 0x40003003,
        LicenseInvalidXml = 0x40003004,
        LicenseInvalidSystem = 0x40003005
    }
}
