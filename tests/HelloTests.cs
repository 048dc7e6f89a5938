/*
 * Checks the greeting program two ways: by running TestApp as a child process and comparing what
 * it prints, and by calling HelloFactory, HelloConfigurationView and HelloProviderFactory
 * in-process. The in-process calls read either the test host's configuration or a temporary copy
 * of TestApp.dll.config with one piece of text replaced. Source builds that copy, and FileSource
 * hands its sections to the factory and view in place of the process's own file.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Xunit;

namespace HelloLibrary.Tests {
    /// <summary>
    /// Each job through the program's own code, over TestApp's App.config (testhost.dll.config
    /// here) or over an edited copy of it handed in as the configuration source.
    /// </summary>
    public class HelloTests {
        [Fact]
        public void TestAppPrintsTheGreetingsOfItsConfiguration() {
            // Starts TestApp.dll from the test output folder under dotnet, with standard output
            // redirected so the test can read what it prints.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "TestApp.dll")) {
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start)) {
                // The output is read to its end before WaitForExit, so a child that fills the pipe
                // buffer cannot block while the test waits on it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                // Two lines are expected in order: first the default provider's greeting, then the
                // custom provider's.
                Assert.Equal("Hello alex" + Environment.NewLine + "Hello , alex !" + Environment.NewLine, output);
            }
        }

        [Fact]
        public void GetProviderReturnsTheDefaultProvider() {
            IHelloProvider provider = HelloFactory.GetProvider();
            Assert.IsType<HelloProvider>(provider);
            Assert.Equal("Hello alex", provider.SayHello("alex"));
        }

        [Fact]
        public void GetProviderByNameReturnsThatProviderAndRejectsAnUnknownName() {
            Assert.Equal("Hello , alex !", HelloFactory.GetProvider("customProvider").SayHello("alex"));
            ConfigurationErrorsException e = Assert.Throws<ConfigurationErrorsException>(() => HelloFactory.GetProvider("missing"));
            Assert.Contains("Provider Not Found : missing", e.Message);
        }

        [Fact]
        public void CustomProviderIsReadAsItsOwnElementAndBuiltByItsAssembler() {
            // Replace removes every occurrence of that attribute text, so the custom provider's
            // greeting is empty and its output starts with " , alex !".
            IConfigurationSource source = Source(" greetingString=\"Hello\"", "");
            Assert.IsType<TestApp.CustomHelloProviderData>(new HelloConfigurationView(source).GetProviderData("customProvider"));
            Assert.Equal(" , alex !", new HelloProviderFactory(source).Create("customProvider").SayHello("alex"));
        }

        [Fact]
        public void FactoryBuildsFromTheSourceItIsGiven() {
            // Swapping the attribute's value makes customProvider the default, so CreateDefault,
            // which passes a null name through the name mapper, builds the custom provider.
            HelloProviderFactory factory = new HelloProviderFactory(Source("defaultProvider=\"defaultProvider\"", "defaultProvider=\"customProvider\""));
            Assert.Equal("Hello , alex !", factory.CreateDefault().SayHello("alex"));

            // Removing the attribute leaves no default, so the null name resolves to no provider
            // and a ConfigurationErrorsException is thrown.
            HelloProviderFactory noDefault = new HelloProviderFactory(Source(" defaultProvider=\"defaultProvider\"", ""));
            Assert.Contains("Provider Not Found", Assert.Throws<ConfigurationErrorsException>(() => noDefault.CreateDefault()).Message);
            Assert.Throws<ArgumentNullException>(() => new HelloConfigurationView(null));
        }

        /// <summary>A source over a copy of TestApp's configuration with one text replaced.</summary>
        private static IConfigurationSource Source(string oldText, string newText) {
            // GetTempFileName creates an empty file, which the next line overwrites with the
            // edited configuration text.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TestApp.dll.config")).Replace(oldText, newText));
            // OpenMappedExeConfiguration treats the temporary file as the executable's
            // configuration, so its sections are read from that file alone.
            return new FileSource(ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None));
        }

        private class FileSource : IConfigurationSource {
            private readonly System.Configuration.Configuration configuration;

            public FileSource(System.Configuration.Configuration configuration) {
                this.configuration = configuration;
            }

            /// <summary>
            /// Sections come from the opened file, not from ConfigurationManager, so each test sees
            /// only its own edited copy.
            /// </summary>
            public ConfigurationSection GetSection(string sectionName) {
                return configuration.GetSection(sectionName);
            }
        }
    }
}
