using System;
using Microsoft.Win32;
using Xunit;

// The FlexiKey settings live in one registry key: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CC.Tests
{
    /// <summary>Gives each test an empty FlexiKey registry key (the user's registry; Mono's own under Mono).</summary>
    public abstract class Registry_ : IDisposable
    {
        protected Registry_()
        {
            Registry.CurrentUser.DeleteSubKeyTree(FlexiKey.Set2Driver.Path, false);
        }

        protected static RegistryKey Key(string sub = null)
        {
            return Registry.CurrentUser.CreateSubKey(sub == null ? FlexiKey.Set2Driver.Path : FlexiKey.Set2Driver.Path + "\\" + sub);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(FlexiKey.Set2Driver.Path, false);
        }
    }
}
