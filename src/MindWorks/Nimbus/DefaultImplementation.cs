namespace MindWorks.Nimbus
{
    /// <summary>
    /// The behaviour that a driver forwards to instead of writing it itself.
    /// </summary>
    internal sealed class DefaultImplementation
    {
        public DefaultImplementation(Driver driver)
        {
            Inherent = new InherentImplementation(driver);
        }

        public InherentImplementation Inherent { get; }
    }
}
