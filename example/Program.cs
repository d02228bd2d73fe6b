using System;
using MasterActivationKeyCode;

namespace Example
{
    // A host product's start-up: the activation check, then whether it is activated.
    class Program
    {
        private const string KEY_REG_REGISTRATION = @"Software\SecurityExample\Registration";
        private const string KEY_REG_FIRST_INSTALL = @"Software\SecurityExample\FirstInstall";
        // Byte of the SmartKey's data that holds the product's version.
        private const int POS_VERSION = 6;

        [STAThread]
        static int Main()
        {
            if (!EutronModule.CheckActivation(POS_VERSION, (int)CAP_CODE.CAP_CURVER, ProductType.Fatto, KEY_REG_REGISTRATION, KEY_REG_FIRST_INSTALL))
            {
                Console.WriteLine("Fatto is not activated.");
                return 1;
            }
            ACTKeyMng cActKeyMng = new ACTKeyMng(ProductType.Fatto, KEY_REG_REGISTRATION, KEY_REG_FIRST_INSTALL);
            Console.WriteLine("Fatto is activated. " + cActKeyMng.GetLicenseData());
            return 0;
        }
    }
}
