/*
 * Drives VsPackage's menu command against a throwaway folder tree. The constructor points
 * VS100COMNTOOLS and the local application data folder into a fresh temporary root, copies the
 * installer and visualizer into the extension folder there, and sites the package. Each test
 * invokes the command and polls until the installed visualizer carries the shipped file's
 * LastWriteTime.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Threading;
using Microsoft.VisualStudio.Shell.Interop;
using Sparrow.RoutingDebugger;
using Xunit;

namespace Sparrow.Tests
{
    public class VsPackageTests
    {
        private readonly string _Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly VsPackage _Package = new VsPackage();
        private readonly string _Extension;
        private readonly string _Shipped;
        private readonly string _Installed;

        public VsPackageTests()
        {
            // With the trailing separator, "Tools" plus the separator is the six characters
            // InstallVisualizer removes, leaving <root>/Common7/, under which _Installed sits.
            Environment.SetEnvironmentVariable("VS100COMNTOOLS", Path.Combine(_Root, "Common7", "Tools") + Path.DirectorySeparatorChar);
            // Under Mono the local application data folder follows XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _Root);
            // Read after XDG_DATA_HOME is set, since UserLocalDataPath resolves the folder on each
            // call.
            _Extension = Path.Combine(_Package.UserLocalDataPath, "Extensions", "Sparrow", "ASP.NET MVC Routing Debugger", "1.0.0.0");
            Directory.CreateDirectory(_Extension);
            foreach (var file in new[] { "InstallVisualizer.exe", "MvcRouteVisualizer.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(_Extension, file));
            }
            _Shipped = Path.Combine(_Extension, "MvcRouteVisualizer.dll");
            _Installed = Path.Combine(_Root, "Common7", "Packages", "Debugger", "Visualizers", "MvcRouteVisualizer.dll");

            ((IVsPackage)_Package).SetSite(new ServiceContainer());
        }

        [Fact]
        public void MenuCommandInstallsTheVisualizer()
        {
            RunCommand();

            Assert.True(WaitForInstalledCopy());
        }

        [Fact]
        public void InstalledCopyIsReplacedOnlyWhenItsLastWriteTimeDiffers()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_Installed));
            File.WriteAllText(_Installed, "older");
            // A day older than the shipped file, so the times differ and the command must replace
            // the copy.
            File.SetLastWriteTime(_Installed, File.GetLastWriteTime(_Shipped).AddDays(-1));
            RunCommand();
            Assert.True(WaitForInstalledCopy());

            // Starting the installer would throw now that it is gone, so an install would fail the command.
            File.Delete(Path.Combine(_Extension, "InstallVisualizer.exe"));
            File.WriteAllText(_Installed, "same time");
            // Whole seconds, which every file system keeps as they are.
            File.SetLastWriteTime(_Shipped, new DateTime(2020, 1, 1));
            File.SetLastWriteTime(_Installed, new DateTime(2020, 1, 1));
            RunCommand();
            // Unchanged text shows that equal times led to no install.
            Assert.Equal("same time", File.ReadAllText(_Installed));
        }

        private void RunCommand()
        {
            var menuCommandService = (IMenuCommandService)_Package.GetService(typeof(IMenuCommandService));
            // GlobalInvoke returns false when no command is registered under this GUID and ID,
            // which must match VsPackage's.
            Assert.True(menuCommandService.GlobalInvoke(new CommandID(new Guid("7e0a4af3-3cb9-4ed8-b543-f2c42f71f48f"), 0x100)));
        }

        private bool WaitForInstalledCopy()
        {
            for (var tries = 0; tries < 300; tries++)
            {
                // Existence alone is not enough, since the second test creates an older copy
                // first; 300 tries of 100 ms wait up to 30 seconds.
                if (File.Exists(_Installed) && File.GetLastWriteTime(_Installed) == File.GetLastWriteTime(_Shipped))
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
