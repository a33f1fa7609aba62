/*
 * Numeric ID that, with the command-set GUID, names the menu command.
 */
namespace Sparrow.RoutingDebugger
{
    static class PkgCmdIDList
    {
        public const uint cmdidRoutingDebugger = 0x100;
    };
}
