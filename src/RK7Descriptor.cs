/*
 * Holds the settings for the RK7 plugin: the address of the XML interface, the poll intervals for
 * orders, menu and refunds, the size of the last-id filter and the delivery name. Each setting
 * gets a default in the constructor. RK7Interactor reads these values when it builds its data
 * source, filter, delivery checker and pollers.
 */
using Mi.RK7.Models.resGetOrderList;
using KKMGMSuite.SDK.Cheque;
using KKMGMSuite.SDK.Mi.Descriptor;
using KKMGMSuite.SDK.Mi.PluginInterfaces;

namespace Mi.RK7
{
	public class RK7Descriptor : BaseDescriptor
	{
        private string _hostString;
        public string HostString
        {
            get => _hostString;
            set => _hostString = value;
        }
        private	int _ordersPollingInterval;
        public int OrdersPollingInterval
        {
            get => _ordersPollingInterval;
            set => _ordersPollingInterval = value;
        }
        private	int _menuPollingInterval;
        public int MenuPollingInterval
        {
            get => _menuPollingInterval;
            set => _menuPollingInterval = value;
        }
        private	int _refundPollingInterval;
        public int RefundPollingInterval
        {
            get => _refundPollingInterval;
            set => _refundPollingInterval = value;
        }
        private int _lastIdFilterSize;
        public int LastIdFilterSize
        {
            get => _lastIdFilterSize;
            set => _lastIdFilterSize = value;
        }
        private string _deliveryNameString;
        public string DeliveryNameString
        {
            get => _deliveryNameString;
            set => _deliveryNameString = value;
        }

        /// <summary>
        /// The menu poller runs first and stops once the menu loads; only then are orders polled at
        /// OrdersPollingInterval.
        /// </summary>
        public RK7Descriptor() : base()
		{
            Interactor = new GenericInteractorExt();
            Description = "Interactor for RKeeper7 xml interface";
            HostString = "127.0.0.1:2233";
            OrdersPollingInterval = 300000;
            MenuPollingInterval = 5000;
            RefundPollingInterval = 0;
            DeliveryNameString = "";
            LastIdFilterSize = 1000;
        }
    }
}
