using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace MasterActivationKeyCode.Tests
{
    // Drives the RegistrationDlg that a modal call opens. Under Mono a message box is a Form in
    // Application.OpenForms: its text is read and it is closed. A dialog still open when no action
    // and no message box is left is closed, and m_bLeftOpen tells so.
    internal class FormDriver
    {
        public List<string> m_aMessages = new List<string>();
        public bool m_bLeftOpen;

        public T Run<T>(Func<T> cShow, Action<RegistrationDlg> cAction)
        {
            bool bActed = false;
            Timer cTimer = new Timer();
            cTimer.Interval = 100;
            cTimer.Tick += delegate
            {
                RegistrationDlg dlg = null;
                foreach (Form cForm in Application.OpenForms)
                {
                    if (cForm is RegistrationDlg)
                    {
                        dlg = (RegistrationDlg)cForm;
                        continue;
                    }
                    FieldInfo cText = cForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    m_aMessages.Add((string)cText.GetValue(cForm));
                    cForm.Close();
                    return;
                }
                if (dlg == null || !dlg.Visible)
                    return;
                if (!bActed)
                {
                    bActed = true;
                    cAction(dlg);
                    return;
                }
                cTimer.Stop();
                m_bLeftOpen = true;
                dlg.Close();
            };
            cTimer.Start();
            try
            {
                return cShow();
            }
            finally
            {
                cTimer.Dispose();
            }
        }

        public static Control Find(Form cForm, string csName)
        {
            return cForm.Controls.Find(csName, false)[0];
        }

        // A click that opens a message box is posted, so that the timer goes on ticking while the box is up.
        public static void Click(Form cForm, string csName)
        {
            Button cButton = (Button)Find(cForm, csName);
            cForm.BeginInvoke((MethodInvoker)cButton.PerformClick);
        }
    }
}
