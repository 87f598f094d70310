// Stand-in for the SAM bridge (SAM API 3.0) of an I2P router, which cannot route here without a
// network. It does the bridge's work between the sessions connected to it, as one local network of
// destinations: sessions, datagrams (UDP in, delivered on the receiver's control connection),
// streams joined through STREAM ACCEPT / STREAM CONNECT, naming lookups and key generation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SamBridge
{
    public class Bridge
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-~";
        private const int PublicLength = 516;

        private readonly int port;
        private readonly Dictionary<string, string> addressBook = new Dictionary<string, string>();
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly List<UdpClient> udpClients = new List<UdpClient>();
        private readonly Random random = new Random();

        /// <summary>
        /// Listens on TCP port and UDP port - 1; the address book holds "name=destination" lines.
        /// </summary>
        public Bridge(int port, string addressBookFile = null)
        {
            this.port = port;
            if (addressBookFile != null)
            {
                foreach (string line in File.ReadAllLines(addressBookFile))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                        addressBook[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
        }

        public void Start()
        {
            // "localhost" may resolve to either loopback address, so both are served where they exist.
            foreach (IPAddress address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
            {
                TcpListener listener = new TcpListener(address, port);
                UdpClient udpClient;
                try
                {
                    listener.Start();
                    udpClient = new UdpClient(new IPEndPoint(address, port - 1));
                }
                catch (SocketException) when (address.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    listener.Stop();
                    continue;
                }
                udpClients.Add(udpClient);
                Run(() => AcceptLoop(listener));
                Run(() => DatagramLoop(udpClient));
            }
        }

        private static void Run(ThreadStart start)
        {
            new Thread(start) { IsBackground = true }.Start();
        }

        private void AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Run(() => Serve(new Connection(client)));
            }
        }

        private void Serve(Connection connection)
        {
            Session own = null;
            bool handedOn = false;
            try
            {
                string line;
                while (!handedOn && (line = connection.ReadLine()) != null)
                {
                    string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length < 2)
                        continue;
                    var args = new Dictionary<string, string>();
                    foreach (string word in words.Skip(2))
                    {
                        string[] pair = word.Split(new[] { '=' }, 2);
                        args[pair[0]] = pair.Length == 2 ? pair[1].Trim('"') : string.Empty;
                    }
                    switch (words[0] + " " + words[1])
                    {
                        case "HELLO VERSION":
                            connection.Send(Hello(args));
                            break;
                        case "DEST GENERATE":
                            string priv = GeneratePrivate();
                            connection.Send("DEST REPLY PUB=" + priv.Substring(0, PublicLength) + " PRIV=" + priv);
                            break;
                        case "SESSION CREATE":
                            Session session = CreateSession(connection, args);
                            own = own ?? session;
                            break;
                        case "NAMING LOOKUP":
                            connection.Send(Lookup(own, Get(args, "NAME")));
                            break;
                        case "STREAM ACCEPT":
                            handedOn = Accept(connection, Get(args, "ID"));
                            break;
                        case "STREAM CONNECT":
                            handedOn = Connect(connection, Get(args, "ID"), Get(args, "DESTINATION"));
                            break;
                        default:
                            connection.Send(words[0] + " STATUS RESULT=I2P_ERROR MESSAGE=\"Unknown command\"");
                            break;
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
            finally
            {
                if (own != null)
                {
                    lock (sessions)
                    {
                        // Datagrams that reached the bridge before the close are delivered first.
                        while (udpClients.Any(u => u.Available > 0))
                            Monitor.Wait(sessions, 1);
                        sessions.Remove(own.Nickname);
                    }
                }
                if (!handedOn)
                    connection.Client.Close();
            }
        }

        private static string Get(Dictionary<string, string> args, string key)
        {
            string value;
            return args.TryGetValue(key, out value) ? value : null;
        }

        private static string Hello(Dictionary<string, string> args)
        {
            double min, max;
            bool ok = double.TryParse(Get(args, "MIN") ?? "3.0", NumberStyles.Float, CultureInfo.InvariantCulture, out min)
                & double.TryParse(Get(args, "MAX") ?? "3.0", NumberStyles.Float, CultureInfo.InvariantCulture, out max);
            if (ok && min <= 3.0 && max >= 3.0)
                return "HELLO REPLY RESULT=OK VERSION=3.0";
            return "HELLO REPLY RESULT=NOVERSION";
        }

        /// <summary>
        /// These keys are random characters of the alphabet with no key material behind them,
        /// whereas a router's bridge generates real key pairs.
        /// </summary>
        private string GeneratePrivate()
        {
            var s = new StringBuilder();
            lock (random)
            {
                // A private destination is its public one followed by the private keys.
                for (int i = 0; i < PublicLength + 368; i++)
                    s.Append(Alphabet[random.Next(Alphabet.Length)]);
            }
            return s.ToString();
        }

        private Session CreateSession(Connection connection, Dictionary<string, string> args)
        {
            string nickname = Get(args, "ID");
            string style = Get(args, "STYLE");
            string destination = Get(args, "DESTINATION");
            if (nickname == null || destination == null || !new[] { "STREAM", "DATAGRAM", "RAW" }.Contains(style))
                return Refuse(connection, "I2P_ERROR", "Missing or invalid ID, STYLE or DESTINATION");
            string priv = destination == "TRANSIENT" ? GeneratePrivate() : destination;
            // Any string of alphabet characters at least PublicLength long passes as a key here,
            // whereas a router's bridge parses the key and refuses one that is not valid.
            if (priv.Length < PublicLength || priv.Any(c => Alphabet.IndexOf(c) < 0))
                return Refuse(connection, "INVALID_KEY", "Invalid destination key");
            var session = new Session(nickname, style, priv, connection);
            lock (sessions)
            {
                if (sessions.ContainsKey(nickname))
                    return Refuse(connection, "DUPLICATED_ID", "Session ID already in use");
                if (sessions.Values.Any(s => s.Public == session.Public))
                    return Refuse(connection, "DUPLICATED_DEST", "Destination already in use");
                sessions.Add(nickname, session);
            }
            connection.Send("SESSION STATUS RESULT=OK DESTINATION=" + priv);
            return session;
        }

        private static Session Refuse(Connection connection, string result, string message)
        {
            connection.Send("SESSION STATUS RESULT=" + result + " MESSAGE=\"" + message + "\"");
            return null;
        }

        /// <summary>
        /// Only ME and the names in the address book file resolve here, whereas a router's bridge
        /// asks the router's naming service.
        /// </summary>
        private string Lookup(Session own, string name)
        {
            string value = null;
            if (name == "ME")
                value = own?.Public;
            else if (name != null)
                addressBook.TryGetValue(name, out value);
            if (value == null)
                return "NAMING REPLY RESULT=KEY_NOT_FOUND NAME=" + name;
            return "NAMING REPLY RESULT=OK NAME=" + name + " VALUE=" + value;
        }

        private Session Find(Func<Session, bool> predicate)
        {
            lock (sessions)
                return sessions.Values.FirstOrDefault(predicate);
        }

        private bool Accept(Connection connection, string nickname)
        {
            Session session = Find(s => s.Nickname == nickname && s.Style == "STREAM");
            if (session == null)
            {
                connection.Send("STREAM STATUS RESULT=INVALID_ID");
                return false;
            }
            connection.Send("STREAM STATUS RESULT=OK");
            lock (sessions)
                session.Acceptors.Enqueue(connection);
            return true;
        }

        private bool Connect(Connection connection, string nickname, string destination)
        {
            Session from = Find(s => s.Nickname == nickname && s.Style == "STREAM");
            if (from == null)
            {
                connection.Send("STREAM STATUS RESULT=INVALID_ID");
                return false;
            }
            Connection peer = null;
            lock (sessions)
            {
                // A connection that comes before the peer's STREAM ACCEPT waits for it a while, as
                // a router keeps it queued.
                DateTime end = DateTime.Now.AddSeconds(5);
                Session to;
                while ((to = sessions.Values.FirstOrDefault(s => s.Public == destination && s.Style == "STREAM")) != null
                    && to.Acceptors.Count == 0 && DateTime.Now < end)
                {
                    Monitor.Wait(sessions, 100);
                }
                if (to != null && to.Acceptors.Count > 0)
                    peer = to.Acceptors.Dequeue();
            }
            if (peer == null)
            {
                connection.Send("STREAM STATUS RESULT=CANT_REACH_PEER");
                return false;
            }
            connection.Send("STREAM STATUS RESULT=OK");
            peer.Send(from.Public);
            Pipe(connection, peer);
            Pipe(peer, connection);
            return true;
        }

        /// <summary>
        /// Copies one direction of a joined stream; its end ends the other side's sending.
        /// </summary>
        private static void Pipe(Connection source, Connection target)
        {
            Run(() =>
            {
                try
                {
                    source.Stream.CopyTo(target.Stream);
                    target.Client.Client.Shutdown(SocketShutdown.Send);
                }
                catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
                {
                    source.Client.Close();
                    target.Client.Close();
                }
            });
        }

        /// <summary>
        /// Reads "3.0 nickname destination\n" + payload and delivers the payload to the datagram
        /// or raw session of that destination; unknown senders and receivers are dropped.
        /// </summary>
        private void DatagramLoop(UdpClient udpClient)
        {
            while (true)
            {
                // A datagram is taken off the socket only under the lock that a closing session's
                // removal waits on, so every one that came before the close is delivered.
                udpClient.Client.Poll(-1, SelectMode.SelectRead);
                lock (sessions)
                {
                    IPEndPoint remote = null;
                    byte[] datagram = udpClient.Receive(ref remote);
                    int newline = Array.IndexOf(datagram, (byte)'\n');
                    if (newline < 0)
                        continue;
                    string[] header = Encoding.ASCII.GetString(datagram, 0, newline).Split(' ');
                    if (header.Length < 3 || header[0] != "3.0")
                        continue;
                    Session sender = Find(s => s.Nickname == header[1]);
                    Session receiver = Find(s => s.Public == header[2] && s.Style != "STREAM");
                    if (sender == null || receiver == null)
                        continue;
                    byte[] payload = new byte[datagram.Length - newline - 1];
                    Array.Copy(datagram, newline + 1, payload, 0, payload.Length);
                    string line = receiver.Style == "RAW"
                        ? "RAW RECEIVED SIZE=" + payload.Length
                        : "DATAGRAM RECEIVED DESTINATION=" + sender.Public + " SIZE=" + payload.Length;
                    try
                    {
                        receiver.Control.Send(line, payload);
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                    {
                    }
                }
            }
        }

        private class Session
        {
            public string Nickname;
            public string Style;
            public string Public;
            public Connection Control;
            public Queue<Connection> Acceptors = new Queue<Connection>();

            public Session(string nickname, string style, string priv, Connection control)
            {
                Nickname = nickname;
                Style = style;
                Public = priv.Substring(0, PublicLength);
                Control = control;
            }
        }

        private class Connection
        {
            public TcpClient Client;
            public NetworkStream Stream;

            public Connection(TcpClient client)
            {
                Client = client;
                Stream = client.GetStream();
            }

            /// <summary>
            /// Reads byte by byte, so that bytes after the line stay for a joined stream; null at the end.
            /// </summary>
            public string ReadLine()
            {
                var line = new StringBuilder();
                int b;
                while ((b = Stream.ReadByte()) != '\n')
                {
                    if (b < 0)
                        return line.Length > 0 ? line.ToString() : null;
                    if (b != '\r')
                        line.Append((char)b);
                }
                return line.ToString();
            }

            public void Send(string line, byte[] payload = null)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(line + "\n");
                lock (this)
                {
                    Stream.Write(bytes, 0, bytes.Length);
                    if (payload != null)
                        Stream.Write(payload, 0, payload.Length);
                }
            }
        }
    }
}
