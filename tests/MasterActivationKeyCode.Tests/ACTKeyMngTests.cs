using System;
using Microsoft.Win32;
using Xunit;

namespace MasterActivationKeyCode.Tests
{
    public class ACTKeyMngTests
    {
        /// <summary>
        /// Each test class instance gets its own fresh registry paths under the current user, so
        /// tests never see each other's licence or first-install state.
        /// </summary>
        private readonly string m_csKeyRegRegistration = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
        private readonly string m_csKeyRegFirstInstall = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
        private readonly ACTKeyMng m_cActKeyMng;

        public ACTKeyMngTests()
        {
            m_cActKeyMng = new ACTKeyMng(ProductType.Fatto, m_csKeyRegRegistration, m_csKeyRegFirstInstall);
        }

        [Fact]
        public void IsEnabledOnEmptyRegistryCreatesFirstInstallRecord()
        {
            // With an empty registry IsEnabled returns false but still writes the first-install
            // record, which the rest of this test reads back.
            Assert.False(m_cActKeyMng.IsEnabled());

            // The stored values are whole OLE day counts, so today's date is truncated the same
            // way before comparing.
            Int64 nToday = (Int64)DateTime.Today.ToOADate();
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall))
            {
                Assert.Equal(nToday, Convert.ToInt64(rk.GetValue("ValueA")));
                Assert.Equal(nToday, Convert.ToInt64(rk.GetValue("ValueB")));
                Assert.Equal((Int64)ACTKeyMng.cTypeActivate.FirstAvvio, Convert.ToInt64(rk.GetValue("ValueC")));
            }
        }

        [Fact]
        public void IsEnabledBlocksTheLicenceWhenTheClockWasSetBack()
        {
            // A licence with a non-zero expiry is stored first, so the false result below comes
            // from the dates rather than from having no registration.
            Assert.True(m_cActKeyMng.SetKeysRegistro("Rossi", "Mario", "123456", "PROD-1-46000-CRC"));
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(m_csKeyRegFirstInstall))
            {
                Int64 nToday = (Int64)DateTime.Today.ToOADate();
                rk.SetValue("ValueA", nToday - 10);
                // ValueB ten days ahead of today is what simulates the clock having been set back.
                rk.SetValue("ValueB", nToday + 10);
                rk.SetValue("ValueC", (Int64)ACTKeyMng.cTypeActivate.FirstAvvio);
            }

            Assert.False(m_cActKeyMng.IsEnabled());

            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall))
            {
                // The block is written back into ValueC, not only returned.
                Assert.Equal((Int64)ACTKeyMng.cTypeActivate.Blocca, Convert.ToInt64(rk.GetValue("ValueC")));
            }
        }

        [Fact]
        public void CalcCRCShowsNoMessageAndTellsInputsApart()
        {
            FormDriver cDriver = new FormDriver();
            string csCrcABC = null;
            string csCrcABD = null;

            // CalcCRC runs under FormDriver so any message box it raised would be recorded in
            // m_aMessages instead of waiting for a click.
            Assert.True(cDriver.Run(delegate
            {
                return m_cActKeyMng.CalcCRC("ABC", out csCrcABC) && m_cActKeyMng.CalcCRC("ABD", out csCrcABD);
            }, null));

            Assert.Empty(cDriver.m_aMessages);
            Assert.NotEqual(csCrcABC, csCrcABD);
        }

        /// <summary>
        /// Each row blanks exactly one field, and any single empty field must make the call fail.
        /// </summary>
        [Theory]
        [InlineData("", "Mario", "123456", "0")]
        [InlineData("Rossi", "", "123456", "0")]
        [InlineData("Rossi", "Mario", "", "0")]
        [InlineData("Rossi", "Mario", "123456", "")]
        public void CalcCodiceExtNeedsEveryField(string csCognome, string csNome, string csCodUtente, string csOLEDataScad)
        {
            string csCodice;
            Assert.False(m_cActKeyMng.CalcCodiceExt("PROD", csCognome, csNome, csCodUtente, csOLEDataScad, out csCodice));
        }

        [Fact]
        public void CalcCodiceExtJoinsProductLicenceExpiryAndCrc()
        {
            string csCodice;
            Assert.True(m_cActKeyMng.CalcCodiceExt("PROD", "Rossi", "Mario", "123456", "46000", out csCodice));

            // ROSSI: (2 * 5 - 2 vowels) * 2066; MARIO: A + O + 5 * 1422; "123456": 309 * 507
            string csCrc;
            // The expected CRC is computed over the same prefix, so this checks how the parts are
            // joined, not the CRC itself.
            Assert.True(m_cActKeyMng.CalcCRC("PROD-180303-46000", out csCrc));
            Assert.Equal("PROD-180303-46000-" + csCrc, csCodice);
        }

        [Fact]
        public void GetLicenseDataDescribesTheStoredCode()
        {
            // An expiry part of "0" reads as a full licence; a non-zero part is read as an OLE
            // date and reported as an evaluation copy.
            Assert.True(m_cActKeyMng.SetKeysRegistro("Rossi", "Mario", "123456", "PROD-1-0-CRC"));
            Assert.Equal("Licenza d'uso concessa a Rossi Mario 123456", m_cActKeyMng.GetLicenseData());

            Assert.True(m_cActKeyMng.SetKeysRegistro("Rossi", "Mario", "123456", "PROD-1-46000-CRC"));
            Assert.Equal("Copia di valutazione . Data di scadenza " + DateTime.FromOADate(46000).ToShortDateString(), m_cActKeyMng.GetLicenseData());
        }

        [Fact]
        public void GetInstallationDirReadsThePathLeftUnderTheRegistrationKey()
        {
            // Assert.Throws needs the exact type, so a missing Path must raise a plain Exception.
            Assert.Throws<Exception>(() => m_cActKeyMng.GetInstallationDir());

            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(m_csKeyRegRegistration))
            {
                rk.SetValue("Path", "/opt/Fatto");
            }
            Assert.Equal("/opt/Fatto", m_cActKeyMng.GetInstallationDir());
        }
    }
}
