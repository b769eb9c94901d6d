/*
 * Checks the COM side of LineDisPosCom and LineDisInstaller: the safety-options query for the
 * IComObject interface, and the messages of the InstallException thrown when registering or
 * unregistering fails.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using Xunit;

namespace Pritalia.BSLineDis.Tests
{
    public class ComTests
    {
        [Fact]
        public void SafetyQueryAnswersCallerAndDataFlags()
        {
            Guid riid = typeof(IComObject).GUID;
            int supported, enabled;
            Assert.Equal(0, new LineDisPosCom().GetInterfaceSafetyOptions(ref riid, out supported, out enabled));
            Assert.Equal(3, supported);
            Assert.Equal(3, enabled);
        }

        [Fact]
        public void InstallerFailsWithoutComRegistry()
        {
            var installer = new LineDisInstaller();
            // Both calls get an empty state dictionary and are expected to throw where no COM
            // registration can be done.
            Assert.Equal("Failed To Register for COM", Assert.Throws<InstallException>(() => installer.Install(new Hashtable())).Message);
            Assert.Equal("Failed To UnRegister for COM", Assert.Throws<InstallException>(() => installer.Uninstall(new Hashtable())).Message);
        }
    }
}
