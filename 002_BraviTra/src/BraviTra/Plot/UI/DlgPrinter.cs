using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using BraviTra.Plot.BusinessLogic;
using BraviTra.Plot.Common.Attributes;
using Intergraph.GeoMedia.GMLayout;

namespace BraviTra.Plot.UI
{
    internal class DlgPrinter : Form
    {
        #region "Constants"

        public const int DlgPrinterMessageBaseIndex = 23000;

        #endregion

        #region "Members"

        private bool mAcceptData;
        private ITranslator mTranslator;
        private Printer mPrinter;

        #endregion

        #region "Constructors"

        [Vb6Reference("Form_Initialize")]
        public DlgPrinter(ITranslator translator)
        {
            this.mTranslator = translator ?? throw new ArgumentNullException("Kein Translator übergeben.");
            this.mPrinter = null;
            this.InitializeComponent();
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Shows the dialog modally for the given printer and returns true only if Okay closed it.
        /// A null printer shows an error and returns false without opening the dialog.
        /// </summary>
        [Vb6Reference("GetSettings")]
        public bool GetSettings(Printer printer)
        {
            if (printer == null)
            {
                this.mTranslator.ShowCriticalErrorMessage(20000, 15);
                return false;
            }

            // Must be set before ShowDialog, since Load preselects the printer's current device
            // and the handlers do nothing while it is null.
            this.mPrinter = printer;
            this.mAcceptData = false;
            this.ShowDialog();
            // Cleared so the form holds the printer only while it is shown.
            this.mPrinter = null;
            return this.mAcceptData;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Closing validates the device box; without a printer it changes nothing.
            this.mPrinter = null;
            this.Close();
        }


        /// <summary>
        /// The name goes to the printer whenever the box loses focus, so a choice made before
        /// pressing Settings stays even if the dialog is then cancelled.
        /// </summary>
        private void ComboBoxDeviceName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (e.Cancel || this.mPrinter == null)
            {
                return;
            }

            this.mPrinter.DeviceName = this.ComboBoxDeviceName.Text;
        }

        private void CommandSettings_Click(object sender, EventArgs e)
        {
            if (this.mPrinter == null)
            {
                return;
            }
            int propertiesDialogResult = 0;
            this.mPrinter.DisplayPropertiesDialog(this.Handle.ToInt32(), ref propertiesDialogResult);
        }

        private void OkayButton_Click(object sender, EventArgs e)
        {
            mAcceptData = true;
            Close();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            this.mTranslator = null;
            this.mPrinter = null;
            base.Dispose(disposing);
        }

        [Vb6Reference("Form_Load")]
        private void DlgPrinter_Load(object sender, System.EventArgs e)
        {
            this.Text = this.mTranslator.LoadString(DlgPrinterMessageBaseIndex);
            this.OkayButton.Text = this.mTranslator.LoadString(2030);
            this.DlgPrinterCancelButton.Text = this.mTranslator.LoadString(2031);
            this.CommandSettings.Text = this.mTranslator.LoadString(23001);
            this.ComboBoxDeviceName.Items.Clear();
            foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                this.ComboBoxDeviceName.Items.Add(printerName);
            }

            if (this.mPrinter != null)
            {
                foreach (string printName in this.ComboBoxDeviceName.Items)
                {
                    // Case is ignored and the first match wins; with no match nothing is selected.
                    if (this.mPrinter.DeviceName.ToUpper().Equals(printName.ToUpper(), StringComparison.Ordinal))
                    {
                        ComboBoxDeviceName.SelectedItem = printName;
                        break;
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.ComboBoxDeviceName = new System.Windows.Forms.ComboBox();
            this.OkayButton = new System.Windows.Forms.Button();
            this.DlgPrinterCancelButton = new System.Windows.Forms.Button();
            this.CommandSettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // ComboBoxDeviceName
            this.ComboBoxDeviceName.FormattingEnabled = true;
            this.ComboBoxDeviceName.Location = new System.Drawing.Point(11, 24);
            this.ComboBoxDeviceName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ComboBoxDeviceName.Name = "ComboBoxDeviceName";
            this.ComboBoxDeviceName.Size = new System.Drawing.Size(528, 32);
            this.ComboBoxDeviceName.TabIndex = 0;
            this.ComboBoxDeviceName.Validating += new System.ComponentModel.CancelEventHandler(this.ComboBoxDeviceName_Validating);
            // OkayButton
            this.OkayButton.Location = new System.Drawing.Point(11, 84);
            this.OkayButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.OkayButton.Name = "OkayButton";
            this.OkayButton.Size = new System.Drawing.Size(164, 50);
            this.OkayButton.TabIndex = 1;
            this.OkayButton.Text = "Okay";
            this.OkayButton.UseVisualStyleBackColor = true;
            this.OkayButton.Click += new System.EventHandler(this.OkayButton_Click);
            // DlgPrinterCancelButton
            this.DlgPrinterCancelButton.Location = new System.Drawing.Point(375, 84);
            this.DlgPrinterCancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.DlgPrinterCancelButton.Name = "DlgPrinterCancelButton";
            this.DlgPrinterCancelButton.Size = new System.Drawing.Size(164, 50);
            this.DlgPrinterCancelButton.TabIndex = 3;
            this.DlgPrinterCancelButton.Text = "Abbrechen";
            this.DlgPrinterCancelButton.UseVisualStyleBackColor = true;
            this.DlgPrinterCancelButton.CausesValidation = false;
            this.DlgPrinterCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // CommandSettings
            this.CommandSettings.Location = new System.Drawing.Point(192, 84);
            this.CommandSettings.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.CommandSettings.Name = "CommandSettings";
            this.CommandSettings.Size = new System.Drawing.Size(164, 50);
            this.CommandSettings.TabIndex = 2;
            this.CommandSettings.Text = "CmdSettings";
            this.CommandSettings.UseVisualStyleBackColor = true;
            this.CommandSettings.Click += new System.EventHandler(this.CommandSettings_Click);
            // DlgPrinter
            this.AcceptButton = this.OkayButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 142);
            this.Controls.Add(this.CommandSettings);
            this.Controls.Add(this.DlgPrinterCancelButton);
            this.Controls.Add(this.OkayButton);
            this.Controls.Add(this.ComboBoxDeviceName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPrinter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DlgPrinter";
            this.Load += new System.EventHandler(this.DlgPrinter_Load);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private ComboBox ComboBoxDeviceName;
        private Button OkayButton;
        private Button DlgPrinterCancelButton;
        private Button CommandSettings;
    }
}
