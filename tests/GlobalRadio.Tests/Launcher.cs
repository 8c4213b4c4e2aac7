/*
 * Drives the app from tests by running the built launcher with dotnet on a device folder, feeding
 * taps as stdin lines and returning the printed screens. A screen is the text after each "===
 * screen ===" header, so screens[0] is the first screen and screens[i] normally the one after the
 * i-th tap. Each screen also carries the "> tap" echo and any message the launcher prints before
 * the next header. DownloadServer runs a Python static file server on a free loopback port for the
 * download tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GlobalRadio.Model;
using SQLite;
using Xunit;

// Each test starts the app as a user does, one launcher process each, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GlobalRadio.Tests
{
    /// <summary>The launcher as a process on a device folder, with typed taps; it gives the screens printed.</summary>
    public static class Launcher
    {
        public static string NewDevice()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gr-device-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public static List<string> Start(string device, string server, params string[] taps)
        {
            // en_US.UTF-8 is the default locale; StartIn lets a test start under another one.
            return StartIn(device, server, "en_US.UTF-8", taps);
        }

        public static List<string> StartIn(string device, string server, string lang, params string[] taps)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Launcher.dll"), "--data", device })
            {
                info.ArgumentList.Add(arg);
            }
            if (server != null)
            {
                info.ArgumentList.Add("--server");
                info.ArgumentList.Add(server);
            }
            info.Environment["LANG"] = lang;
            info.Environment["LC_ALL"] = lang;
            using (Process process = Process.Start(info))
            {
                string errors = "";
                // stderr is drained on its own thread while stdout is read to the end, so the
                // child cannot stall on a full stderr pipe.
                var errorReader = new Thread(() => errors = process.StandardError.ReadToEnd());
                errorReader.Start();
                foreach (string tap in taps)
                {
                    process.StandardInput.WriteLine(tap);
                }
                // Closing stdin gives the launcher's reader a null line, and its Tap then exits
                // with code 0; without this, ReadToEnd would wait for ever.
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000), "the app did not stop");
                errorReader.Join();
                Assert.True(process.ExitCode == 0, "the app crashed: " + errors);
                // Skip(1) drops the text before the first header.
                return output.Split("=== screen ===\n").Skip(1).ToList();
            }
        }

        public static SQLiteConnection UserFile(string device)
        {
            // The caller disposes the connection; Setting and the tests wrap it in using.
            return new SQLiteConnection(Path.Combine(device, "UserSetting.db3"), true);
        }

        public static UserSetting Setting(string device)
        {
            using (SQLiteConnection db = UserFile(device))
            {
                return db.Table<UserSetting>().Single();
            }
        }
    }

    /// <summary>The download server on this machine: a static file server over stubs/downloads.</summary>
    public sealed class DownloadServer : IDisposable
    {
        readonly Process process;

        public DownloadServer()
        {
            string folder = AppContext.BaseDirectory;
            // Walks up from the test binaries until a folder holds stubs/downloads.
            while (!Directory.Exists(Path.Combine(folder, "stubs", "downloads")))
            {
                folder = Path.GetDirectoryName(folder);
            }
            // Port 0 makes the OS pick a free port; the listener is stopped at once so that python
            // can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            process = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory {Path.Combine(folder, "stubs", "downloads")}")
            { RedirectStandardOutput = true, RedirectStandardError = true });
            Url = $"http://127.0.0.1:{port}/";
            // Polls for up to about ten seconds (100 tries, 100 ms apart) until the server accepts
            // a connection.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Dispose();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public string Url { get; }

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }
}
