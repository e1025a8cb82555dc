using Thorlabs.PluginInterfaces.MessengerArgs;

namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// The ancestor of PluginControler. It defined events which will be used further.
    /// </summary>
    public abstract class PluginControllerAncestor
    {
        /// <summary>
        /// Triggered after the device was physically disconnected or the disconnect reported by the DLL.
        /// </summary>
        /// <param name="serialNo">Device serial number</param>
        public virtual void DeviceDropped(string serialNo)
        {
            // Copy to a local so an unsubscribe between the null check and the call cannot cause a
            // NullReferenceException.
            var handler = DeviceDroppedEvent;
            if (handler != null)
                handler(this, new DeviceDisconnectArgs(serialNo));
        }

        /// <summary>
        /// Receives the serial number of the dropped device through DeviceDisconnectArgs.
        /// </summary>
        public delegate void DeviceDroppedEventHandler(object sender,DeviceDisconnectArgs e); 
        /// <summary>
        /// Triggered after the device was physically disconnected or the disconnect reported by the DLL.
        /// </summary>
        public event DeviceDroppedEventHandler DeviceDroppedEvent;
    }
}
