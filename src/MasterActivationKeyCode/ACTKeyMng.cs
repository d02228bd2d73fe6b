using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;

namespace MasterActivationKeyCode
{
    // Classe per la gestione della licenza
    public class ACTKeyMng
    {
        public int MAX_LEN_CODSPLIT = 4;
        public const string SEPARATOR_CHAR = "-";
        private string m_csKeyRegRegistration;
        private string m_csKeyRegFirstInstall;
        private string m_csProductName;

        public enum cTypeScad
        {
            Illimitato = 0
        }
        public enum cTypeActivate
        {
            Blocca = 1,   
            Illimitato1 = -1,
            FirstAvvio = 0,
            Temporanea = 2,
        }
        public ACTKeyMng()
        {
        }
        public ACTKeyMng(ProductType cProduct, string csRegKeyRegistration, string csKeyRegFirstInstall)
        {
            if (String.IsNullOrEmpty(csRegKeyRegistration))
                return;
            if (String.IsNullOrEmpty(csKeyRegFirstInstall))
                return;
            m_csKeyRegRegistration = csRegKeyRegistration;
            m_csKeyRegFirstInstall = csKeyRegFirstInstall;
            m_csProductName = cProduct.ToString();
        }
        public bool IsEnabled()
        {
            if (ChkDateInstall() == false)
                return false;
            if (IsLicUtentEnabled() == false)
                return false;
            if (IsLicScaduta() == true)
                return false;
            if (ValidateCrcProdotto() == false)
                return false;
            if (ValidateCrc() == false)
                return false;
            return true;
        }
        public string GetInstallationDir()
        {
            RegistryKey rk = null;
            string csResult = String.Empty;

            try
            {
                if (ExistKeysRegistro() == false) // verifico inizializzazione licenza
                    throw new Exception("Chiave di registro assente. Software Fatto non registrato su questa macchina.");

                rk = Registry.CurrentUser.OpenSubKey(this.m_csKeyRegRegistration);

                if (rk != null)
                {
                    csResult = (string)rk.GetValue("Path");
                    rk.Close();
                    return csResult;
                }

                throw new Exception("Impossibile aprire la chiave di registro.");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private bool ValidateCrcProdotto()
        {
            RegistryKey rk = null;
            string csCodice = String.Empty;

            try
            {
                if (ExistKeysRegistro() == false) // verifico inizializzazione licenza
                    return false;

                rk = Registry.CurrentUser.OpenSubKey(this.m_csKeyRegRegistration);

                if (rk != null)
                {
                    csCodice = (string)rk.GetValue("Codice");
                    rk.Close();
                }

                if (rk == null)
                    return false;

                string csCodProdConfront;
                this.GetCodProdFromCodice(csCodice, out csCodProdConfront);

                if (csCodProdConfront == null)
                    return false;

                string csCrcProdotto;
                this.CalcCRC(this.m_csProductName, out csCrcProdotto);

                if (csCrcProdotto.Equals(csCodProdConfront))
                    return true;

                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private bool IsLicUtentEnabled()
        {
            string csCognome = String.Empty;
            string csNome = String.Empty;
            string csNSerie = String.Empty;
            string csCodice = String.Empty;

            try
            {
                if (ExistKeysRegistro() == false) // verifico inizializzazione licenza
                    return false;

                csCognome = string.Empty;
                csNome = string.Empty;
                csNSerie = string.Empty;
                csCodice = string.Empty;

                // leggo le chiavi per verificare che esistano
                if (ReadKeysRegistro(out csCognome, out csNome, out csNSerie, out csCodice) == false)
                    return false;

                // Controllo della licenza
                string csLicUtentDaCodice = String.Empty;
                if (this.GetLicUtentFromCodice(csCodice, out csLicUtentDaCodice) == false)
                {
                    return false;
                }
                // Controllo della licenza
                string csLicLocale = this.QTFCalcLicCap(csCognome, csNome, csNSerie);
                if (csLicLocale == csLicUtentDaCodice)
                    return true;
                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private bool IsLicScaduta()
        {
            string csCodice = String.Empty;
            try
            {
                RegistryKey rk = null;
                rk = Registry.CurrentUser.OpenSubKey(this.m_csKeyRegRegistration);
                if (rk != null)
                {
                    csCodice = (string)rk.GetValue("Codice");
                    rk.Close();
                }
                if (rk==null)
                    return true;
                Int64 nDataScad = -1;
                if (this.GetDataScadFromCodice(csCodice, out nDataScad)==false)
                    return true;
                // licenza senza scadenza temporale
                if (nDataScad == 0)
                {
                    if (this.SetValueRegChkDate(cTypeActivate.Illimitato1) == false)
                        return true;
                    return false;
                }
                double ddi = System.DateTime.Now.ToOADate();
                if (ddi >= nDataScad )
                {
                    if (this.SetValueRegChkDate(cTypeActivate.Temporanea) == false)
                        return true;
                    return true;
                }
                else 
                {
                    if (this.SetValueRegChkDate(cTypeActivate.Temporanea) == false)
                        return true;
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        public bool GetDateFromOle(Int64 nOleData, out DateTime cData)
        {
            cData = new DateTime();
            try
            {
                cData = DateTime.FromOADate(nOleData);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool ValidateCrc()
        {
            string csCodice = String.Empty;
            try
            {
                RegistryKey rk = null;
                rk = Registry.CurrentUser.OpenSubKey(this.m_csKeyRegRegistration);
                if (rk != null)
                {
                    csCodice = (string)rk.GetValue("Codice");
                    rk.Close();
                }
                if (rk == null)
                    return false;
                string csCrcOld = String.Empty; // CRC originale
                if (this.GetCrcFromCodice(csCodice, out csCrcOld) == false)
                    return false;
                string csCodProd = String.Empty;
                if (this.GetCodProdFromCodice(csCodice, out csCodProd) == false)
                    return false;
                string csLicUtent = String.Empty;
                if (this.GetLicUtentFromCodice(csCodice, out csLicUtent) == false)
                    return false;
                Int64 nDataScad = -1;
                if (this.GetDataScadFromCodice(csCodice, out nDataScad) == false)
                    return false;
                string csValue = csCodProd + "-" + csLicUtent + "-" + nDataScad;
                string csCrc = String.Empty;
                if (this.CalcCRC(csValue, out csCrc) == false)
                    return false;
                if (csCrcOld == csCrc)
                    return true;
                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private DateTime ConvertDate(DateTime cTime, int nHour, int nMin, int nSec)
        {
            try
            {
                int nAnno = cTime.Year;
                int nMes = cTime.Month;
                int nGiorno = cTime.Day;
                DateTime cTimeNew = new DateTime(nAnno, nMes, nGiorno, nHour, nMin, nSec);
                return cTimeNew;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return DateTime.Now;
            }
        }
        public bool GetDataScadFromCodice(string csLic, out Int64 nDataScad)
        {
            nDataScad = 0;
            if (String.IsNullOrEmpty(csLic))
                return false;
            try
            {
                string[] csField = csLic.Split(Convert.ToChar(ACTKeyMng.SEPARATOR_CHAR));
                if (csField.Length != MAX_LEN_CODSPLIT)
                    return false;
                nDataScad = Convert.ToInt64(csField[2]);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool GetCrcFromCodice(string csLic, out string csCrc)
        {
            csCrc = String.Empty;
            if (String.IsNullOrEmpty(csLic))
                return false;
            try
            {
                string[] csField = csLic.Split(Convert.ToChar(ACTKeyMng.SEPARATOR_CHAR));
                if (csField.Length != MAX_LEN_CODSPLIT)
                    return false;
                csCrc = Convert.ToString(csField[3]);
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private bool GetLicUtentFromCodice(string csLic, out string csNumLic)
        {
            csNumLic = String.Empty;
            if (String.IsNullOrEmpty(csLic))
                return false;
            try
            {
                string[] csField = csLic.Split(Convert.ToChar(ACTKeyMng.SEPARATOR_CHAR));
                if (csField.Length != MAX_LEN_CODSPLIT)
                    return false;
                csNumLic = Convert.ToString(csField[1]);
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private bool GetCodProdFromCodice(string csLic, out string csCodProd)
        {
            csCodProd = String.Empty;
            if (String.IsNullOrEmpty(csLic))
                return false;
            try
            {
                string[] csField = csLic.Split(Convert.ToChar(ACTKeyMng.SEPARATOR_CHAR));
                if (csField.Length != MAX_LEN_CODSPLIT)
                    return false;
                csCodProd = Convert.ToString(csField[0]);
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        public string QTFCalcLicCap(string csCognome, string csNome, string csSIAE)
        {
            csCognome = csCognome.ToUpper();
            csNome = csNome.ToUpper();
            csCognome = csCognome.Trim();
            csNome = csNome.Trim();

            Int64 ValoreCod = 0;

            for (int i = 0; i < csSIAE.Length; i++)
                ValoreCod = ValoreCod + (int)csSIAE[i];
            Int64 intTemp1 = 2 * csCognome.Length - (QTFCR(csCognome, 'A') + QTFCR(csCognome, 'E') + QTFCR(csCognome, 'I') + QTFCR(csCognome, 'O') + QTFCR(csCognome, 'U'));
            intTemp1 = intTemp1 * 2066; intTemp1 = intTemp1 + QTFCR(csNome, 'A') + QTFCR(csNome, 'E') + QTFCR(csNome, 'O') + csNome.Length * 1422 + ValoreCod * 507;

            string csReturn = String.Empty;
            csReturn = intTemp1.ToString();
            return csReturn;
        }
        private int QTFCR(string csLinea, char c)
        {
            int intTemp = 0;
            for (int i = 0; i < csLinea.Length; i++)
            {
                if (csLinea[i] == c)
                    intTemp = intTemp + 1;
            }
            return intTemp;
        }
        public bool ExistKeysRegistro()
        {
            try
            {
                RegistryKey rk = null;

                rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);
                if (rk == null)
                    return false;
                rk.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        public bool SetKeysRegistro(string csCognome, string csNome, string csNSerie, string csCodice)
        {
            RegistryKey rk = null;

            try
            {
                if (this.ExistKeysRegistro() == false)
                    rk = Registry.CurrentUser.CreateSubKey(this.m_csKeyRegRegistration);
                else
                    rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);

                rk.SetValue("Cognome", csCognome);
                rk.SetValue("Nome", csNome);
                rk.SetValue("NSerie", csNSerie);
                rk.SetValue("Codice", csCodice);
                rk.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        public bool InitKeysRegistro()
        {
            if (this.SetKeysRegistro(string.Empty, string.Empty, string.Empty, string.Empty) == false)
                return false;
            return true;
        }
        public string GetLicenseData()
        {
            if (ExistKeysRegistro() == false) // verifico inizializzazione licenza
                return null;
            RegistryKey rk = null;

            rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);

            string csCognome = (string)rk.GetValue("Cognome");
            string csNome = (string)rk.GetValue("Nome");
            string csCodice = (string)rk.GetValue("Codice");
            string csNSerie = (string)rk.GetValue("NSerie");
            Int64 nDataScad;
            this.GetDataScadFromCodice(csCodice, out nDataScad);
            DateTime cDataScad = new DateTime();
            this.GetDateFromOle(nDataScad, out cDataScad);
            // prodotto senza scadenza temporale
            if (nDataScad == 0)
                return "Licenza d'uso concessa a " + csCognome + " " + csNome + " " + csNSerie;
            else
                return "Copia di valutazione . Data di scadenza " + cDataScad.ToShortDateString();
 
        }
        public bool ReadKeysRegistro(out string csCognome, out string csNome, out string csNSerie, out string csCodice)
        {
            csCognome = String.Empty;
            csNome = String.Empty;
            csNSerie = String.Empty;
            csCodice = String.Empty;

            try
            {
                if (this.ExistKeysRegistro() == false) // verifico inizializzazione licenza
                    return false;
                RegistryKey rk = null;

                rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegRegistration, true);

                csCognome = (string)rk.GetValue("Cognome");
                csNome = (string)rk.GetValue("Nome");
                csNSerie = (string)rk.GetValue("NSerie");
                csCodice = (string)rk.GetValue("Codice");

                rk.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        private bool InitKeysRegFirstInstall()
        {
            RegistryKey rk;
            try
            {
                rk = null;
                rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall, true);
                if (rk == null) // prima installazione
                {
                    rk = Registry.CurrentUser.CreateSubKey(m_csKeyRegFirstInstall);
                    Int64 nData = (Int64)DateTime.Today.ToOADate();
                    rk.SetValue("ValueA", nData); // data prima installazione
                    rk.SetValue("ValueB", nData); // data prima installazione
                    if (this.SetValueRegChkDate(cTypeActivate.FirstAvvio) == false)
                        return false;
                    rk.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        private bool ChkDateInstall()
        {
            RegistryKey rk = null;
            Int64 ValueA = 0;
            Int64 ValueB = 0;
            Int64 ValueC = 0;
            try
            {
                if (this.InitKeysRegFirstInstall() == false)
                    return false;
                rk = Registry.CurrentUser.OpenSubKey(this.m_csKeyRegRegistration);
                string csCodice = null;
                if (rk != null)
                {
                    csCodice = (string)rk.GetValue("Codice");
                    rk.Close();
                }
                if (rk == null)
                    return true;
                Int64 nDataScad = 0;
                if (this.GetDataScadFromCodice(csCodice, out nDataScad) == false)
                    return true;
                if (nDataScad == 0)
                    return true;
                rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall, true);
                if (rk == null)
                    return false;
                ValueA = Convert.ToInt64(rk.GetValue("ValueA"));
                ValueB = Convert.ToInt64(rk.GetValue("ValueB"));
                ValueC = Convert.ToInt64(rk.GetValue("ValueC"));
                if (ValueC == (int)cTypeActivate.Blocca)
                    return false;
                if (ValueC == (int)cTypeActivate.Illimitato1)
                    return true;
                if (ValueC == (int)cTypeActivate.FirstAvvio || ValueC == (int)cTypeActivate.Temporanea)
                {
                    Int64 nData = (Int64)DateTime.Today.ToOADate();
                    if (nData < ValueB)
                    {
                        if (this.SetValueRegChkDate(cTypeActivate.Blocca) == false)
                            return false;
                        return false;
                    }
                    rk.SetValue("ValueB", nData); // aggiorno data
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CheckLicense - " + ex.Message);
                return false;
            }
            return true;
        }
        private bool SetValueRegChkDate(cTypeActivate cValue)
        {
            try
            {
                RegistryKey rk = null;
                rk = Registry.CurrentUser.OpenSubKey(m_csKeyRegFirstInstall, true);
                if (rk == null)
                    return false;
                Int64 nData = (Int64)DateTime.Today.ToOADate();
                rk.SetValue("ValueB", nData); // aggiorno data
                rk.SetValue("ValueC", (Int64)(int)cValue); // flag   
                rk.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        public bool CalcCRC(string csValue, out string csCRC)
        {
            csCRC = String.Empty;

            try
            {
                CRCTool objCrcTool = new CRCTool();
                objCrcTool.Init(CRCCode.CRC_CCITT);
                byte[] nByteVal = System.Text.Encoding.ASCII.GetBytes(csValue);// converto la stringa in byte ASCII
                UInt16 nCrc = objCrcTool.CalcCRCITT(nByteVal);
                csCRC = string.Format("{0:X4}", nCrc);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        public bool CalcCodiceExt(string csCodProd, string csCognome, string csNome, string csCodUtente, 
                                                                            string csOLEDataScad, out string csCodiceExt)
        {
            csCodiceExt = String.Empty;
            if (String.IsNullOrEmpty(csCognome))
                return false;
            if (String.IsNullOrEmpty(csNome))
                return false;
            if (String.IsNullOrEmpty(csCodUtente))
                return false;
            if (String.IsNullOrEmpty(csOLEDataScad))
                return false;
            try
            {
                // Calcolo codice versione estesa
                ACTKeyMng objKeyMng = new ACTKeyMng();
                string csLicCode = objKeyMng.QTFCalcLicCap(csCognome, csNome, csCodUtente);

                string cpValue = csCodProd + SEPARATOR_CHAR + csLicCode + SEPARATOR_CHAR + csOLEDataScad;
                string csCrc = String.Empty;
                if (this.CalcCRC(cpValue, out csCrc) == false)
                    return false;
                cpValue = cpValue + SEPARATOR_CHAR + csCrc;
                csCodiceExt = cpValue;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
    }
}
