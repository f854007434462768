/*
 * Runs each of the four client jobs against the serving loop from LicenseServer.Program on
 * loopback port 11024, and checks the type of the es each reply carries. One fixture owns the
 * listener and its thread for the whole class. The test constructor sets LICENSE_SERVER_IP to the
 * listener's address before every test.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Client;
using License;
using Xunit;

namespace Tests
{
    // Starts the licence server stand-in once for the class; it refuses every request.
    public class LicenseServerStandIn : IDisposable
    {
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 11024);

        public LicenseServerStandIn()
        {
            _listener.Start();
            // Start must come first: on an unstarted listener, Serve's AcceptTcpClient throws
            // InvalidOperationException, which Serve catches and returns on. The thread is a
            // background one, so it can't keep the test process alive.
            new Thread(() => LicenseServer.Program.Serve(_listener)) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Stopping the listener makes the blocked AcceptTcpClient throw, which ends Serve and
            // its thread.
            _listener.Stop();
        }
    }

    public class ClientTests : IClassFixture<LicenseServerStandIn>
    {
        const string Code = "1A2B-3F00-KD19-0000";

        public ClientTests()
        {
            // xUnit builds a new ClientTests for each test, so this resets the variable that
            // CheckWithNoServerIsAConnectionError changes.
            Environment.SetEnvironmentVariable("LICENSE_SERVER_IP", "127.0.0.1");
        }

        [Fact]
        public void CheckIsRefused()
        {
            // Serve answers CodeUnknownError to any request it can parse, so this type shows the
            // request reached it and was read.
            Assert.IsType<CodeUnknownError>(new ClientCheck().Run(new CheckRequest(Code)).es);
        }

        [Fact]
        public void ActivateIsRefused()
        {
            Assert.IsType<CodeUnknownError>(new ClientActivate().Run(new CheckRequest(Code)).es);
        }

        [Fact]
        public void LockIsRefused()
        {
            Assert.IsType<CodeUnknownError>(new ClientLock().Run(new CheckRequest(Code)).es);
        }

        [Fact]
        public void ReturnIsRefused()
        {
            Assert.IsType<CodeUnknownError>(new ClientReturn().Run(new CheckRequest(Code, "some-pc")).es);
        }

        [Fact]
        public void CheckWithNoServerIsAConnectionError()
        {
            Environment.SetEnvironmentVariable("LICENSE_SERVER_IP", "127.0.0.2");
            Assert.IsType<ConectionError>(new ClientCheck().Run(new CheckRequest(Code)).es);
        }
    }
}
