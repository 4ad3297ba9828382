/*
 * Declares one method that tests equality against an arbitrary object.
 */
namespace MindWorks.Nimbus
{
    using System;

    internal interface ICacheEquatable
    {
        Boolean IsEqualTo(Object obj);
    }
}
