// Stands in for the RK7 restaurant server, which can't be had here: answers the XML interface
// queries of shared/rk7-xml.md from a data folder that it reads again on every request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Rk7Server
{
    public class Server : IDisposable
    {
        private readonly WebApplication _app;
        private readonly string _dataFolder;

        /// <param name="hostPort">host:port to listen on, a loopback address</param>
        public Server(string hostPort, string dataFolder)
        {
            _dataFolder = dataFolder;
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://" + hostPort);
            _app = builder.Build();
            _app.MapPost("/rk7api/v0/xmlinterface.xml", Answer);
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Rk7Server <host:port> <data folder>");
                Environment.Exit(2);
            }
            var server = new Server(args[0], args[1]);
            server.Start();
            Console.WriteLine("RK7 stand-in on http://" + args[0] + "/ serving " + Path.GetFullPath(args[1]) + "; Ctrl+C stops it");
            server._app.WaitForShutdown();
        }

        public void Start()
        {
            _app.Start();
        }

        public void Dispose()
        {
            _app.StopAsync().Wait();
            _app.DisposeAsync().AsTask().Wait();
        }

        private async Task Answer(HttpContext context)
        {
            XElement result;
            try
            {
                var query = XElement.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
                result = Execute(query.Element("RK7CMD"));
            }
            catch (Exception ex)
            {
                result = Error("", ex.Message);
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            await context.Response.WriteAsync(result.ToString());
        }

        private XElement Execute(XElement command)
        {
            var name = (string) command.Attribute("CMD");
            switch (name)
            {
                case "GetRefData":
                    return Ok(name, new XElement("RK7Reference", new XAttribute("Name", "MENUITEMS"),
                        XElement.Load(Path.Combine(_dataFolder, "menu.xml"))));
                case "GetOrderList":
                    return OrderList(name, (string) command.Attribute("lsatversion"));
                case "GetOrder":
                    var guid = (string) command.Element("Order")?.Attribute("guid");
                    var order = Orders().Select(o => o.Order).FirstOrDefault(o => (string) o.Attribute("guid") == guid);
                    return order == null ? Error(name, "no order " + guid) : Ok(name, order);
                case "GetReceiptList":
                    return Ok(name, Orders().Select(o => o.Order).Where(o => (string) o.Attribute("finished") == "1")
                        .Select(o => new XElement("Receipt", o.Attribute("guid"), o.Attribute("orderName"), o.Attribute("orderSum"))));
                default:
                    return Error(name, "unknown command " + name);
            }
        }

        /// <summary>
        /// The orders whose file was written after the version asked for, one Visit each.
        /// </summary>
        private XElement OrderList(string name, string lastVersion)
        {
            var version = string.IsNullOrEmpty(lastVersion) ? 0 : long.Parse(lastVersion);
            var newer = Orders().Where(o => o.Version > version).ToList();
            var result = Ok(name, newer.Select(o => new XElement("Visit", new XElement("Orders", new XElement("Order",
                new XAttribute("guid", o.Order.Attribute("guid").Value),
                new XAttribute("OrderSum", o.Order.Attribute("orderSum").Value),
                new XAttribute("Finished", o.Order.Attribute("finished").Value),
                new XAttribute("FinishTime", o.Order.Attribute("finishTime").Value))))));
            result.SetAttributeValue("lastversion", newer.Select(o => o.Version).DefaultIfEmpty(version).Max());
            return result;
        }

        private IEnumerable<(long Version, XElement Order)> Orders()
        {
            return Directory.GetFiles(Path.Combine(_dataFolder, "orders"), "*.xml").OrderBy(f => f)
                .Select(f => (File.GetLastWriteTimeUtc(f).Ticks, XElement.Load(f)));
        }

        private static XElement Ok(string command, object content)
        {
            return new XElement("RK7QueryResult", new XAttribute("Status", "Ok"), new XAttribute("CMD", command), content);
        }

        private static XElement Error(string command, string why)
        {
            return new XElement("RK7QueryResult", new XAttribute("Status", "Query Executing Error"),
                new XAttribute("CMD", command ?? ""), new XAttribute("ErrorText", why));
        }
    }
}
