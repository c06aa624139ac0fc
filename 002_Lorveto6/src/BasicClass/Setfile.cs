/*
 * Reads and writes named settings through TXT_Setting in the file Setfile.REB; SetFilename returns
 * that same name, but the static methods use the literal.
 */
using SolveVia;

namespace SolveVia
{
    class Setfile
    {
        public string SetFilename
        {
            get
            {
                return "Setfile.REB";
            }
        }
        public static void Set_SetFile(string name, string value)
        {
            TXT_Setting.WriteStting("Setfile.REB", name, value);
        }
        public static string Get_SetFile(string name)
        {
            return TXT_Setting.ReadSetting("Setfile.REB", name);
        }
    }
}
