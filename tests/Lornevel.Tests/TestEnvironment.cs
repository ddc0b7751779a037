using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lornevel.Tests
{
    /// <summary>
    /// Points the engine stand-in's PlayerPrefs and persistent data at a folder of this test run and
    /// starts each test on an empty world with no PlayerPrefs.
    /// </summary>
    public static class TestEnvironment
    {
        static readonly string home = Path.Combine(Path.GetTempPath(), "lornevel-tests-" + Environment.ProcessId);

        public static void Prepare()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("LORNEVEL_HOME", home);
            Environment.SetEnvironmentVariable("LORNEVEL_PREFS", Path.Combine(home, "playerprefs.json"));
            EngineStandIn.Reset();
            // After the reset: objects destroyed by it may still save their settings.
            PlayerPrefs.DeleteAll();
        }
    }
}
