using LitJson;

namespace ApiClient
{
}
