// Stand-in for what Windows fills in at boot: HKLM\HARDWARE\DESCRIPTION\System\CentralProcessor\0
// with ProcessorNameString and ~MHz (a DWORD), written into Mono's registry from this machine's
// processor information (/proc/cpuinfo, else lscpu, else the cpufreq files). Run with Mono's
// csharp before the program starts: csharp stubs/registry/cpu.cs
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

Func<string, string, string> Field = (text, name) =>
    text.Split('\n').Where(l => l.Split(':')[0].Trim() == name).Select(l => l.Substring(l.IndexOf(':') + 1).Trim()).FirstOrDefault() ?? "";

string cpuinfo = File.ReadAllText("/proc/cpuinfo");
Process lscpu = Process.Start(new ProcessStartInfo("lscpu") { RedirectStandardOutput = true, UseShellExecute = false });
string described = lscpu.StandardOutput.ReadToEnd();
lscpu.WaitForExit();
string name = Field(cpuinfo, "model name");
if (name == "") name = (Field(described, "Vendor ID") + " " + Field(described, "Model name")).Trim();
string mhz = Field(cpuinfo, "cpu MHz");
if (mhz == "") mhz = Field(described, "CPU max MHz");
string khzFile = "/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq";
if (mhz == "" && File.Exists(khzFile)) mhz = (double.Parse(File.ReadAllText(khzFile)) / 1000).ToString();
RegistryKey key = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
key.SetValue("ProcessorNameString", name, RegistryValueKind.String);
key.SetValue("~MHz", (int)System.Math.Round(mhz == "" ? 0 : double.Parse(mhz, System.Globalization.CultureInfo.InvariantCulture)), RegistryValueKind.DWord);
key.Close();
