/*
 * Polls an order list, turns each finished order into a sale or refund cheque model and hands it
 * to the supplied action, tracking what has already been sent. Process parses the list, records
 * the list's version and routes each order by its sum: a non-zero sum yields a sale cheque, a sum
 * of exactly "0" goes down the refund path. Each order is fetched again by guid and parsed into
 * dishes, combo components and printed checks, from which positions, totals and times are built.
 * Two id filters keep a guid from being sent twice as a sale or twice as a refund. If the action
 * rejects a cheque, an exception stops the whole pass before the version advances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using KKMGMSuite.SDK;
using KKMGMSuite.SDK.Cheque;
using Mi.RK7.Models.resGetOrder;
using Mi.RK7.Models.resGetOrderList;

namespace Mi.RK7
{
    /// <summary>
    /// Builder to convert string representation of XML files, that are
    /// responses to queries into real receits, returned from the server
    /// </summary>
    public class ChequeBuilder
    {
        /// <summary>
        /// Guids already sent as sale cheques, from the normal sale path or a sale rebuilt from a
        /// refund.
        /// </summary>
        private readonly LastIdsFilter _lastIdsFilter;
        /// <summary>
        /// Guids already sent as refund cheques; kept apart from the sale filter so one guid can be
        /// sent once as each.
        /// </summary>
        private readonly LastIdsFilter _refundLastIdsFilter;
        private readonly Func<IDataSource> _dataSource;
        private readonly DeliveryChecker _deliveryChecker;
        private readonly CategoryResolver _categoryResolver;
        private readonly Func<ChequeModel, bool> _chequeAction;

        /// <summary>
        /// Version passed to the data source on the next query; it starts empty and moves only
        /// after a pass finishes without throwing.
        /// </summary>
        private string _lastQueredVersion;
        /// <summary>
        /// Set by GetOrdersListFromString while parsing, then copied into _lastQueredVersion at the
        /// end of Process.
        /// </summary>
        private string _lastReceivedVersion;

        public ChequeBuilder(LastIdsFilter lastIdsFilter,
            Func<IDataSource> dataSource,
            DeliveryChecker deliveryChecker,
            CategoryResolver categoryResolver,
            Func<ChequeModel, bool> chequeAction)
        {
            _lastIdsFilter = lastIdsFilter;
            _dataSource = dataSource;
            _deliveryChecker = deliveryChecker;
            _categoryResolver = categoryResolver;
            _chequeAction = chequeAction;
            _lastQueredVersion = "";
            _lastReceivedVersion = "";
            // The refund filter is built here with 1000 rather than injected like the sale filter.
            _refundLastIdsFilter = new LastIdsFilter(1000);
        }


        public void Process()
        {
            // A null response from the data source gives an empty list, so the pass does nothing
            // but still copies the version.
            List<orderItem> orderItems = GetOrdersListFromString(_dataSource().GetOrderListString(_lastQueredVersion));
            foreach (orderItem orderItem in orderItems)
            {
                // This is an exact string comparison, so only the literal "0" takes the refund
                // path.
                if (!"0".Equals(orderItem.OrderSum))
                {
                    RegisterSaleCheque(orderItem);
                }
                else
                {
                    RegisterRefundChequeAndSaleIfNotExist(orderItem);
                }
            }
            // This is reached only if no cheque was rejected, so after a throw the same version is
            // queried again; the filters then skip the guids already sent.
            _lastQueredVersion = _lastReceivedVersion;
        }

        private void RegisterRefundChequeAndSaleIfNotExist(orderItem orderItem)
        {
            if (_refundLastIdsFilter.Contains(orderItem.guid)) //we proccess already this refund
                return;
            var order = GetOrderFromString(_dataSource().GetOrderString(orderItem.guid));
            // Only deleted orders whose name starts with "!" and that hold a deleted printed check
            // produce cheques. Other zero-sum orders are skipped and are not recorded, so they are
            // fetched again every time they reappear in the list.
            if (order.orderName.StartsWith("!") && order.deleted && GetDateTimeFromPrintCheck(order) != null)
            {
                // If no sale was ever sent for this guid, a sale cheque is sent first so the
                // refund has a matching sale.
                if (!_lastIdsFilter.Contains(orderItem.guid))
                {
                    RegisterSaleChequeFromRefund(orderItem, order);
                }

                RegisterRefundCheque(orderItem, order);
            }
        }

        private void RegisterSaleChequeFromRefund(orderItem orderItem, resOrderItem order)
        {
            // With asSale true the cheque has a positive total and the order's finish time instead
            // of the deletion time.
            var chequeModel = CreateRefundCheque(orderItem, order, asSale: true);
            if (_chequeAction(chequeModel) == false)
                throw new InvalidOperationException("Cheque register failed due to  back pressure, will try again leter");
            // The guid is stored only after the action accepts the cheque, so a rejected cheque is
            // retried on a later pass.
            _lastIdsFilter.Store(orderItem.guid);
        }

        private void RegisterRefundCheque(orderItem orderItem, resOrderItem order)
        {
            var chequeModel = CreateRefundCheque(orderItem, order, false);
            if (_chequeAction(chequeModel) == false)
                throw new InvalidOperationException("Cheque register failed due to  back pressure, will try again leter");
            _refundLastIdsFilter.Store(orderItem.guid);
        }

        private void RegisterSaleCheque(orderItem orderItem)
        {
            if (_lastIdsFilter.Contains(orderItem.guid)) //we proccess already this sale
                return;
            var order = GetOrderFromString(_dataSource().GetOrderString(orderItem.guid));
            var chequeModel = CreateSaleCheque(orderItem, order);
            if (_chequeAction(chequeModel) == false)
                throw new InvalidOperationException("Cheque register failed deu to  back pressure, will try again leter");
            _lastIdsFilter.Store(orderItem.guid);
        }

        /// <summary>
        /// Builds a positive cheque from dishes with a positive quantity and combo components with
        /// a positive count. Dish quantity is in thousandths and amounts in hundredths, so quantity
        /// 2500 with amount 45000 gives 2.5 units for 450.00. The total comes from the list entry's
        /// OrderSum, so "12345" gives 123.45. Delivery is flagged by order type, and a guest count
        /// is added when the order has guests.
        /// </summary>
        public ChequeModel CreateSaleCheque(orderItem orderItem, resOrderItem order)
        {
            var chequePositions =
                GetDishesFromOrder(order)
                    .FindAll(dish => dish.quantity > 0)
                    .Select(dish => new ChequePositionsModel(
                        dish.name,
                        dish.quantity/1000.0,
                        dish.amount/100.0,
                        0.0,
                        _categoryResolver.Resolve(dish.id)
                        )
                    ).ToList();

            var combos =
                GetCombosComponentsFromOrder(order)
                    .FindAll(combo => int.Parse(combo.count) > 0)
                    .Select(combo => new ChequePositionsModel(
                        combo.name,
                        int.Parse(combo.count),
                        double.Parse(combo.paidAmount, CultureInfo.InvariantCulture)/100.0,
                        0.0,
                        _categoryResolver.Resolve(combo.id)
                        )
                    ).ToList();
            chequePositions.AddRange(combos);
            var chequeModel = new ChequeModel(
                null,
                double.Parse(orderItem.OrderSum, CultureInfo.InvariantCulture)/100,
                GetTimeSeconds(orderItem.FinishTime),
                1,
                0.0,
                order.Waiter.name,
                1,
                order.orderName,
                chequePositions,
                new List<ChequeAttributesModel>()
                );

            if (_deliveryChecker.IsDelivery(order))
                chequeModel.Attributes.Add(new ChequeAttributesModel("delivery", "1"));
            if (order.Guests != null)
                chequeModel.Attributes.Add(new ChequeAttributesModel("guestscount", String.Format("{0}", order.Guests.count)));
            return chequeModel;
        }

        /// <summary>
        /// Builds a cheque from dishes and combo components whose state is 6, pricing each as
        /// quantity times unit price. The total is the sum of all printed check amounts in
        /// hundredths, negated unless asSale is set. For a refund the time is the deletion time of
        /// the first deleted printed check, so the order must hold one;
        /// RegisterRefundChequeAndSaleIfNotExist checks this before calling.
        /// </summary>
        public ChequeModel CreateRefundCheque(orderItem orderItem, resOrderItem order, bool asSale)
        {
            var chequePositions =
                GetDishesFromOrder(order)
                    .FindAll(dish => dish.state == 6)
                    .Select(dish =>
                    {
                        // A price of "12345" becomes 123.45, and a srcQuantity of 1500 becomes 1.5.
                        double price = int.Parse(dish.price) / 100.0;
                        double quantity = dish.srcQuantity / 1000.0;
                        return new ChequePositionsModel(
                            dish.name,
                            quantity,
                            quantity*price,
                            0.0,
                            _categoryResolver.Resolve(dish.id)
                            );
                    }).ToList();

            var combos =
                GetCombosComponentsFromOrder(order)
                    .FindAll(combo => combo.state == 6)
                    .Select(combo =>
                    {
                        // A combo price of "2500" with count "2" gives a unit price of 25.00 and a
                        // position sum of 50.00.
                        double price = int.Parse(combo.price)/100.0;
                        int quantity = int.Parse(combo.count);
                        return new ChequePositionsModel(
                            combo.name,
                            quantity,
                            quantity*price,
                            0.0,
                            _categoryResolver.Resolve(combo.id)
                            );
                    }).ToList();
            chequePositions.AddRange(combos);
            var chequeModel = new ChequeModel(
                null,
                GetSumFromPrintCheck(order)/100.0*(asSale ? 1 : -1),
                GetTimeSeconds(asSale? orderItem.FinishTime : GetDateTimeFromPrintCheck(order).Value),
                1,
                0.0,
                order.Waiter.name,
                1,
                order.orderName,
                chequePositions,
                new List<ChequeAttributesModel>()
                );
            if (order.Guests != null)
                chequeModel.Attributes.Add(new ChequeAttributesModel("guestscount", String.Format("{0}", order.Guests.count)));
            return chequeModel;
        }

        public List<orderItem> GetOrdersListFromString(string ordersString)
        {
            var result = new List<orderItem>();
            if (ordersString != null)
            {
                var xml = new XmlSerializer(typeof (Models.resGetOrderList.RK7QueryResult1));
                using (TextReader reader = new StringReader(ordersString))
                {
                    var orderList = xml.Deserialize(CreateSafeReader(reader)) as Models.resGetOrderList.RK7QueryResult1;
                    // An empty or missing visit list returns an empty result and leaves
                    // _lastReceivedVersion unchanged.
                    if (orderList == null || orderList.Visit == null || orderList.Visit.Length == 0)
                        return result;
                    _lastReceivedVersion = orderList.lastversion;
                    // Orders from every visit are flattened into one list, and any order not
                    // marked finished is dropped.
                    result = orderList.Visit.SelectMany(o => o.Orders, (v, o) => o).Where(o => o.Finished).ToList();
                }
            }
            return result;
        }

        public resOrderItem GetOrderFromString(string orderString)
        {
            if (orderString == null)
                return null;
            var xml = new XmlSerializer(typeof (Models.resGetOrder.RK7QueryResult1));
            using (TextReader reader = new StringReader(orderString))
            {
                var result = xml.Deserialize(CreateSafeReader(reader)) as Models.resGetOrder.RK7QueryResult1;
                // A null input or a document that does not deserialize to the order result type
                // gives null; callers such as GetDishesFromOrder treat a null order as having no
                // items.
                if (result != null)
                    return result.Order;
            }
            return null;
        }

        private static XmlReader CreateSafeReader(TextReader reader)
        {
            // With DTD processing prohibited, a document that has a DOCTYPE throws an
            // XmlException, and no external resources are resolved.
            return XmlReader.Create(reader, new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null
            });
        }

        /// <summary>
        /// Flattens every session's items into dishes, keeping a dish if it has no void entries or
        /// if its quantity is 0.
        /// </summary>
        public List<resDishItem> GetDishesFromOrder(resOrderItem order)
        {
            if (order == null) return new List<resDishItem>();
            return order.Session
                .Where(s => s.Items != null)
                .SelectMany(s => s.Items, (s, i) => i)
                .OfType<resDishItem>()
                .Where(d => !(d.Items != null
                              && d.Items.OfType<voidItem>().Any())
                            || d.quantity == 0
                )
                .ToList();
        }

        /// <summary>
        /// Keeps combos that have components and either no void item or a quantity of 0, then
        /// returns their components rather than the combos.
        /// </summary>
        public List<comboComponent> GetCombosComponentsFromOrder(resOrderItem order)
        {
            if (order == null) return new List<comboComponent>();
            return order.Session
                .Where(s => s.Items != null)
                .SelectMany(s => s.Items, (s, i) => i)
                .OfType<resComboItem>()
                .Where(c => c.Component != null &&
                            (c.VoidItem == null || c.quantity == 0)
                )
                .SelectMany(c => c.Component, (s, i) => i)
                .ToList();
        }

        /// <summary>
        /// Adds the amount of every printed check in the order, deleted or not; amounts are in
        /// hundredths and are divided by 100 by the caller.
        /// </summary>
        public long GetSumFromPrintCheck(resOrderItem order)
        {
            return order.Session
                .Where(s => s.Items != null)
                .SelectMany(s => s.Items, (s, i) => i)
                .OfType<PrintCheckItem>()
                .Select(pc => long.Parse(pc.amount))
                .Sum();
        }

        /// <summary>
        /// Returns the delete time of the first deleted printed check, or null if there is none.
        /// </summary>
        public DateTime? GetDateTimeFromPrintCheck(resOrderItem order)
        {
            return order.Session
                .Where(s => s.Items != null)
                .SelectMany(s => s.Items, (s, i) => i)
                .OfType<PrintCheckItem>()
                .FirstOrDefault(c => c.deleted)?.deleteTime;
        }


        /// <summary>
        /// Converts to UTC and rounds the seconds since the Unix epoch to a whole number, so 90.4
        /// seconds after the epoch gives 90.
        /// </summary>
        public static long GetTimeSeconds(DateTime dt)
        {
            return (long) Math.Round((dt.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds);
        }
    }
}
