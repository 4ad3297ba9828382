/*
 * Turns an IVI option string into the flags that InherentImplementation reads and writes through
 * the session. Parse first cuts off DriverSetup, then reads each comma-separated name=value pair
 * into one of four Boolean flags, matching names and values case-insensitively. A pair without
 * exactly one equals sign throws ArgumentException, as does an unknown name or a value other than
 * true, false, 1 or 0, so Parse returns a full result or none.
 */
namespace MindWorks.Nimbus
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The options of an IVI option string, such as "Simulate=true, QueryInstrStatus=true,
    /// DriverSetup=Model=DL215". DriverSetup runs to the end of the string.
    /// </summary>
    internal sealed class InitOptions
    {
        public Boolean SimulationEnabled { get; set; }

        /// <summary>
        /// Cache and range checking start on and the other two flags start off, which is also the
        /// result for a null or empty string.
        /// </summary>
        public Boolean CacheEnabled { get; set; } = true;

        public Boolean QueryInstrumentStatusEnabled { get; set; }

        public Boolean RangeCheckEnabled { get; set; } = true;

        public String DriverSetup { get; private set; } = String.Empty;

        public static InitOptions Parse(String options)
        {
            InitOptions result = new InitOptions();
            String text = options ?? String.Empty;
            // DriverSetup is cut off before splitting because its own text may hold commas and
            // equals signs: for "Simulate=true, DriverSetup=Model=DL215" it keeps "Model=DL215"
            // and leaves "Simulate=true, " to be split.
            Match setup = Regex.Match(text, @"DriverSetup\s*=", RegexOptions.IgnoreCase);
            if (setup.Success)
            {
                result.DriverSetup = text.Substring(setup.Index + setup.Length).Trim();
                text = text.Substring(0, setup.Index);
            }

            foreach (String option in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                String[] parts = option.Split('=');
                if (parts.Length != 2)
                {
                    throw new ArgumentException("Invalid option: " + option, "options");
                }

                // The value is checked before the name, so a pair that has both wrong reports the
                // value.
                Boolean value = ParseBoolean(parts[1].Trim(), option);
                switch (parts[0].Trim().ToUpperInvariant())
                {
                    case "SIMULATE":
                        result.SimulationEnabled = value;
                        break;
                    case "CACHE":
                        result.CacheEnabled = value;
                        break;
                    case "QUERYINSTRSTATUS":
                        result.QueryInstrumentStatusEnabled = value;
                        break;
                    case "RANGECHECK":
                        result.RangeCheckEnabled = value;
                        break;
                    default:
                        throw new ArgumentException("Unknown option: " + option, "options");
                }
            }

            return result;
        }

        private static Boolean ParseBoolean(String value, String option)
        {
            switch (value.ToUpperInvariant())
            {
                case "TRUE":
                case "1":
                    return true;
                case "FALSE":
                case "0":
                    return false;
                default:
                    throw new ArgumentException("Invalid option value: " + option, "options");
            }
        }
    }
}
