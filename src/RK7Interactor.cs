/*
 * Runs the RK7 integration as two stages of polling that share one data source and one category
 * resolver. Start launches only the menu poller. On each tick it fetches the menu string and hands
 * it to the resolver. When the resolver first reports success, the menu poller stops itself and
 * the orders poller starts. The orders poller runs the cheque builder's Process, which is given
 * the last-id filter, the data source, the delivery checker and the resolver, and registers
 * cheques through Ctx.Register.Cheque.
 */
using System;
using System.Xml.Serialization;
using KKMGMSuite.SDK.Cheque;
using KKMGMSuite.SDK.Mi.Context;
using KKMGMSuite.SDK.Mi.Descriptor;
using KKMGMSuite.SDK.Mi.PluginInterfaces;

namespace Mi.RK7
{
    public class RK7Interactor : BaseInteractor
    {
        private readonly KKMGMSuite.SDK.Poller _ordersPoller;
        private readonly KKMGMSuite.SDK.Poller _menuPoller;
        private readonly KKMGMSuite.SDK.Poller _refundPoller;
        
        private readonly CategoryResolver _categoryResolver;
        public Func<IDataSource> DataSource { get; set; }
        public RK7Interactor(KKMGMSuite.SDK.Mi.Context.IContext ctx, RK7Descriptor descriptor)
            : base(ctx, descriptor)
        {

            var rk7XmlDataSource = new DataSourceImpl(Ctx.Log, descriptor.HostString);

            // DataSource is a settable factory, and GetDataSource calls it on each use, so
            // replacing it redirects both the cheque builder and the menu poller to another
            // source.
            DataSource = () => rk7XmlDataSource;
            var filter = new KKMGMSuite.SDK.LastIdsFilter(descriptor.LastIdFilterSize);
            var deliveryChecker = new DeliveryChecker(descriptor.DeliveryNameString);
            _categoryResolver = new CategoryResolver(Ctx.Log);
            var chequeBuilder = new ChequeBuilder(filter, GetDataSource, deliveryChecker,_categoryResolver, c => Ctx.Register.Cheque(c, true, 0));
            _ordersPoller = new KKMGMSuite.SDK.Poller(descriptor.OrdersPollingInterval, chequeBuilder.Process, Ctx.Log);
            _menuPoller = new KKMGMSuite.SDK.Poller(descriptor.MenuPollingInterval, () =>
            {
                if (_categoryResolver.UpdateMenuData(GetDataSource().GetMenuItemsString()))
                {
                    _menuPoller.Stop();
                    _ordersPoller.Start();
                    _refundPoller?.Start();
                    Ctx.Log.Info(this, "Menu has been loaded, starting polling of orders");
                }
            }, Ctx.Log);
        }

        public override bool Init()
        {
            return true;
        }

        public override bool Start()
        {
            _menuPoller.Start();
            return _menuPoller.IsRunning();
        }

        public override bool Stop()
        {
            _menuPoller.Stop();
            _ordersPoller.Stop();
            _refundPoller?.Stop();
            // Reports success only when both the orders poller and the menu poller have stopped.
            return !_ordersPoller.IsRunning() && !_menuPoller.IsRunning();
        }

        private IDataSource GetDataSource()
        {
            return DataSource();
        }
    }
}
