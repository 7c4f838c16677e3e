/*
 * Loads a byte blob from an embedded manifest resource once, in the static constructor, and
 * returns typed values read from it by byte offset. The int, long, float and double readers decode
 * fixed-width values with BitConverter in the machine's byte order. GetString and CopyBytes first
 * decode a variable-length size prefix. GetInt, GetInt32, Get and the long-named member all
 * forward to ReadInt32, so callers elsewhere read their constants from fixed offsets in this one
 * blob.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace ApiClient
{
    internal class ConstantPool
    {
        #region Fields

        internal static readonly byte[] data;
        internal readonly int instanceValue = 0;
        #endregion
        #region Constructors

        static ConstantPool()
        {
            if (data == null)
            {
                // The resource name is stored as base64 and is turned back into UTF-8 text before
                // the manifest lookup. If no resource has that name, ReadStreamSafe receives a
                // null stream.
                string resourceName = "TlAuU2RrJQ==";
                byte[] bytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(bytes, 0, bytes.Length - 0);
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = AssemblyStreamReader.ReadStreamSafe(97L, manifestResourceStream);
            }
        }

        public ConstantPool()
        {
        }
        #endregion
        #region Methods

        internal static int ReadInt32(int offset)
        {
            return BitConverter.ToInt32(data, offset);
        }

        internal static int GetInt(int offset) => ReadInt32(offset);

        internal static int GetInt32(int offset) => ReadInt32(offset);

        internal static int c0f2394f5fd696e503830a39a02b2894f(int offset) => ReadInt32(offset);

        internal static int Get(int offset) => ReadInt32(offset);

        internal static double GetDouble(int offset) => ReadDouble(offset);

        /// <summary>
        /// Reads UTF-16 text behind the same 1, 2 or 4 byte length prefix as CopyBytes.
        /// </summary>
        internal static string GetString(int offset)
        {
            // The top bits of the first byte set the prefix width. A clear high bit means a
            // one-byte, 7-bit length, bits 10 mean two bytes, and bits 11 mean four bytes, with
            // the marker bits masked off. For example, 0x81 0x04 gives (1 << 8) | 4 = 260 bytes.
            int prefix = (data[offset] & 128) == 0 ? 1 : (data[offset] & 64) == 0 ? 2 : 4;
            int length = data[offset] & (prefix == 1 ? 127 : 63);
            for (int n = 1; n < prefix; n++)
            {
                length = (length << 8) | data[offset + n];
            }
            // The length counts bytes, not characters, so 260 bytes decode to 130 UTF-16
            // characters.
            return Encoding.Unicode.GetString(data, offset + prefix, length);
        }

        internal static long ReadInt64(int offset)
        {
            return BitConverter.ToInt64(data, offset);
        }

        internal static float ReadSingle(int offset)
        {
            return BitConverter.ToSingle(data, offset);
        }

        internal static double ReadDouble(int offset)
        {
            return BitConverter.ToDouble(data, offset);
        }

        internal static void CopyBytes(Array target, int offset)
        {
            int num = 0;
            if ((data[offset] & 128) == 0)
            {
                num = data[offset];
                offset++;
            }
            else if ((data[offset] & 64) == 0)
            {
                // The mask -129 clears only the high marker bit. In the four-byte case, -193
                // clears both marker bits, and the remaining bytes are joined big-endian.
                num = (data[offset] & -129) << 8;
                num |= data[offset + 1];
                offset += 2;
            }
            else
            {
                num = (data[offset] & -193) << 24;
                num |= data[offset + 1] << 16;
                num |= data[offset + 2] << 8;
                num |= data[offset + 3];
                offset += 4;
            }
            // A zero length leaves target untouched. Otherwise target must be a primitive array
            // with room for num bytes, or Buffer.BlockCopy throws.
            if (num < 1)
            {
                return;
            }
            Buffer.BlockCopy(data, offset, target, 0, num);
        }
        #endregion
    }
}
