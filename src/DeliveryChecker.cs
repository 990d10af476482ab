/*
 * Decides whether an order is a delivery by matching its order type name against a configured
 * comma-separated list of names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mi.RK7.Models.resGetOrder;

namespace Mi.RK7
{
    public class DeliveryChecker
    {
        private readonly HashSet<String> _names;

        /// <summary>
        /// Parts are trimmed and empty ones dropped, so " Delivery, ,Takeaway" gives {"Delivery",
        /// "Takeaway"}. A null string gives an empty set, so no order counts as a delivery.
        /// </summary>
        public DeliveryChecker(string deliveryNameString)
        {
            _names = deliveryNameString == null
                ? new HashSet<string>()
                : new HashSet<string>(
                    deliveryNameString
                        .Split(new[] {','})
                        .Select(n => n.Trim())
                        .Where(t => !string.IsNullOrEmpty(t))
                );
        }

        /// <summary>
        /// The match is exact and case-sensitive, and an order with no order type is never a
        /// delivery.
        /// </summary>
        public bool IsDelivery(resOrderItem order)
        {
            if (order != null && order.OrderType != null && _names.Contains(order.OrderType.name))
                return true;
            return false;
        }
    }
}
