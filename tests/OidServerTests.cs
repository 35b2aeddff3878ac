/*
 * Starts the OID server program under mono as a separate process and checks it over HTTP and
 * through its console output. One test fetches OIDs from two runs on one folder and expects all
 * six to differ. The others check the banner, the usage text and the error output for bad
 * arguments.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The OID server run as its user runs it: the program under Mono with its arguments.
    /// </summary>
    public class OidServerTests
    {
        private static readonly string Exe = Path.Combine(Path.GetDirectoryName(typeof(OidServerTests).Assembly.Location), "BraviTra_OIDServer.exe");

        private static Process Start(string arguments)
        {
            // Shell execute must be off for standard input and output to be redirected. The
            // executable path is quoted so spaces in it stay one argument.
            var info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            return Process.Start(info);
        }

        private static string RunToEnd(string arguments)
        {
            using (Process process = Start(arguments))
            {
                // A newline goes in first so that a run waiting for a key can end. The output is
                // read to its end before waiting, so a full pipe cannot stall the process.
                process.StandardInput.WriteLine();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                return output;
            }
        }

        private static string Get(string url)
        {
            // Retries while the server starts: up to 50 failed requests are caught, with 200 ms
            // pauses, and the 51st failure is thrown.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        return client.DownloadString(url);
                    }
                }
                catch (WebException) when (attempt < 50)
                {
                    Thread.Sleep(200);
                }
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped at once so the
            // server can bind that port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        [Fact]
        public void ServesNewOidsThatSurviveARestart()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string url = "http://localhost:" + FreePort() + "/my_own_oids";
            var oids = new System.Collections.Generic.HashSet<string>();
            for (int run = 0; run < 2; run++)
            {
                using (Process server = Start(url + " \"" + folder + "\""))
                {
                    try
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // HashSet.Add returns false for a value it already holds, so each of
                            // the six OIDs, across both runs, must be new.
                            Assert.True(oids.Add(Get(url)));
                        }
                    }
                    finally
                    {
                        // Killed even when an assertion fails, so no server process outlives the
                        // test.
                        server.Kill();
                    }
                }
            }
            Assert.Equal(6, oids.Count);
        }

        [Fact]
        public void FewerThanTwoArgumentsShowBannerAndUsage()
        {
            string output = RunToEnd("http://localhost:61777/my_own_oids");
            Assert.Contains("Standardoid Server", output);
            Assert.Contains("Usage:", output);
            Assert.DoesNotContain("Waiting for a key", output);
        }

        [Fact]
        public void FailureShowsSourceMessageUsageAndWaits()
        {
            string output = RunToEnd("http://localhost:61777/my_own_oids /no/such/folder");
            Assert.Contains("BraviTra_OIDServer: ", output);
            Assert.Contains("/no/such/folder", output);
            Assert.Contains("Usage:", output);
            Assert.Contains("Waiting for a key ...", output);
            Assert.DoesNotContain("   at ", output);

            // A third argument, debug, makes the failure show the exception's type name.
            string debug = RunToEnd("not-a-url . debug");
            Assert.Contains("System.ArgumentException", debug);
            Assert.Contains("Waiting for a key ...", debug);
        }
    }
}
