/*
 * Builds a simulation system with an output VPU and an input VPU whose ports have the same names.
 * It then has the system connect unconnected ports by name, prints the value that call returns,
 * and validates all phases.
 */
using System;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace ConnectAndValidate
{
    /// <summary>
    /// Builds a system of two VPUs, connects their ports by name and validates it.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            ISimulationSystem system = new SimulationSystem() { Name = "Example" };
            AddVpu(system, "Sender", VpuPortDirection.Output);
            AddVpu(system, "Receiver", VpuPortDirection.Input);

            Console.WriteLine("{0} connections made", system.ConnectUnconnectedPortsByName());

            var result = system.PerformValidation(ValidationPhase.All);
            Console.WriteLine("Validation result: {0}", result);
            // A passing validation gives exit code 0; otherwise the code is 1.
            return result ? 0 : 1;
        }

        private static void AddVpu(ISimulationSystem system, string name, VpuPortDirection direction)
        {
            var vpu = system.AddNewVpu(Guid.NewGuid());
            vpu.Name = name;
            vpu.VpuPorts.Add(new ScalarVpuPort(vpu) { Name = "Speed", Direction = direction });
            // Setting ArraySize from 0 to 4 runs UpdateElements, which adds data elements with
            // indices 0 through 3.
            vpu.VpuPorts.Add(new VectorialVpuPort(vpu) { Name = "Wheels", Direction = direction, ArraySize = 4 });
        }
    }
}
