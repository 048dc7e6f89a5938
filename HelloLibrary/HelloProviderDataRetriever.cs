/*
 * Lets a provider be requested without a name through the ConfigurationNameMapper attribute on
 * IHelloProvider. A blank name makes it read the section again to fetch the default.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace HelloLibrary {
    /// 用于重新命名类型配置元素名称的实现类
    /// 名称匹配工具类，实现<see cref="IConfigurationNameMapper"/>接口
    /// 若指定的名称为null或空字符串，则返回配置中的defaultProvider名称
    /// 否则返回该名称
    public class HelloProviderDataRetriever : IConfigurationNameMapper{
        public string MapName(string name, IConfigurationSource configSource){
            if(!String.IsNullOrEmpty(name)) return name;
            return new HelloConfigurationView(configSource).GetDefaultProviderName();
        }
    }
}
