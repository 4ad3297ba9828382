namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Marks an accessor or method whose body follows the generated driver pattern: lock, disposed
    /// check, simulation branch, instrument I/O, error poll. It only carries metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NimbusCompilerModifiedAttribute : Attribute
    {
    }
}
