using Microsoft.VisualBasic.Devices;

namespace CalmeVan
{
    /// <summary>
    /// System memory for the memory check before a calculation, in MiB.
    /// </summary>
    public static class performanceInfo
    {
        public static long GetPhysicalAvailableMemoryInMiB()
        {
            return (long)(new ComputerInfo().AvailablePhysicalMemory / (1024 * 1024));
        }

        public static long GetTotalMemoryInMiB()
        {
            return (long)(new ComputerInfo().TotalPhysicalMemory / (1024 * 1024));
        }
    }
}
