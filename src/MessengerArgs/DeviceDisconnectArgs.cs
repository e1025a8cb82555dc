/*
 * Event data holding a dropped device's serial number, created by
 * PluginControllerAncestor.DeviceDropped for DeviceDroppedEvent handlers.
 */
using System;

namespace Thorlabs.PluginInterfaces.MessengerArgs
{
    public class DeviceDisconnectArgs:EventArgs
    {
        private readonly string _serialNo;

        public DeviceDisconnectArgs(string serialNo)
        {
            _serialNo = serialNo;
        }

        public string SerialNo
        {
            get { return _serialNo; }
        }
    }
}
