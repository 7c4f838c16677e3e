/*
 * Wraps device and platform error codes into status results, where success means both codes are
 * zero. Each DeviceError constructor fills one code and leaves the other at its zero default.
 * DeviceStatus hands the resulting DeviceError to its base wrapper, and TokenDeviceStatus adds a
 * token string on top of a status built with DAE_SUCCESS.
 */
namespace ApiClient
{
	public class DeviceError
	{
		private NcDeviceNet.DeviceAuthErrorCode ModuleErrCode;
		private GARVEDOR.Sdk.Core.NCPlatformErrorCodes NPErrCode;

		/// <summary>
		/// Leaves the platform code at zero, so hasPlatformError starts false and success rests on
		/// the device code alone.
		/// </summary>
		public DeviceError(NcDeviceNet.DeviceAuthErrorCode errCode)
		{
			this.ModuleErrorCode = errCode;
		}

		public DeviceError(GARVEDOR.Sdk.Core.NCPlatformErrorCodes errCode)
		{
			this.NPErrorCode = errCode;
		}

		public NcDeviceNet.DeviceAuthErrorCode ModuleErrorCode
		{
			get { return this.ModuleErrCode; }
			internal set { this.ModuleErrCode = value; }
		}

		public GARVEDOR.Sdk.Core.NCPlatformErrorCodes NPErrorCode
		{
			get { return this.NPErrCode; }
			internal set { this.NPErrCode = value; }
		}

		public bool hasPlatformError
		{
			get { return (int)(this.NPErrorCode) != 0; }
		}

		public bool hasDeviceError
		{
			get { return (int)(this.ModuleErrorCode) != 0; }
		}

		public bool isSuccessfull
		{
			get
			{
				return ((int)(this.NPErrorCode) == 0) &&
					   ((int)(this.ModuleErrorCode) == 0);
			}
		}

		/// <summary>
		/// Prefers the platform code's name when it is nonzero; otherwise names the device code,
		/// even when that is the zero value.
		/// </summary>
		public override string ToString()
		{
			if (this.hasPlatformError)
				return this.NPErrorCode.ToString();
			return this.ModuleErrorCode.ToString();
		}
	}

	public class DeviceStatus : ResultWrapper<DeviceError>
	{
		public static readonly DeviceStatus Unknown = new DeviceStatus(NcDeviceNet.DeviceAuthErrorCode.DAE_SUCCESS);

		public DeviceStatus() : this(NcDeviceNet.DeviceAuthErrorCode.DAE_SUCCESS)
		{ }

		/// <summary>
		/// A call with no arguments binds to the parameterless constructor above, not to this one
		/// or to the platform-code one.
		/// </summary>
		public DeviceStatus(NcDeviceNet.DeviceAuthErrorCode errCode = (NcDeviceNet.DeviceAuthErrorCode)100) : base(new DeviceError(errCode)) 
		{ }

		public DeviceStatus(GARVEDOR.Sdk.Core.NCPlatformErrorCodes errCode = GARVEDOR.Sdk.Core.NCPlatformErrorCodes.STS_CONN_SUCCESS) : base(new DeviceError(errCode)) 
		{ }

		public bool IsSuccess
		{
			get { return this.Content.isSuccessfull; }
		}
	}

	public class TokenDeviceStatus : DeviceStatus
	{
		private readonly string _Token;
		public TokenDeviceStatus() : base()
		{ }
		/// <summary>
		/// Both constructors go through the parameterless base constructor, so the wrapped codes
		/// start from DAE_SUCCESS whatever the token.
		/// </summary>
		public TokenDeviceStatus(string token) : base()
		{
			this._Token = token;
		}

		public string Token
		{ get { return this._Token; } }

		/// <summary>
		/// Hides the base property without overriding it, but both read the same Content, so they
		/// always agree.
		/// </summary>
		public new bool IsSuccess
		{
			get { return this.Error.isSuccessfull; }
		}

		public DeviceError Error
		{
			get { return this.Content; }
		}
	}
}
