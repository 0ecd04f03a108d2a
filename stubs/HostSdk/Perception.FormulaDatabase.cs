// Stand-in for the host's SDK: the formula database (Perception.FormulaDatabase) and the
// catalogue of its formula functions (Perception.FormulaDatabase.Functions). The database holds
// the rows a sheet writes (name, expression, units); the stand-in does not evaluate them. The
// catalogue lists the functions the parts' formulas use, with their parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataSrcManager;

namespace Perception.FormulaDatabase
{
    /// <summary>One row of the formula database; a row without a name is a comment.</summary>
    public class Formula
    {
        public string Name { get; set; } = "";
        public string Expression { get; set; } = "";
        public string Units { get; set; } = "";
    }

    /// <summary>The rows of the database, 1-based.</summary>
    public class Formulas : IEnumerable<Formula>
    {
        private readonly List<Formula> m_Rows = new List<Formula>();

        public int Count => m_Rows.Count;
        public Formula this[int index] => m_Rows[index - 1];
        public void Clear() => m_Rows.Clear();

        /// <summary>Inserts <paramref name="count"/> empty rows after the first <paramref name="index"/> rows.</summary>
        public void Insert(int index, int count)
        {
            for (int i = 0; i < count; i++) m_Rows.Insert(index, new Formula());
        }

        /// <summary>The row with that name, or null.</summary>
        public Formula Find(string name) => m_Rows.FirstOrDefault(f => f.Name == name);

        public IEnumerator<Formula> GetEnumerator() => m_Rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class FormulaDB
    {
        public static FormulaDB Instance { get; } = new FormulaDB();
        public Formulas Formulas { get; } = new Formulas();
    }
}

namespace Perception.FormulaDatabase.Functions
{
    public interface IFunctionInfo
    {
        string Name { get; }
        string Description { get; }
        int MinimumParameterCount { get; }
        string[] ParameterNames { get; }
        string[] ParameterDescriptions { get; }
        PoolEntryType[] ParameterTypes { get; }
    }

    /// <summary>The formula functions, in the order the host lists them.</summary>
    public class FunctionInfos : IEnumerable<IFunctionInfo>
    {
        private class Info : IFunctionInfo
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public int MinimumParameterCount { get; set; }
            public string[] ParameterNames { get; set; }
            public string[] ParameterDescriptions { get; set; }
            public PoolEntryType[] ParameterTypes { get; set; }
        }

