using System;
using System.IO;

namespace Sparrow.RoutingDebugger
{
    /// <summary>
    /// Copies the visualizer named by the first argument into Visual Studio's visualizer folder. The copy
    /// keeps the file's LastWriteTime, so that VsPackage then sees the installed copy as current.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var vsFolderPath = Environment.GetEnvironmentVariable("VS100COMNTOOLS");
            // "...\Common7\Tools\" less its last six characters is "...\Common7\", as in VsPackage.
            var vsVisualizerFolder = Path.Combine(vsFolderPath.Remove(vsFolderPath.Length - 6, 6), "Packages", "Debugger", "Visualizers");
            var vsVisualizerPath = Path.Combine(vsVisualizerFolder, "MvcRouteVisualizer.dll");

            Directory.CreateDirectory(vsVisualizerFolder);
            File.Copy(args[0], vsVisualizerPath, true);
        }
    }
}
