namespace MindWorks.Nimbus
{
    /// <summary>
    /// Defines the direction in which ranges should be coerced as a result of changing a related
    /// property value.
    /// </summary>
    public enum CoercionStyle
    {
        /// <summary>
        /// Indicates no coercion should occur.
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates the range should be coerced in the upward direction.
        /// </summary>
        Up = 1,

        /// <summary>
        /// Indicates the range should be coerced in the downward direction.
        /// </summary>
        Down = 2
    }
}
