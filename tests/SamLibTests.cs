using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using SamLib;
using Xunit;

namespace I2PTalk.Tests
{
    public class SamLibTests
    {
        private const string Host = TestBridge.Host;
        /// <summary>
        /// Reading Port runs TestBridge's static initializer, so the bridge is started before any
        /// session opens.
        /// </summary>
        private static readonly int Port = TestBridge.Port;

        private static async Task<DatagramSession> OpenDatagramSession(bool raw, string destination = null)
        {
            // The "N" format gives 32 hex digits with no dashes, so each call makes a nickname no
            // other session uses.
            var session = new DatagramSession("test" + Guid.NewGuid().ToString("N"), raw, destination);
            // Port - 1 is the UDP port that TestBridge made sure was free along with the TCP port.
            await session.Open(Host, Port, Port - 1);
            return session;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task DatagramReachesTheReceiverWithTheSenderOnlyWhenSigned(bool raw)
        {
            DatagramSession sender = await OpenDatagramSession(raw);
            DatagramSession receiver = await OpenDatagramSession(raw);
            // Receive is started before Send so the receiver is already waiting when the datagram
            // arrives.
            Task<ReceivedDatagram> receiving = receiver.Receive();

            await sender.Send(receiver.Destination.Substring(0, 516), new byte[] { 1, 2, 3 });

            ReceivedDatagram datagram = await receiving;
            Assert.Equal(new byte[] { 1, 2, 3 }, datagram.Data);
            // Signed datagrams (raw false) carry the sender's public destination; raw ones carry
            // none, so Destination is null.
            Assert.Equal(raw ? null : sender.Destination.Substring(0, 516), datagram.Destination);
            sender.Close();
            receiver.Close();
        }

        [Fact]
        public async Task StreamCarriesBytesBothWays()
        {
            var server = new StreamSession("test" + Guid.NewGuid().ToString("N"));
            var client = new StreamSession("test" + Guid.NewGuid().ToString("N"));
            await server.Open(Host, Port);
            await client.Open(Host, Port);
            // Accept is started before the client connects so the server is already waiting for
            // the incoming stream.
            Task<AcceptedStream> accepting = server.Accept();

            Stream clientStream = (await client.Connect(server.Destination.Substring(0, 516))).GetStream();
            AcceptedStream accepted = await accepting;
            Stream serverStream = accepted.TcpClient.GetStream();
            clientStream.Write(new byte[] { 7 }, 0, 1);
            serverStream.Write(new byte[] { 8 }, 0, 1);

            // The server learns the caller's public destination, which is the first 516 characters
            // of the client's full destination.
            Assert.Equal(client.Destination.Substring(0, 516), accepted.ClientDestination);
            Assert.Equal(7, serverStream.ReadByte());
            Assert.Equal(8, clientStream.ReadByte());
            server.Close();
            client.Close();
        }

        [Fact]
        public async Task NamingLookupOfMeGivesTheSessionsDestination()
        {
            var samClient = new SamClient();
            await samClient.ConnectAsync(Host, Port);
            string destination = await samClient.CreateSession(SessionStyle.Stream, "test" + Guid.NewGuid().ToString("N"));

            // "ME" resolves to the session's own destination, given back only in its 516-character
            // public form.
            Assert.Equal(destination.Substring(0, 516), await samClient.NamingLookup("ME"));
            samClient.Disconnect();
        }

        [Fact]
        public async Task GeneratedKeyPairOpensASessionOfThatDestination()
        {
            var samClient = new SamClient();
            await samClient.ConnectAsync(Host, Port);
            KeyPair keyPair = await samClient.GenerateKeyPair();

            // The generated private key is passed as the destination, so the session takes that
            // identity instead of a new one.
            DatagramSession session = await OpenDatagramSession(false, keyPair.PrivateKey);

            Assert.Equal(516, keyPair.PublicKey.Length);
            // The session reports the full private destination, and its first 516 characters are
            // the public key.
            Assert.Equal(keyPair.PrivateKey, session.Destination);
            Assert.StartsWith(keyPair.PublicKey, session.Destination);
            session.Close();
            samClient.Disconnect();
        }

        [Fact]
        public async Task BridgeRefusalSurfacesAsSamException()
        {
            DatagramSession first = await OpenDatagramSession(false);
            // Reusing the nickname of a session that is still open makes the bridge refuse the
            // second one.
            var second = new DatagramSession(first.Nickname, false);

            SamException e = await Assert.ThrowsAsync<SamException>(() => second.Open(Host, Port, Port - 1));

            // The reply's RESULT value becomes SamError, and its MESSAGE value becomes SamMessage.
            Assert.Equal("DUPLICATED_ID", e.SamError);
            Assert.NotNull(e.SamMessage);
            first.Close();
        }

        [Fact]
        public void ReplyParseSplitsDescriptionAndProperties()
        {
            // The description is the two words before the first property; a quoted value keeps its
            // space and '=', and an unquoted value keeps its trailing '='.
            Reply reply = Reply.Parse("SESSION STATUS RESULT=I2P_ERROR MESSAGE=\"a b=c\" DESTINATION=ab==");

            Assert.Equal("SESSION STATUS", reply.Description);
            Assert.Equal("a b=c", reply.Properties["MESSAGE"]);
            Assert.Equal("ab==", reply.Properties["DESTINATION"]);
            Assert.False(reply.Success);
            // Success follows RESULT=OK; the I2P_ERROR reply above gives false.
            Assert.True(Reply.Parse("HELLO REPLY RESULT=OK").Success);
        }

        /// <summary>
        /// Parse gives null in three cases: when the two-word description is missing, when a quote
        /// is left unclosed, and when a bare word has no '='.
        /// </summary>
        [Theory]
        [InlineData("RESULT=OK")]
        [InlineData("HELLO REPLY MESSAGE=\"unclosed")]
        [InlineData("HELLO REPLY RESULT=OK word")]
        public void ReplyParseRefusesMalformedReplies(string line)
        {
            Assert.Null(Reply.Parse(line));
        }

        [Fact]
        public void SamExceptionTextNamesErrorAndMessage()
        {
            SamException e = SamException.FromReply(Reply.Parse("SESSION STATUS RESULT=INVALID_KEY MESSAGE=\"bad key\""));
            // With no MESSAGE, the exception text stops after the error and SamMessage stays null.
            SamException errorOnly = SamException.FromReply(Reply.Parse("SESSION STATUS RESULT=I2P_ERROR"));

            Assert.Equal("The SAM bridge returned an error. Error: INVALID_KEY Message: bad key", e.Message);
            Assert.Equal("bad key", e.SamMessage);
            Assert.Equal("The SAM bridge returned an error. Error: I2P_ERROR", errorOnly.Message);
            Assert.Null(errorOnly.SamMessage);
        }
    }
}
