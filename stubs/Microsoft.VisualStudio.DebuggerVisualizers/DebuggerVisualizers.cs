// Stand-in for Visual Studio's Microsoft.VisualStudio.DebuggerVisualizers assembly. Visual Studio's
// debugger hosts visualizers and is not on this machine; this holds only what MvcRouteVisualizer calls,
// and VisualizerDevelopmentHost does the host's part: debuggee side into a stream, debugger side out.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.VisualStudio.DebuggerVisualizers
{
    public class VisualizerObjectSource
    {
        public virtual void GetData(object target, Stream outgoingData)
        {
            new BinaryFormatter().Serialize(outgoingData, target);
        }
    }

    public interface IDialogVisualizerService
    {
    }

    public interface IVisualizerObjectProvider
    {
        Stream GetData();
    }

    public abstract class DialogDebuggerVisualizer
    {
        protected abstract void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider);

        internal void Show(IVisualizerObjectProvider objectProvider)
        {
            Show(null, objectProvider);
        }
    }

    public class VisualizerDevelopmentHost : IVisualizerObjectProvider
    {
        private readonly object _Target;
        private readonly Type _Visualizer;
        private readonly Type _ObjectSource;
        private readonly MemoryStream _Data = new MemoryStream();

        public VisualizerDevelopmentHost(object target, Type visualizer, Type objectSource)
        {
            _Target = target;
            _Visualizer = visualizer;
            _ObjectSource = objectSource;
        }

        public void ShowVisualizer()
        {
            ((VisualizerObjectSource)Activator.CreateInstance(_ObjectSource)).GetData(_Target, _Data);
            _Data.Position = 0;
            ((DialogDebuggerVisualizer)Activator.CreateInstance(_Visualizer)).Show(this);
        }

        Stream IVisualizerObjectProvider.GetData()
        {
            return _Data;
        }
    }
}
