namespace Dorletix.DLSeries
{
    using System;

    /// <summary>
    /// TimeLimit takes whole numbers only, while Voltage is fractional. Both throw
    /// NimbusRangeException when set out of range.
    /// </summary>
    public partial interface IDLSeriesLoadingBatteryTest
    {
        /// <summary>
        /// Gets or sets battery test enabled.
        /// </summary>
        Boolean Enabled { get; set; }

        /// <summary>
        /// Gets or sets battery test duration.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Int32 TimeLimit { get; set; }

        /// <summary>
        /// Gets or sets battery test voltage.
        /// </summary>
        /// <exception cref="NimbusRangeException">value is out of range.</exception>
        Double Voltage { get; set; }
    }
}
