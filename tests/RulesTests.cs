/*
 * Checks the parsing and cheque rules directly, without the network: the tests use a
 * CategoryResolver fed from data/menu.xml and a ChequeBuilder. They feed them answers built with
 * CollectingContext.Answer or order files from data/orders. Expected cheques use the same Describe
 * line as the end-to-end tests, so both test sets agree on what the sample orders yield.
 */
using System;
using System.IO;
using System.Linq;
using KKMGMSuite.SDK;
using Mi.RK7.Models.resGetOrder;
using Mi.RK7.Models.resGetOrderList;
using Xunit;

namespace Mi.RK7.Tests
{
    public class RulesTests
    {
        private readonly CategoryResolver _resolver = new CategoryResolver(new CollectingContext());
        private readonly ChequeBuilder _builder;

        public RulesTests()
        {
            // The menu has to load before the builder resolves categories, so a failed load stops
            // the constructor.
            Assert.True(_resolver.UpdateMenuData(CollectingContext.MenuAnswer()));
            _builder = new ChequeBuilder(new LastIdsFilter(10), () => null, new DeliveryChecker("Delivery"), _resolver, c => true);
        }

        private resOrderItem SampleOrder(string file)
        {
            var order = File.ReadAllText(Path.Combine(CollectingContext.DataFolder, "orders", file));
            // Wraps the file's order in a GetOrder answer so it goes through the same parsing as a
            // server reply.
            return _builder.GetOrderFromString(CollectingContext.Answer("GetOrder", order));
        }

        private static long UnixSeconds(DateTime local)
        {
            // A DateTime of unspecified kind is taken as local time here, so the expected seconds
            // follow the machine's time zone.
            return new DateTimeOffset(local).ToUnixTimeSeconds();
        }

        [Fact]
        public void OrderListKeepsFinishedOrdersOnly()
        {
            // The two visits differ in the Finished flag, and only the order with Finished="1",
            // guid a, may remain.
            var orders = _builder.GetOrdersListFromString(CollectingContext.Answer("GetOrderList",
                "<Visit><Orders><Order guid=\"a\" OrderSum=\"100\" Finished=\"1\" FinishTime=\"2026-12-01T12:30:00\"/></Orders></Visit>" +
                "<Visit><Orders><Order guid=\"b\" OrderSum=\"200\" Finished=\"0\" FinishTime=\"2026-12-01T12:40:00\"/></Orders></Visit>"));
            Assert.Equal(new[] {"a"}, orders.Select(o => o.guid));
        }

        [Fact]
        public void SaleChequeLeavesOutVoidedDishesAndTakesComboComponents()
        {
            var finished = new DateTime(2026, 12, 1, 12, 30, 0);
            // The expected sum of 310 from an OrderSum of 31000 pins how the builder scales the
            // list sum.
            var cheque = _builder.CreateSaleCheque(new orderItem {OrderSum = "31000", FinishTime = finished}, SampleOrder("1-delivery.xml"));
            Assert.Equal("12/1 310 Anna [Tea 2 100 Menu&&Drinks; Soup 1 210 Menu&&Kitchen&&Soups] [delivery=1; guestscount=2]",
                CollectingContext.Describe(cheque));
            Assert.Equal(UnixSeconds(finished), cheque.Time);
        }

        [Fact]
        public void RefundChequeOfDeletedOrderIsNegativeAtDeleteTime()
        {
            var item = new orderItem {OrderSum = "0", FinishTime = new DateTime(2026, 12, 1, 14, 0, 0)};
            var cheque = _builder.CreateRefundCheque(item, SampleOrder("3-deleted.xml"), false);
            Assert.Equal("!12/3 -525.75 Anna [Tea 1.5 75.75 Menu&&Drinks; Salad 2 240 Menu&&Kitchen&&Salads; Soup 1 210 Menu&&Kitchen&&Soups] [guestscount=1]",
                CollectingContext.Describe(cheque));
            // The expected time is twenty minutes after the item's FinishTime, so the refund's
            // time must come from the order document, not the list item.
            Assert.Equal(UnixSeconds(new DateTime(2026, 12, 1, 14, 20, 0)), cheque.Time);
        }

        [Fact]
        public void CategoryResolverKeepsItsMenuOnABadAnswer()
        {
            // Covers an error status, text that is not XML, and null, and each must return false.
            foreach (var bad in new[] {"<RK7QueryResult Status=\"Query Executing Error\" CMD=\"GetRefData\" ErrorText=\"x\"/>", "not xml", null})
                Assert.False(_resolver.UpdateMenuData(bad));
            // Codes loaded in the constructor still resolve after the failures, and an unknown
            // code maps to "unknown".
            Assert.Equal("Menu&&Drinks", _resolver.Resolve("1001"));
            Assert.Equal("unknown", _resolver.Resolve("9999"));
        }

        [Fact]
        public void DeliveryNamesAreTrimmedWithoutBlanksAndMatchExactly()
        {
            // Entries are split on commas and trimmed, and blank ones are dropped, so an empty
            // name matches nothing; matching is case-sensitive.
            var checker = new DeliveryChecker(" Delivery , ,Takeaway");
            Func<string, bool> isDelivery = name => checker.IsDelivery(new resOrderItem {OrderType = new resRefItem {name = name}});
            Assert.True(isDelivery("Delivery"));
            Assert.True(isDelivery("Takeaway"));
            Assert.False(isDelivery("delivery"));
            Assert.False(isDelivery(""));
        }
    }
}
