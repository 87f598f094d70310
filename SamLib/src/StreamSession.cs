/*
 * Creates a SAM stream session on one TCP control connection, then opens a separate SAM connection
 * for each outgoing connect or incoming accept, reusing the control connection's host and port.
 * Open must run first, since Connect and Accept read Host and Port from the control client and
 * name the session by Nickname. Each successful Connect or Accept hands its socket to the caller,
 * who then owns it; on failure the extra connection is disconnected and the exception is rethrown.
 * Close ends only the control connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace SamLib
{
    public class StreamSession
    {
        private Dictionary<string, string> options;
        private SamClient samClient = new SamClient();

        public string Nickname { get; private set; }
        public string Destination { get; private set; }

        public StreamSession(string nickname, string destination = null, Dictionary<string, string> options = null)
        {
            this.Nickname = nickname;
            this.Destination = destination;
            this.options = options;

            if (this.options == null) {
                this.options = new Dictionary<string, string>(1);
            }
            // A caller-supplied inbound.nickname wins; the caller's dictionary is changed in
            // place.
            if (! this.options.ContainsKey("inbound.nickname")) {
                this.options.Add("inbound.nickname", this.Nickname);
            }
        }

        public async Task Open(string samHost, int samPort)
        {
            await samClient.ConnectAsync(samHost, samPort);
            // Destination is replaced by whatever CreateSession returns.
            Destination = await samClient.CreateSession(SessionStyle.Stream, Nickname, Destination, options);
        }

        public void Close()
        {
            samClient.Disconnect();
        }

        public async Task<TcpClient> Connect(string destination)
        {
            /* One call to connect allowed per call to "create session" */
            var client = new SamClient();
            // A fresh connection is opened for every call, leaving the control connection free to
            // hold the session.
            await client.ConnectAsync(samClient.Host, samClient.Port);
            try {
                await client.StreamConnect(Nickname, destination);
            } catch {
                // The extra connection is disconnected before rethrowing, so a failed attempt does
                // not leave its socket open.
                client.Disconnect();
                throw;
            }
            // The caller owns this socket and carries stream data over it.
            return client.TcpClient;
        }

        public async Task<AcceptedStream> Accept()
        {
            /* One call to accept allowed per call to "create session" */
            /* On success the 'accept' socket will need to be closed. */
            var client = new SamClient();
            await client.ConnectAsync(samClient.Host, samClient.Port);
            string clientDestination;
            try {
                await client.StreamAccept(Nickname);
                /* Next line of stream-to-be-read tells us who connected: */
                clientDestination = await client.ReceiveLine();
            } catch {
                client.Disconnect();
                throw;
            }
            // The peer's destination, read as the first line, is returned together with the
            // socket, which the caller must close.
            return new AcceptedStream(clientDestination, client.TcpClient);
        }

        public bool Alive
        {
            // This reads SamClient's own Connected property rather than the TcpClient flag that
            // DatagramSession uses.
            get { return samClient.Connected; }
        }
    }

    /// <summary>
    /// Holds the connecting peer's destination and the socket for an accepted stream.
    /// </summary>
    public class AcceptedStream
    {
        public string ClientDestination { get; private set; }
        public TcpClient TcpClient { get; private set; }

        internal AcceptedStream(string clientDestination, TcpClient tcpClient)
        {
            ClientDestination = clientDestination;
            TcpClient = tcpClient;
        }
    }
}
