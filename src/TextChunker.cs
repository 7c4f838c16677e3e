using System;
using System.Collections.Generic;
using System.Text;

namespace ApiClient
{
    /// <summary>
    /// The text collector of a connection's receive side; Connection creates one per instance. It
    /// decodes the received bytes as UTF-8 and hands back each frame (FD header FD body FD) once it
    /// is whole; a partial frame waits for the next bytes.
    /// </summary>
    public class TextChunker
    {
        private readonly Decoder decoder = Encoding.UTF8.GetDecoder();
        private readonly StringBuilder pending = new StringBuilder();

        public List<string> Append(byte[] data)
        {
            char[] chars = new char[decoder.GetCharCount(data, 0, data.Length)];
            decoder.GetChars(data, 0, data.Length, chars, 0);
            pending.Append(chars);
            string text = pending.ToString();
            List<string> frames = new List<string>();
            int start = 0;
            int end;
            while ((end = FrameEnd(text, start)) >= 0)
            {
                frames.Add(text.Substring(start, end - start));
                start = end;
            }
            pending.Remove(0, start);
            return frames;
        }

        private static int FrameEnd(string text, int start)
        {
            int at = start - 1;
            for (int n = 0; n < 3; n++)
            {
                at = text.IndexOf(Constants.FD, at + 1, StringComparison.Ordinal);
                if (at < 0) return -1;
            }
            return at + 1;
        }
    }
}
