/*
 * Event data that plugins report through PluginReportEventProxy. Each constructor fixes EventType
 * and fills either Info or UnHandledException, and the private setters keep these properties from
 * changing afterwards.
 */
using System;

namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// The type of send event
    /// </summary>
    public enum PluginEventType
    {
        Information,
        UnHandledException,
        DeviceDisconnect
    }

    [Serializable]
    public class PluginEventArgs : EventArgs
    {
        public PluginEventArgs(string infoMsg)
        {
            Info = infoMsg;
            EventType = PluginEventType.Information;
        }

        public PluginEventArgs(Exception unHandledException)
        {
            UnHandledException = unHandledException;
            EventType = PluginEventType.UnHandledException;
        }

        /// <summary>
        /// Here Info holds the serial number rather than a message, and any PluginEventType is
        /// accepted alongside it.
        /// </summary>
        public PluginEventArgs(PluginEventType type,string serialNo)
        {
            EventType = type;
            Info = serialNo;
        }
        public PluginEventType EventType { get; private set; }

        public string Info { get; private set; }

        public Exception UnHandledException { get; private set;}

    }
}
