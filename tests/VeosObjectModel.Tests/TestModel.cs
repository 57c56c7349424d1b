using System;
using System.IO;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes;
using Xunit;

// The forwarded messages are read from standard output, which all tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeosObjectModel.Tests
{
    /// <summary>
    /// Builds systems as a caller does and reads the messages the library forwards.
    /// </summary>
    internal static class TestModel
    {
        public static IVpu AddVpu(ISimulationSystem system, string name)
        {
            var vpu = system.AddNewVpu(Guid.NewGuid());
            vpu.Name = name;
            return vpu;
        }

        public static IScalarVpuPort AddScalarPort(IVpu vpu, string name, VpuPortDirection direction)
        {
            var port = new ScalarVpuPort(vpu) { Name = name, Direction = direction };
            vpu.VpuPorts.Add(port);
            return port;
        }

        public static IVectorialVpuPort AddVectorialPort(IVpu vpu, string name, VpuPortDirection direction, uint arraySize)
        {
            var port = new VectorialVpuPort(vpu) { Name = name, Direction = direction, ArraySize = arraySize };
            vpu.VpuPorts.Add(port);
            return port;
        }

        /// <summary>
        /// Runs the action and returns the lines it wrote to standard output.
        /// </summary>
        public static string Capture(Action action)
        {
            var original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }

            return output.ToString();
        }

        /// <summary>
        /// Writes a file of the given extension and content into a new temporary folder.
        /// </summary>
        public static string WriteFile(string extension, string content = "data")
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, "file" + extension);
            File.WriteAllText(path, content);
            return path;
        }
    }
}
