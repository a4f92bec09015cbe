// Stand-in for the directory object that the object picker returns; the host's own assembly is not
// on this machine.
namespace Microsoft.BizTalk.Configuration
{
    public class ADObject
    {
        public ADObject(string name, string nt4Name)
        {
            this.Name = name;
            this.NT4Name = nt4Name;
        }

        public string Name { get; private set; }

        public string NT4Name { get; private set; }
    }
}
