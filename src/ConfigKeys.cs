/*
 * Holds ten public static string fields that are null until assigned and that any code can read or
 * overwrite.
 */
namespace ApiClient
{
	public static class ConfigKeys
	{
		public static string Key01;

		public static string Key02;

		public static string Key03;

		public static string Key04;

		public static string Key05;

		public static string Key06;

		public static string Key07;

		public static string Key08;

		public static string Key09;

		public static string Key10;
	}
}
