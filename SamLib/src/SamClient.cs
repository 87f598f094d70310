using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;

namespace SamLib
{
    /// <summary>
    /// This class provides an asynchronous interface for creating sessions and opening connections with
    /// a SAM bridge as documented by the SAM API version 3.1:
    /// http://geti2p.net/en/docs/api/samv3#Introduction
    /// </summary>
    public class SamClient
    {
        private NetworkStream networkStream;
        internal TcpClient TcpClient { get; private set; }
        public string Host { get; private set; }
        public int Port { get; private set; }

        /// <summary>
        /// Asynchronously connects to a SAM bridge listening at the specified host and port.
        /// </summary>
        /// <param name="host">Hostname of the SAM bridge.</param>
        /// <param name="port">Port the SAM bridge is listening on.</param>
        /// <returns>A task representing the asynchronous operation of connecting to and handshaking a SAM bridge.</returns>
        public async Task ConnectAsync(string host, int port)
        {
            Host = host;
            Port = port;
            // A new TcpClient is created on every call; a connection opened earlier is closed
            // first.
            Disconnect();
            TcpClient = new TcpClient();
            await TcpClient.ConnectAsync(host, port);
            networkStream = TcpClient.GetStream();
            try { await PerformHandshake(); }
            catch
            {
                // Any failure of the handshake, a refusal or an I/O error, closes the socket.
                TcpClient.Close();
                TcpClient = null;
                throw;
            }
        }

        /// <summary>
        /// Closes the TCP connection opened with the SAM bridge if it exists.
        /// </summary>
        public void Disconnect()
        {
            if (TcpClient != null)
                TcpClient.Close();
            TcpClient = null;
        }

        /// <summary>
        /// Asynchronously writes a line followed by a newline character to the SAM bridge.
        /// </summary>
        /// <param name="s">String to be written to the SAM bridge.</param>
        /// <returns>A task representing the asynchronous operation of writing a line to the SAM bridge.</returns>
        private async Task SendCommand(string s)
        {
            // Stripping CR and LF keeps a caller-supplied value from ending the command early or
            // adding a second command, since the bridge reads one command per line. Non-ASCII
            // characters become '?' under ASCII encoding.
            var data = Encoding.ASCII.GetBytes(s.Replace("\r", "").Replace("\n", "") + "\n");
            await networkStream.WriteAsync(data, 0, data.Length);
        }

        /// <summary>
        /// Asynchronously reads a line from the SAM bridge.
        /// </summary>
        internal async Task<string> ReceiveLine()
        {
            var line = new StringBuilder();
            var data = new byte[1];
            // Reads one byte at a time so that no bytes past the newline are consumed; once a
            // stream is connected or accepted, those later bytes belong to the stream's data. A
            // read of zero bytes (connection closed) ends the loop and returns whatever was
            // collected, possibly an empty string.
            while (await networkStream.ReadAsync(data, 0, data.Length) == 1)
                if (data[0] != '\n')
                    line.Append((char) data[0]);
                else
                    break;
            return line.ToString();
        }

        /// <summary>
        /// Reads a line from the SAM bridge and returns the message contained within as a <see cref="Reply"/>.
        /// </summary>
        /// <returns>A task representing the asynchronous operation of receiving an I2P message from the SAM bridge as a <see cref="Reply"/>.</returns>
        internal async Task<Reply> ReceiveReply()
        {
            return Reply.Parse(await ReceiveLine());
        }

        private async Task PerformHandshake()
        {
            // MIN and MAX are both 3.0, so the bridge must agree to exactly that version or the
            // reply is a failure.
            await SendCommand("HELLO VERSION MIN=3.0 MAX=3.0");
            var reply = await ReceiveReply();
            // A null reply or an unexpected first word means the peer is not speaking SAM, which
            // is reported separately from a refusal by the bridge.
            if (reply == null || reply.Description != "HELLO REPLY")
                throw new SamException("Invalid SAM reply.");
            if (!reply.Success)
                throw SamException.FromReply(reply);
        }

