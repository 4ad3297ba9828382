namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Describes how a member behaves in simulation: Default is the text of the value a getter
    /// returns before anything is set. It only carries metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    internal sealed class SimulationAttribute : Attribute
    {
        public SimulationAttribute(SimulationMode mode)
            : this(mode, new String[0])
        {
        }

        public SimulationAttribute(SimulationMode mode, String[] values)
        {
            Mode = mode;
            Values = values;
        }

        public SimulationMode Mode { get; }

        public String[] Values { get; }

        public String Default { get; set; }
    }
}
