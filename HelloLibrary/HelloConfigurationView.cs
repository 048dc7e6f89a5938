/*
 * Reads the helloConfiguration section from the configuration source passed to the constructor and
 * looks up provider entries by name. Each call fetches the section again, and a missing provider
 * becomes a configuration error.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace HelloLibrary {
    public class HelloConfigurationView {
        private IConfigurationSource configurationSource;

        public HelloConfigurationView(IConfigurationSource configurationSource) {
            if (configurationSource == null) throw new ArgumentNullException("配置源不能为空.");
            this.configurationSource = configurationSource;
        }

        public HelloSettings GetSettings() {
            return (HelloSettings)configurationSource.GetSection(HelloSettings.SectionName);
        }

        public string GetDefaultProviderName() {
            return GetSettings().DefaultProviderName;
        }

        public HelloProviderData GetProviderData(string providerName) {
            HelloProviderData data = GetSettings().Providers.Get(providerName);

            // A name that is not in the providers collection yields null. It is turned into a
            // ConfigurationErrorsException naming the provider, so the custom factory fails before
            // any assembly is attempted.
            if (data == null) {
                throw new ConfigurationErrorsException(
                  String.Format("Provider Not Found : {0} ", providerName)
                );
            }

            return data;
        }
    }
}
