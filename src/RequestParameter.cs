/*
 * Subclasses RestSharp's Parameter only to default the parameter type to GetOrPost.
 */
using RestSharp;

namespace ApiClient
{
    public class RequestParameter : RestSharp.Parameter
    {
        public RequestParameter(string name, object value, ParameterType type = ParameterType.GetOrPost) : base(name, value, type)
        {
        }
    }
}
