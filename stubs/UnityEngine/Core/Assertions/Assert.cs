// Stand-in for the Unity engine: Assertions.Assert, checks that log an assertion failure when they fail.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine.Assertions
{
    [DebuggerStepThrough]
    public static class Assert
    {
        public static bool raiseExceptions = false;

        private static void Fail(string message, string userMessage)
        {
            string text = "Assertion failure. " + message + (string.IsNullOrEmpty(userMessage) ? string.Empty : "\n" + userMessage);
            if (raiseExceptions)
            {
                throw new AssertionException(message, userMessage);
            }
            Debug.LogAssertion(text);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsTrue(bool condition)
        {
            IsTrue(condition, null);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
            {
                Fail("Value was False", message);
            }
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsFalse(bool condition)
        {
            IsFalse(condition, null);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsFalse(bool condition, string message)
        {
            if (condition)
            {
                Fail("Value was True", message);
            }
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsNull<T>(T value) where T : class
        {
            IsNull(value, null);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsNull<T>(T value, string message) where T : class
        {
            bool isNull = value is Object ? (Object)(object)value == null : value == null;
            if (!isNull)
            {
                Fail("Value was not Null", message);
            }
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsNotNull<T>(T value) where T : class
        {
            IsNotNull(value, null);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void IsNotNull<T>(T value, string message) where T : class
        {
            bool isNull = value is Object ? (Object)(object)value == null : value == null;
            if (isNull)
            {
                Fail("Value was Null", message);
            }
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void AreEqual<T>(T expected, T actual)
        {
            AreEqual(expected, actual, null);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void AreEqual<T>(T expected, T actual, string message)
        {
            if (!EqualityComparer<T>.Default.Equals(actual, expected))
            {
                Fail("Values are not equal.\nExpected: " + expected + " == " + actual, message);
            }
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void AreNotEqual<T>(T expected, T actual)
        {
            AreNotEqual(expected, actual, null);
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void AreNotEqual<T>(T expected, T actual, string message)
        {
            if (EqualityComparer<T>.Default.Equals(actual, expected))
            {
                Fail("Values are equal.\nExpected: " + expected + " != " + actual, message);
            }
        }
    }
}
