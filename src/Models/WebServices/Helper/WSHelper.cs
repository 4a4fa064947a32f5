/*
 * Blocking HTTP helpers built on HttpWebRequest. GET returns the UTF-8 body, or the marker "ERR"
 * after a WebException, and it logs any error body first; callers compare results against that
 * marker. POST sends a JSON body and returns nothing, whatever the outcome.
 */
using DRARETRA.LU.Helper;
using System.IO;
using System.Net;
using System.Text;

namespace DRARETRA.LU.Models.WebServices.Helper
{
    public static class WSHelper
    {

        /// <summary>
        /// Read once, when the type is initialized. Each request URL is this prefix, then a request
        /// class's URL path, then its query string, so the default ends with a slash.
        /// </summary>
        public static string BASE_URL = System.Environment.GetEnvironmentVariable("WS_BASE_URL") ?? "https://www.service.example/WS_DRARETRA/DRARETRA.asmx/";



        public static string GET(string url)
        {

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            try
            {
                // GetResponse throws WebException for HTTP error statuses as well as for
                // connection failures, so both land in the catch.
                WebResponse response = request.GetResponse();
                using (Stream responseStream = response.GetResponseStream())
                {
                    StreamReader reader = new StreamReader(responseStream, System.Text.Encoding.UTF8);

                    return reader.ReadToEnd();
                }
            }
            catch(WebException ex)
            {
                LogMessage.Write($"ERROR: {ex.Response}");

                // ex.Response is null when no server reply arrived, such as on a timeout or a name
                // lookup failure; in that case the error body is read only when one is present.
                if (ex.Response != null)
                {
                    var resp = ex.Response;
                    using (var stream = resp.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                        LogMessage.Write("GET ERROR: " + reader.ReadToEnd());
                    }

                }
                // Only WebException is turned into "ERR"; other exceptions reach the caller.
                return "ERR";
            }
           

        }

        public static void POST(string url, string jsonContent)
        {

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "POST";


            UTF8Encoding encoding = new UTF8Encoding();
            byte[] body = encoding.GetBytes(jsonContent);


            // The length counts the UTF-8 bytes, not the characters: "é" is one char but two
            // bytes. It must be set before GetRequestStream.
            request.ContentLength = body.Length;
            request.ContentType = @"application/json";



            using (Stream writeStream = request.GetRequestStream())
            {
                writeStream.Write(body, 0, body.Length);
            }
            long length = 0;
            try
            {
                // The response is opened only to complete the request. A WebException here is
                // swallowed, so POST gives the caller no result either way.
                using (var httpResponse = (System.Net.HttpWebResponse)request.GetResponse())
                {
                    length = httpResponse.ContentLength;
                }
            }
            catch (WebException)
            {
            }
        }



    }
}
