/*
 * Holds six public static string fields that are null until assigned and writable by any code.
 */
namespace ApiClient
{
	public static class SettingsKeys
	{
		public static string Key01;

		public static string Key02;

		public static string Key03;

		public static string Key04;

		public static string Key05;

		public static string Key06;
	}
}
