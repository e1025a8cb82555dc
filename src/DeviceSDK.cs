namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// abstraction of device plugins
    /// </summary>
    public abstract class DeviceSDK
    {
        /// <summary>
        /// Get the action list which device supports. Including the action name, the action's return type and it's parameters
        /// </summary>
        public abstract string GetActions();

        /// <summary>
        /// The overloads differ only in the out type. Pick the one that matches the action's
        /// ReturnType.
        /// </summary>
        public abstract void InvokeQueryAction(string actionName, out double returnValue);
        public abstract void InvokeQueryAction(string actionName, out string returnValue);

        /// <summary>
        /// Non-query actions take either a single double or a string of parameters.
        /// </summary>
        public abstract void InvokeNonQueryAction(string actionName, double paramValue);
        public abstract void InvokeNonQueryAction(string actionName, string strParams);
    }
}
