namespace System.Security
{
    /// <summary>
    /// The compiler marks a method that carries this attribute so that the runtime never inlines
    /// its caller: Driver's cache members name their caller from the stack.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = true, Inherited = false)]
    internal sealed class DynamicSecurityMethodAttribute : Attribute
    {
    }
}
