using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The engine stand-in is one process-wide world (and the game keeps some state in statics): the tests
// run one at a time, in the order of their names wherever the checkout lies.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Lornevel.Tests.ByName", "Lornevel.Tests")]
[assembly: TestCaseOrderer("Lornevel.Tests.ByName", "Lornevel.Tests")]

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
            // The game's messages outlive the objects that listen to them: the GameController of an earlier test
            // still hears its permanent ones (a game's end, a scene load) and would answer them again.
            ((System.Collections.IDictionary)typeof(Messenger).GetField("eventTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Messenger.Instance)).Clear();
        }
    }

    public class ByName : ITestCollectionOrderer, ITestCaseOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName, StringComparer.Ordinal);
        }

        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(testCase => testCase.DisplayName, StringComparer.Ordinal);
        }
    }
}
