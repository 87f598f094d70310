/*
 * Opens a SAM session of datagram or raw style over a TCP connection, sends payloads through a UDP
 * socket aimed at the same host, and reads incoming datagrams back from the TCP connection. Open
 * must run before Send or Receive, because it creates the UDP client and sets Destination from
 * CreateSession. The options always carry an inbound.nickname entry, which defaults to Nickname
 * unless the caller supplied one. Receive parses one reply and then reads exactly SIZE payload
 * bytes from the TCP stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SamLib
{
    public class DatagramSession
    {
        private UdpClient udpClient;
        private Dictionary<string, string> options;
        private SamClient samClient = new SamClient();
        private Boolean rawDatagrams;

        public string Nickname { get; private set; }
        public string Destination { get; private set; }

        public DatagramSession(string nickname, Boolean rawDatagrams,
                               string destination = null, Dictionary<string, string> options = null)
        {
            this.Nickname = nickname;
            this.Destination = destination;
            this.options = options;
            this.rawDatagrams = rawDatagrams;

            if (this.options == null) {
                this.options = new Dictionary<string, string>(1);
            }
            // A caller-supplied inbound.nickname is kept; otherwise the session nickname is added,
            // and the caller's own dictionary is changed in place.
            if (! this.options.ContainsKey("inbound.nickname")) {
                this.options.Add("inbound.nickname", this.Nickname);
            }
        }

        public async Task Open(string samHost, int samPort, int samUdpPort)
        {
            await samClient.ConnectAsync(samHost, samPort);
            // Destination, possibly null on entry, is overwritten with whatever CreateSession
            // returns.
            Destination = await samClient.CreateSession(
                rawDatagrams ? SessionStyle.Raw : SessionStyle.Datagram,
                Nickname, Destination, options);
            // Send relies on this UDP client, which targets samUdpPort on the same host as the TCP
            // connection.
            udpClient = new UdpClient(samHost, samUdpPort);
        }

        public void Close()
        {
            samClient.Disconnect();
            // udpClient is still null if Open never got this far, so it is closed only once it has
            // been created.
            if (udpClient != null) {
                udpClient.Close();
            }
        }

        public async Task<int> Send(string destination, byte[] data)
        {
            // Each datagram is a text line "3.0 <nickname> <destination>\n" followed by the
            // payload; with nickname "a" and destination "b" the header is 8 bytes, so a 10-byte
            // payload yields 18 bytes starting at offset 8.
            string header = "3.0 " + Nickname + " " + destination + '\n';
            byte[] datagram = new byte[header.Length + data.Length];
            Encoding.ASCII.GetBytes(header, 0, header.Length, datagram, 0);
            Array.Copy(data, 0, datagram, header.Length, data.Length);
            return await udpClient.SendAsync(datagram, datagram.Length);
        }

        public async Task<ReceivedDatagram> Receive()
        {
            Reply reply = await samClient.ReceiveReply();
            // The expected reply depends on the mode: DATAGRAM RECEIVED for datagram sessions, RAW
            // RECEIVED for raw ones; anything else throws.
            if (!rawDatagrams && reply.Description != "DATAGRAM RECEIVED" ||
                rawDatagrams && reply.Description != "RAW RECEIVED") {
                throw new Exception("Invalid SAM reply.");
            }
            string destination = null;
            // Raw sessions never read a DESTINATION property, so the returned destination stays
            // null.
            if (!rawDatagrams) {
                destination = reply.Properties["DESTINATION"];
            }
            // SIZE must lie between 0 and 32768 inclusive; a size of 0 skips the read loop and
            // yields empty data.
            int size = Convert.ToInt32(reply.Properties["SIZE"]);
            if (size < 0 || size > 32768) {
                throw new Exception("Invalid SAM reply.");
            }
            byte[] bytes = new byte[size];
            int offset = 0;
            // ReadAsync may return fewer bytes than asked, so reading repeats until the buffer is
            // full. If the stream ends early, the datagram is incomplete and none is returned.
            while (offset < bytes.Length) {
                int read = await samClient.TcpClient.GetStream().ReadAsync(bytes, offset, bytes.Length - offset);
                if (read <= 0) {
                    throw new EndOfStreamException();
                }
                offset += read;
            }
            return new ReceivedDatagram(destination, bytes);
        }

        public bool Alive
        {
            // This reads TcpClient.Connected on the control socket, which reports the state as of
            // its last I/O operation.
            get { return samClient.TcpClient.Connected; }
        }
    }

    /// <summary>
    /// Pairs one received payload with the sender's destination, which is null in raw mode; the
    /// internal constructor keeps creation inside the library.
    /// </summary>
    public class ReceivedDatagram
    {
        public string Destination { get; private set; }
        public byte[] Data { get; private set; }

        internal ReceivedDatagram(string destination, byte[] data)
        {
            Destination = destination;
            Data = data;
        }
    }
}
