/*
 * Implements a simulated two-stage device behind the plug-in interfaces and drives it from a
 * console host. The host asks the entry for device ids, creates a plug-in, connects its
 * controller, then gets an SDK whose action list travels as XML text and is read back with the
 * same shared serializer. Each SDK call first checks that the shared controller is connected and
 * that the action name matches the overload, so Connect must come before any action, and
 * Disconnect or Dispose make later actions throw. A device drop raised on the controller is
 * forwarded to a report proxy whose handler prints it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Thorlabs.PluginInterfaces;

namespace StageExample
{
    // Plug-in side: an entry that lists two simulated stages, its plug-in, controller and SDK.
    public class StageEntry : PluginEntry
    {
        /// <summary>
        /// Counts ids by splitting the comma list, so "SIM-001,SIM-002" gives 2; the returned count
        /// and the string must stay in step.
        /// </summary>
        public override int GetAvailableDevices(out string devices)
        {
            devices = "SIM-001,SIM-002";
            return devices.Split(',').Length;
        }

        public override DevicePlugin CreatePlugin()
        {
            return new StagePlugin();
        }

        public override void Dispose()
        {
        }
    }

    public class StagePlugin : DevicePlugin
    {
        /// <summary>
        /// One controller per plug-in; every SDK handed out by GetDeviceSDK shares it, so
        /// connecting it here enables all of them at once.
        /// </summary>
        private readonly StageControler _controler = new StageControler();

        public override PluginControler GetControler()
        {
            return _controler;
        }

        public override IPluginUI GetPluginUI()
        {
            // The WPF views are not built in this example.
            return null;
        }

        public override DeviceSDK GetDeviceSDK()
        {
            // A new SDK per call: position and mode live in the SDK, so two calls give two stages
            // that each start at 0 and "Open loop".
            return new StageSDK(_controler);
        }

        public override void Dispose()
        {
            // Clears the serial number, after which every SDK call fails its connection check.
            _controler.Disconnect();
        }
    }

    public class StageControler : PluginControler
    {
        public string SerialNo { get; private set; }
        public string Language { get; private set; }

        public override void Connect(string id)
        {
            // Any id is accepted, including one not in the available list; only a null serial
            // number counts as disconnected.
            SerialNo = id;
        }

        public override void Disconnect()
        {
            SerialNo = null;
        }

        public override bool IsConnected()
        {
            return SerialNo != null;
        }

        public override void SetLocalization(string lanId)
        {
            Language = lanId;
        }
    }

    // A simulated stage: MoveTo and Position share one position, SetMode and Mode one mode.
    public class StageSDK : DeviceSDK
    {
        /// <summary>
        /// Static so the host deserializes the action list with the same serializer and type the
        /// SDK wrote it with.
        /// </summary>
        public static readonly DataContractSerializer ActionSerializer = new DataContractSerializer(typeof(List<DeviceAction>));
        private readonly StageControler _controler;
        private double _position;
        private string _mode = "Open loop";

        public StageSDK(StageControler controler)
        {
            _controler = controler;
        }

        public override string GetActions()
        {
            // Query actions get empty parameter arrays rather than null, so the host can loop over
            // Parameters without a null check.
            var actions = new List<DeviceAction>
            {
                new DeviceAction { Name = "MoveTo", ReturnType = BaseType.Void, Parameters = new[]
                    { new ActionParameter { Name = "Position", ParamType = BaseType.Double, Unit = "mm", Min = 0, Max = 25 } } },
                new DeviceAction { Name = "Position", ReturnType = BaseType.Double, Unit = "mm", Parameters = new ActionParameter[0] },
                new DeviceAction { Name = "SetMode", ReturnType = BaseType.Void, Parameters = new[]
                    { new ActionParameter { Name = "Mode", ParamType = BaseType.String } } },
                new DeviceAction { Name = "Mode", ReturnType = BaseType.String, Parameters = new ActionParameter[0] }
            };
            var text = new StringWriter();
            // Disposing the writer flushes it; reading the StringWriter before that could return
            // incomplete XML.
            using (var writer = XmlWriter.Create(text))
                ActionSerializer.WriteObject(writer, actions);
            return text.ToString();
        }

        public override void InvokeQueryAction(string actionName, out double returnValue)
        {
            Check(actionName, "Position");
            returnValue = _position;
        }
        public override void InvokeQueryAction(string actionName, out string returnValue)
        {
            Check(actionName, "Mode");
            returnValue = _mode;
        }

        public override void InvokeNonQueryAction(string actionName, double paramValue)
        {
            Check(actionName, "MoveTo");
            _position = paramValue;
        }
        public override void InvokeNonQueryAction(string actionName, string strParams)
        {
            Check(actionName, "SetMode");
            _mode = strParams;
        }

        /// <summary>
        /// Each overload serves exactly one action name, so asking for "Position" through the
        /// string overload throws even when connected; the message includes the serial number,
        /// which is null once disconnected.
        /// </summary>
        private void Check(string actionName, string expected)
        {
            if (!_controler.IsConnected() || actionName != expected)
                throw new InvalidOperationException(actionName + " is not available on " + _controler.SerialNo);
        }
    }

    // Host side: StageExample [serial number] [position]
    public static class Program
    {
        public static void Main(string[] args)
        {
            var proxy = new PluginReportEventProxy();
            proxy.OnReport += (sender, e) => Console.WriteLine("Report: {0} {1}", e.EventType, e.Info);
            PluginEntry entry = new StageEntry();
            int count = entry.GetAvailableDevices(out string devices);
            Console.WriteLine("{0} devices available: {1}", count, devices);

            DevicePlugin plugin = entry.CreatePlugin();
            PluginControler controler = plugin.GetControler();
            controler.DeviceDroppedEvent += (sender, e) =>
                proxy.ReportMessage(sender, new PluginEventArgs(PluginEventType.DeviceDisconnect, e.SerialNo));
            // With no arguments the first listed id, "SIM-001", is used.
            string serialNo = args.Length > 0 ? args[0] : devices.Split(',')[0];
            controler.Connect(serialNo);
            controler.SetLocalization("en-US");
            Console.WriteLine("Connected to {0}: {1}", serialNo, controler.IsConnected());

            DeviceSDK sdk = plugin.GetDeviceSDK();
            // Round-trips the XML so the host works only from the serialized description, as a
            // separate host would.
            var actions = (List<DeviceAction>)StageSDK.ActionSerializer.ReadObject(XmlReader.Create(new StringReader(sdk.GetActions())));
            foreach (var action in actions)
            {
                Console.WriteLine("Action {0} (query: {1})", action.Name, action.IsQuery);
                foreach (var parameter in action.Parameters)
                    Console.WriteLine("  {0} {1} [{2}] {3} to {4}", parameter.Name, parameter.ParamType, parameter.Unit, parameter.Min, parameter.Max);
            }

            // Invariant culture makes "2.5" parse as 2.5 regardless of the machine's locale;
            // without a second argument the stage moves to 1.5.
            sdk.InvokeNonQueryAction("MoveTo", args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 1.5);
            sdk.InvokeQueryAction("Position", out double position);
            Console.WriteLine("Position: {0} mm", position.ToString(CultureInfo.InvariantCulture));
            sdk.InvokeNonQueryAction("SetMode", "Closed loop");
            sdk.InvokeQueryAction("Mode", out string mode);
            Console.WriteLine("Mode: {0}", mode);

            // Raises the drop event, which the handler registered above forwards to the proxy as a
            // DeviceDisconnect report carrying this serial number.
            controler.DeviceDropped(serialNo);
            controler.Disconnect();
            Console.WriteLine("Connected: {0}", controler.IsConnected());
            // Dispose disconnects again; after the explicit Disconnect this only sets the serial
            // number to null a second time.
            plugin.Dispose();
            entry.Dispose();
        }
    }
}
