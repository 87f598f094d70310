using System.Net;
using System.Net.Sockets;

namespace I2PTalk.Tests
{
    /// <summary>
    /// Starts the SAM bridge stand-in once for the test run, on a free TCP port whose UDP port below is free too.
    /// </summary>
    public static class TestBridge
    {
        public const string Host = "localhost";
        public static readonly int Port = Start();

        private static int Start()
        {
            while (true)
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                try
                {
                    new SamBridge.Bridge(port).Start();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }
    }
}
