/*
 * Runs one row through the whole window: selecting it, saving it with new field values and
 * uploading it under a second name. It then checks the row, the written file and the status text.
 */
using System.IO;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using Xunit;

namespace telmeren.Ikelo.ConfigUpdate.Tests
{
    /// <summary>
    /// Drives the main window through its controls; needs a screen (Xvfb) and the local MariaDB.
    /// </summary>
    public class MainTests
    {
        [Fact]
        public void SaveAndUploadThroughTheWindow()
        {
            int id = DataBaseTests.NewID();
            string name = "Test." + id, path = Path.GetTempFileName();
            // Both the config and the checksum are empty, so Save must add ProductID and the other
            // elements itself.
            DataBase.Upload(name, ProductTypes.Tatchi, XDocument.Parse("<Config />"), "");

            using (Main main = new Main())
            {
                // Showing raises Load, which selects the first type. Setting SelectedItem below
                // raises the change handlers at once.
                main.Show();
                main.comboBoxType.SelectedItem = PlanIO.ProductTypes.Tatchi;
                main.listBoxConfigurations.SelectedItem = name;
                Assert.Equal(name, main.textBoxName.Text);
                Assert.Equal("", main.textBoxIssue.Text);
                main.textBoxIssue.Text = "77";
                main.comboBoxLanguage.SelectedItem = new CultureInfo("de-DE");
                main.textBoxHardwareID.Text = "HW1";
                main.textBoxPath.Text = path;

                main.buttonSave.PerformClick();
                XDocument saved = DataBase.GetXml(name);
                Assert.Equal(XDocument.Load(path).ToString(), saved.ToString());
                Assert.Equal(id.ToString(), saved.Root.Element("ProductID").Value);
                Assert.Equal(77, DataBase.GetPlanIOIssueID(id, ProductTypes.Tatchi));

                // The id after the last dot stays the same, so IkeloID still parses to id while
                // Upload inserts a second row under the new name.
                main.textBoxName.Text = "Test.x." + id;
                main.buttonUpload.PerformClick();
                Assert.Contains("Test.x." + id, main.listBoxConfigurations.Items.Cast<string>());
                Assert.Equal("HW1", DataBase.GetXml("Test.x." + id).Root.Element("HardwareID").Value);
                Assert.Contains("uploaded", main.labelStatus.Text);
            }
        }
    }
}
