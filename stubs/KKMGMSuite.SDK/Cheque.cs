// Stand-in for the host suite's SDK: the cheque a plug-in hands to the host's register.
using System.Collections.Generic;

namespace KKMGMSuite.SDK.Cheque
{
    public class ChequeModel
    {
        public ChequeModel(string id, double sum, long time, int int1, double double1, string waiterName,
            int int2, string orderName, List<ChequePositionsModel> positions, List<ChequeAttributesModel> attributes)
        {
            Id = id;
            Sum = sum;
            Time = time;
            Int1 = int1;
            Double1 = double1;
            WaiterName = waiterName;
            Int2 = int2;
            OrderName = orderName;
            Positions = positions;
            Attributes = attributes;
        }

        public string Id { get; }
        public double Sum { get; }
        /// <summary>Unix seconds.</summary>
        public long Time { get; }
        public int Int1 { get; }
        public double Double1 { get; }
        public string WaiterName { get; }
        public int Int2 { get; }
        public string OrderName { get; }
        public List<ChequePositionsModel> Positions { get; }
        public List<ChequeAttributesModel> Attributes { get; }
    }

    public class ChequePositionsModel
    {
        public ChequePositionsModel(string name, double quantity, double amount, double double1, string category)
        {
            Name = name;
            Quantity = quantity;
            Amount = amount;
            Double1 = double1;
            Category = category;
        }

        public string Name { get; }
        public double Quantity { get; }
        public double Amount { get; }
        public double Double1 { get; }
        public string Category { get; }
    }

    public class ChequeAttributesModel
    {
        public ChequeAttributesModel(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
