/*
 * Tests the licence key generator, the mapping between the tracker's and the database's product
 * types, and how the config updater writes its values and restores the current culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using telmeren.IO;
using telmeren.Ikelo.ConfigUpdate.Tools;
using Xunit;

namespace telmeren.Ikelo.ConfigUpdate.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void LicenseKeyChangesWithEveryValue()
        {
            DateTime expire = new DateTime(2025, 3, 5);
            string key = new LicenseGenerator().GetLicense(17, false, false, expire, "HW");

            // A time five hours later on the same day gives the same key, so only the date part of
            // the expiry counts.
            Assert.Equal(key, new LicenseGenerator().GetLicense(17, false, false, expire.AddHours(5), "HW"));
            Assert.NotEqual(key, new LicenseGenerator().GetLicense(18, false, false, expire, "HW"));
            Assert.NotEqual(key, new LicenseGenerator().GetLicense(17, true, false, expire, "HW"));
            Assert.NotEqual(key, new LicenseGenerator().GetLicense(17, false, true, expire, "HW"));
            Assert.NotEqual(key, new LicenseGenerator().GetLicense(17, false, false, expire.AddDays(1), "HW"));
            Assert.NotEqual(key, new LicenseGenerator().GetLicense(17, false, false, expire, "HX"));
        }

        [Fact]
        public void ProductTypesMapBothWaysAndUnknownOnesThrow()
        {
            foreach (PlanIO.ProductTypes type in Enum.GetValues(typeof(PlanIO.ProductTypes)))
            {
                Assert.Equal(type.ToString(), type.ToDBProductType().ToString());
                Assert.Equal(type, type.ToDBProductType().ToPlanIOProductType());
            }
            // 99 matches no member of either enum, so the mapping throws in both directions.
            Assert.Throws<InvalidCastException>(() => ((ProductTypes)99).ToPlanIOProductType());
            Assert.Throws<InvalidCastException>(() => ((PlanIO.ProductTypes)99).ToDBProductType());
        }

        private static ConfigFileLicenseUpdater Updater(string fileName)
        {
            ConfigFile config = new ConfigFile { xDoc = XDocument.Parse("<Config><ProductID>1</ProductID></Config>"), FileName = fileName };
            // Demo, Offline and every date except ProductionDate keep their defaults. The
            // ProductID of 1 in the XML is there to be overwritten with 17.
            return new ConfigFileLicenseUpdater(config) { IkeloID = 17, ProductionDate = new DateTime(2025, 3, 5), Language = new CultureInfo("fr-FR"), LicenseKey = "K", HardwareID = "H" };
        }

        [Fact]
        public void SaveWritesTheValuesWithTheGivenCulturesShortDates()
        {
            string path = Path.GetTempFileName();
            CultureInfo before = CultureInfo.CurrentCulture;
            Updater(path).Save(new CultureInfo("de-DE"));

            XElement root = XDocument.Load(path).Root;
            Assert.Equal("17", root.Element("ProductID").Value);
            // 5 March 2025 in de-DE's short date format, from the culture passed to Save.
            Assert.Equal("05.03.2025", root.Element("ProductionDate").Value);
            // Language comes from the updater's own property, not from the culture passed to Save.
            Assert.Equal("fr-FR", root.Element("Language").Value);
            Assert.Equal("K", root.Element("LicenseKey").Value);
            Assert.Equal("False", root.Element("Demo").Value);
            Assert.Equal(before, CultureInfo.CurrentCulture);
        }

        [Fact]
        public void SaveToAPathThatCannotBeWrittenPutsTheCultureBack()
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            // A directory path cannot be written as a file, so Save throws, and the culture must
            // still be put back.
            Assert.ThrowsAny<Exception>(() => Updater(Path.GetTempPath()).Save(new CultureInfo("de-DE")));
            Assert.Equal(before, CultureInfo.CurrentCulture);
        }
    }
}
