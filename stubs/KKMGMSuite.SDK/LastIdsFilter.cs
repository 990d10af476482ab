// Stand-in for the host suite's SDK: remembers the last ids stored, dropping the oldest.
using System.Collections.Generic;

namespace KKMGMSuite.SDK
{
    public class LastIdsFilter
    {
        private readonly int _capacity;
        private readonly Queue<string> _order = new Queue<string>();
        private readonly HashSet<string> _ids = new HashSet<string>();

        public LastIdsFilter(int capacity)
        {
            _capacity = capacity;
        }

        public bool Contains(string id)
        {
            lock (_ids)
                return _ids.Contains(id);
        }

        public void Store(string id)
        {
            lock (_ids)
            {
                if (!_ids.Add(id))
                    return;
                _order.Enqueue(id);
                if (_order.Count > _capacity)
                    _ids.Remove(_order.Dequeue());
            }
        }
    }
}
