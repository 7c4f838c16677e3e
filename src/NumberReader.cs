/*
 * Returns the integer parsed from text, or defaultValue when EnumTryParser rejects it.
 */
namespace ApiClient
{
	public class NumberReader
	{
		public static int ParseIntOrDefault(string text, int defaultValue = 0)
		{
			int result = ConstantPool.GetInt(6232);
			if (EnumTryParser.InvokeStatic(text, out result))
			{
				return result;
			}
			return defaultValue;
		}
	}
}
