/*
 * Classifies a key string with checks run in order, returning the StateKind of the first check
 * that fails.
 */
namespace ApiClient
{
	public static class KeyValidator
	{
		public static StateKind Validate(string key)
		{
			if (InstanceHolder1162.InvokeStatic(key))
			{
				return (StateKind)ConstantPool.GetInt(6212);
			}
			if (InstanceHolder82.Invoke(key) != KeyValidator.ExpectedLength)
			{
				return (StateKind)ConstantPool.GetInt(6216);
			}
			if (!SingletonHolder044.InvokeStatic(key, StringResources.GetString(9423)))
			{
				return (StateKind)ConstantPool.GetInt(6220);
			}
			return (StateKind)ConstantPool.GetInt(6224);
		}

		/// <summary>
		/// Public and writable, so changing it at runtime changes what Validate accepts.
		/// </summary>
		public static int ExpectedLength = ConstantPool.GetInt(6228);
	}
}
