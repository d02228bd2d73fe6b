using System;
using System.Windows.Forms;
using Xunit;

namespace MasterActivationKeyCode.Tests
{
    // The SmartKey's stand-in answers that no key is connected.
    public class EutronModuleTests
    {
        private readonly string m_csKeyRegRegistration = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
        private readonly string m_csKeyRegFirstInstall = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");

        [Fact]
        public void CheckActivationWithoutKeyOrLicenceOpensTheDialogAndFailsWhenCancelled()
        {
            FormDriver cDriver = new FormDriver();
            bool bShown = false;

            bool bActivated = cDriver.Run(delegate
            {
                // With no hardware key and no stored licence, activation falls back to
                // RegistrationDlg.
                return EutronModule.CheckActivation(6, (int)CAP_CODE.CAP_CURVER, ProductType.Fatto, m_csKeyRegRegistration, m_csKeyRegFirstInstall);
            }, delegate(RegistrationDlg dlg)
            {
                bShown = true;
                ((Button)FormDriver.Find(dlg, "m_btnAnnulla")).PerformClick();
            });

            Assert.True(bShown);
            Assert.False(bActivated);
            // Cancelling must give false without showing any message box.
            Assert.Empty(cDriver.m_aMessages);
        }

        [Fact]
        public void GetCodiceUtenteWithoutKeyIsNull()
        {
            // Null, not an empty string, is what signals that no key is connected.
            Assert.Null(EutronModule.GetCodiceUtente());
        }
    }
}
