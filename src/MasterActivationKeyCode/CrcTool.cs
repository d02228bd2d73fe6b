using System;

namespace MasterActivationKeyCode
{
    // Classe per il calcolo dell'algoritmo di CRC
    public class CRCTool 
    {
	    private UInt16 InitValue;
	    private UInt16 XorOutput;
	    private UInt16 AndOutput;
	    private byte InputReflected;
	    private byte OutputReflected;
	    private UInt16 CrcResult;
	    private UInt16 LookupTable = 4;
	    private UInt32 CrcPolinom;
        /*
        ' CrcPolinom hex code:
        ' CRC12 = $80F
        ' CRC_CCIIT =$1021
        ' CRC16 = $8005
        ' CRC32 = $4C11DB7
        */
        public CRCTool()
        {

        }
        public void Init(CRCCode cCode) 
        {
	        LookupTable = (UInt16)cCode;
	        try
	        {
	            switch (cCode) 
	            {
	                case CRCCode.CRC12: 
		                InitValue = 0;  
		                InputReflected = 0;
		                OutputReflected = 0;
		                XorOutput = 0;
		                AndOutput = 0; 
		                CrcPolinom = 0x80F; 
		                break;
	                case CRCCode.CRC_CCITT: 
		                InitValue = 0xFFFF; // valore di inizializzazione
		                InputReflected = 0; // riflesso x bit di input
		                OutputReflected = 0; // riflesso x bit di output
		                XorOutput = 0x0; // xor del risultato
		                AndOutput = 0x0; // and del risultato
		                CrcPolinom = 0x1021;
		                break;
	                case CRCCode.CRC16: 
		                InitValue = 0;  
		                InputReflected = 0;
		                OutputReflected = 0;
		                XorOutput = 0;
		                AndOutput = 0; 
		                CrcPolinom = 0x8005; 
		                break;
	                case CRCCode.CRC32: 
		                InitValue = 0;  
		                InputReflected = 0;
		                OutputReflected = 0;
		                XorOutput = 0x0;
		                AndOutput = 0;
		                CrcPolinom = 0x4C11DB7;  
		                break;
	                default:
		                break;
	            }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }
        }
        // calculus of CRC ITTC
        public UInt16 CalcCRCITT(byte[] cBytes) 
        {
	        /*
			; Description
			; Calculates the CCITT 16-bit CRC of a message by looking up current CRC in 
			; table and Xor'ing with next message byte until message exhausted.
			; Calling Sequence
			; DL = message byte
			; BX = CRC so far, pass as 0 for first call.
			; Uses
			; AL
			; Returns
			; BX = CRC
			; Corrupts
			; Nothing else
			*/
            try
            {
	            for (int i = 0; i < cBytes.Length; i++)
	            {
		            byte nData = cBytes[i];
		            byte nc7F = 0x7F;
		            byte n9f = 159;  
		            byte nVal = 0;
		            byte nb06 = 6;  
		            byte nb08 = 8; 
		            UInt16 n101 = 8;

		            nc7F = (byte)(CrcResult >> 4);
		            nc7F = (byte)(nc7F >> nb06);
		            n9f = (byte)(CrcResult ^ (UInt16)nData);

		            nc7F = System.Convert.ToByte(nc7F ^ (byte)(n9f << nb06));
		            n9f = System.Convert.ToByte(n9f >> nb08);
		            n9f = System.Convert.ToByte(n9f ^ System.Convert.ToByte(CrcResult >> nb08));
		            n101 = System.Convert.ToUInt16(8 * nc7F);
		            nVal = (byte)(nc7F << nb06);
		            nc7F = System.Convert.ToByte((nc7F >> 3) ^ n9f);
		            nc7F = System.Convert.ToByte(nc7F ^ nVal);
		            nc7F = System.Convert.ToByte(nc7F ^ (byte)(n101));
		            CrcResult = (UInt16)nc7F;
	            }
	            return CrcResult;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 0;
            }
        }
        
        // calculus of CRC in other modality and CRCs
        public UInt16 CalcCRC(Int16 sBytes) 
        {
	        UInt16 W;
	        UInt16 inBytes;
	        UInt16 PolynomialCrc;
	        UInt16 PolynomialValue;
	        UInt16 I;
	        UInt16 J;
	        Int16 M;
	        /*
			; Description
			; Calculates the 12-bit, 16-bit or 32-bit CRC of a message by using algorithm
			; macro calcrc.
			; Calling Sequence
			; AL = message byte
			; CRC = CRC so far, initialise to 0 for first call.
			; Uses
			; AH, AL, BP
			; Returns
			; Nothing
			; Corrupts
			; Nothing else
			*/
	        switch (LookupTable) 
	        {
	            case 0: CrcResult = 12; break;
	            case 1: CrcResult = 16; break;
	            case 2: CrcResult = 16; break;
	            case 3: CrcResult = 32; break;
	            default:
		            System.Windows.Forms.MessageBox.Show("Errore lookuptable");
		            return 0;
	        }
	        // There are switched around, best to make CRC look like factory one!
	        inBytes = System.Convert.ToUInt16(sBytes);
	        I = inBytes;
	        I = System.Convert.ToUInt16(I << (CrcResult - 8));
	        if ((byte)((CrcResult / 8) & 4) == 0) 
	        {
		        /* Do it this way if less than 32-bits */ 
		        for (J = 1; J <= 8; J++) 
		        {
			        W = System.Convert.ToUInt16(I ^ CrcResult);
			        W = System.Convert.ToUInt16(W & 0x8000);
			        CrcResult = System.Convert.ToUInt16(CrcResult << 1);
			        I = System.Convert.ToUInt16(I << 1);
			        if (W > 0) 
			        {
				        CrcResult = System.Convert.ToUInt16(CrcResult ^ CrcPolinom);
			        }
		        }
	        }
	        else 
	        {
		        /* If CRC is 32-bit do it this way, save a few clocks to do it */
		        CrcPolinom = 0x4C11DB7;
		        for (J = 1; J <= 8; J++) 
		        {
			        W = System.Convert.ToUInt16(I ^ CrcResult);
			        W = System.Convert.ToUInt16(W >> 15);
			        W = System.Convert.ToUInt16(W & 0x0001);
			        M = System.Convert.ToInt16(0 - W);
			        PolynomialValue = System.Convert.ToUInt16(M);
			        PolynomialCrc = System.Convert.ToUInt16(CrcPolinom & PolynomialValue);
			        CrcResult = System.Convert.ToUInt16(CrcResult << 1);
			        I = System.Convert.ToUInt16(I << 1);
			        CrcResult = System.Convert.ToUInt16(CrcResult ^ PolynomialCrc);
		        }
	        }
	        return CrcResult;
        }
    }
}
