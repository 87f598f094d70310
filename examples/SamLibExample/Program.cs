/*
 * Runs SamLib against a SAM bridge from the command line, with host and port taken from the
 * arguments or defaulting to localhost:7656. It connects a SamClient and generates a key pair. One
 * stream session then accepts a connection from another and reads a line sent over it. One raw
 * datagram session then sends a payload to another. Each exchange prints what arrived, and all
 * sessions and the client are closed at the end.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using SamLib;

namespace SamLibExample
{
    /// <summary>
    /// Uses SamLib against a SAM bridge: mono SamLibExample.exe [host] [port]
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "localhost";
            // A port argument that is not a number makes int.Parse throw a FormatException before
            // anything connects.
            int port = args.Length > 1 ? int.Parse(args[1]) : 7656;
            Run(host, port).Wait();
        }

        private static async Task Run(string host, int port)
        {
            var samClient = new SamClient();
            await samClient.ConnectAsync(host, port);
            KeyPair keyPair = await samClient.GenerateKeyPair();
            Console.WriteLine("Generated destination: " + keyPair.PublicKey);

            // A stream from one session to the other, through Accept and Connect.
            var server = new StreamSession("example-server", keyPair.PrivateKey);
            var client = new StreamSession("example-client");
            await server.Open(host, port);
            await client.Open(host, port);
            // Accept is started but not awaited, so the server session is already waiting for a
            // peer when the client's Connect arrives.
            Task<AcceptedStream> accepting = server.Accept();
            using (var writer = new StreamWriter((await client.Connect(keyPair.PublicKey)).GetStream()))
                await writer.WriteLineAsync("Hello over a stream");
            AcceptedStream accepted = await accepting;
            Console.WriteLine("Stream received: " + new StreamReader(accepted.TcpClient.GetStream()).ReadLine());

            // A raw datagram from one session to the other; raw datagrams carry no sender.
            var sender = new DatagramSession("example-sender", true);
            var receiver = new DatagramSession("example-receiver", true);
            await sender.Open(host, port, port - 1);
            await receiver.Open(host, port, port - 1);
            Task<ReceivedDatagram> receiving = receiver.Receive();
            // Only the first 516 characters of the receiver's destination, the public part in the
            // bridge's layout, are used as the address.
            await sender.Send(receiver.Destination.Substring(0, 516), Encoding.UTF8.GetBytes("Hello as a raw datagram"));
            Console.WriteLine("Raw datagram received: " + Encoding.UTF8.GetString((await receiving).Data));

            server.Close();
            client.Close();
            sender.Close();
            receiver.Close();
            samClient.Disconnect();
        }
    }
}
