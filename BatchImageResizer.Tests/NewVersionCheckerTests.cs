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
        [Theory]
        [InlineData("1.1.0.0", true)]
        [InlineData("1.0.0.0", false)]
        public void ComparesTheUpdateFilesVersionWithTheProgramsVersion(string aVersion, bool aHasNewVersion)
        {
            TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)freePort.LocalEndpoint).Port + "/updateinfo/";
            freePort.Stop();

            using (HttpListener server = new HttpListener())
            using (ManualResetEvent checkedEvent = new ManualResetEvent(false))
            {
                server.Prefixes.Add(url);
                server.Start();
                server.BeginGetContext(aResult =>
                {
                    HttpListenerResponse response = server.EndGetContext(aResult).Response;
                    byte[] data = Encoding.UTF8.GetBytes("<updateinfo applicationname=\"Batch Image Resizer\"><version>" + aVersion
                        + "</version><releasedate>2026-12-13</releasedate><updateurl>http://127.0.0.1/download/</updateurl></updateinfo>");
                    response.OutputStream.Write(data, 0, data.Length);
                    response.Close();
                }, null);

                NewVersionCheckedEventArgument result = null;
                NewVersionChecker checker = new NewVersionChecker(url + "batchimageresizer.xml", "Batch Image Resizer", new Version(1, 0, 0, 0));
                checker.OnNewVersionChecked += (sender, e) => { result = e; checkedEvent.Set(); };

                // A form of an earlier test may have left its context on this thread.
                SynchronizationContext.SetSynchronizationContext(null);
                checker.DoCheck();

                Assert.True(checkedEvent.WaitOne(10000));
                Assert.Equal(aHasNewVersion, result.HasNewVersion);
                Assert.Equal("http://127.0.0.1/download/", result.DownloadUrl);
            }
        }
    }
}
