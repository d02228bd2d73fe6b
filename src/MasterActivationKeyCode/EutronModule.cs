using System;
using System.Windows.Forms;

namespace MasterActivationKeyCode
{
	public class EutronModule
	{
		/// <summary>
		/// True only when open and read both succeed and data[nPos] equals nVersion; nPos must be
		/// below 64, and nVersion above 255 never matches a byte.
		/// </summary>
		static private bool CheckKey(int nPos, int nVersion)
		{
			try
			{
				SMARTKEY.SKEYLINK.KEY_NET key_net = new SMARTKEY.SKEYLINK.KEY_NET();
        // Arrays are allocated at the KEY_NET SizeConst lengths before any native call.
        key_net.label = new byte[16];
        key_net.password = new byte[16];
        key_net.data = new byte[64];
        key_net.ext_data = new byte[352];

				//  Pulire i campi utilizzati 
        for (int x = 0; x < 16; x++) key_net.label[x] = 0;
        for (int x = 0; x < 16; x++) key_net.password[x] = 0;

				//  Label#password utilizzati dallo sviluppatore d'applicazioni 
				String strLabel = "<SMARTKEY_LABEL>";
				String strPsw = "<SKEY_PASSWORD>";
				// Label or password longer than 16 characters would overflow the copy loops; the
				// byte cast keeps only each char's low byte.
				String strPsw2 = strPsw;

				//  Inserire i dati letti nel campo Label 
				for (int x = 0; x < strLabel.Length; x++)
					key_net.label[x] = (byte)strLabel[x];

				//  Inserire i dati letti nel campo Password 
				for (int x = 0; x < strPsw2.Length; x++)
					key_net.password[x] = (byte)strPsw2[x];

				//  Impostare il comando da eseguire 
				key_net.net_command = SMARTKEY.SK_NET_COMMANDS.NET_KEY_OPEN;
		
				//  Aprire l'accesso alla chiave SmartKey 
				SMARTKEY.SKEYLINK.smartlink(ref key_net);

				//  Verificare lo stato del connettore SmartKey 
				if (key_net.status != SMARTKEY.SK_NET_ERRORS.NET_SK_DONE)
					return false;		

				//  Impostare il comando da eseguire 
				key_net.net_command = SMARTKEY.SK_NET_COMMANDS.NET_KEY_ACCESS;
		
				// Runs only after a successful open; READING_MODE fills data, which is compared
				// below.
				key_net.command = SMARTKEY.SK_COMMANDS.READING_MODE;
		
				//  Eseguire comando 
				SMARTKEY.SKEYLINK.smartlink(ref key_net);

				//  Verificare lo stato del connettore SmartKey 
				if (key_net.status != SMARTKEY.SK_NET_ERRORS.NET_SK_DONE)
					return false;

				//  controllo versione
				bool bRes = false;
				// The close status is not checked; the result rests only on this comparison.
				if (key_net.data[nPos] == nVersion) bRes = true;
				
			
				//  Inserire i dati letti nel campo Label 
				for (int x = 0; x < strLabel.Length; x++)
					key_net.label[x] = (byte)strLabel[x];


				//  chiudo chiave
				key_net.net_command = SMARTKEY.SK_NET_COMMANDS.NET_KEY_CLOSE;

				//  Eseguire comando 
				SMARTKEY.SKEYLINK.smartlink(ref key_net);
			
				return bRes;
			}
			catch (System.Exception e)
			{
        throw e;
			}
		}

		/// <summary>
		/// Returns the first six data bytes as characters, or null when locating or reading fails.
		/// No NET_KEY_OPEN is sent here.
		/// </summary>
		static public string GetCodiceUtente()
		{
			try
			{
				string strCodUt = null;
				SMARTKEY.SKEYLINK.KEY_NET key_net = new SMARTKEY.SKEYLINK.KEY_NET();
        key_net.label = new byte[16];
        key_net.password = new byte[16];
        key_net.data = new byte[64];
        key_net.ext_data = new byte[352];

				//  Pulire i campi utilizzati 
        for (int x = 0; x < 16; x++) key_net.label[x] = 0;
        for (int x = 0; x < 16; x++) key_net.password[x] = 0;

				//  Label#password utilizzati dallo sviluppatore d'applicazioni 
				String strLabel = "<SMARTKEY_LABEL>";
				String strPsw = "<SKEY_PASSWORD>";

				//  Inserire i dati letti nel campo Label 
				for (int x = 0; x < strLabel.Length; x++)
					key_net.label[x] = (byte)strLabel[x];

				//  Inserire i dati letti nel campo Password 
				for (int x = 0; x < strPsw.Length; x++)
					key_net.password[x] = (byte)strPsw[x];

				key_net.command = SMARTKEY.SK_COMMANDS.LOCATING_MODE;
		
				//  Eseguire comando 
				SMARTKEY.SKEYLINK.smartlink(ref key_net);
		
				//  Verificare lo stato del connettore SmartKey 
				if (key_net.status != SMARTKEY.SK_NET_ERRORS.NET_SK_DONE)
					return null;	

				key_net.command = SMARTKEY.SK_COMMANDS.READING_MODE;
		
				//  Eseguire comando 
				SMARTKEY.SKEYLINK.smartlink(ref key_net);
		
				//  Verificare lo stato del connettore SmartKey 
				if (key_net.status != SMARTKEY.SK_NET_ERRORS.NET_SK_DONE)
					return null;

				// strCodUt starts null; appending a char to null gives that char, so a successful
				// read always yields six characters.
				for (int x = 0; x < 6; x++)
				{
					strCodUt += System.Convert.ToChar(key_net.data[x]);
				}
			
				return strCodUt;
			}
			catch (System.Exception e)
			{
        throw e;
			}
		}

		/// <summary>
		/// True when the stored licence is already enabled; otherwise true only if the dialog ends
		/// with OK, which GestActivat sets after activation.
		/// </summary>
		static private bool CheckLicense( ProductType cProduct, string csKeyRegRegistration, string csKeyRegFirstInstall )
		{
			try
			{
        ACTKeyMng cActKeyMng = new ACTKeyMng( cProduct, csKeyRegRegistration, csKeyRegFirstInstall );
				if ( cActKeyMng.IsEnabled() )
						return true;

        RegistrationDlg dlg = new RegistrationDlg( cProduct, csKeyRegRegistration, csKeyRegFirstInstall );
				if (dlg.ShowDialog() != DialogResult.OK)
					return false;

				return true;
			}
			catch( System.Exception e )
			{
				throw e;
			}
		}

		/// <summary>
		/// The hardware key is tried first; by short-circuit the licence check and its dialog run
		/// only when it fails. Exceptions reach the caller.
		/// </summary>
		static public bool CheckActivation( int nPos, int nVersion, ProductType cProduct, string csKeyRegRegistration, string csKeyRegFirstInstall )
		{
			try
			{
				if( !CheckKey(nPos,nVersion) && !CheckLicense( cProduct, csKeyRegRegistration, csKeyRegFirstInstall ) )
					return false;
        return true;
			}
			catch( System.Exception e )
			{
				throw e;
			}
		}
	}
}
