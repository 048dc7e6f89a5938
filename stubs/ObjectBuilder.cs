// Stand-in for Enterprise Library's configuration block (Common.Configuration.ObjectBuilder and
// ObjectBuilder2), which no registry here serves: only the members that HelloLibrary and TestApp
// call. It builds objects by reflection over the attributes below, not through a build container.
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.ObjectBuilder2;

namespace Microsoft.Practices.ObjectBuilder2 {
    /// <summary>The build container's context; no assembler here reads it.</summary>
    public interface IBuilderContext { }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder {
    public class ConfigurationReflectionCache { }

    /// <summary>Names the assembler that turns the marked configuration element into an object.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AssemblerAttribute : Attribute {
        public AssemblerAttribute(Type assemblerType) {
            AssemblerType = assemblerType;
        }

        public Type AssemblerType { get; private set; }
    }

    /// <summary>Names the factory that builds objects of the marked type.</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class CustomFactoryAttribute : Attribute {
        public CustomFactoryAttribute(Type factoryType) {
            FactoryType = factoryType;
        }

        public Type FactoryType { get; private set; }
    }

    /// <summary>Names the mapper that turns a requested name into a configured one.</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class ConfigurationNameMapperAttribute : Attribute {
        public ConfigurationNameMapperAttribute(Type nameMapperType) {
            NameMapperType = nameMapperType;
        }

        public Type NameMapperType { get; private set; }
    }

    public interface IConfigurationNameMapper {
        string MapName(string name, IConfigurationSource configSource);
    }

    public interface IAssembler<TObject, TConfiguration> {
        TObject Assemble(IBuilderContext context, TConfiguration objectConfiguration,
            IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache);
    }

    internal interface ICustomFactory {
        object CreateObject(string name, IConfigurationSource configurationSource);
    }

    /// <summary>
    /// Builds an object from the configuration element of a name, with the assembler that
    /// [Assembler] names on that element's own class.
    /// </summary>
    public abstract class AssemblerBasedCustomFactory<TObject, TConfiguration> : ICustomFactory
        where TConfiguration : class {

        protected abstract TConfiguration GetConfiguration(string name, IConfigurationSource configurationSource);

        object ICustomFactory.CreateObject(string name, IConfigurationSource configurationSource) {
            TConfiguration configuration = GetConfiguration(name, configurationSource);
            AssemblerAttribute attribute = (AssemblerAttribute)
                Attribute.GetCustomAttribute(configuration.GetType(), typeof(AssemblerAttribute));
            IAssembler<TObject, TConfiguration> assembler =
                (IAssembler<TObject, TConfiguration>)Activator.CreateInstance(attribute.AssemblerType);
            return assembler.Assemble(null, configuration, configurationSource, new ConfigurationReflectionCache());
        }
    }

    /// <summary>
    /// Builds T by name: the [ConfigurationNameMapper] on T maps the name, and the [CustomFactory]
    /// on T builds the object from this factory's configuration source.
    /// </summary>
    public class NameTypeFactoryBase<T> {
        private IConfigurationSource configurationSource;

        protected NameTypeFactoryBase() : this(ConfigurationSourceFactory.Create()) { }

        protected NameTypeFactoryBase(IConfigurationSource configurationSource) {
            this.configurationSource = configurationSource;
        }

        public T CreateDefault() {
            return Create(null);
        }

        public T Create(string name) {
            IConfigurationNameMapper mapper = (IConfigurationNameMapper)Activator.CreateInstance(
                ((ConfigurationNameMapperAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ConfigurationNameMapperAttribute))).NameMapperType);
            ICustomFactory factory = (ICustomFactory)Activator.CreateInstance(
                ((CustomFactoryAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(CustomFactoryAttribute))).FactoryType);
            return (T)factory.CreateObject(mapper.MapName(name, configurationSource), configurationSource);
        }
    }
}
