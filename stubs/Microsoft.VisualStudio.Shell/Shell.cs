// Stand-in for Visual Studio's Microsoft.VisualStudio.Shell assembly and the one interface of
// Microsoft.VisualStudio.Shell.Interop that siting a package needs. Visual Studio is the host and is
// not on this machine: this holds only what SparrowRoutingDebugger and its host call.
using System;
using System.ComponentModel.Design;
using System.IO;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell.Interop
{
    public interface IVsPackage
    {
        /// <summary>
        /// In Visual Studio, IVsPackage.SetSite takes the OLE IServiceProvider and returns an
        /// HRESULT; here it takes System.IServiceProvider and returns nothing, and the interface
        /// has none of the real one's other members.
        /// </summary>
        void SetSite(IServiceProvider site);
    }
}

namespace Microsoft.VisualStudio.Shell
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PackageRegistrationAttribute : Attribute
    {
        public bool UseManagedResourcesOnly { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InstalledProductRegistrationAttribute : Attribute
    {
        public InstalledProductRegistrationAttribute(string productName, string productDetails, string productId)
        {
            ProductName = productName;
            ProductDetails = productDetails;
            ProductId = productId;
        }

        public string ProductName { get; private set; }
        public string ProductDetails { get; private set; }
        public string ProductId { get; private set; }
        public int IconResourceID { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ProvideMenuResourceAttribute : Attribute
    {
        public ProvideMenuResourceAttribute(string resourceID, int version)
        {
            ResourceID = resourceID;
            Version = version;
        }

        public string ResourceID { get; private set; }
        public int Version { get; private set; }
    }

    public class OleMenuCommandService : MenuCommandService
    {
        public OleMenuCommandService(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }
    }

    public abstract class Package : IVsPackage, IServiceProvider
    {
        private IServiceProvider _Site;
        private readonly OleMenuCommandService _MenuCommandService;

        protected Package()
        {
            _MenuCommandService = new OleMenuCommandService(this);
        }

        public string UserLocalDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "VisualStudio", "10.0"); }
        }

        public void SetSite(IServiceProvider site)
        {
            _Site = site;
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IMenuCommandService))
            {
                return _MenuCommandService;
            }
            return _Site != null ? _Site.GetService(serviceType) : null;
        }
    }
}
