/*
 * Builds a provider factory over a configuration source from ConfigurationSourceFactory.Create and
 * asks it for either the default provider or a named one. A new source and factory are created on
 * every call.
 */
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace HelloLibrary {
    public static class HelloFactory {

        public static IHelloProvider GetProvider() {
            try{
                HelloProviderFactory factory = new HelloProviderFactory(ConfigurationSourceFactory.Create());
                // CreateDefault resolves to the entry named by defaultProvider through the name
                // mapper declared on IHelloProvider.
                return factory.CreateDefault();
            }
            catch (ConfigurationErrorsException e) {
                throw e;
            }
        }
        public static IHelloProvider GetProvider(string providerName) {
            try {
                HelloProviderFactory factory = new HelloProviderFactory(ConfigurationSourceFactory.Create());
                return factory.Create(providerName);
            }
            catch (ConfigurationErrorsException e) {
                throw e;
            }
        }
    }
}
