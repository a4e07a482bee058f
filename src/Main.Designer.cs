using System.Drawing;
using System.Windows.Forms;

namespace telmeren.Ikelo.ConfigUpdate
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelType = new Label();
            this.comboBoxType = new ComboBox();
            this.labelConfigurations = new Label();
            this.listBoxConfigurations = new ListBox();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelIssue = new Label();
            this.textBoxIssue = new TextBox();
            this.labelProduction = new Label();
            this.dateTimePickerProduction = new DateTimePicker();
            this.labelCalibration = new Label();
            this.dateTimePickerCalibration = new DateTimePicker();
            this.labelCalibrationExpire = new Label();
            this.dateTimePickerCalibrationExpire = new DateTimePicker();
            this.labelLicenseExpire = new Label();
            this.dateTimePickerLicenseExpire = new DateTimePicker();
            this.checkBoxDemo = new CheckBox();
            this.checkBoxOffline = new CheckBox();
            this.labelLanguage = new Label();
            this.comboBoxLanguage = new ComboBox();
            this.labelHardwareID = new Label();
            this.textBoxHardwareID = new TextBox();
            this.labelPath = new Label();
            this.textBoxPath = new TextBox();
            this.buttonSave = new Button();
            this.buttonUpload = new Button();
            this.labelStatus = new Label();
            this.SuspendLayout();
            this.labelType.AutoSize = true;
            this.labelType.Location = new Point(12, 12);
            this.labelType.Text = "Product type";
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new Point(12, 30);
            this.comboBoxType.Size = new Size(220, 21);
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            this.labelConfigurations.AutoSize = true;
            this.labelConfigurations.Location = new Point(12, 62);
            this.labelConfigurations.Text = "Configurations";
            this.listBoxConfigurations.Location = new Point(12, 80);
            this.listBoxConfigurations.Size = new Size(220, 290);
            this.listBoxConfigurations.SelectedIndexChanged += new System.EventHandler(this.listBoxConfigurations_SelectedIndexChanged);
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(250, 15);
            this.labelName.Text = "Name";
            this.textBoxName.Location = new Point(390, 12);
            this.textBoxName.Size = new Size(230, 20);
            this.labelIssue.AutoSize = true;
            this.labelIssue.Location = new Point(250, 47);
            this.labelIssue.Text = "PlanIO issue";
            this.textBoxIssue.Location = new Point(390, 44);
            this.textBoxIssue.Size = new Size(230, 20);
            this.labelProduction.AutoSize = true;
            this.labelProduction.Location = new Point(250, 79);
            this.labelProduction.Text = "Production date";
            this.dateTimePickerProduction.Format = DateTimePickerFormat.Short;
            this.dateTimePickerProduction.Location = new Point(390, 76);
            this.dateTimePickerProduction.Size = new Size(230, 20);
            this.labelCalibration.AutoSize = true;
            this.labelCalibration.Location = new Point(250, 111);
            this.labelCalibration.Text = "Calibration date";
            this.dateTimePickerCalibration.Format = DateTimePickerFormat.Short;
            this.dateTimePickerCalibration.Location = new Point(390, 108);
            this.dateTimePickerCalibration.Size = new Size(230, 20);
            this.labelCalibrationExpire.AutoSize = true;
            this.labelCalibrationExpire.Location = new Point(250, 143);
            this.labelCalibrationExpire.Text = "Calibration expires";
            this.dateTimePickerCalibrationExpire.Format = DateTimePickerFormat.Short;
            this.dateTimePickerCalibrationExpire.Location = new Point(390, 140);
            this.dateTimePickerCalibrationExpire.Size = new Size(230, 20);
            this.labelLicenseExpire.AutoSize = true;
            this.labelLicenseExpire.Location = new Point(250, 175);
            this.labelLicenseExpire.Text = "Licence expires";
            this.dateTimePickerLicenseExpire.Format = DateTimePickerFormat.Short;
            this.dateTimePickerLicenseExpire.Location = new Point(390, 172);
            this.dateTimePickerLicenseExpire.Size = new Size(230, 20);
            this.checkBoxDemo.AutoSize = true;
            this.checkBoxDemo.Location = new Point(390, 204);
            this.checkBoxDemo.Text = "Demo";
            this.checkBoxOffline.AutoSize = true;
            this.checkBoxOffline.Location = new Point(480, 204);
            this.checkBoxOffline.Text = "Offline";
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new Point(250, 239);
            this.labelLanguage.Text = "Language";
            this.comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.Location = new Point(390, 236);
            this.comboBoxLanguage.Size = new Size(230, 20);
            this.labelHardwareID.AutoSize = true;
            this.labelHardwareID.Location = new Point(250, 271);
            this.labelHardwareID.Text = "Hardware ID";
            this.textBoxHardwareID.Location = new Point(390, 268);
            this.textBoxHardwareID.Size = new Size(230, 20);
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new Point(250, 303);
            this.labelPath.Text = "Config file";
            this.textBoxPath.Location = new Point(390, 300);
            this.textBoxPath.Size = new Size(230, 20);
            this.buttonSave.Location = new Point(390, 332);
            this.buttonSave.Size = new Size(110, 25);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonUpload.Location = new Point(510, 332);
            this.buttonUpload.Size = new Size(110, 25);
            this.buttonUpload.Text = "Upload";
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(12, 380);
            this.ClientSize = new Size(640, 410);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelConfigurations);
            this.Controls.Add(this.listBoxConfigurations);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelIssue);
            this.Controls.Add(this.textBoxIssue);
            this.Controls.Add(this.labelProduction);
            this.Controls.Add(this.dateTimePickerProduction);
            this.Controls.Add(this.labelCalibration);
            this.Controls.Add(this.dateTimePickerCalibration);
            this.Controls.Add(this.labelCalibrationExpire);
            this.Controls.Add(this.dateTimePickerCalibrationExpire);
            this.Controls.Add(this.labelLicenseExpire);
            this.Controls.Add(this.dateTimePickerLicenseExpire);
            this.Controls.Add(this.checkBoxDemo);
            this.Controls.Add(this.checkBoxOffline);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelHardwareID);
            this.Controls.Add(this.textBoxHardwareID);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonUpload);
            this.Controls.Add(this.labelStatus);
            this.Text = "ConfigUpdate";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal Label labelType;
        internal ComboBox comboBoxType;
        internal Label labelConfigurations;
        internal ListBox listBoxConfigurations;
        internal Label labelName;
        internal TextBox textBoxName;
        internal Label labelIssue;
        internal TextBox textBoxIssue;
        internal Label labelProduction;
        internal DateTimePicker dateTimePickerProduction;
        internal Label labelCalibration;
        internal DateTimePicker dateTimePickerCalibration;
        internal Label labelCalibrationExpire;
        internal DateTimePicker dateTimePickerCalibrationExpire;
        internal Label labelLicenseExpire;
        internal DateTimePicker dateTimePickerLicenseExpire;
        internal CheckBox checkBoxDemo;
        internal CheckBox checkBoxOffline;
        internal Label labelLanguage;
        internal ComboBox comboBoxLanguage;
        internal Label labelHardwareID;
        internal TextBox textBoxHardwareID;
        internal Label labelPath;
        internal TextBox textBoxPath;
        internal Button buttonSave;
        internal Button buttonUpload;
        internal Label labelStatus;
    }
}
