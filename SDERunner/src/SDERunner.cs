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
            // neither exists, key stays null and line 20 throws.
            RegistryKey key = localMachineKey.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\VisualStudio\15.0");
            if (key == null) key = localMachineKey.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\15.0");
            // InstallDir is used as a folder ending in a separator, since devenv.exe is appended
            // with no separator of its own.
            string devenvPath = ((string)key.GetValue("InstallDir")) + @"devenv.exe";

            string command = "StartVisualParadigm";

            Process.Start(devenvPath, "/command Tools." + command);
        }
    }
}
