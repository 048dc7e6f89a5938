/*
 * Configuration section named helloConfiguration with an optional defaultProvider attribute and an
 * optional providers collection of name/type entries. Values are stored in the base indexer keyed
 * by these attribute names, so the constant strings must match the XML exactly.
 */
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace HelloLibrary {
    /// 开发人员注意：
    /// 增加针对本应用快的配置文件节点元素时，
    /// 请根据自己的需要修改本文件类 HelloSettings
    /// 增加元素定义
    public class HelloSettings : SerializableConfigurationSection {
        public const string SectionName = "helloConfiguration";
        private const string helloProvidersProperty = "providers";
        private const string defaultProviderNameProperty = "defaultProvider";

        public HelloSettings() { }

        [ConfigurationProperty(defaultProviderNameProperty, IsRequired = false)]
        public string DefaultProviderName {
            get { return (string)this[defaultProviderNameProperty]; }
            set { this[defaultProviderNameProperty] = value; }
        }

        /// <summary>
        /// There is no setter because the configuration system creates this collection and fills it
        /// from the child elements in the XML.
        /// </summary>
        [ConfigurationProperty(helloProvidersProperty, IsRequired = false)]
        public NameTypeConfigurationElementCollection<HelloProviderData, HelloProviderData> Providers {
            get { return (NameTypeConfigurationElementCollection<HelloProviderData, HelloProviderData>)this[helloProvidersProperty]; }
        }
    }
}
