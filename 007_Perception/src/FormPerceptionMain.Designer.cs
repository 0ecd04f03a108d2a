using System;

namespace Perception
{
    [Flags]
    internal enum PerceptionOptions
    {
        MultiWorkbook = 1,
        SingleMainframe = 2,
        MultiMainframe = 4,
        Analysis = 8,
        Reporting = 16,
        BasicFFT = 32,
        RemoteControl = 64,
        VideoPlayback = 128,
        ZENLELIXRuntime = 256,
        STL = 512,
        Info = 1024,
        HighPowerHighVoltage = 2048,
        Demo = 16384,
        Team = 65536,
        Sequencer = 131072,
        HighVoltageImpulseAnalysis = 262144,
        X64 = 524288,
        SensorDatabase = 1048576,
        ZenlelixDemo = 4194304,
        eDrive = 8388608,
        Beckhoff = 16777216,
        Options = MultiWorkbook | MultiMainframe | Analysis | Reporting | BasicFFT | RemoteControl | VideoPlayback | Info | SensorDatabase,
        PackageFreeViewer = 0,
        PackageViewerEnterprise = MultiWorkbook | Analysis | Reporting | BasicFFT | VideoPlayback | Info | X64,
        PackageStandard = SingleMainframe | X64,
        PackageAdvanced = MultiWorkbook | SingleMainframe | Analysis | Reporting | VideoPlayback | Info | X64,
        PackageEnterprise = MultiWorkbook | SingleMainframe | MultiMainframe | Analysis | Reporting | BasicFFT | VideoPlayback | Info | X64
    }


    internal enum Prog
    {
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
    }
}
