using System;

namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// Used to get valid device serial number array
    /// </summary>
    public abstract  class PluginEntry:IDisposable
    {
        /// <summary>
        /// Get all available devices which could be connected to TLCBD
        /// </summary> 
        /// <param name="devices">The devices serial number seperated by comma</param>
        public abstract int GetAvailableDevices(out string devices);

        /// <summary>
        /// Create DevicePlugin instance
        /// </summary>
        public abstract DevicePlugin CreatePlugin();

        /// <summary>
        /// Abstract with no finalizer, so anything the entry holds is released only when the host
        /// calls this.
        /// </summary>
        public abstract void Dispose();
    }
}