        // "Name|Description|W:Param|N:Param?..." - W waveform, N number; '?' marks an optional parameter.
        private static readonly string[] s_Specs =
        {
            "Abs|Absolute value|N:Value",
            "IIF|Second argument when the condition is not zero, else the third|N:Condition|N:TrueValue|N:FalseValue",
            "Mean|Mean value between two times|W:Signal|N:Start|N:End",
            "RMS|RMS value between two times|W:Signal|N:Start|N:End",
            "XFirst|Time of the first sample|W:Signal",
            "Frequency|Frequency between two times|W:Signal|N:Start|N:End",
            "STLSignalStart|Start time of a short-circuit signal|W:Signal|N:Frequency|N:Start?|N:End?",
            "STLSignalEnd|End time of a short-circuit signal|W:Signal|N:Frequency|N:Start?|N:End?",
            "STLNextCrestVal|Value of the first crest after a time|W:Signal|N:X",
            "STLNextCrestTime|Time of the first crest after a time|W:Signal|N:X",
            "STLPrevCrestVal|Value of the last crest before a time|W:Signal|N:X",
            "STLPrevCrestTime|Time of the last crest before a time|W:Signal|N:X",
            "STLNext3CrestRMS|Three-crest RMS of the three crests after a time|W:Signal|N:X",
            "STLPrev3CrestRMS|Three-crest RMS of the three crests before a time|W:Signal|N:X",
            "STL3CrestDC|Three-crest DC component at a crest|W:Signal|N:X",
            "STLNextTrueRMS|RMS over the whole periods after the start|W:Signal|N:Frequency|N:Start|N:End",
            "STLPrevTrueRMS|RMS over the whole periods before the end|W:Signal|N:Frequency|N:Start|N:End",
            "STLNextZeroCrossing|Time of a zero crossing after a time|W:Signal|N:Frequency|N:X|N:Limit?|N:Count?",
            "STLPrevZeroCrossing|Time of a zero crossing before a time|W:Signal|N:Frequency|N:X|N:Limit?|N:Count?",
            "STLValue|Value of a signal at a time|W:Signal|N:X",
            "STL2ParamTRV_t3|Two-parameter TRV: time t3|W:Signal|N:Start",
            "STL2ParamTRV_td|Two-parameter TRV: delay td|W:Signal|N:Start",
            "STL2ParamTRV_Uc|Two-parameter TRV: peak Uc|W:Signal|N:Start",
            "STL4ParamTRV_t1|Four-parameter TRV: time t1|W:Signal|N:Start",
            "STL4ParamTRV_t2|Four-parameter TRV: time t2|W:Signal|N:Start",
            "STL4ParamTRV_td|Four-parameter TRV: delay td|W:Signal|N:Start",
            "STL4ParamTRV_U1|Four-parameter TRV: first reference voltage U1|W:Signal|N:Start",
            "STL4ParamTRV_Uc|Four-parameter TRV: peak Uc|W:Signal|N:Start",
            "STLNoLoadClose|No-load: moment of contact touch|W:Signal|N:Start",
            "STLNoLoadOpen|No-load: moment of contact separation|W:Signal|N:Start",
            "STLX_SignalStart|Start time of a current|W:Signal|N:Frequency|N:Start?|N:End?",
            "STLX_SignalEnd|End time of a current|W:Signal|N:Frequency|N:Start?|N:End?",
            "STLX_FirstValidCrestSignalStart|First start whose crest passes the checks|W:Signal|N:Frequency|N:AsymmetryCheck|N:CrestPositionCheck|N:Start",
            "STLX_PF_Frequency|Frequency of a current from its zero crossings|W:Signal|N:Start",
            "STLX_SymmetricalPowerFactor|Power factor of a symmetrical current|W:Current|W:Voltage|N:Frequency|N:Start|N:End",
            "STLX_PF_Asymmetry|Asymmetry of the crests used for the power factor|W:Signal|N:Frequency|N:Start|N:End",
            "STLX_PF_Crests|Time of a crest used for the power factor|W:Signal|N:Index|N:Frequency|N:Start",
            "STLX_PF_ZeroCrossings|Time of a zero crossing used for the power factor|W:Signal|N:Index|N:Frequency|N:Start",
            "STLX_DC_ExpEnvelope|Exponential envelope through the crests|W:Signal|N:Sign?",
            "STLX_AsymmetricalPowerFactor|Power factor in whole percent from the asymmetry ratio|N:Ratio|N:Round?",
            "STLX_AsymmetricalPowerFactorDecimals|Power factor in percent from the asymmetry ratio|N:Ratio|N:Round?",
        };

        private static readonly List<IFunctionInfo> s_Infos = s_Specs.Select(Parse).ToList();

        public static FunctionInfos Instance { get; } = new FunctionInfos();

        private static IFunctionInfo Parse(string spec)
        {
            string[] f = spec.Split('|');
            string[] p = f.Skip(2).ToArray();
            return new Info
            {
                Name = f[0],
                Description = f[1],
                MinimumParameterCount = p.Count(x => !x.EndsWith("?")),
                ParameterNames = p.Select(x => x.Substring(2).TrimEnd('?')).ToArray(),
                ParameterDescriptions = p.Select(x => (x[0] == 'W' ? "Waveform " : "Number ") + x.Substring(2).TrimEnd('?')).ToArray(),
                ParameterTypes = p.Select(x => x[0] == 'W' ? PoolEntryType.Stimuli : PoolEntryType.Number).ToArray(),
            };
        }

        public IEnumerator<IFunctionInfo> GetEnumerator() => s_Infos.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
