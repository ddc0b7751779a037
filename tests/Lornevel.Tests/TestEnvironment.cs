using System;
using System.IO;

namespace Lornevel.Tests
{
    /// <summary>
    /// Points the engine stand-in's PlayerPrefs and persistent data at a folder of this test run.
    /// </summary>
    public static class TestEnvironment
    {
        static readonly string home = Path.Combine(Path.GetTempPath(), "lornevel-tests-" + Environment.ProcessId);

        public static void Prepare()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("LORNEVEL_HOME", home);
            Environment.SetEnvironmentVariable("LORNEVEL_PREFS", Path.Combine(home, "playerprefs.json"));
        }
    }
}
