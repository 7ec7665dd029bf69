// Stand-in for DeviceId's AddProcessorId and AddMotherboardSerialNumber, which DeviceId 6.11.0
// (the only version served) does not have. Each adds one component through DeviceId's own
// component classes, read from Linux's /proc and /sys files.
using DeviceId.Components;
using System.IO;
using System.Linq;

namespace DeviceId
{
    public static class DeviceIdBuilderHardwareExtensions
    {
        // The lines of /proc/cpuinfo that name the processor; MHz and bogomips change and are left out.
        private static readonly string[] ProcessorKeys = {
            "vendor_id", "cpu family", "model", "stepping",
            "CPU implementer", "CPU part", "CPU variant", "CPU revision"
        };

        public static DeviceIdBuilder AddProcessorId(this DeviceIdBuilder builder)
        {
            return builder.AddComponent("ProcessorId", new DeviceIdComponent(() =>
            {
                try
                {
                    return string.Join("\n", File.ReadAllLines("/proc/cpuinfo")
                        .Where(line => ProcessorKeys.Contains(line.Split(':')[0].Trim()))
                        .Select(line => line.Trim())
                        .Distinct());
                }
                catch (IOException)
                {
                    return "";
                }
                catch (System.UnauthorizedAccessException)
                {
                    return "";
                }
            }));
        }

        public static DeviceIdBuilder AddMotherboardSerialNumber(this DeviceIdBuilder builder)
        {
            return builder.AddComponent("MotherboardSerialNumber", new FileContentsDeviceIdComponent("/sys/class/dmi/id/board_serial", false));
        }
    }
}
