namespace ApiClient
{
	/// <summary>
	/// Static slots shared process-wide; null until assigned, with no locking here.
	/// </summary>
	internal sealed class CurrentHolder { internal static ItemCollector Current; }

	internal sealed class SecondaryHolder { internal static PrimaryReplyResponse Current; }

	internal sealed class SingletonHolder072 { internal static SecondaryReplyResponse Cache; }

	internal sealed class SingletonHolder005 { internal static System.Security.Cryptography.RSACryptoServiceProvider CryptoProvider; }

	internal sealed class EventArgsHolder { internal static readonly System.EventArgs EmptyEventArgs = System.EventArgs.Empty; }
}
