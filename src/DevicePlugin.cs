using System;

namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// The host places the top view above the device's main view. Both are WPF elements built by
    /// the plug-in.
    /// </summary>
    public interface IPluginUI
    {
        /// <summary>
        /// UI on the top of the device GUI， such as the mode of  a stau controler or a joy stick controler
        /// </summary>
        System.Windows.FrameworkElement GetTopView();

        /// <summary>
        /// The main GUI of the device.
        /// </summary>
        System.Windows.FrameworkElement GetMainView();
    }

    /// <summary>
    /// Used to create the Controler object and its associated  UI element 
    /// </summary>
    public abstract  class DevicePlugin:IDisposable
    {
        /// <summary>
        ///  Called when get the Controler object
        /// </summary>
        public abstract PluginControler GetControler();

        /// <summary>
        /// Called after GetControler. Create the UI elements
        /// </summary>
        public abstract IPluginUI GetPluginUI();

        /// <summary>
        /// Called to generate the DeviceSDK object based on the current parameter settings in Controller 
        /// </summary>
        public abstract DeviceSDK GetDeviceSDK();

        /// <summary>
        /// Abstract with no finalizer, so anything the plug-in holds is released only when the host
        /// calls this.
        /// </summary>
        public abstract void Dispose();
    }

}
