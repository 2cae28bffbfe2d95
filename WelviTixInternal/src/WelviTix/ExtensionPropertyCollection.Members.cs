using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    partial class ExtensionPropertyCollection
    {
        partial class ExtensionPropertyIterator
        {
            /// <summary>
            /// The cell holds the current node; the first call allocates it on the map's first
            /// node, the next ones follow the node's next link.
            /// </summary>
            public unsafe bool MoveNext()
            {
                if (it == null)
                {
                    it = (std.NativeIteratorHandle*)Module1.@new(4u);
                    it->_Ptr = *(void**)((byte*)Module1.CDOMElement__GetPropertyMap(domElement) + 8);
                }
                else if (it->_Ptr != null)
                    it->_Ptr = *(void**)it->_Ptr;
                return it->_Ptr != null;
            }
        }

        private unsafe DOMElementModel Model
        {
            get { return NativeModel.Of<DOMElementModel>(domElement); }
        }

        public virtual bool Contains(string name)
        {
            return Model.GetProperty(name) != null;
        }

        /// <summary>
        /// A property of that name gets the value.
        /// </summary>
        public virtual IExtensionProperty Create(string name, string value)
        {
            Model.SetProperty(name, value);
            return new ExtensionProperty { Name = name, Value = value };
        }

        /// <summary>
        /// The element's properties, then those of its ancestors (the nearest first) that it has
        /// no value for, marked inherited.
        /// </summary>
        public virtual IEnumerable<IExtensionProperty> GetResolvedCascadingValues()
        {
            Dictionary<string, IExtensionProperty> resolved = new Dictionary<string, IExtensionProperty>();
            DOMElementModel own = Model;
            for (DOMElementModel element = own; element != null; element = element.Parent)
            {
                foreach ((string Name, string Value) property in element.Properties)
                    resolved.TryAdd(property.Name, new ExtensionProperty { Name = property.Name, Value = property.Value, IsInherited = element != own });
            }
            return resolved.Values.ToList();
        }

        public virtual bool Remove(string name)
        {
            if (!Contains(name))
                return false;
            Model.RemoveProperty(name);
            return true;
        }

        /// <summary>
        /// Null for a name the element has no property of.
        /// </summary>
        public virtual string this[string name]
        {
            get { return Model.GetProperty(name); }
            set { Model.SetProperty(name, value); }
        }
    }
}
