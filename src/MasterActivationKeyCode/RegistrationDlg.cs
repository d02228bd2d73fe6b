/*
 * Windows Forms dialog that takes a surname, first name, user code and license number, stores them
 * through ACTKeyMng and accepts them only if the product then reports as enabled. On load it fills
 * the boxes from the stored values and shows a status or expiry message. OK first checks that no
 * box is empty and creates the stored keys if they are missing. It then saves the old values,
 * writes the new ones and, if activation fails, writes the old ones back. On success it closes
 * with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MasterActivationKeyCode
{
	public partial class RegistrationDlg : Form
	{
    /// <summary>
    /// Product name from ToString, shown in the title label and the window caption.
    /// </summary>
    private string m_csProgramName;
    /// <summary>
    /// These three values are kept so that every ACTKeyMng built later uses the same product and
    /// registry keys.
    /// </summary>
    private string m_csKeyRegRegistration;
    private string m_csKeyRegFirstInstall;
    private ProductType m_cProduct;

		/// <summary>
		/// Set to true only after a successful activation in GestActivat.
		/// </summary>
		public bool m_bRegistered;
		private Control m_control;

    /// <summary>
    /// Costruttore
    /// </summary>
    public RegistrationDlg( ProductType cProduct, string csKeyRegRegistration, string csKeyRegFirstInstall )
		{
      m_cProduct = cProduct;
			m_csProgramName = cProduct.ToString();
      m_csKeyRegRegistration = csKeyRegRegistration;
      m_csKeyRegFirstInstall = csKeyRegFirstInstall;

			m_control = this.GetContainerControl() as Control;

			InitializeComponent();
		}

		///////////////////////////////////////////////////////////	
		private bool GestActivat()
		{
			if(!ValidaDati())
				return false;
			
			string strNome, strCognome, strCodUtente, strNumLic;
      ACTKeyMng cActKeyMng = new ACTKeyMng( m_cProduct, m_csKeyRegRegistration, m_csKeyRegFirstInstall );
			bool bScritto;

			// The keys must exist before ReadKeysRegistro below can read them.
			if(!cActKeyMng.ExistKeysRegistro())
			{
				bScritto = cActKeyMng.InitKeysRegistro();

				if(!bScritto)
					return false;
			}

			// Old values are kept so they can be written back if the new license number does not
			// activate.
			bScritto = cActKeyMng.ReadKeysRegistro(out strCognome,out strNome,out strCodUtente,out strNumLic);

			if(!bScritto)
				return false;

		
			// The new values are stored before the check, because IsEnabled judges what is stored
			// and not the text boxes.
			bScritto = cActKeyMng.SetKeysRegistro(m_cTxtCognome.Text,m_cTxtNome.Text,m_cTxtCodUtente.Text,m_cTxtNumLic.Text);

			if(!bScritto)
				return false;

			bool bActivated = cActKeyMng.IsEnabled();
			if(!bActivated)
			{
				MessageBox.Show( CustomResource.msgNumInesatto,CustomResource.msgAttLic);

				// The wrong license number is selected so the user can retype it.
				m_cTxtNumLic.Focus();
				m_cTxtNumLic.SelectAll();

				//		ripristino i campi


				bool bScrittoNum = cActKeyMng.SetKeysRegistro(strCognome,strNome,strCodUtente,strNumLic);

				if(!bScrittoNum)
					return false;

				// Only non-empty old values are copied back, so a field that was stored empty
				// keeps the text the user typed.
				if(!string.IsNullOrEmpty(strCodUtente))
					m_cTxtCodUtente.Text = strCodUtente;

				if(!string.IsNullOrEmpty(strCognome))
					m_cTxtCognome.Text = strCognome;

				if(!string.IsNullOrEmpty(strNome))
					m_cTxtNome.Text = strNome;
			
				if(!string.IsNullOrEmpty(strNumLic))
					m_cTxtNumLic.Text = strNumLic;

                
				

				// The dialog stays open so the user can try again.
				return false;
			}

      m_bRegistered = true;
      // Setting OK makes ShowDialog return OK, which CheckLicense counts as licensed.
      DialogResult = DialogResult.OK;
			Close();
			return true;
		}

		////////////////////////////////////////////////	
		private void m_btnOk_Click(object sender, EventArgs e)
		{
			// The result is not needed here, since GestActivat closes the dialog itself on
			// success.
			GestActivat();
		}

		////////////////////////////////////////////////
		private bool ValidaDati()
		{
			// Fields are checked in box order and only the first empty one is reported; text of
			// spaces counts as filled.
			if(m_cTxtNome.Text=="")
			{
				MessageBox.Show( CustomResource.msgNameErr, CustomResource.msgAttLic );
				m_cTxtNome.Select();
				return false;
			}

			if(m_cTxtCognome.Text=="")
			{
				MessageBox.Show( CustomResource.msgCognErr, CustomResource.msgAttLic );
				m_cTxtCognome.Select();
				return false;
			}

			if(m_cTxtCodUtente.Text=="")
			{
				MessageBox.Show( CustomResource.msgCodUterr, CustomResource.msgAttLic );
				m_cTxtCodUtente.Select();
				return false;
			}

			if(m_cTxtNumLic.Text=="")
			{
				MessageBox.Show(CustomResource.msgnumLicErr,CustomResource.msgAttLic);
				m_cTxtNumLic.Select();
				return false;
			}

			return true;
		}

		////////////////////////////////////////////////
		private void m_btnAnnulla_Click(object sender, EventArgs e)
		{
			// Closing without setting DialogResult makes ShowDialog return Cancel, so CheckLicense
			// returns false.
			Close();
		}

		/////////////////////////////////////////
		private bool InitForm()
		{
			//-- visualizzo cognome nome codice utente e n. licenza,data scad + testo info
			try
			{
				string strInfo = string.Empty;
				ACTKeyMng cActKeyMng = new ACTKeyMng( m_cProduct, m_csKeyRegRegistration, m_csKeyRegFirstInstall );
				
				if( !cActKeyMng.ExistKeysRegistro() )
				{
					// With no stored keys, the boxes stay blank and the not-activated message is
					// shown.
					if(!cActKeyMng.InitKeysRegistro()) 
						return false;

					strInfo = CustomResource.msgProgError;
				}
				else
				{
					string strNome, strCognome, strCodUtente,strNumLic;
					strCognome = string.Empty;
					strNome = string.Empty;
					strCodUtente = string.Empty;
					strNumLic = string.Empty;

					if(!cActKeyMng.ReadKeysRegistro(out strCognome,out strNome,out strCodUtente,out strNumLic))
						return false;

					m_cTxtCognome.Text = strCognome;
					m_cTxtNome.Text = strNome;
					m_cTxtCodUtente.Text = strCodUtente;
					m_cTxtNumLic.Text = strNumLic;

					strInfo = string.Empty;

					// Stays -1 unless the license is enabled.
					long oleDataScad = -1;
				
					bool bActiv = cActKeyMng.IsEnabled();
					if(bActiv)
					{
						if(!cActKeyMng.GetDataScadFromCodice( m_cTxtNumLic.Text, out oleDataScad))
							return false;
					

						DateTime dataScad = new DateTime();
						if(!cActKeyMng.GetDateFromOle(oleDataScad, out dataScad))
							return false;


						// A zero expiry means no end date, so msgProgOk is shown. Any other value
						// shows msgProva followed by the short date.
						if(oleDataScad == 0)
						{
							strInfo = CustomResource.msgProgOk;
						}
						else 
						{
							strInfo = CustomResource.msgProva + dataScad.ToShortDateString();
						}
					}
					else if(!cActKeyMng.IsEnabled())
						strInfo = CustomResource.msgProgError;
				}

				m_cLblDataScad.Text = strInfo;
			}
			catch( System.Exception e)
			{
				// Errors are shown and swallowed, and the Load handler ignores the false result.
				MessageBox.Show( e.Message );
				return false;
			}

			return true;
		}

    private void InitProgramName()
    {
      m_cLblNameProg.Text = m_csProgramName;
      this.Text = m_csProgramName;
    }

		////////////////////////////////////////
		private void CapRegistrationDlg_Load(object sender, EventArgs e)
		{
			// The caption is set first, then the surname box gets focus, then the stored values
			// fill the boxes.
			InitProgramName();
			m_cTxtCognome.Select();
			//-- visualizzo cognome nome codice utente e n. licenza,data scad
			InitForm();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			ACTKeyMng cActKeyMng = new ACTKeyMng( m_cProduct, m_csKeyRegRegistration, m_csKeyRegFirstInstall );
			cActKeyMng.GetLicenseData();
		}
	}
}
