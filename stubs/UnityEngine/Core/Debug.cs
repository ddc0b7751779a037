// Stand-in for the Unity engine: Debug, logging to standard output (with the level) and Application.logMessageReceived.
using System;
using System.Diagnostics;
using System.Globalization;

namespace UnityEngine
{
    public class Debug
    {

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        /// <summary>
        /// The context is ignored here; Unity uses it to link the Console entry to that object.
        /// </summary>
        public static void LogWarning(object message, Object context)
        {
            Write(LogType.Warning, message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write(LogType.Warning, Format(format, args));
        }

        /// <summary>
        /// The context is ignored here as well, unlike Unity.
        /// </summary>
        public static void LogWarningFormat(Object context, string format, params object[] args)
        {
            Write(LogType.Warning, Format(format, args));
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        /// <summary>
        /// The context is ignored, unlike Unity.
        /// </summary>
        public static void LogError(object message, Object context)
        {
            Write(LogType.Error, message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, Format(format, args));
        }

        /// <summary>
        /// The context is ignored, unlike Unity.
        /// </summary>
        public static void LogErrorFormat(Object context, string format, params object[] args)
        {
            Write(LogType.Error, Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            string message = exception.GetType().FullName + ": " + exception.Message;
            Emit(LogType.Exception, message, exception.ToString());
        }

        [Conditional("UNITY_ASSERTIONS")]
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Write(LogType.Assert, "Assertion failed");
            }
        }

        /// <summary>
        /// Draws nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        /// <summary>
        /// Draws nothing here, unlike Unity.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        private static string Format(string format, object[] args)
        {
            if (format == null)
            {
                return "Null";
            }
            try
            {
                return string.Format(CultureInfo.InvariantCulture, format, args ?? new object[0]);
            }
            catch (FormatException)
            {
                return format;
            }
        }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Emit(type, text, string.Empty);
        }

        private static readonly object s_Lock = new object();

        [ThreadStatic]
        private static bool s_InCallback;

        internal static void Emit(LogType type, string message, string stackTrace)
        {
            lock (s_Lock)
            {
                Console.Out.WriteLine("[" + type + "] " + message);
                if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace))
                {
                    Console.Out.WriteLine(stackTrace);
                }
                Console.Out.Flush();
            }
            if (s_InCallback)
            {
                return;
            }
            s_InCallback = true;
            try
            {
                Application.RaiseLogMessage(message, stackTrace, type);
            }
            finally
            {
                s_InCallback = false;
            }
        }
    }
}
