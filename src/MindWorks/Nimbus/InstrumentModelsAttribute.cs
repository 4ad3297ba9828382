namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Lists the instrument models that the driver supports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InstrumentModelsAttribute : Attribute
    {
        public InstrumentModelsAttribute(params String[] models)
        {
            Models = models;
        }

        public String[] Models { get; }
    }
}
