// Stand-in for Enterprise Library's configuration block (Common.Configuration), which no registry
// here serves: only the members that HelloLibrary and TestApp call.
using System;
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration {
    public interface IConfigurationSource {
        ConfigurationSection GetSection(string sectionName);
    }

    public static class ConfigurationSourceFactory {
        /// <summary>A source over the running program's own configuration file.</summary>
        public static IConfigurationSource Create() {
            // Always returns a source over the program's own configuration file; Enterprise
            // Library's factory first looks for a configuration section that selects another
            // source and uses that one when it is present.
            return new SystemConfigurationSource();
        }

        private class SystemConfigurationSource : IConfigurationSource {
            public ConfigurationSection GetSection(string sectionName) {
                return ConfigurationManager.GetSection(sectionName) as ConfigurationSection;
            }
        }
    }

    public class SerializableConfigurationSection : ConfigurationSection { }

    /// <summary>Names the configuration element class that describes the marked type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute {
        public ConfigurationElementTypeAttribute(Type configurationType) {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    public class NameTypeConfigurationElement : ConfigurationElement {
        private const string nameProperty = "name";
        private const string typeProperty = "type";

        public NameTypeConfigurationElement() { }

        public NameTypeConfigurationElement(string name, Type type) {
            Name = name;
            Type = type;
        }

        [ConfigurationProperty(nameProperty, IsKey = true, IsRequired = true)]
        public string Name {
            get { return (string)this[nameProperty]; }
            set { this[nameProperty] = value; }
        }

        [ConfigurationProperty(typeProperty, IsRequired = true)]
        public string TypeName {
            get { return (string)this[typeProperty]; }
            set { this[typeProperty] = value; }
        }

        public Type Type {
            get { return Type.GetType(TypeName, true); }
            set { TypeName = value.AssemblyQualifiedName; }
        }

        internal void Read(XmlReader reader) {
            DeserializeElement(reader, false);
        }
    }

    /// <summary>
    /// Each &lt;add name=".." type=".."/&gt; is read as the element class that
    /// [ConfigurationElementType] names on the configured type, or as TCustomElementData where
    /// that type has none.
    /// </summary>
    public class NameTypeConfigurationElementCollection<T, TCustomElementData> : ConfigurationElementCollection
        where T : NameTypeConfigurationElement
        where TCustomElementData : T, new() {

        public T Get(string name) {
            return name == null ? null : (T)BaseGet(name);
        }

        protected override ConfigurationElement CreateNewElement() {
            return new TCustomElementData();
        }

        protected override object GetElementKey(ConfigurationElement element) {
            return ((T)element).Name;
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader) {
            if (elementName != AddElementName) return base.OnDeserializeUnrecognizedElement(elementName, reader);
            Type type = Type.GetType(reader.GetAttribute("type"), true);
            ConfigurationElementTypeAttribute attribute = (ConfigurationElementTypeAttribute)
                Attribute.GetCustomAttribute(type, typeof(ConfigurationElementTypeAttribute));
            T element = attribute == null
                ? new TCustomElementData()
                : (T)Activator.CreateInstance(attribute.ConfigurationType);
            element.Read(reader);
            BaseAdd(element);
            return true;
        }
    }
}
