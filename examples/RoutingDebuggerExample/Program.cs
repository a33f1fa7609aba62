using System;
using System.ComponentModel.Design;
using System.IO;
using Microsoft.VisualStudio.Shell.Interop;
using Sparrow.RoutingDebugger;

namespace RoutingDebuggerExample
{
    /// <summary>
    /// Does Visual Studio's part: lays out the extension's folder as installing the extension would,
    /// loads VsPackage and clicks its menu command.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var package = new VsPackage();
            var sparrow = Path.Combine(package.UserLocalDataPath, "Extensions", "Sparrow", "ASP.NET MVC Routing Debugger", "1.0.0.0");
            Directory.CreateDirectory(sparrow);
            foreach (var file in new[] { "InstallVisualizer.exe", "MvcRouteVisualizer.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(sparrow, file), true);
            }

            ((IVsPackage)package).SetSite(new ServiceContainer());
            var menuCommandService = (IMenuCommandService)package.GetService(typeof(IMenuCommandService));
            menuCommandService.GlobalInvoke(new CommandID(new Guid("7e0a4af3-3cb9-4ed8-b543-f2c42f71f48f"), 0x100));
        }
    }
}
