// Stands in for the game's web API and data host: answers on 127.0.0.1 only, state kept in memory.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace LornevelServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 5080;
            string dataDir = null;
            string seedFile = null;

            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[++i]);
                        break;
                    case "--data":
                        dataDir = args[++i];
                        break;
                    case "--seed":
                        seedFile = args[++i];
                        break;
                    default:
                        Console.Error.WriteLine("usage: LornevelServer [--port N] [--data DIR] [--seed FILE]");
                        return 2;
                }
            }

            seedFile = seedFile ?? FindUp(AppContext.BaseDirectory, "seed.json") ?? Path.Combine(Directory.GetCurrentDirectory(), "seed.json");
            dataDir = dataDir ?? FindUp(Directory.GetCurrentDirectory(), "data") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");

            var store = Store.Load(seedFile);
            var api = new Api(store, new DataHost(dataDir));

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.Logging.AddSimpleConsole();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(string.Format("http://127.0.0.1:{0}", port));
            builder.WebHost.ConfigureKestrel(options => options.Limits.MaxRequestBodySize = 64 * 1024 * 1024);

            var app = builder.Build();
            app.Run((HttpContext context) => api.Handle(context));

            Console.WriteLine("Lornevel stand-in server on http://127.0.0.1:{0}/ (seed {1}, data {2})", port, seedFile, Path.GetFullPath(dataDir));
            app.Run();
            return 0;
        }

        // Looks for name in dir and its parents; null when none has it.
        static string FindUp(string dir, string name)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, name);
                if (File.Exists(candidate) || Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
