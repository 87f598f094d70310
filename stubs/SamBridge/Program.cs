// Stand-in for the SAM bridge of an I2P router (see Bridge.cs): mono SamBridge.exe [port] [address book file]
using System;
using System.Threading;

namespace SamBridge
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 7656;
            new Bridge(port, args.Length > 1 ? args[1] : null).Start();
            Console.WriteLine("SAM bridge stand-in: TCP port {0}, UDP port {1}.", port, port - 1);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
