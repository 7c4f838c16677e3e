/*
 * A parameterless factory delegate whose call returns a new or existing IApiClient.
 */
namespace ApiClient
{
	public delegate IApiClient ResultFactory();
}
