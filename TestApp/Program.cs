/*
 * Prints two greetings for "alex": one from the default provider and one from the provider named
 * "customProvider", both obtained from HelloFactory. HelloProvider is tied by attribute to
 * CustomHelloProviderData. That data class's assembler casts the configuration it receives, reads
 * the optional greetingString value and creates the configured type through
 * Activator.CreateInstance, passing that string to the type's constructor.
 */
using System;
using TestApp;
using HelloLibrary;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace TestApp
{
    class Program
    {
        static void Main(string[] args)
        {
            IHelloProvider provider = HelloFactory.GetProvider();

            Console.WriteLine(provider.SayHello("alex"));

            IHelloProvider customProvider = HelloFactory.GetProvider("customProvider");

            Console.WriteLine(customProvider.SayHello("alex"));
        }

    }

    [ConfigurationElementType(typeof(CustomHelloProviderData))]
    public class HelloProvider : IHelloProvider
    {
        private string greetingString;

        public HelloProvider(string greetingString)
        {
            this.greetingString = greetingString;
        }

        public string SayHello(string name)
        {
            // For example, greeting "Hello" and name "alex" give "Hello , alex !"; a null greeting
            // formats as empty text, giving " , alex !".
            return string.Format("{0} , {1} !", greetingString, name);
        }
    }

    [Assembler(typeof(CustomHelloProviderAssember))]
    public class CustomHelloProviderData : HelloProviderData
    {
        public CustomHelloProviderData()
        { }

        public CustomHelloProviderData(string name, Type type)
        {
            this.Name = name;
            this.Type = type;
        }

        public CustomHelloProviderData(string name, string typeName)
        {
            this.Name = name;
            this.TypeName = typeName;
        }

        [ConfigurationProperty("greetingString", IsRequired = false)]
        public string GreetingString
        {
            // The "as" cast yields null when the optional attribute is absent.
            get { return base["greetingString"] as string; }
        }
    }

    public class CustomHelloProviderAssember : IAssembler<IHelloProvider, HelloProviderData>
    {
        public IHelloProvider Assemble(Microsoft.Practices.ObjectBuilder2.IBuilderContext context, HelloProviderData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            // A direct cast, so data of any other HelloProviderData subclass throws
            // InvalidCastException here.
            CustomHelloProviderData helloProviderData = (CustomHelloProviderData)objectConfiguration;

            // The configured type needs a public constructor that accepts one string argument, or
            // CreateInstance throws MissingMethodException.
            return (IHelloProvider)Activator.CreateInstance(helloProviderData.Type, helloProviderData.GreetingString);
        }
    }
}
