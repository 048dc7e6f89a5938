/*
 * Provider contract whose attributes route creation through HelloProviderCustomFactory and name
 * mapping through HelloProviderDataRetriever.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace HelloLibrary {
    [CustomFactory(typeof(HelloProviderCustomFactory))]
    [ConfigurationNameMapper(typeof(HelloProviderDataRetriever))]
    public interface IHelloProvider {
        string SayHello(string name);
    }
}
