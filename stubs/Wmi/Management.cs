// Stand-in for WMI (System.Management), which is Windows-only: Mono's System.Management throws
// NotImplementedException. Only the members EVDARIA calls. Queries of the form
// "SELECT * FROM <class> [WHERE <property> LIKE '<pattern>']" run against the objects listed in
// Wmi.settings.xml beside this assembly's original file, shadow copies aside (or the file named by
// EVDARIA_WMI_SETTINGS).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public enum ImpersonationLevel
    {
        Impersonate = 3
    }

    public enum AuthenticationLevel
    {
        Default = 0
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ConnectionOptions
    {
        public ImpersonationLevel Impersonation { get; set; }

        public AuthenticationLevel Authentication { get; set; }

        public bool EnablePrivileges { get; set; }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class ManagementScope
    {
        public ManagementPath Path { get; set; }

        public ConnectionOptions Options { get; set; }

        /// <summary>
        /// Only the local machine's root\cimv2 namespace exists here.
        /// </summary>
        public void Connect()
        {
            string path = Path?.Path ?? @"root\cimv2";
            string server = ".";
            if (path.StartsWith(@"\\", StringComparison.Ordinal))
            {
                int end = path.IndexOf('\\', 2);
                server = end < 0 ? path.Substring(2) : path.Substring(2, end - 2);
                path = end < 0 ? string.Empty : path.Substring(end + 1);
            }

            if (server != "." && !server.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("The RPC server is unavailable: " + server);
            if (!path.Equals(@"root\cimv2", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid namespace: " + path);
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        public object GetPropertyValue(string propertyName)
        {
            if (!_properties.TryGetValue(propertyName, out object value))
                throw new ManagementException("Not found: " + propertyName);
            return value;
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties) : base(properties)
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            _objects = objects;
        }

        public int Count => _objects.Count;

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(_objects);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly List<ManagementBaseObject> _objects;
            private int _index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> objects)
            {
                _objects = objects;
            }

            public ManagementBaseObject Current => _objects[_index];

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return ++_index < _objects.Count;
            }

            public void Reset()
            {
                _index = -1;
            }

            public void Dispose()
            {
            }
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex Query = new Regex(
            @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*(?:WHERE\s+(\w+)\s+LIKE\s+'((?:[^'\\]|\\.)*)')?\s*$",
            RegexOptions.IgnoreCase);

        private readonly ManagementScope _scope;
        private readonly ObjectQuery _query;

        public ManagementObjectSearcher(string queryString) : this(null, new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            _scope = scope;
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            (_scope ?? new ManagementScope()).Connect();

            Match match = Query.Match(_query.QueryString);
            if (!match.Success)
                throw new ManagementException("Invalid query: " + _query.QueryString);

            Regex like = match.Groups[2].Success ? LikePattern(match.Groups[3].Value) : null;
            var found = new List<ManagementBaseObject>();
            foreach (XElement element in Settings().Elements())
            {
                if (!element.Name.LocalName.Equals(match.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    continue;
                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (XAttribute attribute in element.Attributes())
                    properties[attribute.Name.LocalName] = bool.TryParse(attribute.Value, out bool flag) ? flag : attribute.Value;
                if (like != null && !(properties.TryGetValue(match.Groups[2].Value, out object value) && like.IsMatch(value as string ?? string.Empty)))
                    continue;
                found.Add(new ManagementObject(properties));
            }

            return new ManagementObjectCollection(found);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// WQL LIKE: % is any run of characters, _ one character, \ escapes the next one; case is ignored.
        /// </summary>
        private static Regex LikePattern(string pattern)
        {
            var regex = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\\' && i + 1 < pattern.Length)
                    regex.Append(Regex.Escape(pattern[++i].ToString()));
                else if (c == '%')
                    regex.Append(".*");
                else if (c == '_')
                    regex.Append('.');
                else
                    regex.Append(Regex.Escape(c.ToString()));
            }

            return new Regex(regex.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        private static XElement Settings()
        {
            string file = Environment.GetEnvironmentVariable("EVDARIA_WMI_SETTINGS");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ManagementObjectSearcher).Assembly.CodeBase).LocalPath), "Wmi.settings.xml");
            return File.Exists(file) ? XElement.Load(file) : new XElement("Wmi");
        }
    }
}