        /// <summary>
        /// Asynchronously creates I2P session with the SAM bridge.
        /// </summary>
        /// <param name="style">Specifies whether this session enables streaming, datagrams, or raw datagrams.</param>
        /// <param name="nickname">Local name of the tunnel.</param>
        /// <param name="destination">The destination private key specifies the I2P identity to send and receive messages as.  Leave null to create a transient destination.</param>
        /// <param name="options">Optional tunnel configuration options.</param>
        /// <returns>A task representing the asynchronous operation of creating an I2P session with the SAM bridge.</returns>
        internal async Task<string> CreateSession(SessionStyle style, string nickname, string destination = null, Dictionary<string, string> options = null)
        {
            var s = new StringBuilder();
            s.Append("SESSION CREATE");
            switch (style)
            {
                case SessionStyle.Stream:
                    s.Append(" STYLE=STREAM");
                    break;
                case SessionStyle.Datagram:
                    s.Append(" STYLE=DATAGRAM");
                    break;
                case SessionStyle.Raw:
                    s.Append(" STYLE=RAW");
                    break;
            }

            // The nickname is appended as is, so a value containing a space would be split into
            // separate key/value tokens by the bridge.
            s.Append(" ID=" + nickname);

            // Both null and empty select a transient destination.
            if (String.IsNullOrEmpty(destination))
                s.Append(" DESTINATION=TRANSIENT");
            else
            {
                s.Append(" DESTINATION=");
                s.Append(destination);
            }

            if (options != null)
                foreach (var tunnelSetting in options)
                    s.Append(' ' + tunnelSetting.Key + '=' + tunnelSetting.Value);
            
            await SendCommand(s.ToString());
            var reply = await ReceiveReply();
            if (reply == null || reply.Description != "SESSION STATUS")
                throw new SamException("Invalid SAM reply.");
            if (reply.Success)
                return reply.Properties["DESTINATION"];
            throw SamException.FromReply(reply);
        }

        /// <summary>
        /// Once this succeeds the socket carries raw stream data, so this client cannot send
        /// further commands on it.
        /// </summary>
        internal async Task StreamConnect(string nickname, string destination)
        {
            await SendCommand(
                $"STREAM CONNECT ID={nickname} DESTINATION={destination}");
            var reply = await ReceiveReply();
            if (reply == null || reply.Description != "STREAM STATUS")
                throw new SamException("Invalid SAM reply.");
            if (!reply.Success)
                throw SamException.FromReply(reply);
        }

        /// <summary>
        /// Waits until the bridge accepts a peer connection for the session named by nickname;
        /// after that the socket carries that peer's data.
        /// </summary>
        internal async Task StreamAccept(string nickname)
        {
            await SendCommand("STREAM ACCEPT ID=" + nickname);
            var reply = await ReceiveReply();
            if (reply == null || reply.Description != "STREAM STATUS")
                throw new SamException("Invalid SAM reply.");
            if (!reply.Success)
                throw SamException.FromReply(reply);
        }

        public bool Connected
        {
            // TcpClient.Connected reflects the last socket operation, so a peer that has closed
            // may still read as connected until the next read or write.
            get { return TcpClient != null && TcpClient.Connected; }
        }

        public async Task<string> NamingLookup(string name)
        {
            await SendCommand("NAMING LOOKUP NAME=" + name);
            var reply = await ReceiveReply();
            if (reply == null || reply.Description != "NAMING REPLY")
                throw new SamException("Invalid SAM reply.");
            if (reply.Success)
                return reply.Properties["VALUE"];
            throw SamException.FromReply(reply);
        }

        public async Task<KeyPair> GenerateKeyPair()
        {
            await SendCommand("DEST GENERATE");
            var reply = await ReceiveReply();
            if (reply == null || reply.Description != "DEST REPLY")
                throw new Exception("Invalid SAM reply.");
            // The keys come without a RESULT; a failure names its RESULT and MESSAGE.
            if (reply.Properties.ContainsKey("RESULT") && !reply.Success)
                throw SamException.FromReply(reply);
            return new KeyPair(reply.Properties["PUB"], reply.Properties["PRIV"]);
        }
    }
}
