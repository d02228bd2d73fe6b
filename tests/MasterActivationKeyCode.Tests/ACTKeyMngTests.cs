using System;
using Microsoft.Win32;
using Xunit;

namespace MasterActivationKeyCode.Tests
{
    public class ACTKeyMngTests
    {
        private readonly string m_csKeyRegRegistration = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
        private readonly string m_csKeyRegFirstInstall = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");

        [Fact]
        public void IsEnabledOnEmptyRegistryCreatesFirstInstallRecord()
        {
            ACTKeyMng cActKeyMng = new ACTKeyMng(ProductType.Fatto, m_csKeyRegRegistration, m_csKeyRegFirstInstall);

            Assert.False(cActKeyMng.IsEnabled());

            Int64 nToday = (Int64)DateTime.Today.ToOADate();
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall))
            {
                Assert.Equal(nToday, Convert.ToInt64(rk.GetValue("ValueA")));
                Assert.Equal(nToday, Convert.ToInt64(rk.GetValue("ValueB")));
                Assert.Equal((Int64)ACTKeyMng.cTypeActivate.FirstAvvio, Convert.ToInt64(rk.GetValue("ValueC")));
            }
        }
    }
}
