/*
 * Writes the license and calibration values held in this object's fields into the root of a loaded
 * config document, then saves the document to that config's file. The caller fills the fields
 * after constructing with a ConfigFile and then calls Save. Dates are written as short dates of
 * the culture passed to Save, so the same date can appear differently in the file depending on
 * that culture.
 */
using telmeren.IO;
using System;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;

namespace telmeren.Ikelo.ConfigUpdate
{
    [Version(AutoUpdate = false, Version = 1)]
    class ConfigFileLicenseUpdater
    {
        /// <summary>
        /// Supplies both the XDocument that Save edits and the file name it writes to.
        /// </summary>
        ConfigFile config;

        internal int IkeloID;
        internal DateTime ProductionDate;
        internal bool Offline;
        internal bool Demo;
        internal CultureInfo Language;
        internal DateTime LicenseExpireDate;
        internal DateTime CalibrationExpireDate;
        internal DateTime CalibrationDate;
        internal string LicenseKey;
        internal string HardwareID;

        internal ConfigFileLicenseUpdater(ConfigFile config)
        {
            this.config = config;
        }

        /// <summary>
        /// Element names differ from field names: IkeloID is stored as ProductID and
        /// CalibrationExpireDate as ExpirationDate.
        /// </summary>
        internal void Save(CultureInfo cultureInfo)
        {
            XElement root = config.xDoc.Root;

            CultureInfo cultureSaved = CultureInfo.CurrentCulture;
            // Swapped before any ToShortDateString call; the original culture is put back whatever
            // happens.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            try
            {
                config.UpdateElement(root, "ProductID", IkeloID.ToString());
                config.UpdateElement(root, "ProductionDate", ProductionDate.ToShortDateString());
                config.UpdateElement(root, "ExpirationDate", CalibrationExpireDate.ToShortDateString());
                config.UpdateElement(root, "LicenseExpires", LicenseExpireDate.ToShortDateString());
                config.UpdateElement(root, "CalibrationDate", CalibrationDate.ToShortDateString());
                config.UpdateElement(root, "LicenseKey", LicenseKey);
                config.UpdateElement(root, "HardwareID", HardwareID);
                // CultureInfo.ToString gives the culture name, such as en-US. A null Language
                // throws here, after the earlier elements have been changed in memory but before
                // anything is written to disk.
                config.UpdateElement(root, "Language", Language.ToString());
                config.UpdateElement(root, "Demo", Demo.ToString());

                // The save runs inside the try, so any culture-dependent formatting it does still
                // uses the swapped culture. If an earlier step throws, only the in-memory document
                // has changed.
                config.xDoc.Save(config.FileName);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultureSaved;
            }
        }
    }
}
