namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// One step of an arbitrary loading list. Like TableEntry it is mutable. The four limits are
    /// NaN until set, and a NaN limit is left out of the command.
    /// </summary>
    public struct ArbitraryEntry
    {
        public ArbitraryEntry(ArbitraryStepMode mode, Double holdTime)
        {
            StepMode = mode;
            HoldTime = holdTime;
            ContantCurrent = Double.NaN;
            ConstantPower = Double.NaN;
            ConstantVoltage = Double.NaN;
            ConstantResistance = Double.NaN;
        }

        public ArbitraryStepMode StepMode { get; }

        public Double HoldTime { get; }

        public Double ContantCurrent { get; set; }

        public Double ConstantPower { get; set; }

        public Double ConstantVoltage { get; set; }

        public Double ConstantResistance { get; set; }
    }
}
