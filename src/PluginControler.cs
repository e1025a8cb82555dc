using Thorlabs.PluginInterfaces.MessengerArgs;

namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// Inherits DeviceDropped, so every controller can report a lost device to the host without a
    /// Disconnect call.
    /// </summary>
    public abstract class PluginControler:PluginControllerAncestor
    {
        /// <summary>
        /// Called when user doulbe click a available device node in DeviceSelectView
        /// </summary>
        /// <param name="id">Device serial number</param>
        public abstract void Connect(string id);


        /// <summary>
        /// Called when user context click a available device node in DeviceSelectView and select the Disconnect menu item.
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Queried by the host. A device can drop without Disconnect, so this reflects the device's
        /// state, not the last call.
        /// </summary>
        public abstract bool IsConnected();

        /// <summary>
        /// Called when the TLCBD global language has been changed.
        /// </summary>
        /// <param name="lanId"></param>
        public abstract void SetLocalization(string lanId);

        /// <summary>
        /// Extended operation for external controled device
        /// </summary>
        public virtual void OnSequenceStarted()
        {
            
        }


        /// <summary>
        /// Extended operation for external controled device
        /// </summary>
        public virtual void OnSequenceStoped()
        {
        
        }
    }
}
