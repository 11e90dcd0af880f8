/*
 * Tests the hosted Xaml service end to end. One test seeds XamlDocument, starts the static Service
 * host, calls each operation over basic HTTP and checks that the host closes on stop. Others check
 * relative addresses and fault tracing.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using MinoTia.EVS.Xaml;
using MinoTia.EVS.XamlService;
using MinoTia.Tracing;
using Npgsql;
using Xunit;
using XamlDataContracts;

namespace XamlService.Tests
{
    public class ServiceTests
    {
        const string Address = "http://localhost:8734/Xaml";

        /// <summary>
        /// Builds a parameter set whose single table holds one row, with the value going into its
        /// first column.
        /// </summary>
        static T Par<T>(string value) where T : DataSet, new()
        {
            T set = new T();
            set.Tables[0].Rows.Add(value);
            return set;
        }

        /// <summary>
        /// Asserts that the result table has exactly one row and returns that row's first column as
        /// a string.
        /// </summary>
        static string Only(DataSet result) => (string)((DataRow)Assert.Single(result.Tables[0].Rows))[0];

        [Fact]
        public void StartedServiceAnswersTheOperationsAndStops()
        {
            // Replaces every XamlDocument row with two known pairs, (a, <A/>) and (b, <B/>), so
            // the answers asserted below hold.
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["EVS"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand("DELETE FROM \"XamlDocument\"; INSERT INTO \"XamlDocument\" VALUES (@a, @x), (@b, @y)", connection))
            {
                command.Parameters.AddWithValue("a", "a");
                command.Parameters.AddWithValue("x", "<A/>");
                command.Parameters.AddWithValue("b", "b");
                command.Parameters.AddWithValue("y", "<B/>");
                connection.Open();
                command.ExecuteNonQuery();
            }
            Service.Start(Address);
            try
            {
                Assert.Equal(CommunicationState.Opened, Service.Host.State);
                IXaml client = new ChannelFactory<IXaml>(new BasicHttpBinding(), Address).CreateChannel();
                Assert.Equal("<B/>", Only(client.GetRootXaml(Par<RootXamlPar>("b"))));
                Assert.Equal("<A/>", Only(client.GetXamlFiltr(Par<XAMLFiltrPar>("a"))));
                Assert.Equal("b", Only(client.GetXamlReverse(Par<DSXamlReversePar>("<B/>"))));
                // An unknown name yields an empty table rather than a fault.
                Assert.Empty(client.GetRootXaml(Par<RootXamlPar>("c")).Tables[0].Rows);
                // A parameter set with no row must come back as a fault whose message is
                // dataBaseError.
                Assert.Equal("dataBaseError", Assert.ThrowsAny<FaultException>(() => client.GetXamlFiltr(new XAMLFiltrPar())).Message);
            }
            finally { Service.StopService(); }
            Assert.Equal(CommunicationState.Closed, Service.Host.State);
        }

        [Fact]
        public void RelativeAddressThrowsAndKeepsTheHost()
        {
            ServiceHost before = Service.Host;
            // A scheme-less address must throw and leave the previous host in place.
            Assert.Throws<UriFormatException>(() => Service.Start("Xaml"));
            Assert.Same(before, Service.Host);
        }

        [Fact]
        public void TracedCallWritesEntryAndExitEvenOnFault()
        {
            StringWriter lines = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(lines);
            Trace.Listeners.Add(listener);
            IWTrace.Switch.Enabled = true;
            // Calls the service class directly, unhosted, with an empty parameter set so it
            // faults.
            try { Assert.ThrowsAny<FaultException>(() => new XamlFilter().GetRootXaml(new RootXamlPar())); }
            finally { IWTrace.Switch.Enabled = false; Trace.Listeners.Remove(listener); }
            Assert.Contains("XamlFilter.GetRootXaml entry", lines.ToString());
            // The exit line is expected from Fill even though the call faults.
            Assert.Contains("XamlFilter.Fill exit", lines.ToString());
        }
    }
}
