/*
 * Describes one device action by name, return type, unit, description and parameter list; IsQuery
 * is derived, and is true whenever ReturnType is not Void.
 */
using System.Collections.Generic;

namespace Thorlabs.PluginInterfaces
{
    public class DeviceAction
    {
        public string Name { get; set; }

        public bool IsQuery
        {
            get { return ReturnType != BaseType.Void; }
        }

        public BaseType ReturnType { get; set; }

        public string EnumDefinition { get; set; }

        public string Unit { get; set; }

        public string Description { get; set; }

        public IList<ActionParameter> Parameters { get; set; }
    }
}
