/*
 * Checks the plug-in interface types with xUnit: the change notification of ActionParameter.Value,
 * how DeviceAction.IsQuery follows ReturnType, the drop event of the controller base class, and
 * delivery of reports through PluginReportEventProxy from a second AppDomain. The event tests
 * first fire with no handler attached, expecting no exception, and only then subscribe and check
 * what arrives.
 */
using System;
using System.Collections.Generic;
using Thorlabs.PluginInterfaces.MessengerArgs;
using Xunit;

namespace Thorlabs.PluginInterfaces.Tests
{
    public class PluginInterfacesTests
    {
        /// <summary>
        /// Adds nothing, so only the inherited behavior is exercised.
        /// </summary>
        private class Controller : PluginControllerAncestor
        {
        }

        [Fact]
        public void ValueRaisesPropertyChangedOnlyForARealChange()
        {
            var parameter = new ActionParameter { Value = 1.0 };
            var names = new List<string>();
            parameter.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            // The test expects a step of 0.0000005 to count as no change: the value stays 1.0 and
            // no event fires.
            parameter.Value = 1.0000005;
            Assert.Equal(1.0, parameter.Value);
            Assert.Empty(names);

            parameter.Value = 2.5;
            Assert.Equal(2.5, parameter.Value);
            Assert.Equal(new[] { "Value" }, names);
        }

        [Fact]
        public void IsQueryFollowsReturnType()
        {
            Assert.False(new DeviceAction { ReturnType = BaseType.Void }.IsQuery);
            Assert.True(new DeviceAction { ReturnType = BaseType.Double }.IsQuery);
        }

        [Fact]
        public void DeviceDroppedRaisesEventWithSerialNumber()
        {
            var controller = new Controller();
            controller.DeviceDropped("no handler");

            object sender = null;
            DeviceDisconnectArgs args = null;
            controller.DeviceDroppedEvent += (s, e) => { sender = s; args = e; };
            controller.DeviceDropped("SN-1");

            Assert.Same(controller, sender);
            Assert.Equal("SN-1", args.SerialNo);
        }

        [Fact]
        public void ReportsReachTheHostFromAnotherDomain()
        {
            var proxy = new PluginReportEventProxy();
            proxy.ReportMessage(this, new PluginEventArgs("no handler"));

            var reports = new List<PluginEventArgs>();
            proxy.OnReport += (sender, e) => reports.Add(e);
            // Uses the same setup information so the new domain can load this test assembly;
            // AppDomain.CreateDomain works only on .NET Framework.
            var domain = AppDomain.CreateDomain("plugin", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The proxy reaches the other domain through named domain data and is read back
                // there under the same key.
                domain.SetData("proxy", proxy);
                domain.DoCallBack(ReportFromPluginDomain);
            }
            finally
            {
                // In finally so the domain is unloaded even if the callback throws.
                AppDomain.Unload(domain);
            }

            Assert.Equal(3, reports.Count);
            Assert.Equal(PluginEventType.Information, reports[0].EventType);
            Assert.Equal("moved", reports[0].Info);
            Assert.Equal(PluginEventType.UnHandledException, reports[1].EventType);
            // An exception report carries the exception itself, leaving Info null.
            Assert.Null(reports[1].Info);
            Assert.Equal("lost", reports[1].UnHandledException.Message);
            Assert.Equal(PluginEventType.DeviceDisconnect, reports[2].EventType);
            Assert.Equal("SN-1", reports[2].Info);
        }

        /// <summary>
        /// Static so DoCallBack needs no test instance in the other domain.
        /// </summary>
        private static void ReportFromPluginDomain()
        {
            var proxy = (PluginReportEventProxy)AppDomain.CurrentDomain.GetData("proxy");
            proxy.ReportMessage(null, new PluginEventArgs("moved"));
            proxy.ReportMessage(null, new PluginEventArgs(new InvalidOperationException("lost")));
            proxy.ReportMessage(null, new PluginEventArgs(PluginEventType.DeviceDisconnect, "SN-1"));
        }
    }
}
