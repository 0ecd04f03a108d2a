// Stand-in for the host's licence-key service (namespace Perception). It is a licence server
// here: every option is refused, so the parts' trial checks decide.
namespace Perception
{
    public enum SecurityKeyOptions : long { ZENLELIX_DEMO = 0x400000 }

    /// <summary>Licence options by their system names.</summary>
    public enum Option : long { SysOption_ZENLELIXDemo = 0x400000 }

    public class SecurityKeyHelper
    {
        private static readonly SecurityKeyHelper s_Instance = new SecurityKeyHelper();

        public static SecurityKeyHelper Instance => s_Instance;

        /// <summary>Always false: no licence key is present.</summary>
        public bool OptionAllowed(long option) => false;

        /// <summary>Always false: no licence key is present.</summary>
        public bool OptionAllowed(SecurityKeyOptions option) => false;
    }
}
