// Stand-in for Windows' WMI (System.Management), which Mono does not implement: the members that
// SolveVia calls, answering from this machine. Win32_Processor gives its ProcessorId from the
// processor identification in /proc/cpuinfo (x86: CPUID leaf 1 EDX and EAX, as Windows shows it;
// Arm: the MIDR fields); win32_logicaldisk.deviceid="C:" is the root file system, with FreeSpace
// and Size in bytes.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }

        public object Value { get; private set; }
    }

    public class PropertyDataCollection
    {
        readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values) { this.values = values; }

        public PropertyData this[string propertyName]
        {
            get
            {
                object value;
                if (!values.TryGetValue(propertyName, out value)) throw new ManagementException("Not found");
                return new PropertyData(value);
            }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObject
    {
        readonly string path;
        Dictionary<string, object> values;

        public ManagementObject(string path) { this.path = path; }

        internal ManagementObject(Dictionary<string, object> values) { this.values = values; }

        public void Get()
        {
            string key = path.Replace(" ", "").ToLowerInvariant();
            // Any path other than the C: logical disk throws ManagementException here, including
            // other drive letters, while System.Management looks any object path up through WMI.
            if (key != "win32_logicaldisk.deviceid=\"c:\"") throw new ManagementException("Not found");
            DriveInfo root = new DriveInfo("/");
            values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "DeviceID", "C:" }, { "FreeSpace", (ulong)root.TotalFreeSpace }, { "Size", (ulong)root.TotalSize }
            };
        }

        public object this[string propertyName] { get { return Properties[propertyName].Value; } }

        public PropertyDataCollection Properties
        {
            get
            {
                if (values == null) Get();
                return new PropertyDataCollection(values);
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ManagementClass
    {
        static readonly string[] EdxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe"
        };

        readonly string path;

        public ManagementClass(string path) { this.path = path; }

        public ManagementObjectCollection GetInstances()
        {
            // Only Win32_Processor is answered, as one instance that holds ProcessorId alone.
            // System.Management gives the class's full property set, so reading another property
            // such as Name throws ManagementException here.
            if (!path.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase)) throw new ManagementException("Invalid class");
            Dictionary<string, string> cpu = FirstProcessor();
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "ProcessorId", ProcessorId(cpu) }
            };
            return new ManagementObjectCollection(new List<ManagementObject> { new ManagementObject(values) });
        }

        /// <summary>The fields of the first processor in /proc/cpuinfo.</summary>
        static Dictionary<string, string> FirstProcessor()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                if (line.Trim().Length == 0 && fields.Count > 0) break;
                int colon = line.IndexOf(':');
                if (colon > 0 && !fields.ContainsKey(line.Substring(0, colon).Trim()))
                {
                    fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            return fields;
        }

        static string ProcessorId(Dictionary<string, string> cpu)
        {
            if (cpu.ContainsKey("cpu family"))
            {
                int family = int.Parse(cpu["cpu family"]), model = int.Parse(cpu["model"]), stepping = int.Parse(cpu["stepping"]);
                uint eax = (uint)(stepping | (model & 0xF) << 4 | Math.Min(family, 15) << 8 | (model >> 4) << 16 | Math.Max(family - 15, 0) << 20);
                string[] flags = (cpu.ContainsKey("flags") ? cpu["flags"] : "").Split(' ');
                uint edx = 0;
                for (int bit = 0; bit < EdxFlags.Length; bit++)
                {
                    if (EdxFlags[bit] != null && flags.Contains(EdxFlags[bit])) edx |= 1u << bit;
                }
                return edx.ToString("X8") + eax.ToString("X8");
            }
            uint midr = Hex(cpu, "CPU implementer") << 24 | Hex(cpu, "CPU variant") << 20 | 0xFu << 16 | Hex(cpu, "CPU part") << 4 | Hex(cpu, "CPU revision");
            return midr.ToString("X16");
        }

        static uint Hex(Dictionary<string, string> cpu, string name)
        {
            string text;
            if (!cpu.TryGetValue(name, out text)) return 0;
            return text.StartsWith("0x") ? Convert.ToUInt32(text.Substring(2), 16) : uint.Parse(text);
        }
    }
}
