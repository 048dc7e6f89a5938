/*
 * Typed factory for IHelloProvider that inherits creation by name or by default. HelloFactory
 * supplies the configuration source through the second constructor.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace HelloLibrary {
    public class HelloProviderFactory : NameTypeFactoryBase<IHelloProvider>{
        public HelloProviderFactory() : base() { }

        public HelloProviderFactory(IConfigurationSource configurationSource)
            : base(configurationSource) { }
    }
}
