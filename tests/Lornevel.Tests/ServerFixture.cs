using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;

namespace Lornevel.Tests
{
    /// <summary>
    /// Runs the stand-in server (stubs/LornevelServer, built with the tests) on a free 127.0.0.1 port,
    /// seeded from its own seed.json, and points the game's Local hosts at it: LORNEVEL_HOSTS for the API
    /// and the data host, PlayerPrefs apilocation = Local (0). Start it after TestEnvironment.Prepare()
    /// (`using (var server = ServerFixture.Start())`), or use it as an xunit IClassFixture.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly Process process;
        private readonly string seedFile;
        private bool stopped;

        public ServerFixture() : this(null)
        {
        }

        private ServerFixture(Action<JsonObject> changeSeed)
        {
            Port = FreePort();
            BaseUrl = "http://127.0.0.1:" + Port + "/";
            string serverDll = Metadata("LornevelServerDll");
            var info = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string argument in new[] { serverDll, "--port", Port.ToString(), "--data", Metadata("LornevelDataDir") })
            {
                info.ArgumentList.Add(argument);
            }
            if (changeSeed != null)
            {
                string text = File.ReadAllText(Path.Combine(Path.GetDirectoryName(serverDll), "seed.json"));
                JsonObject seed = JsonNode.Parse(text, null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
                changeSeed(seed);
                seedFile = Path.Combine(Path.GetTempPath(), "lornevel-seed-" + Environment.ProcessId + "-" + Port + ".json");
                File.WriteAllText(seedFile, seed.ToJsonString());
                info.ArgumentList.Add("--seed");
                info.ArgumentList.Add(seedFile);
            }
            process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { };
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            WaitUntilListening();

            Environment.SetEnvironmentVariable("LORNEVEL_HOSTS", "api.learngame-local.example=" + BaseUrl + ",dev.learngame.example=" + BaseUrl);
            // Also saves PlayerPrefs apilocation = 0.
            PathInfo.Location = ApiLocation.Local;
            EngineStandIn.PaceToRealTime = true;
        }

        public static ServerFixture Start()
        {
            return new ServerFixture();
        }

        /// <summary>
        /// With the server's seed.json changed first (another game version, for example).
        /// </summary>
        public static ServerFixture Start(Action<JsonObject> changeSeed)
        {
            return new ServerFixture(changeSeed);
        }

        public int Port { get; private set; }

        /// <summary>"http://127.0.0.1:PORT/".</summary>
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Stops the server (once; a second call does nothing) and forgets LORNEVEL_HOSTS.
        /// </summary>
        public void Dispose()
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            Environment.SetEnvironmentVariable("LORNEVEL_HOSTS", null);
            try
            {
                process.Kill();
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
                // It had stopped already.
            }
            process.Dispose();
            if (seedFile != null)
            {
                File.Delete(seedFile);
            }
        }

        private void WaitUntilListening()
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(30);
            while (DateTime.UtcNow < deadline)
            {
                if (process.HasExited)
                {
                    throw new InvalidOperationException("the stand-in server stopped with exit code " + process.ExitCode);
                }
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
            Dispose();
            throw new TimeoutException("the stand-in server did not start listening");
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Set by Lornevel.Tests.csproj at build time.
        private static string Metadata(string key)
        {
            return typeof(ServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;
        }
    }
}
