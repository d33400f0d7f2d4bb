/*
 * Runs AsyncFtpClient.UploadFile against a pyftpdlib server started as a child process on a free
 * loopback port, after pointing the FtpUploadUrl setting at it and clearing registration slot 0.
 * One test checks that the bytes arrive under the server's temporary root and that the slot's flag
 * gets set. The other targets a port with no listener and waits for the failure to be reported
 * through Trace. The upload finishes in the background, so each test waits up to 15 seconds.
 * Dispose kills the server and deletes its root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Calritor.TimeFlash.Properties;
using Xunit;

namespace Calritor.TimeFlash.Tests
{
    /// <summary>
    /// Uploads to a real FTP server on this machine: Debian's python3-pyftpdlib.
    /// </summary>
    public class AsyncFtpClientTests : IDisposable
    {
        private readonly string serverRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private Process server;

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped at once so the
            // number is free for the server or for the no-server test.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void PointAt(int port)
        {
            // The indexer writes the setting in memory even though the property has no setter, and
            // Settings.Default is shared by the whole test process.
            Settings.Default["FtpUploadUrl"] = "ftp://127.0.0.1:" + port;
            // Clearing the flag first means a set flag can only come from this test's upload.
            Settings.Default.RegisteredFlag[0] = false;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 50 ms for up to 15 s; the final check after the loop still counts a
            // condition that became true at the deadline.
            while (!condition() && watch.ElapsedMilliseconds < 15000)
                Thread.Sleep(50);
            return condition();
        }

        private int StartServer()
        {
            int port = FreePort();
            Directory.CreateDirectory(serverRoot);
            // -w gives the anonymous user write permission and -d makes the temporary directory
            // the root, so an uploaded file lands in serverRoot.
            ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + serverRoot);
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            server = Process.Start(start);
            // Reading stderr asynchronously keeps the server's output from filling the pipe and
            // stalling it.
            server.BeginErrorReadLine();
            Assert.True(WaitFor(() =>
            {
                try
                {
                    // The server counts as started once a TCP connection to its port succeeds.
                    using (new TcpClient("127.0.0.1", port))
                        return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }), "the FTP server did not start");
            return port;
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited)
                server.Kill();
            if (Directory.Exists(serverRoot))
                Directory.Delete(serverRoot, true);
        }

        [Fact]
        public void UploadedFileArrivesAndSetsItsFlag()
        {
            PointAt(StartServer());
            byte[] registration = Encoding.UTF8.GetBytes("Name: Test bench, Organization: Lab");

            AsyncFtpClient.UploadFile("Registration.txt", registration, 0);

            Assert.True(WaitFor(() => Settings.Default.RegisteredFlag[0]), "the flag was not set");
            // The name passed to UploadFile becomes the file name in the server root.
            Assert.Equal(registration, File.ReadAllBytes(Path.Combine(serverRoot, "Registration.txt")));
        }

        private class FailureListener : TraceListener
        {
            public readonly ManualResetEvent Failed = new ManualResetEvent(false);

            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
                // Only a line containing this text sets the event; that is how the test learns the
                // background upload has failed.
                if (message.Contains("Could not upload"))
                    Failed.Set();
            }
        }

        [Fact]
        public void FlagStaysClearWhenNoServerAnswers()
        {
            // A port that was just freed has no listener, so the upload cannot connect.
            PointAt(FreePort());
            FailureListener listener = new FailureListener();
            Trace.Listeners.Add(listener);
            try
            {
                AsyncFtpClient.UploadFile("Registration.txt", new byte[] { 1 }, 0);

                Assert.True(listener.Failed.WaitOne(15000), "the failure was not reported");
                Assert.False(Settings.Default.RegisteredFlag[0]);
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }
    }
}
