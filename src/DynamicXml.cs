using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace Mi.RK7
{
    /// <summary>
    /// Dynamic view of XML elements: a member name gives the child elements of that name, which
    /// a foreach walks also when there is one; an indexer gives an attribute of the first element.
    /// </summary>
    public class DynamicXml : DynamicObject, IEnumerable<DynamicXml>
    {
        private readonly List<XElement> _elements;

        private DynamicXml(IEnumerable<XElement> elements)
        {
            _elements = elements.ToList();
        }

        /// <summary>
        /// Gives the root element.
        /// </summary>
        public static dynamic Parse(string text)
        {
            return new DynamicXml(new[] {XElement.Parse(text)});
        }

        /// <summary>
        /// Binding fails when there is no such child, so a missing part of an answer throws.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var children = new DynamicXml(_elements.Elements(binder.Name));
            result = children;
            return children._elements.Count > 0;
        }

        public string this[string name] => (string) _elements[0].Attribute(name);

        public IEnumerator<DynamicXml> GetEnumerator()
        {
            return _elements.Select(e => new DynamicXml(new[] {e})).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
