/*
 * Sends one RK7 XML query as a blocking HTTP POST to the fixed xmlinterface path and copies the
 * response body into the caller's stream. Success gives true and a null message; a non-success
 * status, a request failure or a timeout gives false and a message.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Mi.RK7
{
    /// <summary>
    /// Transport of the RK7 XML interface: POSTs a query and copies the response body.
    /// </summary>
    public static class Rk7XmlWrapper
    {
        /// <summary>
        /// One client is shared by all calls; when its timeout passes, a TaskCanceledException is
        /// raised, which is caught below.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        public static bool CallRk7XmlrpcToStream(string hostString, string query, Stream output, out string errMessage)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "http://" + hostString + "/rk7api/v0/xmlinterface.xml")
            {
                Content = new StringContent(query, Encoding.UTF8, "text/xml")
            };
            try
            {
                using (var response = Client.Send(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        errMessage = "RK7 server answered " + (int) response.StatusCode + " " + response.ReasonPhrase;
                        return false;
                    }
                    // The body is written from the current position of output and the stream is
                    // not rewound, so a reader must seek back first.
                    response.Content.ReadAsStream().CopyTo(output);
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                // Only these two exception types become a false result; any other exception
                // reaches the caller.
                errMessage = ex.Message;
                return false;
            }
            errMessage = null;
            return true;
        }
    }
}
