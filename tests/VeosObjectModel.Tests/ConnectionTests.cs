/*
 * Tests port connections in a simulation system. Each test builds VPUs with scalar or vectorial
 * ports through the TestModel helpers. It then wires them with an explicit connection or with
 * ConnectUnconnectedPortsByName, and reads the destination data elements' IsConnected and
 * SourceElementReference to see who feeds whom. AddPorts gives every VPU a scalar "Speed" port and
 * a four-element vectorial "Wheels" port, so one VPU holds five data elements; that is where the
 * expected counts of five come from. Elements lists those five in a fixed order, so AssertFedBy
 * can pair source and destination one to one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes;
using Xunit;

namespace VeosObjectModel.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectAndDisconnectScalarPort_UpdatesDestinationElementAndRaisesConnectionStateChanged()
        {
            ISimulationSystem system = new SimulationSystem();
            var aPort = TestModel.AddScalarPort(TestModel.AddVpu(system, "A"), "Speed", VpuPortDirection.Output);
            var bPort = TestModel.AddScalarPort(TestModel.AddVpu(system, "B"), "Speed", VpuPortDirection.Input);
            var senders = new List<object>();
            system.SimulationPropertyChanged += (sender, args) => { };
            system.ConnectionStateChanged += (sender, args) => senders.Add(sender);

            // The connection starts with the output port as its source; ConnectToVpuPort then adds
            // the input port as a destination of that source's element.
            var connection = system.AddNewVpuPortConnection(aPort);
            connection.ConnectToVpuPort(bPort);

            Assert.Equal(new IVpuPortBase[] { bPort }, connection.DestinationPorts);
            Assert.True(bPort.Element.IsConnected);
            Assert.Same(aPort.Element, bPort.Element.SourceElementReference);
            // Every sender raised during connecting must be an element connection, not the port
            // connection or the system.
            Assert.NotEmpty(senders);
            Assert.All(senders, sender => Assert.IsAssignableFrom<IVpuPortElementConnection>(sender));

            // Disconnecting must undo both sides. The destination element loses its flag and its
            // source reference, and the connection's destination list becomes empty again.
            connection.DisconnectFromVpuPort(bPort);

            Assert.False(bPort.Element.IsConnected);
            Assert.Null(bPort.Element.SourceElementReference);
            Assert.Empty(connection.DestinationPorts);
        }

        [Fact]
        public void ConnectToVectorialVpuPort_PairsElementsByIndexUpToShorterPort()
        {
            ISimulationSystem system = new SimulationSystem();
            var source = TestModel.AddVectorialPort(TestModel.AddVpu(system, "A"), "Wheels", VpuPortDirection.Output, 5);
            var destination = TestModel.AddVectorialPort(TestModel.AddVpu(system, "B"), "Wheels", VpuPortDirection.Input, 3);

            // The source has 5 elements and the destination has 3, so the returned count is the
            // smaller size, 3. Source elements 3 and 4 stay unpaired.
            var count = system.AddNewVpuPortConnection(source).ConnectToVectorialVpuPort(destination);

            Assert.Equal(3u, count);
            for (uint i = 0; i < 3; i++)
            {
                Assert.Same(Element(source, i), Element(destination, i).SourceElementReference);
            }
        }

        [Fact]
        public void SingleElementConnection_CarriesOnlyThatElementAndDisconnectsSingleDestinationIndex()
        {
            ISimulationSystem system = new SimulationSystem();
            var source = TestModel.AddVectorialPort(TestModel.AddVpu(system, "A"), "Wheels", VpuPortDirection.Output, 4);
            var b = TestModel.AddVpu(system, "B");
            var scalarInput = TestModel.AddScalarPort(b, "Wheel", VpuPortDirection.Input);
            var vectorialInput = TestModel.AddVectorialPort(b, "Wheels", VpuPortDirection.Input, 2);

            // Passing an element index makes the connection carry only source element 2, not the
            // whole vectorial port.
            var connection = system.AddNewVpuPortConnection(source, 2);
            connection.ConnectToVpuPort(scalarInput);
            // A vectorial destination takes an element index, so elements 0 and 1 of the input are
            // each fed by the same single source element.
            connection.ConnectToVpuPort(vectorialInput, 0);
            connection.ConnectToVpuPort(vectorialInput, 1);

            Assert.Equal(2u, connection.SourceElements.Single().Source.ElementIndex);
            Assert.Same(Element(source, 2), scalarInput.Element.SourceElementReference);

            // Disconnecting with index 0 removes only that destination element. Element 1 and the
            // scalar input keep their source.
            connection.DisconnectFromVpuPort(vectorialInput, 0);

            Assert.False(Element(vectorialInput, 0).IsConnected);
            Assert.Null(Element(vectorialInput, 0).SourceElementReference);
            Assert.Same(Element(source, 2), Element(vectorialInput, 1).SourceElementReference);
            Assert.True(scalarInput.Element.IsConnected);
        }

        [Fact]
        public void ConnectingSameDestinationTwice_RecordsItOnce()
        {
            ISimulationSystem system = new SimulationSystem();
            var aPort = TestModel.AddScalarPort(TestModel.AddVpu(system, "A"), "Speed", VpuPortDirection.Output);
            var bPort = TestModel.AddScalarPort(TestModel.AddVpu(system, "B"), "Speed", VpuPortDirection.Input);

            var connection = system.AddNewVpuPortConnection(aPort);
            connection.ConnectToVpuPort(bPort);
            // The repeated call must not add a second destination entry for the same input.
            connection.ConnectToVpuPort(bPort);

            Assert.Equal(1, connection.SourceElements.Single().Destinations.Count);
        }

        [Fact]
        public void ConnectUnconnectedPortsByName_WiresSameNamedElementsOnceAndReportsAlreadyConnectedInputs()
        {
            ISimulationSystem system = new SimulationSystem();
            var a = AddPorts(TestModel.AddVpu(system, "A"), VpuPortDirection.Output);
            var b = AddPorts(TestModel.AddVpu(system, "B"), VpuPortDirection.Input);

            // A's outputs and B's inputs share the names Speed and Wheels, so one scalar element
            // plus four vectorial elements gives 5 wired pairs.
            Assert.Equal(5, system.ConnectUnconnectedPortsByName());
            AssertFedBy(a, b);

            var second = 0;
            // On the second pass every input already has a sender, so nothing new is wired. One
            // DestinationVpuPortMustHaveOnlyOneSenderMessage is reported per input element, 5 in
            // all. OffSimMessageForwarder writes the message's type name on each line, which is
            // what CountLines looks for.
            var output = TestModel.Capture(() => second = system.ConnectUnconnectedPortsByName());

            Assert.Equal(0, second);
            Assert.Equal(5, CountLines(output, "DestinationVpuPortMustHaveOnlyOneSenderMessage"));
        }

        [Fact]
        public void ConnectUnconnectedPortsByName_DoesNotRewireInputToLaterSameNamedOutput()
        {
            ISimulationSystem system = new SimulationSystem();
            var a = AddPorts(TestModel.AddVpu(system, "A"), VpuPortDirection.Output);
            var b = AddPorts(TestModel.AddVpu(system, "B"), VpuPortDirection.Input);
            system.ConnectUnconnectedPortsByName();
            // C adds a second output named Speed; B's Speed input already has a sender and must
            // keep A as its source.
            TestModel.AddScalarPort(TestModel.AddVpu(system, "C"), "Speed", VpuPortDirection.Output);

            var count = 0;
            TestModel.Capture(() => count = system.ConnectUnconnectedPortsByName());

            Assert.Equal(0, count);
            Assert.Same(a.Speed.Element, b.Speed.Element.SourceElementReference);
        }

        [Fact]
        public void ConnectUnconnectedPortsByName_PassesOverASecondConnectionOfTheSameSourcePath()
        {
            ISimulationSystem system = new SimulationSystem();
            TestModel.AddScalarPort(TestModel.AddVpu(system, "Tx"), "Speed", VpuPortDirection.Output);
            TestModel.AddScalarPort(TestModel.AddVpu(system, "Rx"), "Speed", VpuPortDirection.Input);
            system.ConnectUnconnectedPortsByName();
            var other = TestModel.AddScalarPort(TestModel.AddVpu(system, "Other"), "Speed", VpuPortDirection.Output);
            var rx3 = TestModel.AddScalarPort(TestModel.AddVpu(system, "Rx3"), "Speed", VpuPortDirection.Input);
            // Rx3 is wired by hand from another Speed output, so Rx and Rx3 both already have a
            // sender when the name-based pass runs again.
            system.AddNewVpuPortConnection(other).ConnectToVpuPort(rx3);
            var rx4 = TestModel.AddScalarPort(TestModel.AddVpu(system, "Rx4"), "Speed", VpuPortDirection.Input);

            var count = 0;
            TestModel.Capture(() => count = system.ConnectUnconnectedPortsByName());

            // Only Rx4 is still unconnected, so exactly one pair is wired. The test checks that
            // Rx4 is connected, not which Speed output feeds it.
            Assert.Equal(1, count);
            Assert.True(rx4.Element.IsConnected);
        }

        [Fact]
        public void RemoveVpu_DropsItsConnectionsAndFreesInputsForRewiring()
        {
            ISimulationSystem system = new SimulationSystem();
            var aVpu = TestModel.AddVpu(system, "A");
            AddPorts(aVpu, VpuPortDirection.Output);
            var b = AddPorts(TestModel.AddVpu(system, "B"), VpuPortDirection.Input);
            system.ConnectUnconnectedPortsByName();

            system.RemoveVpu(aVpu);

            // element.Source.Owner is the source port, and that port's Owner is the VPU. No
            // remaining connection may start at any element of the removed VPU.
            Assert.DoesNotContain(system.VpuPortConnections, connection => connection.SourceElements.Any(element => element.Source.Owner.Owner == aVpu));
            Assert.All(Elements(b), element =>
            {
                Assert.False(element.IsConnected);
                Assert.Null(element.SourceElementReference);
            });

            // D has the same port names as A, so the freed inputs of B can be wired again by name.
            var d = AddPorts(TestModel.AddVpu(system, "D"), VpuPortDirection.Output);

            Assert.Equal(5, system.ConnectUnconnectedPortsByName());
            AssertFedBy(d, b);
        }

        [Fact]
        public void CheckAndRemoveInvalidReferences_PrunesDestinationWhosePortLeftItsVpu()
        {
            var system = new SimulationSystem();
            var aPort = TestModel.AddScalarPort(TestModel.AddVpu(system, "A"), "Speed", VpuPortDirection.Output);
            var b = TestModel.AddVpu(system, "B");
            var bPort = TestModel.AddScalarPort(b, "Speed", VpuPortDirection.Input);
            var connection = system.AddNewVpuPortConnection(aPort);
            connection.ConnectToVpuPort(bPort);
            var elementConnection = connection.SourceElements.Single();

            // The port is taken out of its VPU's port list directly, so the connection still
            // refers to a port that no longer belongs to any VPU.
            b.VpuPorts.Remove(bPort);
            system.CheckAndRemoveInvalidReferences();

            Assert.Empty(elementConnection.Destinations);
            // With its only destination pruned, the connection itself is also gone from the
            // system's collection, looked up by its Id.
            Assert.False(system.VpuPortConnections.Contains(connection.Id));
        }

        private static (IScalarVpuPort Speed, IVectorialVpuPort Wheels) AddPorts(IVpu vpu, VpuPortDirection direction)
        {
            // A scalar Speed port plus a four-element Wheels port gives five data elements per
            // VPU.
            return (TestModel.AddScalarPort(vpu, "Speed", direction), TestModel.AddVectorialPort(vpu, "Wheels", direction, 4));
        }

        private static IVpuPortDataElement Element(IVectorialVpuPort port, uint index)
        {
            return port.Elements.Single(element => element.ElementIndex == index);
        }

        private static IEnumerable<IVpuPortDataElement> Elements((IScalarVpuPort Speed, IVectorialVpuPort Wheels) ports)
        {
            // Speed comes first, then the Wheels elements sorted by index, so the sequences of two
            // VPUs line up element for element.
            return new[] { ports.Speed.Element }.Concat(ports.Wheels.Elements.OrderBy(element => element.ElementIndex));
        }

        private static void AssertFedBy((IScalarVpuPort Speed, IVectorialVpuPort Wheels) source, (IScalarVpuPort Speed, IVectorialVpuPort Wheels) destination)
        {
            // Zip stops at the shorter sequence; both sides hold five elements here.
            foreach (var pair in Elements(source).Zip(Elements(destination), (from, to) => new { from, to }))
            {
                Assert.True(pair.to.IsConnected);
                Assert.Same(pair.from, pair.to.SourceElementReference);
            }
        }

        private static int CountLines(string output, string text)
        {
            // Lines are split on '\n' with empty entries dropped. A trailing '\r' stays on a line
            // but does not affect Contains.
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Count(line => line.Contains(text));
        }
    }
}
