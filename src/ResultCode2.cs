/*
 * Seven result codes whose implicit values run from zero to six in declaration order.
 */
namespace ApiClient
{
	public enum ResultCode2
	{
		Code0,
		Code1,
		Code2,
		Code3,
		Code4,
		Code5,
		Code6
	}
}
