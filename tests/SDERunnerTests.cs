/*
 * Runs the SDERunner executable under mono with a registry directory that holds one InstallDir
 * value, and checks its output for the line printed by the program built in
 * stubs/devenv/bin/Debug, with the expected command. One test puts the key under the wow6432node
 * path and the other under the native path.
 */
using System.IO;
using NUnit.Framework;

namespace Backend.Tests
{
    [TestFixture]
    public class SDERunnerTests
    {
        private static string RunWithKey(string keyPath)
        {
            var registry = Folders.Fresh("SDERunner/bin/Debug");
            // Each segment of keyPath becomes a nested folder under LocalMachine, the layout
            // Mono's file-backed registry reads.
            var key = Path.Combine(registry, "LocalMachine", keyPath);
            Directory.CreateDirectory(key);
            // The InstallDir value is the stub's build folder with a trailing slash.
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values><value name=\"InstallDir\" type=\"string\">" +
                Path.Combine(Folders.Root, "stubs/devenv/bin/Debug") + "/</value></values>");
            // MONO_REGISTRY_PATH makes Mono read the registry from the folder just built rather
            // than the machine's.
            return Folders.Run("mono", Path.Combine(Folders.Root, "SDERunner/bin/Debug/SDERunner.exe"), "",
                info => info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry);
        }

        [Test]
        public void StartsDevenvFromTheWow6432NodeInstallDir()
        {
            var output = RunWithKey("software/wow6432node/microsoft/visualstudio/15.0");

            StringAssert.Contains("devenv stand-in started with: /command Tools.StartVisualParadigm", output);
        }

        [Test]
        public void FallsBackToTheNativeKey()
        {
            var output = RunWithKey("software/microsoft/visualstudio/15.0");

            StringAssert.Contains("devenv stand-in started with: /command Tools.StartVisualParadigm", output);
        }
    }
}
