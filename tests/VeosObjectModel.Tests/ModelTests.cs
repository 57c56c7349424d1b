/*
 * Tests the parts of the object model outside connections. Adding and removing VPUs and buses must
 * keep the system's collections and project configuration in step. A change anywhere in the tree
 * must reach the system's SimulationPropertyChanged event and set IsDirty. FileReference must
 * derive FileType and Checksum from the file on disk, and port data elements must derive their
 * index, name, icon and count from their port. Observe resets the dirty flag and records event
 * senders, so a test can see exactly which object raised a change. TypeOf writes a file with a
 * given extension, lets the test set up the reference first, then reads FileType and deletes the
 * file's directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using Xunit;

namespace VeosObjectModel.Tests
{
    public class ModelTests
    {
        [Fact]
        public void RemoveVpuDropsThatVpuAndItsConfigurationOnly()
        {
            ISimulationSystem system = new SimulationSystem();
            // A second VPU is kept so the test shows that removal affects only the given VPU and
            // its configuration entry.
            var keep = TestModel.AddVpu(system, "Keep");
            var vpu = TestModel.AddVpu(system, "Vpu");
            Assert.True(system.Vpus.Contains(vpu.Id));
            // Adding a VPU also adds exactly one VPU configuration that references it.
            Assert.Single(system.ProjectConfiguration.VpuConfigurations, c => c.ReferencedVpu == vpu);

            system.RemoveVpu(vpu);

            Assert.Same(keep, Assert.Single(system.Vpus));
            Assert.Same(keep, Assert.Single(system.ProjectConfiguration.VpuConfigurations).ReferencedVpu);
        }

        [Fact]
        public void VpuFromAddVpuIsPairedLikeAddNewVpu()
        {
            ISimulationSystem system = new SimulationSystem() { Name = "System" };
            TestModel.AddVpu(system, "Engine");
            // This VPU is created directly and passed to AddVpu, not built through TestModel, to
            // show that both ways give the same pairing.
            var vpu = new Vpu() { Name = "Gearbox" };
            system.AddVpu(vpu);

            Assert.True(system.PerformValidation(ValidationPhase.All));

            var senders = Observe(system);
            vpu.MetaData.Description = "Shifts gears";
            Assert.True(system.IsDirty);
            // The sender is the VPU's MetaData object, not the VPU, so the event reports the
            // object that actually changed.
            Assert.Same(vpu.MetaData, Assert.Single(senders));
        }

        [Fact]
        public void AddNewBusAndRemoveBusUpdateBuses()
        {
            ISimulationSystem system = new SimulationSystem();
            var id = Guid.NewGuid();
            // The bus is stored under the id given at creation, so the indexer returns the same
            // instance.
            var bus = system.AddNewBus(id, BusProtocolType.Can);
            Assert.Same(bus, system.Buses[id]);

            system.RemoveBus(bus);

            Assert.Empty(system.Buses);
        }

        [Fact]
        public void MetaDataChangeMarksSystemDirtyOncePerRealChange()
        {
            ISimulationSystem system = new SimulationSystem();
            Assert.False(system.IsDirty);
            var senders = Observe(system);

            system.MetaData.Author = "Ann";
            Assert.True(system.IsDirty);
            Assert.Same(system.MetaData, Assert.Single(senders));

            // Setting the same value again must raise no event, so the sender list still holds
            // only one entry.
            system.MetaData.Author = "Ann";
            Assert.Single(senders);
        }

        [Fact]
        public void PortElementChangeTravelsUpToSystem()
        {
            ISimulationSystem system = new SimulationSystem();
            var element = TestModel.AddScalarPort(TestModel.AddVpu(system, "Vpu"), "In", VpuPortDirection.Input).Element;
            var senders = Observe(system);

            // The change starts at a port data element and has to pass through its port and VPU to
            // reach the system.
            element.InitialValue = 1.5;

            Assert.True(system.IsDirty);
            Assert.Same(element, Assert.Single(senders));
        }

        [Fact]
        public void VpuRenameTravelsUpToSystem()
        {
            ISimulationSystem system = new SimulationSystem();
            var vpu = TestModel.AddVpu(system, "Vpu");
            var senders = Observe(system);

            vpu.Name = "Renamed";

            Assert.True(system.IsDirty);
            Assert.Same(vpu, Assert.Single(senders));
        }

        [Fact]
        public void FileTypeFollowsFixedExtensions()
        {
            Assert.Equal(FileType.SimulationSystem, TypeOf(".ssd"));
            Assert.Equal(FileType.Asap2, TypeOf(".a2l"));
            var trace = TypeOf(".trc");
            Assert.Equal(FileType.Trace, trace);
            // Trace and TRC compare equal, so both names stand for the same file type.
            Assert.Equal(FileType.TRC, trace);
            Assert.Equal(FileType.SymbolTable, TypeOf(".xml"));
        }

        [Fact]
        public void FileTypeOfOtherExtensionsIsBinaryUnlessTheVpuModuleKnowsIt()
        {
            var vpu = NewVpu();
            ((TargetSimulationModule)vpu.TargetSimulationModule).TsmConfiguration =
                new TsmConfiguration { DownloadFileExtension = ".hex", ExeFileExtension = ".exe", MapFileExtension = ".map" };

            Assert.Equal(FileType.Binary, TypeOf(".bin"));
            // Without an owner, ".bin" falls back to Binary. With the VPU as owner, ".hex" matches
            // the VPU module's DownloadFileExtension and becomes TsmDownloadFile.
            Assert.Equal(FileType.TsmDownloadFile, TypeOf(".hex", r => r.Owner = vpu));
        }

        [Fact]
        public void EnforcedFileTypeWinsOverExtension()
        {
            // An enforced type replaces the one that the ".ssd" extension would give.
            Assert.Equal(FileType.MetaData, TypeOf(".ssd", r => r.EnforceFileType(FileType.MetaData)));
        }

        [Fact]
        public void FileTypeThrowsOnceTheFileIsGone()
        {
            var path = TestModel.WriteFile(".ssd");
            var reference = new FileReference();
            reference.SetFileName(path);
            Assert.Equal(FileType.SimulationSystem, reference.FileType);

            Directory.Delete(Path.GetDirectoryName(path), true);

            // The first read succeeded, so FileType is worked out again on each read, and it
            // throws once the file no longer exists.
            Assert.Throws<InvalidOperationException>(() => reference.FileType);
        }

        [Fact]
        public void ChecksumIsSha256OfTheCurrentContent()
        {
            var path = TestModel.WriteFile(".bin", "first");
            try
            {
                var reference = new FileReference();
                reference.SetFileName(path);
                Assert.Equal(Sha256Hex(path), reference.Checksum);

                File.WriteAllText(path, "second");

                // After the content changes, Checksum gives the hash of the new bytes, so it is
                // computed on each read.
                Assert.Equal(Sha256Hex(path), reference.Checksum);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        [Fact]
        public void InternalAccessIndexAddsElementIndexOnlyForVectorialPorts()
        {
            var vpu = NewVpu();
            var vector = TestModel.AddVectorialPort(vpu, "Vector", VpuPortDirection.Input, 3);
            var scalar = TestModel.AddScalarPort(vpu, "Scalar", VpuPortDirection.Input);
            vector.AccessIndex = 10;
            scalar.AccessIndex = 10;

            // Access index 10 plus element index 2 gives 12 for the vectorial element. The scalar
            // element keeps the port's 10.
            Assert.Equal(12u, vector.Elements.Single(e => e.ElementIndex == 2).InternalAccessIndex);
            Assert.Equal(10u, scalar.Element.InternalAccessIndex);
        }

        [Fact]
        public void DefaultElementNamesCarryTheIndexOnlyForVectorialPorts()
        {
            var vpu = NewVpu();
            var scalar = TestModel.AddScalarPort(vpu, "Scalar", VpuPortDirection.Input);
            var vector = TestModel.AddVectorialPort(vpu, "Vector", VpuPortDirection.Input, 3);

            // The scalar element's name is the default format filled with an empty index, so it
            // has no digits.
            Assert.Equal(string.Format(ObjectModelResources.VpuPortDataElementDefaultName, ""), scalar.Element.Name);
            Assert.DoesNotContain(scalar.Element.Name, char.IsDigit);
            // The three vectorial names are distinct, and each one contains its own element index.
            Assert.Equal(3, vector.Elements.Select(e => e.Name).Distinct().Count());
            Assert.All(vector.Elements, e => Assert.Contains(e.ElementIndex.ToString(), e.Name));
        }

        [Fact]
        public void TypeIconNeedsAKnownDirection()
        {
            var port = TestModel.AddScalarPort(NewVpu(), "Port", VpuPortDirection.Input);
            foreach (var direction in new[] { VpuPortDirection.Input, VpuPortDirection.Output, VpuPortDirection.InputOutput })
            {
                port.Direction = direction;
                Assert.NotNull(port.Element.TypeIcon);
            }

            // The defined directions only take the values 0 to 2, so 7 names no direction, and
            // reading the icon must throw.
            port.Direction = (VpuPortDirection)7;

            Assert.ThrowsAny<Exception>(() => port.Element.TypeIcon);
        }

        [Fact]
        public void VectorialPortElementsFollowArraySize()
        {
            var port = TestModel.AddVectorialPort(NewVpu(), "Vector", VpuPortDirection.Input, 4);
            // Indices are sorted before comparing, so the test does not depend on the order of
            // Elements.
            Func<uint[]> indices = () => port.Elements.Select(e => e.ElementIndex).OrderBy(i => i).ToArray();
            Assert.Equal(new uint[] { 0, 1, 2, 3 }, indices());

            // Shrinking the array size to 2 drops elements 2 and 3 and keeps 0 and 1.
            port.ArraySize = 2;

            Assert.Equal(new uint[] { 0, 1 }, indices());
        }

        [Fact]
        public void CustomFunctionsAreAddedToAndRemovedFromTheirOwnGroup()
        {
            var functions = NewVpu().TargetSoftware.ModelFunctions;
            var initialize = functions.AddNewCustomInitializeFunction();
            var start = functions.AddNewCustomStartFunction();
            var stop = functions.AddCustomStopFunction();
            Assert.Same(initialize, Assert.Single(functions.CustomInitializeFunctions));
            Assert.Same(start, Assert.Single(functions.CustomStartFunctions));
            Assert.Same(stop, Assert.Single(functions.CustomStopFunctions));

            // Each remove touches only its own group, so after the three calls every group is
            // empty.
            functions.RemoveCustomInitializeFunction(initialize);
            functions.RemoveCustomStartFunction(start);
            functions.RemoveCustomStopFunction(stop);
            Assert.Empty(functions.CustomInitializeFunctions);
            Assert.Empty(functions.CustomStartFunctions);
            Assert.Empty(functions.CustomStopFunctions);

            // The same instance that was removed can be added back into its group.
            functions.AddCustomInitializeFunction(initialize);
            Assert.Same(initialize, Assert.Single(functions.CustomInitializeFunctions));
        }

        /// <summary>
        /// Each call builds a separate system, so tests that use it share no state.
        /// </summary>
        private static IVpu NewVpu() => TestModel.AddVpu(new SimulationSystem(), "Vpu");

        // Clears the dirty flag left by building the model; returns the event's senders.
        private static List<object> Observe(ISimulationSystem system)
        {
            system.IsDirty = false;
            var senders = new List<object>();
            system.SimulationPropertyChanged += (sender, args) => senders.Add(sender);
            return senders;
        }

        private static FileType TypeOf(string extension, Action<FileReference> setUp = null)
        {
            var path = TestModel.WriteFile(extension);
            try
            {
                var reference = new FileReference();
                // setUp runs before SetFileName, so an owner or an enforced type is already in
                // place when the file name is set.
                setUp?.Invoke(reference);
                reference.SetFileName(path);
                return reference.FileType;
            }
            finally
            {
                // The directory is deleted in finally, so it is removed even when reading FileType
                // throws.
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        private static string Sha256Hex(string path)
        {
            // The hash is computed separately from the model and written as lowercase hex without
            // dashes, the same text form that Checksum uses.
            var hash = SHA256.Create().ComputeHash(File.ReadAllBytes(path));
            return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
        }
    }
}
