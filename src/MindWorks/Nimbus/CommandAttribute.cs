namespace MindWorks.Nimbus
{
    using System;

    /// <summary>
    /// The instrument's text for an enum member. Its upper-case letters are the short form, and
    /// AdditionalResponses lists, comma-separated, other replies that mean the same member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CommandAttribute : Attribute
    {
        public CommandAttribute(String command)
        {
            Command = command;
        }

        public String Command { get; }

        public String AdditionalResponses { get; set; }
    }
}
