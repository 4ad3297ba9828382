/*
 * A mutable voltage-current pair that the table AppendEntry overloads unpack into two values.
 */
namespace Dorletix.DLSeries
{
    public struct TableEntry
    {
        public TableEntry(double voltage, double current)
        {
            Voltage = voltage;
            Current = current;
        }

        public double Voltage { get; set; }

        public double Current { get; set; }
    }
}
