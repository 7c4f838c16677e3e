/*
 * Loads a second embedded resource blob once in the static constructor and decodes UTF-16 strings
 * from it at given byte offsets. It uses the same 1, 2 or 4 byte length prefix as ConstantPool.
 * Get and the long-named alias forward to GetString. Results are interned, so equal strings read
 * from any offset share one instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace ApiClient
{
    internal class StringResources
    {
        #region Fields
        
        internal static readonly byte[] data;
         
        #endregion
        #region Constructors
        
        static StringResources()
        {
            if (data == null)
            {
                string resourceName = "TlAuU2RrJA==";
                byte[] bytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(bytes, 0, bytes.Length - 0);
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = AssemblyStreamReader.ReadStreamSafe(97L, manifestResourceStream);
            }
        }

        public StringResources()
        {
        }
        #endregion
        #region Methods
        
        internal static String Get(int offset) => GetString(offset);

        internal static String cebdcd28f67bc68e8e7c03483cbdea75f(int offset) => GetString(offset);

        internal static String GetString(int offset)
        {
            int length = 0;
            // The length is in bytes. A clear high bit gives a single-byte length from 0 to 127.
            // Otherwise the marker bits are masked off and one or three more bytes follow,
            // big-endian.
            if ((data[offset] & 128) == 0)
            {
                length = data[offset];
                offset++;
            }
            else if ((data[offset] & 64) == 0)
            {
                length = (data[offset] & -129) << 8;
                length |= data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (data[offset] & -193) << 24;
                length |= (data[offset + 1] << 16);
                length |= (data[offset + 2] << 8);
                length |= data[offset + 3];
                offset += 4;
            }
            // A zero length returns String.Empty without reading past the prefix. An offset beyond
            // the blob throws IndexOutOfRangeException.
            if (length < 1)
            {
                return String.Empty;
            }
            String @string = Encoding.Unicode.GetString(data, offset, length);
            return String.Intern(@string);
        }
        #endregion
    }
}
