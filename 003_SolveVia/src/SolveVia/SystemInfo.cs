/*
 * Reads hardware figures for the local machine from three sources: the registry for processor 0's
 * speed and name, WMI logical-disk objects for disk space, and the Win32 GlobalMemoryStatusEx call
 * for physical memory. Sizes are converted from bytes to megabytes by integer division. None of
 * the methods catch exceptions.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Management;
using System.Windows.Forms;

namespace SolveVia
{
    public class SystemInfo
    {
        [DllImport("kernel32")]
        public static extern void GlobalMemoryStatusEx(ref MEMORY_INFO meminfo);
        /// <summary>
        /// Field order and types mirror the native MEMORYSTATUSEX structure, because the struct is
        /// passed by reference and filled field by field. Reordering or retyping fields would shift
        /// the values.
        /// </summary>
        public struct MEMORY_INFO
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong dwTotalPhys;
            public ulong dwAvailPhys;
            public ulong dwTotalPageFile;
            public ulong dwAvailPageFile;
            public ulong dwTotalVirtual;
            public ulong dwAvailVirtual;
            public ulong dwAvailExtendedVirtual;
        }
        /// <summary>
        /// 获取中央处理器频率
        /// </summary>
        public static int GetCPUFrequency()
        {
            // If this key is absent, OpenSubKey returns null and the next line throws
            // NullReferenceException.
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
            object speedObj = hklmKey.GetValue("~MHz");
            // The value is stored as a DWORD and comes back boxed as an int, so this unboxing cast
            // succeeds; any other stored type throws InvalidCastException.
            int speed = (int)speedObj;
            return speed;
        }
        /// <summary>
        /// 获取逻辑磁盘的可用空间(单位MB)
        /// </summary>
        /// <param name="Panfu">盘符</param>
        public static long GetFreeDiskSpace(string Panfu)
        {
            // Panfu is the drive letter alone: "C" builds the WMI path
            // win32_logicaldisk.deviceid="C:".
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + Panfu + ":\"");
            disk.Get();
            string freeSpace = disk["FreeSpace"].ToString();
            // Bytes are divided twice by 1024 and truncated, so 5,368,709,120 bytes becomes 5120
            // MB.
            long Num = Convert.ToInt64(freeSpace) / 1024 / 1024;
            return Num;
        }
        /// <summary>
        /// 获取逻辑磁盘的总容量(单位MB)
        /// </summary>
        /// <param name="Panfu">盘符</param>
        public static long GetDiskSize(string Panfu)
        {
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + Panfu + ":\"");
            disk.Get();
            string size = disk["Size"].ToString();
            long Num = Convert.ToInt64(size) / 1024 / 1024;
            return Num;
        }
        /// <summary>
        /// 获取内存状态，第一个总容量，第二个可用容量(单位MB)
        /// </summary>
        public static string GetMemoryStatus()
        {
            MEMORY_INFO meminfo = new MEMORY_INFO();
            // dwLength must hold the structure size before the call, because the API requires it.
            meminfo.dwLength = (uint)Marshal.SizeOf(meminfo);
            GlobalMemoryStatusEx(ref meminfo);
            long MemorySize;
            long MemoryLeft;
            MemorySize = Convert.ToInt64(meminfo.dwTotalPhys) / 1024 / 1024;
            MemoryLeft = Convert.ToInt64(meminfo.dwAvailPhys) / 1024 / 1024;
            // The result has the form "total|available", for example "8192|3050", so callers split
            // on '|'.
            return MemorySize.ToString() + "|" + MemoryLeft.ToString();
        }
        /// <summary>
        /// 获取内存可用百分比
        /// </summary>
        public static double GetMemoryPress()
        {
            MEMORY_INFO meminfo = new MEMORY_INFO();
            meminfo.dwLength = (uint)Marshal.SizeOf(meminfo);
            GlobalMemoryStatusEx(ref meminfo);
            long MemorySize;
            long MemoryLeft;
            MemorySize = Convert.ToInt64(meminfo.dwTotalPhys) / 1024 / 1024;
            MemoryLeft = Convert.ToInt64(meminfo.dwAvailPhys) / 1024 / 1024;
            // Multiplying by 1.0 makes the division floating-point; integer division would give 0.
            // With 3050 of 8192 MB available, 3050/8192*100 = 37.2314..., which rounds to 37.23.
            // The figure is available memory, not used memory.
            double tmp = MemoryLeft*1.0 / MemorySize * 100.0;
            tmp = Math.Round(tmp, 2);
            return tmp;
            
        }
        /// <summary>
        /// 获取CPU类型信息
        /// </summary>
        public static string GetCPUName()
        {
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
            object speedObj = hklmKey.GetValue("ProcessorNameString");
            string speed = (string)speedObj;
            // Only leading whitespace is removed; trailing spaces stay.
            return speed.TrimStart();
        }
    }
}
