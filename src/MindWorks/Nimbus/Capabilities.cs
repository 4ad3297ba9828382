/*
 * Bit flags for driver capabilities, combinable with bitwise OR.
 */
namespace MindWorks.Nimbus
{
    using System;

    [Flags]
    internal enum Capabilities
    {
        None = 0,

        IdQuery = 1 << 0,

        InterchangeCheck = 1 << 1,

        Reset = 1 << 2,

        RevisionQuery = 1 << 3,

        SelfTest = 1 << 4,

        /// <summary>
        /// The sum is 1+4+8+16 = 29; All adds 2 for 31.
        /// </summary>
        AllExceptInterchangeCheck = IdQuery | Reset | RevisionQuery | SelfTest,

        All = IdQuery | InterchangeCheck | Reset | RevisionQuery | SelfTest
    }
}
