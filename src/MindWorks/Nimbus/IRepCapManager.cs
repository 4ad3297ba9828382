namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// Each manager serves one repeated capability and may chain to a parent. LookupPhysicalName
    /// rejects qualifiers that are invalid or out of order for this manager by throwing
    /// InvalidOperationException. PhysicalNameCount counts only explicitly configured names.
    /// </summary>
    internal interface IRepCapManager
    {
        /// <summary>
        /// Transforms an arbitrary physical name into an equivalent driver physical name
        /// object, including the specified physical name and any other required physical
        /// name data.
        /// </summary>
        /// <param name="fullName">The full physical name for which to search.</param>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="fullName" /> specifies one or more qualifiers that are not valid for the repeated
        /// capability manager instance.-or-<paramref name="fullName" /> specifies an ordering of qualifiers
        /// that is not valid for the repeated capability manager instance.
        /// </exception>
        PhysicalName LookupPhysicalName(String fullName);

        /// <summary>
        /// Gets the parent manager of the repeated capability, if any.
        /// </summary>
        IRepCapManager Parent { get; }

        /// <summary>
        /// Gets the name of the associated repeated capability defined by the instrument driver.
        /// </summary>
        String RepCapName { get; }

        /// <summary>
        /// Gets the total number of ancestors of this instance.
        /// </summary>
        Int32 GetNumberOfAncestors();

        /// <summary>
        /// Gets the total number of explicitly configured physical names for the instance.
        /// </summary>
        /// <returns>
        /// The number of explicitly configured physical names
        /// </returns>
        Int32 PhysicalNameCount { get; }

        /// <summary>
        /// Gets whether or not the manager uses qualified physical names.
        /// </summary>
        Boolean UseQualifiedPhysicalNames { get; }
    }
}
