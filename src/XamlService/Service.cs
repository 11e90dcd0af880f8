/*
 * Hosts XamlFilter as a WCF service through a single static ServiceHost that is shared by Start,
 * StopService and the Host property. Start must run before StopService, because host stays null
 * until then and StopService reads its State. Each member writes entry and exit trace records when
 * tracing is enabled.
 */
using System;
using MinoTia.EVS.Xaml;
using System.ServiceModel;
using Tracing = MinoTia.Tracing;

namespace XamlService
{
    public class Service
    {
        static ServiceHost host;
        public static ServiceHost Host
        {
            get
            {
                DateTime t = DateTime.UtcNow;
                if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
                try
                {
                    return host;
                }
                finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
            }
        }

        public static void Start(string endpointAddress)
        {
            DateTime t = DateTime.UtcNow;
            if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
            try
            {
                // A malformed or relative address throws UriFormatException here, before any host
                // is created.
                Uri uri = new Uri(endpointAddress);

                // The service type is registered rather than an instance, so WCF creates the
                // XamlFilter objects itself. The single base address comes from endpointAddress.
                host = new ServiceHost(typeof(MinoTia.EVS.XamlService.XamlFilter), new[] { uri });

                // Exceptions from Open propagate to the caller after the exit trace is written.
                host.Open();
            }
            finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
        }

        public static void StopService()
        {
            DateTime t = DateTime.UtcNow;
            if (Tracing.IWTrace.IsEntryEnabled) Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), t);
            try
            {
                // A faulted host cannot be closed gracefully, so it is aborted. Abort leaves it
                // Closed, so the next check skips Close.
                if (host.State == CommunicationState.Faulted)
                    host.Abort();
                // This check also prevents Close from being called on a host that is already
                // closed.
                if (host.State != CommunicationState.Closed)
                    host.Close();
            }
            finally { if (Tracing.IWTrace.IsExitEnabled) Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, t); }
        }
    }
}
