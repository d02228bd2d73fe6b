using System;
using System.Windows.Forms;
using Xunit;

namespace MasterActivationKeyCode.Tests
{
    public class RegistrationDlgTests
    {
        private readonly string m_csKeyRegRegistration = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
        private readonly string m_csKeyRegFirstInstall = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Each test gets its own driver, so m_aMessages and m_bLeftOpen hold only that test's
        /// dialog.
        /// </summary>
        private readonly FormDriver m_cDriver = new FormDriver();

        private DialogResult ShowDialog(Action<RegistrationDlg> cAction)
        {
            RegistrationDlg dlg = new RegistrationDlg(ProductType.Fatto, m_csKeyRegRegistration, m_csKeyRegFirstInstall);
            // ShowDialog blocks, so reading controls and clicking happen in cAction while the
            // dialog is up.
            return m_cDriver.Run(dlg.ShowDialog, cAction);
        }

        [Fact]
        public void LoadWithNothingStoredShowsNotRegisteredAndCancelCloses()
        {
            string csStatus = null;
            DialogResult cResult = ShowDialog(delegate(RegistrationDlg dlg)
            {
                csStatus = FormDriver.Find(dlg, "m_cLblDataScad").Text;
                ((Button)FormDriver.Find(dlg, "m_btnAnnulla")).PerformClick();
            });

            Assert.Equal("Not Registered", csStatus);
            Assert.Equal(DialogResult.Cancel, cResult);
            Assert.False(m_cDriver.m_bLeftOpen);
            Assert.Empty(m_cDriver.m_aMessages);

            string csCognome, csNome, csNSerie, csCodice;
            ACTKeyMng cActKeyMng = new ACTKeyMng(ProductType.Fatto, m_csKeyRegRegistration, m_csKeyRegFirstInstall);
            // Even with nothing stored, the four registration values read back successfully as
            // empty strings after the dialog closes.
            Assert.True(cActKeyMng.ReadKeysRegistro(out csCognome, out csNome, out csNSerie, out csCodice));
            Assert.Equal(new[] { "", "", "", "" }, new[] { csCognome, csNome, csNSerie, csCodice });
        }

        [Theory]
        [InlineData("", "", "", "", "Insert Name")]
        [InlineData("", "Mario", "", "", "Insert Last Name")]
        [InlineData("Rossi", "Mario", "", "", "Insert User Code")]
        [InlineData("Rossi", "Mario", "123456", "", "Insert Keycode")]
        public void OkAsksForTheFirstEmptyField(string csCognome, string csNome, string csCodUtente, string csNumLic, string csMessage)
        {
            DialogResult cResult = ShowDialog(delegate(RegistrationDlg dlg)
            {
                FormDriver.Find(dlg, "m_cTxtCognome").Text = csCognome;
                FormDriver.Find(dlg, "m_cTxtNome").Text = csNome;
                FormDriver.Find(dlg, "m_cTxtCodUtente").Text = csCodUtente;
                FormDriver.Find(dlg, "m_cTxtNumLic").Text = csNumLic;
                FormDriver.Click(dlg, "m_btnOk");
            });

            Assert.Equal(new[] { csMessage }, m_cDriver.m_aMessages);
            // A failed check keeps the dialog open instead of closing it with OK.
            Assert.True(m_cDriver.m_bLeftOpen);
            Assert.Equal(DialogResult.Cancel, cResult);
        }

        [Fact]
        public void WrongKeycodeRestoresTheStoredValues()
        {
            ACTKeyMng cActKeyMng = new ACTKeyMng(ProductType.Fatto, m_csKeyRegRegistration, m_csKeyRegFirstInstall);
            // Known values are stored first so the test can show a rejected keycode leaves them
            // unchanged.
            Assert.True(cActKeyMng.SetKeysRegistro("Rossi", "Mario", "123456", "OLD"));

            ShowDialog(delegate(RegistrationDlg dlg)
            {
                FormDriver.Find(dlg, "m_cTxtCognome").Text = "Bianchi";
                FormDriver.Find(dlg, "m_cTxtNome").Text = "Anna";
                FormDriver.Find(dlg, "m_cTxtCodUtente").Text = "654321";
                // This keycode cannot pass the check, so the dialog must reject it.
                FormDriver.Find(dlg, "m_cTxtNumLic").Text = "1-2-3-4";
                FormDriver.Click(dlg, "m_btnOk");
            });

            Assert.Equal(new[] { "Incorrect Number. Give back the keycode supplied by your dealer." }, m_cDriver.m_aMessages);
            Assert.True(m_cDriver.m_bLeftOpen);
            string csCognome, csNome, csNSerie, csCodice;
            Assert.True(cActKeyMng.ReadKeysRegistro(out csCognome, out csNome, out csNSerie, out csCodice));
            // The names typed into the dialog must not remain in the registry after a rejected
            // keycode.
            Assert.Equal(new[] { "Rossi", "Mario", "123456", "OLD" }, new[] { csCognome, csNome, csNSerie, csCodice });
        }
    }
}
