using System;

namespace Thorlabs.PluginInterfaces
{
    /// <summary>
    /// MarshalByRefObject so plug-ins in another domain raise OnReport through a proxy.
    /// </summary>
    public class PluginReportEventProxy : MarshalByRefObject
    {
        /// <summary>
        /// The event which will be triggered after <code>ReportMessage</code> is called
        /// </summary>
        public event EventHandler<PluginEventArgs> OnReport;

        public void ReportMessage(object sender, PluginEventArgs args)
        {
            // Copy to a local so a host unsubscribing between the null check and the call cannot
            // cause a NullReferenceException and lose the report.
            var handler = OnReport;
            if (handler != null)
                handler(sender, args);
        }

        public override object InitializeLifetimeService()
        {
            var lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            // A very long initial lease keeps the proxy alive, and each call extends it to at
            // least ten minutes.
            lease.InitialLeaseTime = TimeSpan.FromMinutes(600000);
            lease.RenewOnCallTime = TimeSpan.FromMinutes(10);
            lease.SponsorshipTimeout = TimeSpan.FromMinutes(2);
            return lease;
        }

    }
}
