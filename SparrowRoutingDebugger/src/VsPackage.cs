/*
 * Registers a Visual Studio package with one menu command that installs a debugger visualizer DLL
 * into the Visual Studio folder. Initialize looks up the menu command service and binds the
 * command to MenuItemCallback. When the command is invoked, the callback builds the target path
 * from VS100COMNTOOLS and the source path under the user's local extension folder. It calls
 * Install when no visualizer is installed there or when the two files' timestamps differ. Install
 * launches InstallVisualizer.exe from that folder with elevation and does not wait for it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Globalization;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Sparrow.RoutingDebugger
{
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)]
    // This attribute to register as a menu package to be loaded in pkgdef file
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [Guid(GuidList.guidVs2010PackagePkgString)]
    public sealed class VsPackage : Package
    {
        public VsPackage()
        {
            Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Entering constructor for: {0}", this.ToString()));
        }

        protected override void Initialize()
        {
            Trace.WriteLine (String.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));
            base.Initialize();

            OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            // If the menu command service is unavailable, the command is not registered and no
            // error is raised.
            if (mcs != null)
            {
                CommandID cmdRoutingMenu = new
                CommandID(GuidList.guidVs2010PackageCmdSet, (int)PkgCmdIDList.cmdidRoutingDebugger);

                MenuCommand menuCmd = new MenuCommand(MenuItemCallback, cmdRoutingMenu);
                mcs.AddCommand(menuCmd);
            }
        }

        private void MenuItemCallback(object sender, EventArgs e)
        {
            Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));
            var vsFolderPath = Environment.GetEnvironmentVariable("VS100COMNTOOLS");
            // Dropping the last six characters turns a value like ...\Common7\Tools\ into
            // ...\Common7\, so the variable must be set and must end in a six-character segment.
            var vsVisualizerPath = Path.Combine(vsFolderPath.Remove(vsFolderPath.Length - 6, 6), @"Packages\Debugger\Visualizers\MvcRouteVisualizer.dll");

            var sparrow = Path.Combine(UserLocalDataPath, @"Extensions\Sparrow\ASP.NET MVC Routing Debugger\1.0.0.0");
            var command = Path.Combine(sparrow, "InstallVisualizer.exe");
            var visualizer = Path.Combine(sparrow, "MvcRouteVisualizer.dll");

            if (File.Exists(vsVisualizerPath))
            {
                // A reinstall happens on any timestamp difference, whether the bundled file is
                // older or newer.
                var existingVisualizer = new FileInfo(vsVisualizerPath);
                var newVisualizer = new FileInfo(visualizer);

                // Ensure we are copying a new dll
                if (newVisualizer.LastWriteTime != existingVisualizer.LastWriteTime)
                {
                    Install(sparrow, command, visualizer);
                }
            }
            else
            {
                Install(sparrow, command, visualizer);
            }
        }

        private static void Install(string sparrow, string command, string visualizer)
        {
            var startInfo = new ProcessStartInfo();
            // Shell execution is required for the runas verb to take effect; that verb requests
            // elevation through a UAC prompt.
            startInfo.UseShellExecute = true;

            // Need to change the path to the one the user can write on
            startInfo.WorkingDirectory = sparrow;
            startInfo.FileName = command;
            startInfo.Verb = "runas";
            // Quoting keeps the path a single argument, since the extension folder name contains
            // spaces.
            startInfo.Arguments = "\"" + visualizer + "\"";

            // The call does not wait for the installer to finish or check its exit code; the
            // process handle is released at once.
            using (Process.Start(startInfo))
            {
            }
        }
    }
}
