// Stand-in for System.DirectoryServices.DirectoryEntry: no Windows directory can be reached here,
// so this machine's account list (/etc/passwd) stands in for it. Only what RUser calls is here.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
    public class DirectoryEntry
    {
        private readonly string path;

        /// <summary>
        /// Takes a path such as "WinNT://domain/user,User"; the account is looked up when Name is read.
        /// </summary>
        public DirectoryEntry(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The account's name as the account list spells it; throws when the list lacks it.
        /// </summary>
        public string Name
        {
            get
            {
                string account = path.Substring(path.LastIndexOf('/') + 1).Split(',')[0];
                string found = File.ReadLines("/etc/passwd")
                    .Select(line => line.Split(':')[0])
                    .FirstOrDefault(name => string.Equals(name, account, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                {
                    throw new COMException("The user name could not be found: " + account);
                }
                return found;
            }
        }
    }
}
