/*
 * Carries the Base64 signature of a hash together with the Base64 hash it was made from.
 */
namespace SELBEVO.Crypto
{
    public class Signature
    {
        public string SignatureOfHash { get; set; }
        public string Hash { get; set; }

        public Signature(string hashSig, string hash)
        {
            SignatureOfHash = hashSig;
            Hash = hash;
        }
    }
}
