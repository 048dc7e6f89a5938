/*
 * Builds a provider by instantiating the type named in the configuration element through its
 * parameterless constructor. The context, source and cache arguments go unused, and a type not
 * implementing IHelloProvider fails at the cast.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.ObjectBuilder2;

namespace HelloLibrary {
    /// <summary>
    /// 把HelloProviderData类型配置元素集合转为HelloProvider实例
    /// </summary>
    public class HelloProviderAssembler : IAssembler<IHelloProvider, HelloProviderData> {
        public IHelloProvider Assemble(IBuilderContext context, HelloProviderData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache) {
            return (IHelloProvider)Activator.CreateInstance(objectConfiguration.Type);
        }
    }
}
