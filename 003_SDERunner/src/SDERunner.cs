using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace SDERunner
{

    public class SDERunner
    {
        [STAThread]
        static void Main()
        {
            RegistryKey localMachineKey = Microsoft.Win32.Registry.LocalMachine;
            // The Wow6432Node path is tried first and the native path only if it is absent; if
            // neither exists, _key stays null and line 20 throws.
            RegistryKey _key = localMachineKey.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\VisualStudio\15.0");
            if (_key == null) _key = localMachineKey.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\15.0");
            // InstallDir is used as a folder ending in a separator, since devenv.exe is appended
            // with no separator of its own.
            string EnvPath = ((string)_key.GetValue("InstallDir")) + @"devenv.exe";

            string C = "StartVisualParadigm";

            Process.Start(EnvPath, "/command Tools." + C);
        }
    }
}
