/*
 * Supplies the assembler-based factory with a named provider's configuration by delegating to
 * HelloConfigurationView. An unknown name therefore surfaces as a ConfigurationErrorsException.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace HelloLibrary {
    public class HelloProviderCustomFactory : AssemblerBasedCustomFactory<IHelloProvider, HelloProviderData> {
        protected override HelloProviderData GetConfiguration(string name, IConfigurationSource configurationSource) {
            return new HelloConfigurationView(configurationSource).GetProviderData(name);
        }
    }
}
