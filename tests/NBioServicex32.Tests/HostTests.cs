/*
 * Runs the built service program under mono as a child process, reads the address it prints, and
 * calls it over a BasicHttpBinding channel. It checks that a template appended in one call is
 * matched by a later call, which returns the FIR ID as MatchKey.
 */
using System.Diagnostics;
using System.ServiceModel;
using NBioServicex32;
using Xunit;

namespace NBioServicex32.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Starts the built program under mono with its own App.config, as the README does.
        /// </summary>
        [Fact]
        public void TheHostedServiceKeepsTemplatesAcrossCalls()
        {
            var start = new ProcessStartInfo("mono", "\"" + typeof(NBioSrvx32).Assembly.Location + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process program = Process.Start(start))
            {
                try
                {
                    // Main prints the first endpoint's address only after host.Open, so this read
                    // waits until the service is listening.
                    string address = program.StandardOutput.ReadLine();
                    var factory = new ChannelFactory<INBioSrvx32>(new BasicHttpBinding(), address);
                    INBioSrvx32 client = factory.CreateChannel();

                    Assert.True(client.CheckService());
                    client.AppendFPForVerify("A", "7", "finger");
                    NBioReturnType r = client.VerifyMatchUsingFir("A", "finger", 5);
                    Assert.True(r.Result);
                    Assert.Equal("7", r.MatchKey);
                    factory.Close();
                }
                finally
                {
                    // An empty line ends Main's ReadLine so the host is disposed, and Kill covers
                    // a program that does not exit in time.
                    program.StandardInput.WriteLine();
                    if (!program.WaitForExit(10000))
                    {
                        program.Kill();
                    }
                }
            }
        }
    }
}
