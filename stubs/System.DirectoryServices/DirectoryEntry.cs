// Stand-in for System.DirectoryServices.DirectoryEntry: no Windows directory can be reached here,
// so this machine's account list (/etc/passwd) stands in for it. Only what RUser calls is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private readonly string path;

        /// <summary>
        /// Takes a path such as "WinNT://domain/user,User"; the account is looked up when Properties is read.
        /// </summary>
        public DirectoryEntry(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The account's properties, found ignoring case: FullName is the first part of its comment
        /// field. Throws when the list lacks the account.
        /// </summary>
        public PropertyCollection Properties
        {
            get
            {
                string account = path.Substring(path.LastIndexOf('/') + 1).Split(',')[0];
                string[] fields = File.ReadLines("/etc/passwd")
                    .Select(line => line.Split(':'))
                    .FirstOrDefault(entry => string.Equals(entry[0], account, StringComparison.OrdinalIgnoreCase));
                if (fields == null)
                {
                    throw new COMException("The user name could not be found: " + account);
                }
                PropertyCollection properties = new PropertyCollection();
                properties.Add("FullName", fields.Length > 4 ? fields[4].Split(',')[0] : "");
                return properties;
            }
        }

        /// <summary>
        /// Nothing is held open between calls, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class PropertyCollection
    {
        private readonly Dictionary<string, PropertyValueCollection> values =
            new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, object value)
        {
            values[name] = new PropertyValueCollection(value);
        }

        /// <summary>
        /// A property the account lacks has a null Value.
        /// </summary>
        public PropertyValueCollection this[string propertyName] =>
            values.TryGetValue(propertyName, out PropertyValueCollection found) ? found : new PropertyValueCollection(null);
    }

    public class PropertyValueCollection
    {
        internal PropertyValueCollection(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
