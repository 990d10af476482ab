using System.Security;
using System.Text;
using KKMGMSuite.SDK.Mi.Context;
using System.IO;

namespace Mi.RK7
{
    /// <summary>
    /// Sends XML queries to the RK7 server at the configured host and returns the raw response
    /// text, or null when the call fails.
    /// </summary>
    public class DataSourceImpl : IDataSource
    {
        private readonly ILogger _log;
        private readonly string _hostString;

        public DataSourceImpl(ILogger log, string hostString)
        {
            _log = log;
            _hostString = hostString;
            _log.Info(this, "Configured with a host string: " + hostString);
        }

        /// <summary>
        /// Query a RK7 to get receipts list
        /// </summary>
        /// <returns>receipts list</returns>
        public string GetReceitsString()
        {
            const string queryString = "<?xml version=\"1.0\" encoding=\"windows-1251\"?> <RK7Query> <RK7CMD CMD=\"GetReceiptList\"/></RK7Query>";
            return GetResponseString(queryString);
        }

        /// <summary>
        /// Query a RK7 to get orders list
        /// </summary>
        /// <param name="lastVersion">last query version to get only orders from definitive version</param>
        /// <returns>orders list</returns>
        public string GetOrderListString(string lastVersion)
        {
            // lsatversion is spelled as it stands and is sent to the server under that name. The
            // version is escaped so that quotes or angle brackets cannot break the query XML.
            string queryString = "<?xml version=\"1.0\" encoding=\"windows-1251\"?> <RK7Query> <RK7CMD CMD=\"GetOrderList\" lsatversion=\"" + SecurityElement.Escape(lastVersion) + "\" /></RK7Query>";
            return GetResponseString(queryString);
        }

        /// <summary>
        /// Query a RK7 to get the order
        /// </summary>
        /// <param name="guid">order id</param>
        /// <returns>string with order parameters</returns>
        public string GetOrderString(string guid)
        {
            string queryString = "<?xml version=\"1.0\" encoding=\"windows-1251\"?>" +
                                 "<RK7Query><RK7CMD CMD=\"GetOrder\">" +
                                 "<Order guid=\"" + SecurityElement.Escape(guid) + "\"></Order>" +
                                 "</RK7CMD></RK7Query>";
            return GetResponseString(queryString);
        }

        /// <summary>
        /// Query a RK7 to get menu items list
        /// </summary>
        /// <returns>menu items list</returns>
        public string GetMenuItemsString()
        {
            const string queryString = "<?xml version=\"1.0\" encoding=\"windows-1251\"?>" +
                                       "<RK7Query><RK7CMD CMD=\"GetRefData\" RefName=\"MenuItems\" PropMask=\"Items.(Ident,Name,MainParentIdent,CategPath)\"/></RK7Query>";
            return GetResponseString(queryString);
        }

        private string GetResponseString(string queryString)
        {
            using (var outputStream = new MemoryStream())
            {
                string errMessage;
                if (!Rk7XmlWrapper.CallRk7XmlrpcToStream(_hostString, queryString, outputStream, out errMessage))
                {
                    _log.Error(this, "Err is " + errMessage);
                }
                else
                {
                    // The response bytes are decoded as UTF-8, even though the queries declare
                    // windows-1251.
                    var response = Encoding.UTF8.GetString(outputStream.ToArray());
                    // The full response body is written to the info log on every call.
                    _log.Info(this, "Response is" + response);
                    return response;
                }
            }
            return null;
        }
    }
}
