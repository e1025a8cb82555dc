/*
 * Defines the delegate signature that handlers use for device-disconnect events, receiving the
 * sender and a DeviceDisconnectArgs.
 */
using System.Windows;
using System.Windows.Controls;
using Thorlabs.PluginInterfaces.MessengerArgs;

namespace Thorlabs.PluginInterfaces {
    public delegate void DeviceDroppedEventHandler(object sender, DeviceDisconnectArgs e);
}
