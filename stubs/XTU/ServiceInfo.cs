// Stand-in for the Intel XTU SDK: service and platform information (Intel.Overclocking.SDK.ServiceInfo)
// and the library entry point (Intel.Overclocking.SDK.IntelOverclockingLibrary).
using System.Collections.Generic;
using System.Linq;

namespace Intel.Overclocking.SDK.ServiceInfo
{
    public partial interface IServiceInfoLibrary
    {
        List<string> ListPlatformCompatibilityIssues();
    }

    public partial class ServiceInfoLibrary : IServiceInfoLibrary
    {
        public static IServiceInfoLibrary Instance { get; } = new ServiceInfoLibrary();

        public List<string> ListPlatformCompatibilityIssues()
        {
            return XtuState.Read("issue").Select(r => XtuState.Text(r)).ToList();
        }
    }

    public partial class ServiceInfo
    {
        public List<ServiceInfoData> GetServiceInfoList()
        {
            List<ServiceInfoData> list = XtuState.Read("info").Select(r => new ServiceInfoData { Data = XtuState.Text(r) }).ToList();
            if (list.Count == 0)
                list.Add(new ServiceInfoData { Data = XtuState.ProcessorName() });
            return list;
        }
    }

    public partial class ServiceInfoData
    {
        public string Data { get; set; }
    }

    public partial class ClientSystemInfoItem
    {
    }

    public enum ServiceInfoDataID
    {
        ProcessorName = 0,
    }
}

namespace Intel.Overclocking.SDK
{
    using Intel.Overclocking.SDK.ServiceInfo;

    public partial class IntelOverclockingLibrary
    {
        private bool initialized;

        public IServiceInfoLibrary SystemInfoLib
        {
            get { return ServiceInfoLibrary.Instance; }
        }

        /// <summary>Connects to the tuning store and checks the platform.</summary>
        public void Initialize()
        {
            initialized = XtuState.Exists() && PlatformCompatibilityCheck();
        }

        public bool InitializeCheck()
        {
            return initialized;
        }

        public bool PlatformCompatibilityCheck()
        {
            return SystemInfoLib.ListPlatformCompatibilityIssues().Count == 0;
        }
    }
}
