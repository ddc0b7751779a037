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
    /// seeded with the seed a test gives (the server's own seed.json, changed) and serving the
    /// repository's data/ with the test's own files laid over it, and points the game's Local hosts at
    /// it: LORNEVEL_HOSTS for the API and the data host, PlayerPrefs apilocation = Local (0).
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        readonly Process process;
        readonly string folder;

        /// <summary>
        /// The server's seed.json, to change before the server starts.
        /// </summary>
        public static JsonObject DefaultSeed()
        {
            string text = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Metadata("LornevelServerDll")), "seed.json"));
            return JsonNode.Parse(text, null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
        }

        /// <param name="dataFiles">Files the data host serves besides data/: path relative to the data host, text.</param>
        public StandInServer(JsonObject seed, params (string Path, string Text)[] dataFiles)
        {
            Port = FreePort();
            folder = Path.Combine(Path.GetTempPath(), string.Format("lornevel-server-{0}-{1}", Environment.ProcessId, Port));
            string data = Path.Combine(folder, "data");
            CopyFolder(Metadata("LornevelDataDir"), data);
            foreach (var file in dataFiles)
            {
                string target = Path.Combine(data, file.Path);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.WriteAllText(target, file.Text);
            }
            string seedFile = Path.Combine(folder, "seed.json");
            File.WriteAllText(seedFile, seed.ToJsonString());

            var info = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string argument in new[] { Metadata("LornevelServerDll"), "--port", Port.ToString(), "--seed", seedFile, "--data", data })
            {
                info.ArgumentList.Add(argument);
            }
            process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { };
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            WaitUntilListening();

            string baseUrl = "http://127.0.0.1:" + Port + "/";
            Environment.SetEnvironmentVariable("LORNEVEL_HOSTS", "api.learngame-local.example=" + baseUrl + ",dev.learngame.example=" + baseUrl);
            PathInfo.Location = ApiLocation.Local;
            EngineStandIn.PaceToRealTime = true;
        }

        public int Port { get; private set; }

        /// <summary>
        /// Logs the game in as the child with this class number (school 1234, group 11), as the login
        /// screen does, and runs frames until the profile is there.
        /// </summary>
        public static void Login(int classNumber, string password)
        {
            Lornevel.Networking.ProfileRequestData reply = null;
            Lornevel.Networking.ProfileMan.Instance.Login(new Lornevel.Networking.LoginData(1234, 11, classNumber, password, 0), data => reply = data);
            if (!EngineStandIn.RunUntil(() => reply != null, 600) || !Lornevel.Networking.ProfileMan.HasProfile)
            {
                throw new InvalidOperationException("login failed");
            }
        }

        /// <summary>
        /// Stops the server; the game's hosts still point at its port, where nothing answers now.
        /// </summary>
        public void Stop()
        {
            try
            {
                process.Kill();
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
                // It had stopped already.
            }
        }

        public void Dispose()
        {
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
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        void WaitUntilListening()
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

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        // Set by Lornevel.Tests.csproj at build time.
        internal static string Metadata(string key)
        {
            return typeof(StandInServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;
        }
    }
}
