/*
 * Configuration element for one provider entry, holding its name and implementation type. The
 * Assembler attribute selects HelloProviderAssembler to build it.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace HelloLibrary {
    [Assembler(typeof(HelloProviderAssembler))]
    public class HelloProviderData : NameTypeConfigurationElement {
        public HelloProviderData() { }

        public HelloProviderData(string name, Type type) : base(name, type) { }
    }
}
