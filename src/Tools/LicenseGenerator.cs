/*
 * Builds signed license keys. The constructor registers the licensing library, sets the signing
 * key on the checker's key template and creates one KeyGenerator from it. Each GetLicense call
 * writes that call's key and validation data into the shared generator, replacing earlier values,
 * and returns the generated key.
 */
using System;
using SoftActivate.Licensing;
using telmeren.Ikelo.Tools;

namespace telmeren.Ikelo.ConfigUpdate.Tools
{
    public class LicenseGenerator
    {
        private KeyGenerator KeyGenerator;
        private const int FEATURE_DEMO = 1;
        private const int FEATURE_OFFLINE = 2;

        #region ***** Constructor *****

        public LicenseGenerator()
        {
            Initialize();
        }

        #endregion

        #region ***** Methods *****

        /// <summary>
        /// Registration comes first, then the private key goes on the template before the generator
        /// is built from it.
        /// </summary>
        private void Initialize()
        {
            SDKRegistration.SetLicenseKey("YOUR-SDK-LICENSE-KEY");
            LicenseTemplate template = LicenseChecker.KeyTemplate;
            template.SetPrivateKey("YOUR-PRIVATE-KEY");
            KeyGenerator = new KeyGenerator(template);
        }

        public string GetLicense(int ID, bool demo, bool offline, DateTime expire, string hardwareID)
        {
            return getLicense(ID, demo, offline, expire, hardwareID);
        }
        #endregion

        private string getLicense(int ID, bool demo, bool offline, DateTime expire, string hardwareID)
        {
            KeyGenerator.SetKeyData("IkeloID", ID);
            KeyGenerator.SetKeyData("SoftwareID", 4);
            // Flags are ORed together: demo alone gives 1, offline alone 2, both 3, neither 0.
            int features = 0;
            if (demo) features |= FEATURE_DEMO;
            if (offline) features |= FEATURE_OFFLINE;
            KeyGenerator.SetKeyData("EnabledFeatures", features);

            // Day first, for example 05-03-2030.
            KeyGenerator.SetValidationData("ExpireDate", expire.ToString("dd-MM-yyyy"));
            KeyGenerator.SetValidationData("HardwareID", hardwareID);
            return KeyGenerator.GenerateKey();
        }
    }
}
