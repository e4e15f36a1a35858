// Stand-in for WMI (System.Management), used off Windows only: a query answers the instances of
// the class after FROM that standin.json lists under "Wmi", filtered by "WHERE <Prop> like '<pattern>'".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public class ManagementObject
    {
        private readonly JObject _instance;

        internal ManagementObject(JObject instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// A property the instance lacks gives null here, whereas System.Management throws a
        /// ManagementException for an unknown property name.
        /// </summary>
        public object this[string propertyName] => (_instance[propertyName] as JValue)?.Value;

        public IEnumerable<PropertyData> Properties =>
            _instance.Properties().Select(p => new PropertyData(p.Name, (p.Value as JValue)?.Value));
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Query = new Regex(
            @"FROM\s+(?<class>\w+)(\s+WHERE\s+(?<property>\w+)\s+like\s+'(?<pattern>[^']*)')?",
            RegexOptions.IgnoreCase);

        private readonly string _queryString;

        public ManagementObjectSearcher(string queryString)
        {
            _queryString = queryString;
        }

        /// <summary>
        /// The scope is ignored in this stub; System.Management runs the query in the given
        /// namespace.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString) : this(queryString)
        {
        }

        public IEnumerable<ManagementObject> Get()
        {
            var match = Query.Match(_queryString);
            var instances = match.Success ? StandIn.Token("Wmi")[match.Groups["class"].Value] as JArray : null;
            if (instances == null)
            {
                throw new ManagementException("Invalid query or class: " + _queryString);
            }

            var objects = instances.OfType<JObject>().Select(i => new ManagementObject(i));
            if (!match.Groups["property"].Success)
            {
                return objects.ToList();
            }

            // WQL's like: % is any run of characters, _ any one character, without regard to case.
            var pattern = new Regex("^" + Regex.Escape(match.Groups["pattern"].Value).Replace("%", ".*").Replace("_", ".") + "$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return objects.Where(o => pattern.IsMatch(Convert.ToString(o[match.Groups["property"].Value]) ?? string.Empty)).ToList();
        }
    }
}
