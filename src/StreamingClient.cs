/*
 * Sends HTTP requests to one base address and reduces each reply to a bool or a string. Every
 * method builds a new RestClient and RestRequest, sends it through InstanceHolder272.Invoke and
 * then checks the reply in two stages. First, the numeric status read by InstanceHolder105 must
 * equal 200. Second, the response-code field of the JSON body must pass SingletonHolder096.Call
 * against resource 17195. The only shared state is the base address and the client key, both set
 * at construction, so the calls have no required order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Gaffeine.Data.Models.NcStreamer;
using LitJson;
using NCLog;
using Newtonsoft.Json;
using RestSharp;

namespace ApiClient
{
    public class StreamingClient
    {
        /// <summary>
        /// Set once by the constructor and passed through SingletonHolder110.Call on every request,
        /// so each method sees the same address.
        /// </summary>
        private string baseUrl;

        /// <summary>
        /// Read from resource 15301 when the instance is created and never changed afterwards.
        /// ExecuteRequestAsync sends it both as its own parameter and as the first piece of the
        /// signature value.
        /// </summary>
        private string clientKey = StringResources.Get(15301);

        public StreamingClient(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public async Task<bool> ExecuteRequestAsync(string firstValue, string secondValue, string thirdValue, string fourthValue)
        {
            bool result;
            // Only the first three arguments are checked here, so fourthValue is sent whatever it
            // holds. If any of the three checks returns true, the method returns false at the
            // final else without sending a request or logging.
            if (!InstanceHolder1162.Call(firstValue) && !InstanceHolder1162.Call(secondValue) && !InstanceHolder1162.Call(thirdValue))
            {
                RestClient restClient = InstanceHolder1082.Call();
                BaseUrlSetter.Invoke(restClient, SingletonHolder110.Call(this.baseUrl));
                RestClient restClient2 = restClient;
                RestRequest restRequest = RestRequestFactory.Call(StringResources.Get(16862));
                RequestMethodSetter.Invoke(restRequest, (Method)ConstantPool.GetInt32(7692));
                RestRequest restRequest2 = restRequest;
                // All three methods make this same call with resources 5698 and 399 before the
                // request is sent.
                DefaultHolder40.Invoke(restRequest2, StringResources.Get(5698), StringResources.Get(399));
                // Five named values are added in this order: firstValue, thirdValue, fourthValue,
                // secondValue, then the client key. restRequest2 and restRequest3 refer to the
                // same request object, so they all land on the request that is sent.
                InstanceHolder762.Invoke(restRequest2, StringResources.Get(15610), firstValue);
                InstanceHolder762.Invoke(restRequest2, StringResources.Get(16929), thirdValue);
                InstanceHolder762.Invoke(restRequest2, StringResources.Get(16958), fourthValue);
                InstanceHolder762.Invoke(restRequest2, StringResources.Get(16415), secondValue);
                InstanceHolder762.Invoke(restRequest2, StringResources.Get(16981), this.clientKey);
                RestRequest restRequest3 = restRequest2;
                string signatureName = StringResources.Get(17054);
                // Five pieces are combined by SingletonHolder041.Call: the client key, resource
                // 17115, thirdValue, resource 17115 again, and a new GUID. Because the GUID is
                // generated on every call, two calls with identical arguments still send different
                // values under the name from resource 17054.
                string[] parts = StringArrayFactory.Create(5);
                parts[0] = this.clientKey;
                parts[1] = StringResources.Get(17115);
                parts[2] = thirdValue;
                parts[3] = StringResources.Get(17115);
                parts[4] = Guid.NewGuid().ToString();
                InstanceHolder762.Invoke(restRequest3, signatureName, SingletonHolder041.Call(parts));
                IRestResponse restResponse = await InstanceHolder272.Invoke(restClient2, restRequest2);
                // A status other than 200 is logged together with the text from
                // ResponseDetailReader and gives false, and the body is never parsed.
                if ((int)InstanceHolder105.Invoke(restResponse) != 200)
                {
                    Logger2.Invoke(InstanceHolder78.Call(), InstanceHolder932.Call(new object[]
                    {
                        StringResources.Get(17118),
                        InstanceHolder105.Invoke(restResponse),
                        StringResources.Get(17175),
                        ResponseDetailReader.Invoke(restResponse)
                    }));
                    result = false;
                }
                else
                {
                    // Unlike the two methods below, this method catches any exception raised while
                    // reading or parsing the body. The exception goes to InstanceHolder1213 and
                    // the method returns false instead of faulting the task.
                    try
                    {
                        JsonObject jsonObject = JsonConvert.DeserializeObject<JsonObject>(ResponseContentReader.Invoke(restResponse));
                        // A body that deserializes to null skips the field lookup, so null reaches
                        // StringSafeCaster.AsString and then the comparison below.
                        string responseCode = StringSafeCaster.AsString(jsonObject != null ? InstanceHolder352.Call(jsonObject, StringResources.Get(17182)) : null);
                        if (!SingletonHolder096.Call(responseCode, StringResources.Get(17195)))
                        {
                            // The log line holds the field named by resource 17182 and the field
                            // named by resource 17272, with null for each when the body was null.
                            Logger2.Invoke(InstanceHolder78.Call(), InstanceHolder932.Call(new object[]
                            {
                                StringResources.Get(17210),
                                jsonObject != null ? InstanceHolder352.Call(jsonObject, StringResources.Get(17182)) : null,
                                StringResources.Get(17243),
                                jsonObject != null ? InstanceHolder352.Call(jsonObject, StringResources.Get(17272)) : null
                            }));
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    catch (Exception e)
                    {
                        InstanceHolder1213.Invoke(InstanceHolder78.Call(), e);
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        [Obsolete("This method has been deprecated.")]
        public async Task<string> GetStreamUrlAsync(string appKey, string providerName, string userId, string privacyName, string sessionId, string deviceId, string channel, string sourceName, NCStreamerSettings settings)
        {
            string result;
            // FirstOrDefault keeps the first provider whose name matches, so later duplicates are
            // ignored. If none matches, providerCode and privacyCode both stay string.Empty.
            NCStreamerProvider ncstreamerProvider = DefaultHolder08.Invoke(settings).FirstOrDefault((NCStreamerProvider d) => ProviderNameReader.Invoke(d) == providerName);
            string providerCode = string.Empty;
            string privacyCode = string.Empty;
            if (ncstreamerProvider != null)
            {
                providerCode = DefaultHolder12.Invoke(ncstreamerProvider);
                List<NCStreamerPrivacy> list = InstanceHolder412.Invoke(ncstreamerProvider);
                string privacyValue;
                if (list == null)
                {
                    privacyValue = null;
                }
                else
                {
                    // The privacy entry is chosen by comparing SingletonHolder007.Invoke with
                    // privacyName, and the first match wins.
                    NCStreamerPrivacy ncstreamerPrivacy = list.FirstOrDefault((NCStreamerPrivacy d) => SingletonHolder007.Invoke(d) == privacyName);
                    privacyValue = ((ncstreamerPrivacy != null) ? PrivacyValueReader.Call(ncstreamerPrivacy) : null);
                }

                // Three cases fall back to resource 17293: a null privacy list, no matching entry,
                // or a matching entry whose value is null. So privacyCode is never null once a
                // provider has matched.
                if (privacyValue == null)
                {
                    privacyValue = StringResources.Get(17293);
                }

                privacyCode = privacyValue;
            }

            string sourceCode = SettingsSourceReader.Invoke(settings);
            NCStreamerSource ncstreamerSource =
                SourceListReader.Invoke(settings).FirstOrDefault((NCStreamerSource d) => SourceNameReader.Invoke(d) == sourceName);
            // When no source name matches, StringHolder.Text is used in place of the source's own
            // value.
            string stpCode = (ncstreamerSource == null) ? StringHolder.Text : InstanceHolder83.Call(ncstreamerSource);
            // This check covers nine values, including the codes looked up above. A failing check
            // logs resource 17300 and returns string.Empty without sending a request.
            if (InstanceHolder1162.Call(appKey) || InstanceHolder1162.Call(providerCode) || InstanceHolder1162.Call(userId) ||
                InstanceHolder1162.Call(privacyCode) || InstanceHolder1162.Call(sessionId) || InstanceHolder1162.Call(deviceId) || InstanceHolder1162.Call(sourceCode) ||
                InstanceHolder1162.Call(channel) || InstanceHolder1162.Call(stpCode))
            {
                Logger2.Invoke(InstanceHolder78.Call(), StringResources.Get(17300));
                result = string.Empty;
            }
            else
            {
                // The address is built from eighteen pieces that alternate between a resource
                // string and a value. For example, appKey follows resource 17434 and stpCode
                // follows resource 17520.
                string url = SingletonHolder041.Call(new string[]
                {
                    StringResources.Get(17434),
                    appKey,
                    StringResources.Get(17469),
                    providerCode,
                    StringResources.Get(17476),
                    userId,
                    StringResources.Get(17483),
                    privacyCode,
                    StringResources.Get(17490),
                    sessionId,
                    StringResources.Get(17497),
                    deviceId,
                    StringResources.Get(17504),
                    sourceCode,
                    StringResources.Get(17511),
                    channel,
                    StringResources.Get(17520),
                    stpCode
                });
                RestClient restClient = InstanceHolder1082.Call();
                BaseUrlSetter.Invoke(restClient, SingletonHolder110.Call(this.baseUrl));
                RestClient restClient2 = restClient;
                RestRequest restRequest = RestRequestFactory.Call(url);
                RequestMethodSetter.Invoke(restRequest, (Method)ConstantPool.GetInt32(7872));
                RestRequest restRequest2 = restRequest;
                DefaultHolder40.Invoke(restRequest2, StringResources.Get(5698), StringResources.Get(399));
                IRestResponse restResponse = await InstanceHolder272.Invoke(restClient2, restRequest2);
                // A status other than 200 is logged with the status value and gives string.Empty.
                if ((int)InstanceHolder105.Invoke(restResponse) != 200)
                {
                    Logger2.Invoke(InstanceHolder78.Call(), MessageConcatenator.Call(StringResources.Get(17529), InstanceHolder105.Invoke(restResponse)));
                    result = string.Empty;
                }
                else
                {
                    // Nothing in this method catches a failure from DeserializeObject, so such an
                    // error reaches the caller through the returned task.
                    JsonObject json = JsonConvert.DeserializeObject<JsonObject>(ResponseContentReader.Invoke(restResponse));
                    string responseCode = StringSafeCaster.AsString((json != null) ? InstanceHolder352.Call(json, StringResources.Get(17182)) : null);
                    if (!SingletonHolder096.Call(responseCode, StringResources.Get(17195)))
                    {
                        // When the body deserialized to null, ValueHolder52.Value is logged in
                        // place of the missing code.
                        Logger2.Invoke(InstanceHolder78.Call(), MessageConcatenator.Call(StringResources.Get(17598), (json != null) ? InstanceHolder352.Call(json, StringResources.Get(17182)) : ValueHolder52.Value));
                        result = string.Empty;
                    }
                    else
                    {
                        // On success, the result is the field named by resource 17681, passed
                        // through StringSafeCaster.AsString.
                        result = StringSafeCaster.AsString((json != null) ? InstanceHolder352.Call(json, StringResources.Get(17681)) : null);
                    }
                }
            }
            return result;
        }

        [Obsolete("This method has been deprecated.")]
        public async Task<bool> SubmitAsync(string appKey, string secret)
        {
            bool result;
            // Either value failing the check logs resource 17686 and returns false before any
            // request is built.
            if (InstanceHolder1162.Call(appKey) || InstanceHolder1162.Call(secret))
            {
                Logger2.Invoke(InstanceHolder78.Call(), StringResources.Get(17686));
                result = false;
            }
            else
            {
                // The address wraps secret and appKey between three resource strings. secret comes
                // first, appKey second, and resource 17856 ends the address.
                string url = SingletonHolder041.Call(new string[]
                {
                    StringResources.Get(17818),
                    secret,
                    StringResources.Get(17849),
                    appKey,
                    StringResources.Get(17856)
                });
                RestClient restClient = InstanceHolder1082.Call();
                BaseUrlSetter.Invoke(restClient, SingletonHolder110.Call(this.baseUrl));
                RestClient restClient2 = restClient;
                RestRequest restRequest = RestRequestFactory.Call(url);
                RequestMethodSetter.Invoke(restRequest, (Method)ConstantPool.GetInt32(7924));
                RestRequest restRequest2 = restRequest;
                DefaultHolder40.Invoke(restRequest2, StringResources.Get(5698), StringResources.Get(399));
                IRestResponse restResponse = await InstanceHolder272.Invoke(restClient2, restRequest2);
                if ((int)InstanceHolder105.Invoke(restResponse) != 200)
                {
                    Logger2.Invoke(InstanceHolder78.Call(), MessageConcatenator.Call(StringResources.Get(17875), InstanceHolder105.Invoke(restResponse)));
                    result = false;
                }
                else
                {
                    // As in GetStreamUrlAsync, a deserialization failure here is not caught and
                    // faults the returned task.
                    JsonObject json = JsonConvert.DeserializeObject<JsonObject>(ResponseContentReader.Invoke(restResponse));
                    string responseCode = StringSafeCaster.AsString((json != null) ? InstanceHolder352.Call(json, StringResources.Get(17182)) : null);
                    if (!SingletonHolder096.Call(responseCode, StringResources.Get(17195)))
                    {
                        Logger2.Invoke(InstanceHolder78.Call(), MessageConcatenator.Call(StringResources.Get(17942), (json != null) ? InstanceHolder352.Call(json, StringResources.Get(17182)) : ValueHolder52.Value));
                        result = false;
                    }
                    else
                    {
                        // Success needs both a status of 200 and an accepted response code. The
                        // body is not read any further.
                        result = true;
                    }
                }
            }
            return result;
        }
    }
}
