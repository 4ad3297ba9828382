// Stand-in for the Ivi.ConfigServer.Interop namespace, which the driver only names in an alias.
// A namespace reaches another assembly only through a type in it.
namespace Ivi.ConfigServer.Interop
{
    internal static class Namespace
    {
    }
}
