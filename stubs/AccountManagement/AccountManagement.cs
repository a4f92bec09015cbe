// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks. The program compiles
// against the framework's reference assembly and Mono loads this one from beside it, so the names,
// signatures and enum values below match that assembly. It holds only what the group picker calls
// and reads this machine's groups from /etc/group and its users from /etc/passwd.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
        }

        public void Dispose()
        {
        }
    }

    public abstract class Principal
    {
        /// <summary>
        /// The file that lists this kind of principal, one a line, its name before the first colon.
        /// </summary>
        internal readonly string Source;

        internal Principal(string source)
        {
            this.Source = source;
        }

        public string Name { get; set; }

        internal Principal Named(string name)
        {
            Principal principal = (Principal)this.MemberwiseClone();
            principal.Name = name;
            return principal;
        }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context)
            : base("/etc/group")
        {
        }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context)
            : base("/etc/passwd")
        {
        }
    }

    public class PrincipalSearcher
    {
        private readonly Principal queryFilter;

        public PrincipalSearcher(Principal queryFilter)
        {
            this.queryFilter = queryFilter;
        }

        /// <summary>
        /// Every principal of the filter's kind, in the order its file lists them.
        /// </summary>
        public PrincipalSearchResult<Principal> FindAll()
        {
            return new PrincipalSearchResult<Principal>(File.ReadAllLines(this.queryFilter.Source)
                .Select(line => line.Split(':')[0])
                .Where(name => name.Length > 0)
                .Select(name => this.queryFilter.Named(name))
                .ToList());
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>
    {
        private readonly List<T> found;

        internal PrincipalSearchResult(List<T> found)
        {
            this.found = found;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.found.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
