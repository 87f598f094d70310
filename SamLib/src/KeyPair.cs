/*
 * Holds a public and private key string pair, set only through the internal constructor.
 */
namespace SamLib
{
    public class KeyPair
    {
        public string PublicKey { get; private set; }
        public string PrivateKey { get; private set; }

        internal KeyPair(string publicKey, string privateKey)
        {
            PublicKey = publicKey;
            PrivateKey = privateKey;
        }
    }
}
