/*
 * Default provider that greets the given name. The attribute links it to HelloProviderData
 * configuration.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace HelloLibrary {
    [ConfigurationElementType(typeof(HelloProviderData))]
    public class HelloProvider : IHelloProvider{
        public string SayHello(string name){
            return String.Format("Hello {0}", name);
        }
    }
}
