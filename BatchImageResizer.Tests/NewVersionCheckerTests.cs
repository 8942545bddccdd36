/*
 * Serves one update description from a local HttpListener and checks how NewVersionChecker
 * compares its version with the program's 1.0.0.0. A free port is found by binding a TcpListener
 * to port 0 and releasing it, and the listener answers the first request with XML built from the
 * row's name and version. The test installs its own SynchronizationContext around DoCheck so the
 * checker's completion callback runs through Post, and it waits for OperationCompleted before
 * reading the event result.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BatchImageResizer.Business;
using BatchImageResizer.Business.EventArguments;
using Xunit;

namespace BatchImageResizer.Tests
{
    public class NewVersionCheckerTests
    {
        /// <summary>
        /// Runs the completion callback where the checker posts it, as the window's context does,
        /// and keeps what it throws
        /// </summary>
        private class CallbackContext : SynchronizationContext
        {
            /// <summary>
            /// Set from OperationCompleted; the test waits on it before asserting.
            /// </summary>
            public readonly ManualResetEvent Completed = new ManualResetEvent(false);
            /// <summary>
            /// Holds whatever the callback threw, so the test can assert that nothing was thrown.
            /// </summary>
            public Exception Error;

            public override void Post(SendOrPostCallback d, object state)
            {
                // Runs the callback at once on whichever thread posts it instead of queueing it to
                // a message loop.
                try { d(state); }
                catch (Exception ex) { Error = ex; }
            }

            public override void OperationCompleted()
            {
                Completed.Set();
            }
        }

        [Theory]
        [InlineData("Batch Image Resizer", "1.1.0.0", true)]
        [InlineData("Batch Image Resizer", "1.0.0.0", false)]
        // Another application's file, a file without a version and one that is not XML raise no event
        [InlineData("Other Program", "1.1.0.0", null)]
        [InlineData("Batch Image Resizer", "", null)]
        [InlineData("Batch & Image Resizer", "1.1.0.0", null)]
        public void ComparesTheUpdateFilesVersionWithTheProgramsVersion(string aApplicationName, string aVersion, bool? aHasNewVersion)
        {
            // Port 0 lets the system pick a free port, which is released again so HttpListener can
            // claim it.
            TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)freePort.LocalEndpoint).Port + "/updateinfo/";
            freePort.Stop();

            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                // Only one request is answered; a second request to the URL gets no reply.
                server.BeginGetContext(aResult =>
                {
                    HttpListenerResponse response = server.EndGetContext(aResult).Response;
                    // The name and version are spliced into the XML unescaped, so the row with an
                    // ampersand yields text that does not parse as XML.
                    byte[] data = Encoding.UTF8.GetBytes("<updateinfo applicationname=\"" + aApplicationName + "\"><version>" + aVersion
                        + "</version><releasedate>2026-12-13</releasedate><updateurl>http://127.0.0.1/download/</updateurl></updateinfo>");
                    response.OutputStream.Write(data, 0, data.Length);
                    response.Close();
                }, null);

                NewVersionCheckedEventArgument result = null;
                // The file name is appended to the listener prefix, which matches any path beneath
                // it.
                NewVersionChecker checker = new NewVersionChecker(url + "batchimageresizer.xml", "Batch Image Resizer", new Version(1, 0, 0, 0));
                checker.OnNewVersionChecked += (sender, e) => { result = e; };

                CallbackContext context = new CallbackContext();
                SynchronizationContext.SetSynchronizationContext(context);
                checker.DoCheck();
                // The context is cleared right after DoCheck, so the callback only reaches Post if
                // the checker captured the context during that call.
                SynchronizationContext.SetSynchronizationContext(null);

                // Waits up to 10 seconds for the checker to report completion.
                Assert.True(context.Completed.WaitOne(10000));
                Assert.Null(context.Error);
                Assert.Equal(aHasNewVersion, result?.HasNewVersion);
                // Whenever the event is raised it carries the file's download URL, even when the
                // version is not newer.
                Assert.Equal(aHasNewVersion.HasValue ? "http://127.0.0.1/download/" : null, result?.DownloadUrl);
            }
        }
    }
}
