/*
 * Builds HTTP requests against the server URL stored in UserSettings under "server" and turns the
 * JSON replies into typed objects. A new instance is created per endpoint path. CreateRequest sets
 * the shared headers and GetResponse reads the body as a string, and Get, KkGet, RawGet and Post
 * differ in how that string is sent or deserialized. UserSettings must already be loaded and hold
 * both "server" and "apikey", since each request reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using GalreRa.Local;
using GalreRa.Model;
using Newtonsoft.Json;
using GalreRa.Model.KkApi;

namespace GalreRa.Service
{
    public class Json
    {
        private readonly string server;
        private readonly string service;

        /// <summary>
        /// Session key set by JaldaRaApi.Login and read into query strings by its calls; it is
        /// shared by all instances.
        /// </summary>
        public static string ApiKey;

        public Json(string service)
        {
            server = UserSettings.GetString("server");
            this.service = service;
        }

        public static string UserAgentString { get; set; }

        private string GetRequestString()
        {
            return string.Format("{0}/{1}", server, service);
        }

        // should return a RxListReponse object
        public static RxListResponse<T> GetObject<T>(string jsonString)
        {
            // Any deserialization failure is turned into an envelope with ErrorCode 912, the
            // exception message and an empty Data list, so callers check ErrorCode instead of
            // catching.
            try
            {
                return JsonConvert.DeserializeObject<RxListResponse<T>>(jsonString);
            }
            catch (Exception e)
            {
                return new RxListResponse<T>()
                {
                    ErrorCode = 912,
                    ErrorDescription = "JSON Error",
                    ErrorMessage = e.Message,
                    Data = new List<T>()
                };
            }
        }

        public static T GetOneObject<T>(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }

        public RxListResponse<TResponse> Get<TResponse>()
        {
            var request = CreateRequest("GET");
            var responseString = GetResponse(request);
            return GetObject<TResponse>(responseString);
        }

        /// <summary>
        /// Unlike Get, KkGet and RawGet do not catch parse failures, so these reach the caller.
        /// </summary>
        public KkListResponse<TResponse> KkGet<TResponse>()
        {
            var request = CreateRequest("GET");
            var responseString = GetResponse(request);
            return JsonConvert.DeserializeObject<KkListResponse<TResponse>>(responseString);
        }

        public TResponse RawGet<TResponse>()
        {
            var request = CreateRequest("GET");
            var responseString = GetResponse(request);
            return JsonConvert.DeserializeObject<TResponse>(responseString);
        }

        /// <summary>
        /// The list is sent wrapped as the data field of an RxListResponse, with the other envelope
        /// fields at their defaults.
        /// </summary>
        public RxListResponse<TResponse> Post<TRequest, TResponse>(List<TRequest> postData)
        {
            var request = AddListedDataToRequest(CreateRequest("POST"), postData);
            var responseString = GetResponse(request);
            return GetObject<TResponse>(responseString);
        }

        /// <summary>
        /// Posts the bytes as image/jpeg with the apikey setting as a header and blocks on the
        /// result. Only HTTP 200 gives true; any other status or any exception gives false.
        /// </summary>
        public bool SendImageAsByteArray(byte[] postData)
        {
            var content = new ByteArrayContent(postData);
            content.Headers.ContentType = MediaTypeHeaderValue.Parse("image/jpeg");
            content.Headers.Add("x-api-key", UserSettings.GetString("apikey"));
            using (var client = new HttpClient())
            {
                try
                {
                    var response = client.PostAsync(GetRequestString(), content).Result;
                    if (response.StatusCode == HttpStatusCode.OK)
                        return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /********************************* PRIVATE **********************************/

        private HttpWebRequest AddListedDataToRequest<T>(HttpWebRequest request, List<T> postData)
        {
            var rxRequest = new RxListResponse<T>() { Data = postData };
            var json = JsonConvert.SerializeObject(rxRequest);
            var jsonData = Encoding.UTF8.GetBytes(json);
            // The length is the UTF-8 byte count, not the character count, and it is set before
            // the body stream is opened; an ü counts as two bytes.
            request.ContentLength = jsonData.Length;
            
            using (var stream = request.GetRequestStream())
            {
                stream.Write(jsonData, 0, jsonData.Length);
                stream.Flush();
            }

            return request;
        }

        /// <summary>
        /// Returns the whole body as text. Other WebExceptions, such as those HttpWebRequest raises
        /// for error statuses, pass through unchanged.
        /// </summary>
        private static string GetResponse(HttpWebRequest request)
        {
            try
            {
                using (var webResponse = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException e) when ((e.InnerException as HttpRequestException)?.HttpRequestError == HttpRequestError.ConnectionError)
            {
                // .NET reports a refused connection as UnknownError; callers look for ConnectFailure.
                throw new WebException(e.Message, e.InnerException, WebExceptionStatus.ConnectFailure, null);
            }
        }

        private HttpWebRequest CreateRequest(string method)
        {
            var request = (HttpWebRequest)WebRequest.Create(GetRequestString());
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.KeepAlive = true;
            // The timeout is in milliseconds, so 30 seconds.
            request.Timeout = 30000;
            request.Proxy = WebRequest.DefaultWebProxy;
            request.Headers.Add("Content-Encoding", "utf-8");

            // An unset UserAgentString writes an empty header.
            if (String.IsNullOrWhiteSpace(UserAgentString))
            {
                request.UserAgent = String.Empty;
            }
            else
            {
                request.UserAgent = UserAgentString;
            }
            request.Method = method;
            // Every request, GET included, declares a JSON content type.
            request.ContentType = "application/json";
            // The x-api-key header is added only when the setting is non-empty; a missing apikey
            // entry in UserSettings throws here.
            if (!string.IsNullOrEmpty(UserSettings.GetString("apikey")))
            {
                request.Headers["x-api-key"] = UserSettings.GetString("apikey");
            }
            return request;
        }
    }
}
