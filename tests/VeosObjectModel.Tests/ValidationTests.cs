/*
 * Tests the validation rules of a simulation system by checking the result of PerformValidation
 * and counting the messages it writes to standard output. Most tests start from a two-VPU system
 * wired by port names, break one rule, validate through Validate, which captures the output, and
 * count message names with Count. Several tests then change the same system object and validate
 * again, so each later call sees every earlier change.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using Xunit;

namespace VeosObjectModel.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// The sender gets output ports and the receiver gets input ports with the same names,
        /// Speed as a scalar and Wheels with 4 elements, so ConnectUnconnectedPortsByName has
        /// matching pairs to join.
        /// </summary>
        private static ISimulationSystem CreateWiredSystem(out IVpu sender, out IVpu receiver)
        {
            ISimulationSystem system = new SimulationSystem() { Name = "System" };
            sender = TestModel.AddVpu(system, "Sender");
            receiver = TestModel.AddVpu(system, "Receiver");
            foreach (var (vpu, direction) in new[] { (sender, VpuPortDirection.Output), (receiver, VpuPortDirection.Input) })
            {
                TestModel.AddScalarPort(vpu, "Speed", direction);
                TestModel.AddVectorialPort(vpu, "Wheels", direction, 4);
            }

            system.ConnectUnconnectedPortsByName();
            return system;
        }

        /// <summary>
        /// Capture takes an Action, so the result is assigned inside the lambda, and the initial
        /// false is needed only so the variable is definitely assigned.
        /// </summary>
        private static (bool Result, string Output) Validate(ISimulationSystem system, ValidationPhase phase)
        {
            var result = false;
            var output = TestModel.Capture(() => result = system.PerformValidation(phase));
            return (result, output);
        }

        private static int Count(string output, string messageName)
        {
            // The leading space and trailing colon match only a whole message name at its place in
            // a line, so " Warning VeosObjectModel 99-1570-5 EmptyCollectionErrorMessage:" counts
            // once for "EmptyCollectionErrorMessage".
            return Regex.Matches(output, " " + messageName + ":").Count;
        }

        private static void AddVariableDescription(IVpu vpu, string extension)
        {
            // Each call writes a new file in its own temporary folder, so two VPUs never share a
            // path.
            var reference = new FileReference { Owner = vpu };
            reference.SetFileName(TestModel.WriteFile(extension));
            vpu.VpuFileReferences.VariableDescriptions.Add(reference);
        }

        [Fact]
        public void WellFormedSystemValidatesInEveryPhase()
        {
            var system = CreateWiredSystem(out _, out _);

            var (result, output) = Validate(system, ValidationPhase.All);

            Assert.True(result);
            // A run over all phases is expected to report its start, the number of steps and its
            // completion exactly once each.
            Assert.Equal(1, Count(output, "ValidationStartedMessage"));
            Assert.Equal(1, Count(output, "NumberOfValidationStepsExecutedMessages"));
            Assert.Equal(1, Count(output, "ValidationCompletedMessage"));
        }

        [Fact]
        public void EmptySystemFailsFatallyBeforeSimulationOnly()
        {
            ISimulationSystem system = new SimulationSystem() { Name = "Empty" };

            // Only the phase Before is checked here, which the later call with Execute depends on.
            var (result, output) = Validate(system, ValidationPhase.Before);

            Assert.False(result);
            // The Fatal rule ends the validation, and its message keeps its own severity.
            Assert.Contains(" Warning VeosObjectModel 99-1570-5 EmptyCollectionErrorMessage:", output);
            // One general error message and no completion message show that the run stopped early.
            Assert.Equal(1, Count(output, "ValidationErrorMessage"));
            Assert.Equal(0, Count(output, "ValidationCompletedMessage"));

            // The rule is for the phase Before, so an execution check passes.
            Assert.True(Validate(system, ValidationPhase.Execute).Result);
        }

        [Fact]
        public void XcpPortsMustBeUniqueInTheSystem()
        {
            var system = CreateWiredSystem(out var sender, out var receiver);
            // The external ports become 6000 and 6001 and differ, while both internal ports are
            // 5000, so only the internal pair clashes, and the rule reports it once per VPU.
            ushort externalPort = 6000;
            foreach (var vpu in new[] { sender, receiver })
            {
                vpu.TargetSoftware.Configuration.HasXcp = true;
                vpu.TargetSoftware.InternalXcpService.TcpPort = 5000;
                vpu.TargetSoftware.ExternalXcpService.TcpPort = externalPort++;
            }

            var (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(2, Count(output, "XcpPortNotUniqueInSystemMessage"));
        }

        [Fact]
        public void InvalidConnectionsFailTheValidation()
        {
            var system = CreateWiredSystem(out var sender, out var receiver);
            // After the wiring, the receiver's Speed already takes data from the sender, so a
            // second source into that input gives two incoming connections.
            var secondSource = TestModel.AddScalarPort(TestModel.AddVpu(system, "Third"), "Other", VpuPortDirection.Output);
            system.AddNewVpuPortConnection(secondSource).ConnectToVpuPort(GetSpeed(receiver));

            var (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "MultipleConnectionsInForVpuPortMessage"));

            system = CreateWiredSystem(out sender, out _);
            // Both ends of this connection belong to the sender.
            system.AddNewVpuPortConnection(GetSpeed(sender)).ConnectToVpuPort(TestModel.AddScalarPort(sender, "LoopBack", VpuPortDirection.Input));

            (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "VpuMustNotBeConnectedToItselfMessage"));

            system = CreateWiredSystem(out sender, out receiver);
            // The source of this connection is an input port, and so is its target on the sender.
            var inputAsSource = TestModel.AddScalarPort(receiver, "InputAsSource", VpuPortDirection.Input);
            system.AddNewVpuPortConnection(inputAsSource).ConnectToVpuPort(TestModel.AddScalarPort(sender, "In", VpuPortDirection.Input));

            (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "VpuPortCannotBeUsedAsTargetPortMessage"));
        }

        private static IScalarVpuPort GetSpeed(IVpu vpu)
        {
            // Single throws unless exactly one scalar port named Speed exists, which
            // CreateWiredSystem guarantees.
            return vpu.VpuPorts.OfType<IScalarVpuPort>().Single(port => port.Name == "Speed");
        }

        [Fact]
        public void SmartFeaturesAreLimitedToOneVpu()
        {
            var system = CreateWiredSystem(out var sender, out var receiver);
            // Two VPUs with DsDaq give one message for the system, not one per VPU.
            sender.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasDsDaq = true;
            receiver.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasDsDaq = true;

            var (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "ToManyVpusWithDsDaq"));

            system = CreateWiredSystem(out sender, out receiver);
            // A .trc variable description on each VPU counts as a second use of that feature.
            AddVariableDescription(sender, ".trc");
            AddVariableDescription(receiver, ".trc");

            (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "ToManyVpusWithTrc"));
        }

        [Fact]
        public void RealTimeTestingNeedsATrzFile()
        {
            var system = CreateWiredSystem(out var sender, out _);
            sender.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasRealTimeTesting = true;

            var (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "MissingTrzFile"));

            // Adding the .trz file to the same system is enough to make the next validation pass.
            AddVariableDescription(sender, ".trz");

            Assert.True(Validate(system, ValidationPhase.All).Result);
        }

        [Fact]
        public void TargetSoftwareIsCheckedForExecution()
        {
            var system = CreateWiredSystem(out var sender, out _);
            var configuration = sender.TargetSoftware.Configuration;
            configuration.NvRamDataBlocks.Add(new NvRamDataBlock { Name = "Block", BlockLength = 0 });
            // A rate of 0.001 s fits 1000 times into one second, so this raster breaks no rule.
            configuration.OperatingSystemDaqRasters.Add(new OperatingSystemDaqRaster { Name = "Raster", Rate = 0.001 });

            var (result, output) = Validate(system, ValidationPhase.Execute);

            // A block length of 0 is only reported, at the severity Info.
            Assert.True(result);
            Assert.Contains(" Information VeosObjectModel 99-1570-15 ValueMustBePositiveMessage:", output);

            // 1 / 0.3 gives about 3.33, which is not a whole number, so this raster fails the
            // divisor rule.
            configuration.OperatingSystemDaqRasters.Add(new OperatingSystemDaqRaster { Name = "Slow", Rate = 0.3 });

            (result, output) = Validate(system, ValidationPhase.Execute);

            Assert.False(result);
            Assert.Equal(1, Count(output, "ValueMustDivideOneSecondMessage"));
        }

        [Fact]
        public void CustomFunctionsMustBeNamedAsCIdentifiers()
        {
            var system = CreateWiredSystem(out var sender, out _);
            var functions = sender.TargetSoftware.ModelFunctions;
            functions.AddNewCustomInitializeFunction().Name = "Init_1";
            // The start function is left without a name, and "Init_1" is a valid name, so the
            // error reported next comes from the start function.
            functions.AddNewCustomStartFunction();

            var (result, output) = Validate(system, ValidationPhase.Execute);

            Assert.False(result);
            // A failing run reports that it finished with errors exactly once.
            Assert.Equal(1, Count(output, "ValidationFinishedWithErrorsMessage"));

            functions.RemoveCustomStartFunction(functions.CustomStartFunctions.Single());
            // A name that starts with a digit is not a valid C identifier.
            functions.AddCustomStopFunction().Name = "1stop";

            (result, output) = Validate(system, ValidationPhase.Execute);

            // The Warning of the attribute raises the message of the shared Info constraint.
            Assert.False(result);
            Assert.Contains(" Warning VeosObjectModel 99-1570-17 ValueIsNotAValidCIdentifierMessage:", output);
        }

        [Fact]
        public void NamesAndFilesOfTheSystemAreChecked()
        {
            var system = CreateWiredSystem(out _, out var receiver);
            // Giving the receiver the sender's name makes two VPUs share one name, and each gets a
            // message, yet the result stays true.
            receiver.Name = "Sender";
            // A VPU whose name is not set yet takes no part in the name check.
            system.AddNewVpu(Guid.NewGuid());

            var (result, output) = Validate(system, ValidationPhase.All);

            Assert.True(result);
            // Two messages are expected, which shows that the unnamed VPU added above was not
            // counted.
            Assert.Equal(2, Count(output, "NamespaceViolationErrorMessage"));

            receiver.Name = "Receiver";
            var path = TestModel.WriteFile(".a2l");
            // The system's meta data file now points to an existing .a2l file, and the validation
            // below rejects that reference.
            system.MetaDataFile.SetFileName(path);

            (result, output) = Validate(system, ValidationPhase.All);

            Assert.False(result);
            Assert.Equal(1, Count(output, "InvalidFileReferenceDetectedMessage"));
            // Only this test deletes the folder it wrote into.
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void ElementBeyondTheArraySizeIsReported()
        {
            ISimulationSystem system = new SimulationSystem();
            var port = TestModel.AddVectorialPort(TestModel.AddVpu(system, "Vpu"), "Wheels", VpuPortDirection.Input, 4);
            // The elements are looked up while the array size is still 4, so indexes 0 to 3 exist.
            var inside = port.Elements.Single(element => element.ElementIndex == 1);
            var outside = port.Elements.Single(element => element.ElementIndex == 3);
            // After shrinking to 2, index 1 still lies inside the array and index 3 lies beyond
            // it.
            port.ArraySize = 2;

            ConstraintSeverity? insideSeverity = null;
            ConstraintSeverity? outsideSeverity = null;
            var output = TestModel.Capture(() =>
            {
                insideSeverity = inside.Validate(ValidationPhase.All);
                outsideSeverity = outside.Validate(ValidationPhase.All);
            });

            // Null means the element inside the array broke no rule, while the one beyond it gets
            // Info and a single message.
            Assert.Null(insideSeverity);
            Assert.Equal(ConstraintSeverity.Info, outsideSeverity);
            Assert.Equal(1, Count(output, "VpuPortConnectionInvalidMessage"));
        }
    }
}
