namespace ApiClient
{
    /// <summary>
    /// The cipher of one direction of a connection, keyed with that direction's session key. It is
    /// a stream cipher (RC4): its state runs on from one message to the next, so each side must
    /// pass every byte through it in the order sent.
    /// </summary>
    public class ConnectionInfo
    {
        private readonly byte[] state = new byte[256];
        private int i;
        private int j;

        public ConnectionInfo(byte[] key)
        {
            for (int n = 0; n < 256; n++)
            {
                state[n] = (byte)n;
            }
            for (int n = 0, k = 0; n < 256; n++)
            {
                k = (k + state[n] + key[n % key.Length]) & 255;
                Swap(n, k);
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            byte[] result = new byte[data.Length];
            for (int n = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + state[i]) & 255;
                Swap(i, j);
                result[n] = (byte)(data[n] ^ state[(state[i] + state[j]) & 255]);
            }
            return result;
        }

        private void Swap(int a, int b)
        {
            byte t = state[a];
            state[a] = state[b];
            state[b] = t;
        }
    }
}
