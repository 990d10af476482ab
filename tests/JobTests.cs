/*
 * Runs the plug-in end to end through RK7Export against a local Rk7Server on a free loopback port,
 * then checks the cheques that CollectingContext collected. Each test builds its interactor with
 * short polling intervals and waits, in a bounded loop, for the four expected cheques: two sales,
 * then a positive and a negative cheque for order 12/3. xUnit constructs the class once per test,
 * so each test gets its own port and context.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Mi.RK7.Tests
{
    /// <summary>
    /// The plug-in as the host runs it, against the RK7 stand-in on a free loopback port.
    /// </summary>
    public class JobTests
    {
        private static readonly string[] SampleCheques =
        {
            "12/1 310 Anna [Tea 2 100 Menu&&Drinks; Soup 1 210 Menu&&Kitchen&&Soups] [delivery=1; guestscount=2]",
            "12/2 120 Boris [Salad 1 120 Menu&&Kitchen&&Salads] []",
            "!12/3 525.75 Anna [Tea 1.5 75.75 Menu&&Drinks; Salad 2 240 Menu&&Kitchen&&Salads; Soup 1 210 Menu&&Kitchen&&Soups] [guestscount=1]",
            "!12/3 -525.75 Anna [Tea 1.5 75.75 Menu&&Drinks; Salad 2 240 Menu&&Kitchen&&Salads; Soup 1 210 Menu&&Kitchen&&Soups] [guestscount=1]"
        };

        private readonly int _port;
        private readonly CollectingContext _ctx = new CollectingContext();

        public JobTests()
        {
            // Port 0 lets the OS choose a free port, and the listener is stopped at once so the
            // server can bind that port later.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
        }

        private Rk7Server.Server StartServer()
        {
            var server = new Rk7Server.Server("127.0.0.1:" + _port, CollectingContext.DataFolder);
            server.Start();
            return server;
        }

        private RK7Interactor StartInteractor()
        {
            var export = new RK7Export();
            var descriptor = export.CreateDescriptor();
            descriptor.HostString = "127.0.0.1:" + _port;
            descriptor.MenuPollingInterval = 50;
            descriptor.OrdersPollingInterval = 100;
            descriptor.DeliveryNameString = "Delivery";
            var interactor = export.CreateInteractor(_ctx, descriptor);
            // Both calls must report success before the test waits for cheques.
            Assert.True(interactor.Init());
            Assert.True(interactor.Start());
            return interactor;
        }

        private void WaitForSampleCheques()
        {
            // Polls up to 200 times at 50 ms, about ten seconds, until four cheques have arrived.
            for (var i = 0; i < 200 && _ctx.Cheques.Count < SampleCheques.Length; i++)
                Thread.Sleep(50);
            // Later polls must register nothing again.
            Thread.Sleep(500);
            // Compares order as well as content, so a repeated, missing or reordered cheque fails.
            Assert.Equal(SampleCheques, _ctx.Cheques.Select(CollectingContext.Describe));
        }

        [Fact]
        public void RegistersEachFinishedOrderAndTheRefundOfTheDeletedOne()
        {
            using (StartServer())
            {
                var interactor = StartInteractor();
                WaitForSampleCheques();
                Assert.True(interactor.Stop());
            }
        }

        [Fact]
        public void ARefusedChequeIsRegisteredOnALaterPoll()
        {
            var calls = 0;
            // Refuses only the first offered cheque; the count must end at five, because the
            // refused cheque is offered again on a later poll and every other cheque is offered
            // once.
            _ctx.Accept = c => Interlocked.Increment(ref calls) > 1;
            using (StartServer())
            {
                var interactor = StartInteractor();
                WaitForSampleCheques();
                Assert.Equal(SampleCheques.Length + 1, calls);
                interactor.Stop();
            }
        }

        [Fact]
        public void MenuPollerRetriesUntilTheServerIsUp()
        {
            var interactor = StartInteractor();
            // Waits until three errors are logged, or about ten seconds pass, while no server
            // listens on the port.
            for (var i = 0; i < 200 && _ctx.Errors.Count < 3; i++)
                Thread.Sleep(50);
            Assert.True(_ctx.Errors.Count(e => e.StartsWith("Err is")) >= 2);
            Assert.Empty(_ctx.Cheques);
            // Starting the server late must still yield the same four cheques, so polling has to
            // resume once connections succeed.
            using (StartServer())
            {
                WaitForSampleCheques();
                interactor.Stop();
            }
        }
    }
}
