namespace MindWorks.Nimbus
{
    /// <summary>
    /// A repeated capability's physical name, as IRepCapManager returns it. The DLSeries driver
    /// has no repeated capabilities, so nothing builds one.
    /// </summary>
    internal sealed class PhysicalName
    {
    }
}
