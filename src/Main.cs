/*
 * Edits a stored product configuration in a window and writes it back. Picking a product type
 * lists that type's rows, and picking a row loads its XML into the config field and fills the name
 * and issue boxes. Save and Upload both call WriteFile, which puts the form's values and a fresh
 * licence key into that XML, writes the file and returns its MD5. Save then updates the row found
 * by the number after the name's last dot and the type, Upload inserts a row under the typed name,
 * and Stored links the issue and lists the rows again.
 */
using NLog;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using telmeren.IO;
using telmeren.Ikelo.ConfigUpdate.Tools;
using telmeren.Winforms;

namespace telmeren.Ikelo.ConfigUpdate
{
    /// <summary>
    /// Main window: writes licence, calibration and identity values into a stored product
    /// configuration, saves it as a config file and stores it back or uploads it as a new row.
    /// </summary>
    public partial class Main : Form
    {
        private static Logger nLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The configuration loaded by the last row selection. It stays null until a row is picked,
        /// and Save and Upload both write into this same document.
        /// </summary>
        private ConfigFile config;

        public Main()
        {
            InitializeComponent();
            comboBoxType.Items.AddRange(Enum.GetValues(typeof(PlanIO.ProductTypes)).Cast<object>().ToArray());
            // Only specific cultures such as "de-DE", sorted by name. The chosen one is written as
            // the language and sets the date format.
            comboBoxLanguage.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(c => c.Name).ToArray());
            comboBoxLanguage.SelectedItem = CultureInfo.CurrentCulture;
        }

        private ProductTypes SelectedType
        {
            // Unboxes the selected tracker type and maps it to the database enum member of the
            // same name. A value without a counterpart throws InvalidCastException.
            get { return ((PlanIO.ProductTypes)comboBoxType.SelectedItem).ToDBProductType(); }
        }

        /// <summary>
        /// The number after the last '.' of the name, the rule that DataBase's SQL uses.
        /// </summary>
        private int IkeloID
        {
            // For "Test.x.123" this yields 123. Text without a dot is parsed whole, since
            // LastIndexOf gives -1 and the substring then starts at 0. Non-numeric text throws
            // FormatException, which the event handlers turn into an error box.
            get { return int.Parse(textBoxName.Text.Substring(textBoxName.Text.LastIndexOf('.') + 1)); }
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Raises comboBoxType_SelectedIndexChanged, so the first type's rows are listed as
            // soon as the window loads.
            comboBoxType.SelectedIndex = 0;
        }

        private void Main_Shown(object sender, EventArgs e)
        {
            Splasher.Close();
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillConfigurations();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void listBoxConfigurations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list in FillConfigurations also raises this event with nothing
            // selected, and this return passes over it.
            if (listBoxConfigurations.SelectedItem == null)
                return;
            try
            {
                string name = (string)listBoxConfigurations.SelectedItem;
                config = new ConfigFile { xDoc = DataBase.GetXml(name) };
                // The name must be in the text box before IkeloID is read, because IkeloID parses
                // that text box.
                textBoxName.Text = name;
                short issue = DataBase.GetPlanIOIssueID(IkeloID, SelectedType);
                // -1 means no issue is linked, and that shows as an empty box.
                textBoxIssue.Text = issue == -1 ? "" : issue.ToString();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The file is written first, so the checksum stored with the row matches the bytes
                // on disk.
                string checksum = WriteFile();
                DataBase.Update(IkeloID, SelectedType, config.xDoc, checksum, DateTime.Now);
                Stored("saved");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            try
            {
                string checksum = WriteFile();
                // Inserts under the name as typed, so editing the name box before Upload adds a
                // new row rather than changing the loaded one.
                DataBase.Upload(textBoxName.Text, SelectedType, config.xDoc, checksum);
                Stored("uploaded");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void FillConfigurations()
        {
            listBoxConfigurations.Items.Clear();
            listBoxConfigurations.Items.AddRange(DataBase.GetProducts(SelectedType).ToArray());
        }

        /// <summary>
        /// Writes the fields and a new licence key into the loaded configuration, saves it to the
        /// path and returns the MD5 of the written file.
        /// </summary>
        private string WriteFile()
        {
            ConfigFileLicenseUpdater updater = new ConfigFileLicenseUpdater(config)
            {
                IkeloID = IkeloID,
                ProductionDate = dateTimePickerProduction.Value,
                CalibrationDate = dateTimePickerCalibration.Value,
                CalibrationExpireDate = dateTimePickerCalibrationExpire.Value,
                LicenseExpireDate = dateTimePickerLicenseExpire.Value,
                Demo = checkBoxDemo.Checked,
                Offline = checkBoxOffline.Checked,
                Language = (CultureInfo)comboBoxLanguage.SelectedItem,
                HardwareID = textBoxHardwareID.Text,
            };
            // The key depends on the id, the demo and offline flags, the licence expiry date and
            // the hardware ID, so it is generated only after the updater holds them.
            updater.LicenseKey = new LicenseGenerator().GetLicense(updater.IkeloID, updater.Demo, updater.Offline, updater.LicenseExpireDate, updater.HardwareID);
            config.FileName = textBoxPath.Text;
            // Dates are written in the chosen language's short format, e.g. 05.03.2025 for de-DE.
            updater.Save(updater.Language);

            using (MD5 md5 = MD5.Create())
            {
                // Lowercase hex, two digits per byte, so the result is always 32 characters; byte
                // 0x0A becomes "0a".
                return string.Concat(md5.ComputeHash(File.ReadAllBytes(config.FileName)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Links the row to the entered issue number, shows the success and lists the rows anew.
        /// </summary>
        private void Stored(string what)
        {
            if (textBoxIssue.Text.Length > 0)
                DataBase.SetPlanIOIssueID(textBoxName.Text, short.Parse(textBoxIssue.Text));
            labelStatus.Text = string.Format("{0} {1}, written to {2}", textBoxName.Text, what, config.FileName);
            // Relisting clears the selection, so listBoxConfigurations_SelectedIndexChanged
            // returns early and the loaded config stays in place.
            FillConfigurations();
        }

        private void ShowError(Exception ex)
        {
            nLogger.Error(ex, "ConfigUpdate failed");
            // The log gets the whole exception, while the user sees only its message.
            MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
