// Stands in for Westwind.Utilities.Expando: a DynamicObject whose members are a subclass's declared
// properties plus the entries of its Properties dictionary.
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace Westwind.Utilities
{
    public class Expando : DynamicObject
    {
        public Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                object value;
                if (Properties.TryGetValue(name, out value)) return value;
                PropertyInfo property = DeclaredProperty(name);
                return property == null ? null : property.GetValue(this);
            }
            set
            {
                PropertyInfo property = DeclaredProperty(name);
                if (property != null && !Properties.ContainsKey(name)) property.SetValue(this, value);
                else Properties[name] = value;
            }
        }

        /// <summary>
        /// This stub checks a declared property before the Properties dictionary, so a same-named
        /// entry there is hidden. The Westwind class checks Properties first.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            PropertyInfo property = DeclaredProperty(binder.Name);
            if (property != null)
            {
                result = property.GetValue(this);
                return true;
            }
            return Properties.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            PropertyInfo property = DeclaredProperty(binder.Name);
            if (property != null) property.SetValue(this, value);
            else Properties[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return DeclaredProperties().Select(p => p.Name).Concat(Properties.Keys).Distinct();
        }

        // Public instance properties added by subclasses (not the indexer).
        private IEnumerable<PropertyInfo> DeclaredProperties()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(Expando) && p.GetIndexParameters().Length == 0);
        }

        private PropertyInfo DeclaredProperty(string name)
        {
            return DeclaredProperties().FirstOrDefault(p => p.Name == name);
        }
    }
}
