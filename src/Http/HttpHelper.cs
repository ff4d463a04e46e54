/*
 * Wraps HTTP calls for JSON APIs, HTML pages, redirects, OAuth client-credential tokens and
 * multipart uploads, mostly through HttpWebRequest and in a few places through HttpClient. The
 * JSON helpers share one path: encode the body as UTF-8, set ContentLength, write and close the
 * request stream, read the whole reply as text, then hand it to JsonConvert. The members keep no
 * state of their own. The exception is that the PostHTML overloads that send a body turn off
 * Expect100Continue on the process-wide ServicePointManager. Failure handling differs by method:
 * most return null, some return an error pair, the exception or its message, and a few let the
 * exception reach the caller.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Sytevo.CommonLib.Http
{
    /// <summary>
    /// Static, so every helper is called without an instance; ApiClientGet and ApiClientPost are
    /// extension methods on a caller's HttpClient.
    /// </summary>
    public static class HttpHelper
    {
        /// <summary>
        /// Requests a token with the client-credentials grant: the four values go into a
        /// form-encoded POST body, and the JSON reply is mapped onto ClientCredentialResult. A
        /// non-2xx status makes EnsureSuccessStatusCode throw HttpRequestException. Nothing here
        /// catches it, so status and network errors reach the caller.
        /// </summary>
        public static async System.Threading.Tasks.Task<ClientCredentialResult> OAuthClientCredential(string client_id,string client_secret, string auth_url,string scope)
        {
            // A new HttpClient is created for each call and disposed when it returns.
            using var client = new HttpClient();

            var request = new HttpRequestMessage(HttpMethod.Post, auth_url);
            // FormUrlEncodedContent escapes each value and sets the type to
            // application/x-www-form-urlencoded, so a secret containing & or = still arrives as
            // one field.
            request.Content = new FormUrlEncodedContent(new Dictionary<string, string>
            {
               { "client_id", client_id },
               { "client_secret", client_secret },
                 { "grant_type", "client_credentials" },
               { "scope", scope },
            });

            // Disposing the response as well as the client releases the connection once the body
            // has been read.
            using var response = await client.SendAsync(request);

            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync();

            // JSON members with no matching property are ignored, and missing ones keep their
            // defaults; a reply without expires_in gives 0, for example.
            ClientCredentialResult result = JsonConvert.DeserializeObject<ClientCredentialResult>(content);
            return result;
        }

        /// <summary>
        /// Holds the token reply. The property names match the JSON member names, so JsonConvert
        /// fills them without attributes.
        /// </summary>
        public class ClientCredentialResult
        {
            public string token_type { get; set; }
            public int expires_in { get; set; }
            public string access_token { get; set; }

        }

        /// <summary>
        /// Sends a DELETE with no body, waits at most 30 seconds (Timeout is in milliseconds, so
        /// 30000 is 30 s), follows redirects and parses the reply text as untyped JSON.
        /// </summary>
        public static dynamic ApiDelete(string url, string ContentType = "application/json")
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "DELETE";
                webRequest.Timeout = 30000;
                webRequest.AllowAutoRedirect = true;

                // GetResponse throws WebException for 4xx and 5xx statuses, so those replies land
                // in the catch below and are never parsed.
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                string responsedata = streamReader.ReadToEnd();
                webResponse.Close();

                // With no target type, JsonConvert returns a JObject or JArray for object or array
                // text; text that isn't JSON throws and also ends in the error pair.
                object result = JsonConvert.DeserializeObject(responsedata);
                return result;

            }
            catch (Exception e)
            {
                // On failure this returns an ErrorResponse<int,string> holding 1 and the exception
                // text in place of parsed JSON, so callers have to check the runtime type of the
                // result.
                return new ErrorResponse<int, string>(1, e.ToString());
            }
        }

        /// <summary>
        /// POSTs a body and reports the HTTP status through responseCode on every path, since an
        /// out parameter must be assigned before any return. The body is parsed only for 200. Other
        /// non-error codes give null with their own code, and an error status gives null with the
        /// server's code. A failure with no response at all gives null with InternalServerError.
        /// </summary>
        public static object ApiPostWithResponseCode(string url, string jsonData, List<string> Headers ,out HttpStatusCode responseCode, string ContentType = "application/json") 
        {
            try
            {
                //創建WebRequest
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //JsonData json 格式資訊包含要給WebService的參數
                //關鍵字 KeepAlive
                request.KeepAlive = false;

                //決定json 內容資料
                request.ContentType = ContentType;

                //set header 
                if (Headers != null)
                {
                    // Each entry must be a whole "Name: value" string, which
                    // WebHeaderCollection.Add(string) splits at the colon. An entry without a
                    // colon, or a name HttpWebRequest keeps for its own properties, throws, and
                    // the method returns null with InternalServerError.
                    foreach (string x in Headers)
                    {
                        request.Headers.Add(x);
                    }
                }

                // Set up the request properties.
               
                //取得json 資訊長度
                byte[] data = Encoding.UTF8.GetBytes(jsonData);
                // ContentLength is the UTF-8 byte count, not the character count: "é" is one
                // character but two bytes, so the length has to come from data to match what is
                // written.
                request.ContentLength = data.Length;


                // Write the json to the request stream.
                var dataStream = request.GetRequestStream();

                // The whole body must be written and the stream closed before GetResponse.
                // Declaring more bytes in ContentLength than are written makes the close fail.
                dataStream.Write(data, 0, data.Length);

                //關閉串流
                dataStream.Close();

                //取得webRequest執行後的資料
              
                    var webResponse = (HttpWebResponse)request.GetResponse();
                    responseCode = webResponse.StatusCode;
                    // Only 200 counts as success here; a 201 or 204, for example, returns null
                    // with that code and the body is not read.
                    if (responseCode == HttpStatusCode.OK)
                    {
                        StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());

                        //取回WebResponse的資料
                        string responsedata = streamReader.ReadToEnd();

                        //關閉reader
                        streamReader.Close();

                        object Response_Object = JsonConvert.DeserializeObject(responsedata);
                        return Response_Object;
                    }
                    else
                    {
                        webResponse.Close();
                        return null;
                    }

            }
            catch (WebException ex)
            {

                // A WebException carries the server's response for error statuses such as 404, and
                // that code is passed out. Timeouts and name or connection failures have no
                // response and report InternalServerError.
                responseCode = (ex.Response as HttpWebResponse)?.StatusCode ?? HttpStatusCode.InternalServerError;
                return null;

            }
            catch (Exception)
            {
                responseCode = HttpStatusCode.InternalServerError;
                return null;
            }
        }

        /// <summary>
        /// Extension on a caller-owned HttpClient, so its base address, default headers and
        /// lifetime apply. GetStringAsync throws on any non-success status; that, a network
        /// failure, or reply text that isn't JSON all give null.
        /// </summary>
        public static async System.Threading.Tasks.Task<object> ApiClientGet(this HttpClient request, string url)
        {
            try
            {
                string response =  await request.GetStringAsync(url);
                object Response_Object = JsonConvert.DeserializeObject(response);

                return Response_Object;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Extension POST on a caller-owned HttpClient. Unlike ApiClientGet, the status is not
        /// checked: an error reply whose body is JSON is parsed and returned like a success, and
        /// only exceptions give null.
        /// </summary>
        public static async System.Threading.Tasks.Task<object> ApiClientPost(this HttpClient request, string url, string jsonData, string ContentType = "application/json")
        {

            try
            {
                // StringContent encodes jsonData as UTF-8 and sets Content-Type to ContentType
                // with a charset=utf-8 parameter.
                var dataContent = new StringContent(jsonData, Encoding.UTF8, ContentType);



                var response = await request.PostAsync(url, dataContent);


                object Response_Object = JsonConvert.DeserializeObject(await response.Content.ReadAsStringAsync());

                return Response_Object;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Untyped JSON POST with no extra headers. Any failure returns null, whether an error
        /// status, a timeout or reply text that isn't JSON. A reply of JSON null also gives null,
        /// so the two cannot be told apart.
        /// </summary>
        public static dynamic ApiPost(string url, string jsonData, string ContentType = "application/json")
        {
            try
            {
                //創建WebRequest
                var request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //JsonData json 格式資訊包含要給WebService的參數
                //關鍵字 KeepAlive
                request.KeepAlive = false;

                //決定json 內容資料
                request.ContentType = ContentType;
                byte[] data = Encoding.UTF8.GetBytes(jsonData);
                //取得json 資訊長度
                request.ContentLength = data.Length;
                // Write the json to the request stream.
                var dataStream = request.GetRequestStream();

                dataStream.Write(data, 0, data.Length);

                //關閉串流
                dataStream.Close();

                // Closing the reader below also closes the response stream it wraps.
                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());

                //取回WebResponse的資料
                var responsedata = streamReader.ReadToEnd();
                //關閉reader
                streamReader.Close();

                object Response_Object = JsonConvert.DeserializeObject(responsedata);
                return Response_Object;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Typed form of ApiPost: the reply is deserialized straight into T, and extra headers come
        /// from a name-to-value dictionary. On any failure it returns default(T), which is null for
        /// classes and 0 for int, for example, so a value-type T cannot show whether the call
        /// failed.
        /// </summary>
        public static T ApiPost<T>(string url, string jsonData, string ContentType = "application/json", Dictionary<string, string> headers = null)
        {
            try
            {
                //創建WebRequest
                var request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //JsonData json 格式資訊包含要給WebService的參數
                //關鍵字 KeepAlive
                request.KeepAlive = false;

                //決定json 內容資料
                request.ContentType = ContentType;

                byte[] data = Encoding.UTF8.GetBytes(jsonData);
                //取得json 資訊長度
                request.ContentLength = data.Length;
                if(headers!=null)
                foreach(string key in headers.Keys)
                {
                    // Names such as Content-Type or User-Agent that HttpWebRequest keeps for its
                    // own properties make Headers.Add throw, which ends in default(T);
                    // Content-Type must be passed as ContentType instead.
                    request.Headers.Add(key,headers[key]);
                }
                    // Write the json to the request stream.
                    var dataStream = request.GetRequestStream();

                dataStream.Write(data, 0, data.Length);

                //關閉串流
                dataStream.Close();

                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());

                //取回WebResponse的資料
                var responsedata = streamReader.ReadToEnd();
                //關閉reader
                streamReader.Close();

                T Response_Object = JsonConvert.DeserializeObject<T>(responsedata);
                return Response_Object;
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        /// <summary>
        /// Callback type that ApiPostAsync hands the parsed reply to, or null after a failure.
        /// </summary>
        public delegate void HttpHelperResponseEvent(dynamic msg);
        /// <summary>
        /// Async JSON POST that delivers its result twice: as the task's value and, when callaction
        /// is given, through the callback. On failure the callback gets null, and the task returns
        /// the caught Exception object in place of JSON. Callers therefore test the result's type
        /// rather than checking for null.
        /// </summary>
        public static async System.Threading.Tasks.Task<object> ApiPostAsync(string url, string jsonData, string ContentType = "application/json", HttpHelperResponseEvent callaction = null)
        {
            try
            {
                //創建WebRequest
                var request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //JsonData json 格式資訊包含要給WebService的參數
                //關鍵字 KeepAlive
                request.KeepAlive = false;

                //決定json 內容資料
                request.ContentType = ContentType;
                byte[] byteArray = Encoding.UTF8.GetBytes(jsonData);
                //取得json 資訊長度
                request.ContentLength = byteArray.Length;


                // 往request物件寫資料
                System.IO.Stream dataStream = await request.GetRequestStreamAsync();

                dataStream.Write(byteArray, 0, byteArray.Length);

                //關閉串流
                dataStream.Close();

                //取得webresponse
                WebResponse response = await request.GetResponseAsync();
                //從webresponse讀出資料
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream());

                //取回WebResponse的資料
                string responseData = await reader.ReadToEndAsync();

                //關閉reader
                reader.Close();


                dynamic Response_Object = JsonConvert.DeserializeObject(responseData);
                // The callback runs inline before the task completes, so an awaiting caller sees
                // the result only after the callback returns.
                if (callaction != null)
                    callaction(Response_Object);

                return Response_Object;
            }
            catch (Exception ex)
            {
                callaction?.Invoke(null);
                return ex;
            }
        }


        /// <summary>
        /// Same JSON POST as ApiPost, but it sends the cookies the container holds for this URL and
        /// stores any Set-Cookie values from the reply back into it. Passing one container to
        /// successive calls therefore carries a session, such as a login cookie, from one request
        /// to the next.
        /// </summary>
        public static object ApiPostWithCookieJar(string url, string jsonData, CookieContainer cookie, string ContentType = "application/json")
        {
            try
            {
                //創建WebRequest
                var request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //JsonData json 格式資訊包含要給WebService的參數
                //關鍵字 KeepAlive
                request.KeepAlive = false;

                request.CookieContainer = cookie;
                //決定json 內容資料
                request.ContentType = ContentType;
                byte[] byteArray = Encoding.UTF8.GetBytes(jsonData);
                //取得json 資訊長度
                request.ContentLength = byteArray.Length;
                // Write the json to the request stream.
                var dataStream = request.GetRequestStream();

                dataStream.Write(byteArray, 0, byteArray.Length);

                //關閉串流
                dataStream.Close();

                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());

                //取回WebResponse的資料
                var responsedata = streamReader.ReadToEnd();
                //關閉reader
                streamReader.Close();

                object Response_Object = JsonConvert.DeserializeObject(responsedata);
                return Response_Object;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Posts queryString as an application/x-www-form-urlencoded body and parses the reply as
        /// JSON; any failure returns null. The string goes out as given, so the caller must already
        /// have encoded it, for example "name=a%26b&amp;id=3".
        /// </summary>
        public static object ApiPostForm(string url, string queryString)
        {
            try
            {
                //創建WebRequest
                var request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //關鍵字 KeepAlive
                request.ContentType = "application/x-www-form-urlencoded";

                request.KeepAlive = false;


                byte[] byteArray = Encoding.UTF8.GetBytes(queryString);
                //取得資訊長度
                request.ContentLength = byteArray.Length;
                // Write the data to the request stream.
                var dataStream = request.GetRequestStream();

                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Flush();
                //關閉串流
                dataStream.Close();

                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());

                //取回WebResponse的資料
                var responsedata = streamReader.ReadToEnd();
                //關閉reader
                streamReader.Close();

                object Response_Object = JsonConvert.DeserializeObject(responsedata);
                return Response_Object;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// POST with a caller-chosen content type and optional "Name: value" header strings. Unlike
        /// the other JSON POST helpers it does not swallow errors: every exception, including
        /// WebException for error statuses, is thrown again to the caller.
        /// </summary>
        public static object ApiFormPost(string url, string data, string contentype, List<string> headers = null)
        {
            try
            {
                //創建WebRequest
                var request = WebRequest.Create(url) as HttpWebRequest;

                //如果需要設定Contect-Type 除了json 還有 application/x-www-form-urlencoded ,multipart/form-data ,text/plain ,xml 但是不包含文件上傳

                //this Method is the Default Method return Json
                request.Method = "POST";
                //禁用KeepLive 不然第二次會以為是同一次操作
                //關鍵字 KeepAlive
                request.KeepAlive = false;

                //決定內容資料類型
                request.ContentType = contentype;
                
                //set header 
                if (headers != null && headers.Count > 0)
                {
                    // Each string is split at its colon by WebHeaderCollection.Add. A reserved
                    // name such as Content-Type throws here and reaches the caller, so the type
                    // belongs in contentype.
                    foreach (string x in headers)
                    {
                        request.Headers.Add(x);
                    }
                }

                byte[] byteArray = Encoding.UTF8.GetBytes(data);
                //取得資訊長度
                request.ContentLength = byteArray.Length;
                // Write the data to the request stream.
                var dataStream = request.GetRequestStream();

                dataStream.Write(byteArray, 0, byteArray.Length);

                //關閉串流
                dataStream.Close();

                StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());

                //取回WebResponse的資料
                var responsedata = streamReader.ReadToEnd();
                //關閉reader
                streamReader.Close();

                object Response_Object = JsonConvert.DeserializeObject(responsedata);
                return Response_Object;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GET with a 60-second timeout, a fixed browser-style User-Agent and redirects followed.
        /// It returns the reply as untyped JSON, or on any failure the same error pair as
        /// ApiDelete.
        /// </summary>
        public static dynamic ApiGetWithHeader(string url, Dictionary<string, string> headers = null)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "GET";
                webRequest.Timeout = 60000;
                webRequest.UserAgent = "Mozilla/5.0 (Linux; Android 5.0.2; Redmi Note 2 Build/LRX22G; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/51.0.2704.81 Mobile Safari/537.36";
                webRequest.AllowAutoRedirect = true;

                if (headers != null)
                    foreach (string x in headers.Keys)
                    {
                        string value = headers[x];
                        // HttpWebRequest rejects these names in Headers.Add and expects them on
                        // its properties, so each is routed to its property and every other key
                        // goes to Headers. Matching is exact and case-sensitive, so "content-type"
                        // falls through to Headers.Add, throws, and ends in the error pair.
                        if (x.Equals("Content-Type"))
                        {
                            webRequest.ContentType = value;
                        }
                        else if (x.Equals("Host"))
                        {
                            webRequest.Host = value;
                        }
                        else if (x.Equals("Accept"))
                        {
                            webRequest.Accept = value;
                        }
                        else if (x.Equals("Referer"))
                        {
                            webRequest.Referer = value;
                        }
                        else if (x.Equals("User-Agent"))
                        {
                            webRequest.UserAgent = value;
                        }
                        else if (x.Equals("AllowAutoRedirect"))
                        {
                            // AllowAutoRedirect is not a real header but a switch passed through
                            // the same dictionary. Boolean.Parse accepts only "true" or "false" in
                            // any letter case; other text throws into the error pair.
                            webRequest.AllowAutoRedirect = Boolean.Parse(value);
                        }
                        else
                            webRequest.Headers.Add(x, value);
                    }

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                string responsedata = streamReader.ReadToEnd();
                webResponse.Close();

                object result = JsonConvert.DeserializeObject(responsedata);
                return result;


            }
            catch (Exception e)
            {
                return new ErrorResponse<int, string>(1, e.ToString());
            }
        }
        /// <summary>
        /// Same request and header routing as ApiGetWithHeader, but the reply text is deserialized
        /// into T, and text that doesn't fit T takes the catch path.
        /// </summary>
        public static T ApiGetWithConvert<T>(string url, Dictionary<string, string> headers = null)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "GET";
                webRequest.Timeout = 60000;
                webRequest.UserAgent = "Mozilla/5.0 (Linux; Android 5.0.2; Redmi Note 2 Build/LRX22G; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/51.0.2704.81 Mobile Safari/537.36";
                webRequest.AllowAutoRedirect = true;

                if (headers != null)
                    foreach (string x in headers.Keys)
                    {
                        string value = headers[x];
                        if (x.Equals("Content-Type"))
                        {
                            webRequest.ContentType = value;
                        }
                        else if (x.Equals("Host"))
                        {
                            webRequest.Host = value;
                        }
                        else if (x.Equals("Accept"))
                        {
                            webRequest.Accept = value;
                        }
                        else if (x.Equals("Referer"))
                        {
                            webRequest.Referer = value;
                        }
                        else if (x.Equals("User-Agent"))
                        {
                            webRequest.UserAgent = value;
                        }
                        else if (x.Equals("AllowAutoRedirect"))
                        {
                            webRequest.AllowAutoRedirect = Boolean.Parse(value);
                        }
                        else
                            webRequest.Headers.Add(x, value);
                    }

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                string responsedata = streamReader.ReadToEnd();
                webResponse.Close();

                T result = JsonConvert.DeserializeObject<T>(responsedata);
                return result;


            }
            catch (Exception e)
            {
                // The error pair is returned only when T can hold an ErrorResponse<int,string> (for
                // example object or dynamic); any other T gets its default.
                object error = new ErrorResponse<int, string>(1, e.ToString());
                return error is T pair ? pair : default(T);
            }
        }

        /// <summary>
        /// Follows redirects one hop at a time with HEAD requests and returns the URL where they
        /// stop; blank input comes back unchanged.
        /// </summary>
        public static string GetFinalRedirect(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return url;

            var maxRedirCount = 8;  // prevent infinite loops
            string newUrl = url;
            // The loop test runs after each pass and counts down from 8, so at most 9 HEAD
            // requests are made: passes run while the counter reads 8, 7, down to 1 and once more,
            // then 0 > 0 fails. If the ninth pass still redirects, its Location is returned
            // without being requested.
            do
            {
                HttpWebRequest req = null;
                HttpWebResponse resp = null;
                try
                {
                    req = (HttpWebRequest)HttpWebRequest.Create(url);

                    // HEAD fetches only the status and headers, and turning off automatic
                    // redirects makes each 3xx come back here so its Location can be read.
                    req.Method = "HEAD";
                    req.AllowAutoRedirect = false;
                    resp = (HttpWebResponse)req.GetResponse();
                    // Only 301, 302, 303 and 307 move on. A 200, or any other status that doesn't
                    // throw, including other 3xx codes, stops the walk with the current URL.
                    switch (resp.StatusCode)
                    {
                        case HttpStatusCode.OK:
                            return newUrl;
                        case HttpStatusCode.Redirect:
                        case HttpStatusCode.MovedPermanently:
                        case HttpStatusCode.RedirectKeepVerb:
                        case HttpStatusCode.RedirectMethod:
                            newUrl = resp.Headers["Location"];
                            if (newUrl == null)
                                return url;

                            if (newUrl.IndexOf("://", StringComparison.Ordinal) == -1)
                            {
                                // Doesn't have a URL Schema, meaning it's a relative or absolute URL
                                var u = new Uri(new Uri(url), newUrl);
                                newUrl = u.ToString();
                            }
                            break;
                        default:
                            return newUrl;
                    }
                    // The next pass requests the new URL, so later relative Locations resolve
                    // against it.
                    url = newUrl;
                }
                catch (WebException)
                {
                    // Return the last known good URL
                    return newUrl;
                }
                catch (Exception)
                {
                    // Other failures, such as a malformed URL or a scheme that doesn't produce an
                    // HttpWebRequest, return null.
                    return null;
                }
                finally
                {
                    // Closing each response frees its connection before the next pass.
                    if (resp != null)
                        resp.Close();
                }
            } while (maxRedirCount-- > 0);

            return newUrl;
        }

        /// <summary>
        /// Makes one GET, sending and storing cookies through the given container, and returns the
        /// Location header without following it. A reply that isn't a redirect normally has no
        /// Location and gives null. Any failure, including an error status, returns the exception's
        /// message, so the result is not always a URL.
        /// </summary>
        public static string GetRedirectUrl(string url, CookieContainer cookies)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "GET";
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 5.2; rv:2.0.1) Gecko/20100101 Firefox/4.0.1";

                webRequest.AllowAutoRedirect = false;
                webRequest.Timeout = 10000;

                webRequest.CookieContainer = cookies;
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                // The body is read and dropped; only the Location header is used.
                string responseData = streamReader.ReadToEnd();
                string redirect_url = webResponse.Headers["Location"];
                webResponse.Close();

                return redirect_url;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// GET without following redirects and with a 10-second timeout, returning the body text
        /// and passing out the status. A 3xx therefore comes back with its own code and body rather
        /// than the target page.
        /// </summary>
        public static string GetHTMLWithResponseCode(string url, out HttpStatusCode responseCode)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "GET";
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 5.2; rv:2.0.1) Gecko/20100101 Firefox/4.0.1";

                webRequest.AllowAutoRedirect = false;
                webRequest.Timeout = 10000;

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                responseCode = webResponse.StatusCode;

                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                string responseData = streamReader.ReadToEnd();
                webResponse.Close();


                return responseData;
            }
            catch (Exception e)
            {
                // An error status keeps its code and the page the server sent; with no response at
                // all the code is BadRequest and there is no page.
                var errorResponse = (e as WebException)?.Response as HttpWebResponse;
                responseCode = errorResponse?.StatusCode ?? HttpStatusCode.BadRequest;
                if (errorResponse == null)
                    return null;
                using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// GET that follows redirects with a 60-second timeout and returns the page text, or null
        /// on any failure. Extra headers go straight to Headers.Add, so a reserved name such as
        /// User-Agent or Referer throws and also yields null.
        /// </summary>
        public static string GetHTML(string url, Dictionary<string, string> headers = null)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "GET";
                webRequest.UserAgent = "Mozilla/5.0 (Linux; Android 5.0.2; Redmi Note 2 Build/LRX22G; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/51.0.2704.81 Mobile Safari/537.36";
                webRequest.AllowAutoRedirect = true;

                if (headers != null)
                    foreach (string x in headers.Keys)
                    {
                        webRequest.Headers.Add(x, headers[x]);
                    }


                webRequest.Timeout = 60000;

                webRequest.AllowAutoRedirect = true;
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                string responseData = streamReader.ReadToEnd();
                webResponse.Close();


                return responseData;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// POSTs postString and returns the raw reply text. Nothing is caught, so WebException for
        /// error statuses and any header error reach the caller. Each header item must expose name
        /// and value members, resolved at run time through dynamic; a missing member throws.
        /// </summary>
        public static string PostHTML(string url, List<dynamic> headers, string postString, bool isgzip = false)
        {

            // Expect100Continue is a process-wide ServicePointManager setting, so turning it off
            // here affects every later HttpWebRequest in the process too. With it off, the body is
            // sent without first waiting for a 100 Continue reply.
            System.Net.ServicePointManager.Expect100Continue = false;


            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;

            // With isgzip set, gzip or deflate replies are decompressed before they are read, and
            // the request advertises those encodings in Accept-Encoding.
            if (isgzip)
            {
                webRequest.AutomaticDecompression = DecompressionMethods.GZip
                            | DecompressionMethods.Deflate;
            }

            webRequest.Method = "POST";     //指定提交方法为POST


            // Counted before the header loop so that a Content-Length entry can override it.
            // StreamWriter writes UTF-8 without a byte-order mark, so the count matches the bytes
            // sent: "abc" is 3 and "中" is also 3.
            webRequest.ContentLength = Encoding.UTF8.GetByteCount(postString);

            if (headers != null)
                foreach (dynamic header in headers)
                {
                    string name = header.name;
                    string value = header.value;
                    if (name.Equals("Content-Type"))
                    {
                        webRequest.ContentType = value;
                    }
                    else if (name.Equals("Host"))
                    {
                        webRequest.Host = value;
                    }
                    else if (name.Equals("Accept"))
                    {
                        webRequest.Accept = value;
                    }
                    else if (name.Equals("Referer"))
                    {
                        webRequest.Referer = value;
                    }
                    else if (name.Equals("User-Agent"))
                    {
                        webRequest.UserAgent = value;
                    }
                    else if (name.Equals("AllowAutoRedirect"))
                    {
                        webRequest.AllowAutoRedirect = Boolean.Parse(value);
                    }
                    else if (name.Equals("Content-Length"))
                    {
                        // Replaces the UTF-8 count above; a value that differs from what
                        // StreamWriter writes makes the write or close of the request stream fail.
                        webRequest.ContentLength = long.Parse(value);
                    }
                    else
                        webRequest.Headers.Add(name, value);

                }
            StreamWriter requestWriter = new StreamWriter(webRequest.GetRequestStream());

            requestWriter.Write(postString);

            requestWriter.Close();

            StreamReader responsereader = new StreamReader(webRequest.GetResponse().GetResponseStream());

            string responseData = responsereader.ReadToEnd();

            responsereader.Close();

            webRequest.GetResponse().Close();

            return responseData;
        }

        /// <summary>
        /// POSTs text with the given content type, a fixed browser-style User-Agent and a broad
        /// Accept, and returns the raw reply text; exceptions reach the caller. A new
        /// CookieContainer is made for each call. Cookies set during a redirect chain are sent on
        /// its later hops but are dropped once the call returns.
        /// </summary>
        public static string PostHTML(string url, string postString, string ContentType = "text/plain",Dictionary<string, string> headers = null)
        {
            System.Net.ServicePointManager.Expect100Continue = false;

            CookieContainer cookieContainer = new CookieContainer();
            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;


            webRequest.Method = "POST";     //指定提交方法为POST
            webRequest.ContentType = ContentType;
            webRequest.CookieContainer = cookieContainer;
            webRequest.ContentLength = Encoding.UTF8.GetByteCount(postString);

            webRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.9.0.1) Gecko/2008070208 Firefox/3.0.1";
            webRequest.Accept = "text/html,application/xhtml+xml,application/xml,application/json;q=0.9,*/*;q=0.8";

                if(headers!=null)
                foreach(string key in headers.Keys)
                {
                    // Extra headers go through Headers.Add, so reserved names such as
                    // Content-Type, Accept or User-Agent throw; the content type belongs in the
                    // ContentType parameter.
                    webRequest.Headers.Add(key, headers[key]);
                }
            StreamWriter requestWriter = new StreamWriter(webRequest.GetRequestStream());

            requestWriter.Write(postString);

            requestWriter.Close();

            StreamReader responsereader = new StreamReader(webRequest.GetResponse().GetResponseStream());

            string responseData = responsereader.ReadToEnd();

            responsereader.Close();

            webRequest.GetResponse().Close();


            return responseData;


        }

        /// <summary>
        /// Sends the stream as one part, named by name and without a filename, of a
        /// multipart/form-data POST. It returns the reply parsed as JSON, or null for a non-success
        /// status. Network errors and reply text that isn't JSON are not caught.
        /// </summary>
        public static async System.Threading.Tasks.Task<dynamic> Upload(string actionUrl, Stream fileStream, string name)
        {
            var fileStreamContent = new StreamContent(fileStream);
          

            using (var client = new HttpClient())
            using (var formData = new MultipartFormDataContent())
            {
                // Disposing formData at the end of the using block disposes this part and with it
                // fileStream, so the caller cannot reuse the stream afterwards.
                formData.Add(fileStreamContent, name);
                var response = await client.PostAsync(actionUrl, formData);
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                string responseString = new StreamReader(await response.Content.ReadAsStreamAsync()).ReadToEnd();
                object Response_Object = JsonConvert.DeserializeObject(responseString);
                return Response_Object;
            }
        }

        /// <summary>
        /// Same multipart upload with the byte array as the part's body; the null return, JSON
        /// parsing and uncaught errors match the stream overload.
        /// </summary>
        public static async System.Threading.Tasks.Task<object> Upload(string actionUrl, byte[] paramFileBytes, string name)
        {
            HttpContent bytesContent = new ByteArrayContent(paramFileBytes);

            using (var client = new HttpClient())
            using (var formData = new MultipartFormDataContent())
            {
                formData.Add(bytesContent, name);
                var response = await client.PostAsync(actionUrl, formData);
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                string responseString = new StreamReader(await response.Content.ReadAsStreamAsync()).ReadToEnd();
                object Response_Object = JsonConvert.DeserializeObject(responseString);
                return Response_Object;
            }
        }
        /// <summary>
        /// POSTs with an empty body, a fixed browser-style User-Agent and a 10-second timeout, and
        /// returns the reply text. On any failure it returns the exception's message instead, and
        /// both results are plain strings.
        /// </summary>
        public static string PostHTML(string url)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 5.2; rv:2.0.1) Gecko/20100101 Firefox/4.0.1";
                webRequest.Timeout = 10000;

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                string responseData = streamReader.ReadToEnd();
                webResponse.Close();

                return responseData;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
