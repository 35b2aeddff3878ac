using System;
using System.Windows.Forms;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Enums;
using BraviTra.Plot.Common.Extensions;

namespace BraviTra.Plot.UI
{
	partial class DlgRender
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region "Windows Form Designer generated code "

		private void InitializeComponent()
		{
            this.LabelImageFormat = new System.Windows.Forms.Label();
            this.ComboBoxImageFormat = new System.Windows.Forms.ComboBox();
            this.LabelImagePath = new System.Windows.Forms.Label();
            this.TextBoxSelectedImagePath = new System.Windows.Forms.TextBox();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ButtonSelectImagePath = new System.Windows.Forms.Button();
            this.LabelImagePrefix = new System.Windows.Forms.Label();
            this.LabelImageNamingMode = new System.Windows.Forms.Label();
            this.TextBoxImagePrefix = new System.Windows.Forms.TextBox();
            this.ComboBoxNamingMode = new System.Windows.Forms.ComboBox();
            this.LabelImageResolution = new System.Windows.Forms.Label();
            this.LabelImageQuality = new System.Windows.Forms.Label();
            this.TextBoxImageResolution = new System.Windows.Forms.TextBox();
            this.LabelResolutionUnit = new System.Windows.Forms.Label();
            this.TextBoxImageQuality = new System.Windows.Forms.TextBox();
            this.SliderImageQuality = new System.Windows.Forms.TrackBar();
            this.LabelFileWarning = new System.Windows.Forms.Label();
            this.LabelHighQualityNumber = new System.Windows.Forms.Label();
            this.LabelLowQualityNumber = new System.Windows.Forms.Label();
            this.LabelHighQuality = new System.Windows.Forms.Label();
            this.LabelLowQuality = new System.Windows.Forms.Label();
            this.OkayButton = new System.Windows.Forms.Button();
            this.CancelRenderButton = new System.Windows.Forms.Button();
            this.CommandSaveParameters = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SliderImageQuality)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelImageFormat
            // 
            this.LabelImageFormat.Location = new System.Drawing.Point(10, 10);
            this.LabelImageFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelImageFormat.Name = "LabelImageFormat";
            this.LabelImageFormat.Size = new System.Drawing.Size(472, 20);
            this.LabelImageFormat.TabIndex = 10;
            this.LabelImageFormat.Text = "LabelImageFormat";
            // 
            // ComboBoxImageFormat
            // 
            this.ComboBoxImageFormat.FormattingEnabled = true;
            this.ComboBoxImageFormat.Location = new System.Drawing.Point(10, 38);
            this.ComboBoxImageFormat.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ComboBoxImageFormat.Name = "ComboBoxImageFormat";
            this.ComboBoxImageFormat.Size = new System.Drawing.Size(678, 32);
            this.ComboBoxImageFormat.TabIndex = 0;
            this.ComboBoxImageFormat.Validating += new System.ComponentModel.CancelEventHandler(this.ComboBoxImageFormat_Validating);
            // 
            // LabelImagePath
            // 
            this.LabelImagePath.Location = new System.Drawing.Point(10, 96);
            this.LabelImagePath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelImagePath.Name = "LabelImagePath";
            this.LabelImagePath.Size = new System.Drawing.Size(472, 20);
            this.LabelImagePath.TabIndex = 11;
            this.LabelImagePath.Text = "LabelImagePath";
            // 
            // TextBoxSelectedImagePath
            // 
            this.TextBoxSelectedImagePath.Location = new System.Drawing.Point(10, 126);
            this.TextBoxSelectedImagePath.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.TextBoxSelectedImagePath.Name = "TextBoxSelectedImagePath";
            this.TextBoxSelectedImagePath.ReadOnly = true;
            this.TextBoxSelectedImagePath.Size = new System.Drawing.Size(636, 29);
            this.TextBoxSelectedImagePath.TabIndex = 12;
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.FileName = "OpenFileDialog";
            // 
            // ButtonSelectImagePath
            // 
            this.ButtonSelectImagePath.Location = new System.Drawing.Point(654, 124);
            this.ButtonSelectImagePath.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ButtonSelectImagePath.Name = "ButtonSelectImagePath";
            this.ButtonSelectImagePath.Size = new System.Drawing.Size(34, 34);
            this.ButtonSelectImagePath.TabIndex = 1;
            this.ButtonSelectImagePath.Text = "...";
            this.ButtonSelectImagePath.UseVisualStyleBackColor = true;
            this.ButtonSelectImagePath.Click += new System.EventHandler(this.ButtonSelectImagePath_Click);
            // 
            // LabelImagePrefix
            // 
            this.LabelImagePrefix.Location = new System.Drawing.Point(10, 183);
            this.LabelImagePrefix.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelImagePrefix.Name = "LabelImagePrefix";
            this.LabelImagePrefix.Size = new System.Drawing.Size(260, 34);
            this.LabelImagePrefix.TabIndex = 13;
            this.LabelImagePrefix.Text = "LabelImagePrefix";
            // 
            // LabelImageNamingMode
            // 
            this.LabelImageNamingMode.Location = new System.Drawing.Point(354, 184);
            this.LabelImageNamingMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelImageNamingMode.Name = "LabelImageNamingMode";
            this.LabelImageNamingMode.Size = new System.Drawing.Size(334, 33);
            this.LabelImageNamingMode.TabIndex = 14;
            this.LabelImageNamingMode.Text = "LabelImageNamingMode";
            // 
            // TextBoxImagePrefix
            // 
            this.TextBoxImagePrefix.Location = new System.Drawing.Point(10, 219);
            this.TextBoxImagePrefix.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.TextBoxImagePrefix.Name = "TextBoxImagePrefix";
            this.TextBoxImagePrefix.Size = new System.Drawing.Size(260, 29);
            this.TextBoxImagePrefix.TabIndex = 2;
            this.TextBoxImagePrefix.GotFocus += new System.EventHandler(this.TextBoxImagePrefix_GotFocus);
            // 
            // ComboBoxNamingMode
            // 
            this.ComboBoxNamingMode.FormattingEnabled = true;
            this.ComboBoxNamingMode.Location = new System.Drawing.Point(359, 219);
            this.ComboBoxNamingMode.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ComboBoxNamingMode.Name = "ComboBoxNamingMode";
            this.ComboBoxNamingMode.Size = new System.Drawing.Size(329, 32);
            this.ComboBoxNamingMode.TabIndex = 3;
            // 
            // LabelImageResolution
            // 
            this.LabelImageResolution.Location = new System.Drawing.Point(10, 271);
            this.LabelImageResolution.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelImageResolution.Name = "LabelImageResolution";
            this.LabelImageResolution.Size = new System.Drawing.Size(260, 34);
            this.LabelImageResolution.TabIndex = 15;
            this.LabelImageResolution.Text = "Image resultion:";
            // 
            // LabelImageQuality
            // 
            this.LabelImageQuality.Location = new System.Drawing.Point(354, 272);
            this.LabelImageQuality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelImageQuality.Name = "LabelImageQuality";
            this.LabelImageQuality.Size = new System.Drawing.Size(334, 32);
            this.LabelImageQuality.TabIndex = 16;
            this.LabelImageQuality.Text = "LabelImageQuality";
            // 
            // TextBoxImageResolution
            // 
            this.TextBoxImageResolution.Location = new System.Drawing.Point(10, 307);
            this.TextBoxImageResolution.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.TextBoxImageResolution.Name = "TextBoxImageResolution";
            this.TextBoxImageResolution.Size = new System.Drawing.Size(152, 29);
            this.TextBoxImageResolution.TabIndex = 4;
            this.TextBoxImageResolution.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxImageResolution.GotFocus += new System.EventHandler(this.TextBoxImageResolution_GotFocus);
            this.TextBoxImageResolution.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxImageResolution_KeyPress);
            this.TextBoxImageResolution.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxImageResolution_Validating);
            // 
            // LabelResolutionUnit
            // 
            this.LabelResolutionUnit.Location = new System.Drawing.Point(170, 308);
            this.LabelResolutionUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelResolutionUnit.Name = "LabelResolutionUnit";
            this.LabelResolutionUnit.Size = new System.Drawing.Size(162, 31);
            this.LabelResolutionUnit.TabIndex = 17;
            this.LabelResolutionUnit.Text = "dpi";
            this.LabelResolutionUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxImageQuality
            // 
            this.TextBoxImageQuality.Location = new System.Drawing.Point(359, 308);
            this.TextBoxImageQuality.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.TextBoxImageQuality.Name = "TextBoxImageQuality";
            this.TextBoxImageQuality.Size = new System.Drawing.Size(41, 29);
            this.TextBoxImageQuality.TabIndex = 5;
            this.TextBoxImageQuality.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxImageQuality.TextChanged += new System.EventHandler(this.TextBoxImageQuality_TextChanged);
            this.TextBoxImageQuality.GotFocus += new System.EventHandler(this.TextBoxImageQuality_GotFocus);
            this.TextBoxImageQuality.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxImageQuality_KeyPress);
            // 
            // SliderImageQuality
            // 
            this.SliderImageQuality.Location = new System.Drawing.Point(408, 308);
            this.SliderImageQuality.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.SliderImageQuality.Name = "SliderImageQuality";
            this.SliderImageQuality.Size = new System.Drawing.Size(281, 80);
            this.SliderImageQuality.TabIndex = 6;
            this.SliderImageQuality.Scroll += new System.EventHandler(this.SliderImageQuality_Scroll);
            // 
            // LabelFileWarning
            // 
            this.LabelFileWarning.Location = new System.Drawing.Point(10, 442);
            this.LabelFileWarning.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelFileWarning.Name = "LabelFileWarning";
            this.LabelFileWarning.Size = new System.Drawing.Size(677, 62);
            this.LabelFileWarning.TabIndex = 18;
            this.LabelFileWarning.Text = "ACHTUNG: Eine Datei mit gleichem Namen wird automatisch überschrieben!";
            this.LabelFileWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelHighQualityNumber
            // 
            this.LabelHighQualityNumber.Location = new System.Drawing.Point(416, 358);
            this.LabelHighQualityNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelHighQualityNumber.Name = "LabelHighQualityNumber";
            this.LabelHighQualityNumber.Size = new System.Drawing.Size(84, 22);
            this.LabelHighQualityNumber.TabIndex = 19;
            this.LabelHighQualityNumber.Text = "5000";
            this.LabelHighQualityNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelLowQualityNumber
            // 
            this.LabelLowQualityNumber.Location = new System.Drawing.Point(587, 358);
            this.LabelLowQualityNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelLowQualityNumber.Name = "LabelLowQualityNumber";
            this.LabelLowQualityNumber.Size = new System.Drawing.Size(88, 22);
            this.LabelLowQualityNumber.TabIndex = 20;
            this.LabelLowQualityNumber.Text = "0";
            this.LabelLowQualityNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelHighQuality
            // 
            this.LabelHighQuality.Location = new System.Drawing.Point(416, 383);
            this.LabelHighQuality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelHighQuality.Name = "LabelHighQuality";
            this.LabelHighQuality.Size = new System.Drawing.Size(113, 50);
            this.LabelHighQuality.TabIndex = 21;
            this.LabelHighQuality.Text = "high quality";
            // 
            // LabelLowQuality
            // 
            this.LabelLowQuality.Location = new System.Drawing.Point(554, 383);
            this.LabelLowQuality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelLowQuality.Name = "LabelLowQuality";
            this.LabelLowQuality.Size = new System.Drawing.Size(121, 50);
            this.LabelLowQuality.TabIndex = 22;
            this.LabelLowQuality.Text = "low quality";
            this.LabelLowQuality.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // OkayButton
            // 
            this.OkayButton.Location = new System.Drawing.Point(10, 510);
            this.OkayButton.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.OkayButton.Name = "OkayButton";
            this.OkayButton.Size = new System.Drawing.Size(164, 50);
            this.OkayButton.TabIndex = 7;
            this.OkayButton.Text = "Okay";
            this.OkayButton.UseVisualStyleBackColor = true;
            this.OkayButton.Click += new System.EventHandler(this.OkayButton_Click);
            // 
            // CancelRenderButton
            // 
            this.CancelRenderButton.Location = new System.Drawing.Point(523, 510);
            this.CancelRenderButton.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.CancelRenderButton.Name = "CancelRenderButton";
            this.CancelRenderButton.Size = new System.Drawing.Size(164, 50);
            this.CancelRenderButton.TabIndex = 9;
            this.CancelRenderButton.Text = "Abbrechen";
            this.CancelRenderButton.UseVisualStyleBackColor = true;
            this.CancelRenderButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // CommandSaveParameters
            // 
            this.CommandSaveParameters.Location = new System.Drawing.Point(228, 510);
            this.CommandSaveParameters.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.CommandSaveParameters.Name = "CommandSaveParameters";
            this.CommandSaveParameters.Size = new System.Drawing.Size(235, 50);
            this.CommandSaveParameters.TabIndex = 8;
            this.CommandSaveParameters.Text = "&Mémoriser paramètres";
            this.CommandSaveParameters.UseVisualStyleBackColor = true;
            this.CommandSaveParameters.Click += new System.EventHandler(this.CommandSaveParameters_Click);
            // 
            // DlgRender
            // 
            this.AcceptButton = this.OkayButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 570);
            this.Controls.Add(this.TextBoxImageQuality);
            this.Controls.Add(this.CommandSaveParameters);
            this.Controls.Add(this.CancelRenderButton);
            this.Controls.Add(this.OkayButton);
            this.Controls.Add(this.LabelLowQuality);
            this.Controls.Add(this.LabelHighQuality);
            this.Controls.Add(this.LabelLowQualityNumber);
            this.Controls.Add(this.LabelHighQualityNumber);
            this.Controls.Add(this.LabelFileWarning);
            this.Controls.Add(this.SliderImageQuality);
            this.Controls.Add(this.LabelResolutionUnit);
            this.Controls.Add(this.TextBoxImageResolution);
            this.Controls.Add(this.LabelImageQuality);
            this.Controls.Add(this.LabelImageResolution);
            this.Controls.Add(this.ComboBoxNamingMode);
            this.Controls.Add(this.TextBoxImagePrefix);
            this.Controls.Add(this.LabelImageNamingMode);
            this.Controls.Add(this.LabelImagePrefix);
            this.Controls.Add(this.ButtonSelectImagePath);
            this.Controls.Add(this.TextBoxSelectedImagePath);
            this.Controls.Add(this.LabelImagePath);
            this.Controls.Add(this.ComboBoxImageFormat);
            this.Controls.Add(this.LabelImageFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRender";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DlgRender";
            ((System.ComponentModel.ISupportInitialize)(this.SliderImageQuality)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

	}
}
