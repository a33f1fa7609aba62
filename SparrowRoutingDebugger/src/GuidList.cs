/*
 * Holds the package and command-set GUIDs as string constants, with the command set also parsed
 * once as a Guid.
 */
using System;

namespace Sparrow.RoutingDebugger
{
    static class GuidList
    {
        public const string guidVs2010PackagePkgString = "1ad85511-677f-467f-a6c0-c54e924d2a32";
        public const string guidVs2010PackageCmdSetString = "7e0a4af3-3cb9-4ed8-b543-f2c42f71f48f";
        public static readonly Guid guidVs2010PackageCmdSet = new Guid(guidVs2010PackageCmdSetString);
    };
}
