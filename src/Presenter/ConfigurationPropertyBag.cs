using System.Collections.Generic;
using Microsoft.EnterpriseSingleSignOn.Interop;

namespace EsbConfigurationTool.Presenter
{
    /// <summary>
    /// The field values handed to SSO; SSO reads each field it knows by name.
    /// </summary>
    internal class ConfigurationPropertyBag : IPropertyBag
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void Read(string propName, out object ptrVar, int errorLog)
        {
            this.properties.TryGetValue(propName, out ptrVar);
        }

        public void Write(string propName, ref object ptrVar)
        {
            this.properties[propName] = ptrVar;
        }
    }
}
