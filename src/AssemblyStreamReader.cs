using System.IO;

namespace ApiClient
{
	/// <summary>
	/// Reads an embedded resource stream to its end.
	/// </summary>
	internal sealed class AssemblyStreamReader
	{
		/// <summary>
		/// Returns the stream's bytes as they are, or null when there is no stream (the resource is
		/// absent). The key is not used: this reader decodes nothing.
		/// </summary>
		internal static byte[] ReadStreamSafe(long key, Stream stream)
		{
			if (stream == null)
			{
				return null;
			}
			using (MemoryStream memory = new MemoryStream())
			{
				stream.CopyTo(memory);
				return memory.ToArray();
			}
		}
	}
}
