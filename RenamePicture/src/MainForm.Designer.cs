namespace RenamePicture
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.path = new System.Windows.Forms.TextBox();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.browse = new System.Windows.Forms.Button();
			this.reportErrors = new System.Windows.Forms.CheckBox();
			this.about = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.resetTimeDif = new System.Windows.Forms.Button();
			this.second = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.minute = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.hour = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.day = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.month = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.year = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.newName = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.exifData = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.oldName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.recursive = new System.Windows.Forms.CheckBox();
			this.appendModel = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.suffix = new System.Windows.Forms.TextBox();
			this.jpgOnly = new System.Windows.Forms.CheckBox();
			this.setCreationDate = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.extensionCombo = new System.Windows.Forms.ComboBox();
			this.extensionList = new System.Windows.Forms.Button();
			this.skipFormatted = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.second)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hour)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.day)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.month)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.year)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(234, 317);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 0;
			this.ok.Text = "Rename";
			this.ok.UseVisualStyleBackColor = true;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(329, 317);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 1;
			this.cancel.Text = "Close";
			this.cancel.UseVisualStyleBackColor = true;
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// path
			// 
			this.path.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.path.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.path.Location = new System.Drawing.Point(12, 16);
			this.path.Name = "path";
			this.path.Size = new System.Drawing.Size(444, 20);
			this.path.TabIndex = 4;
			this.path.Enter += new System.EventHandler(this.path_Enter);
			this.path.Leave += new System.EventHandler(this.path_Leave);
			// 
			// folderBrowser
			// 
			this.folderBrowser.RootFolder = System.Environment.SpecialFolder.MyComputer;
			this.folderBrowser.ShowNewFolderButton = false;
			// 
			// browse
			// 
			this.browse.Location = new System.Drawing.Point(462, 15);
			this.browse.Name = "browse";
			this.browse.Size = new System.Drawing.Size(75, 23);
			this.browse.TabIndex = 5;
			this.browse.Text = "Browse";
			this.browse.UseVisualStyleBackColor = true;
			this.browse.Click += new System.EventHandler(this.browse_Click);
			// 
			// reportErrors
			// 
			this.reportErrors.AutoSize = true;
			this.reportErrors.Location = new System.Drawing.Point(403, 59);
			this.reportErrors.Name = "reportErrors";
			this.reportErrors.Size = new System.Drawing.Size(134, 17);
			this.reportErrors.TabIndex = 9;
			this.reportErrors.Text = "Report individual errors";
			this.reportErrors.UseVisualStyleBackColor = true;
			// 
			// about
			// 
			this.about.Location = new System.Drawing.Point(533, 323);
			this.about.Name = "about";
			this.about.Size = new System.Drawing.Size(17, 23);
			this.about.TabIndex = 3;
			this.about.Text = "?";
			this.about.UseVisualStyleBackColor = true;
			this.about.Click += new System.EventHandler(this.about_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.resetTimeDif);
			this.groupBox1.Controls.Add(this.second);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.minute);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.hour);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.day);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.month);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.year);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 99);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(525, 56);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Time correction";
			// 
			// resetTimeDif
			// 
			this.resetTimeDif.Location = new System.Drawing.Point(484, 29);
			this.resetTimeDif.Name = "resetTimeDif";
			this.resetTimeDif.Size = new System.Drawing.Size(35, 23);
			this.resetTimeDif.TabIndex = 12;
			this.resetTimeDif.Text = "-> 0";
			this.resetTimeDif.UseVisualStyleBackColor = true;
			this.resetTimeDif.Click += new System.EventHandler(this.resetTimeDif_Click);
			// 
			// second
			// 
			this.second.Location = new System.Drawing.Point(390, 30);
			this.second.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.second.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
			this.second.Name = "second";
			this.second.Size = new System.Drawing.Size(54, 20);
			this.second.TabIndex = 11;
			this.second.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.second.ValueChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(390, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 13);
			this.label6.TabIndex = 10;
			this.label6.Text = "Second";
			// 
			// minute
			// 
			this.minute.Location = new System.Drawing.Point(317, 30);
			this.minute.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.minute.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
			this.minute.Name = "minute";
			this.minute.Size = new System.Drawing.Size(54, 20);
			this.minute.TabIndex = 9;
			this.minute.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.minute.ValueChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(317, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(39, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Minute";
			// 
			// hour
			// 
			this.hour.Location = new System.Drawing.Point(244, 30);
			this.hour.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.hour.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
			this.hour.Name = "hour";
			this.hour.Size = new System.Drawing.Size(54, 20);
			this.hour.TabIndex = 7;
			this.hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.hour.ValueChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(244, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(30, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Hour";
			// 
			// day
			// 
			this.day.Location = new System.Drawing.Point(171, 30);
			this.day.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.day.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
			this.day.Name = "day";
			this.day.Size = new System.Drawing.Size(54, 20);
			this.day.TabIndex = 5;
			this.day.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.day.ValueChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(171, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Day";
			// 
			// month
			// 
			this.month.Location = new System.Drawing.Point(98, 30);
			this.month.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.month.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
			this.month.Name = "month";
			this.month.Size = new System.Drawing.Size(54, 20);
			this.month.TabIndex = 3;
			this.month.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.month.ValueChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(98, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(37, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Month";
			// 
			// year
			// 
			this.year.Location = new System.Drawing.Point(25, 30);
			this.year.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.year.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
			this.year.Name = "year";
			this.year.Size = new System.Drawing.Size(54, 20);
			this.year.TabIndex = 1;
			this.year.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.year.ValueChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Year";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.newName);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.exifData);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.oldName);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(12, 219);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(525, 80);
			this.groupBox2.TabIndex = 16;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Sample file";
			// 
			// newName
			// 
			this.newName.Location = new System.Drawing.Point(101, 51);
			this.newName.Name = "newName";
			this.newName.ReadOnly = true;
			this.newName.Size = new System.Drawing.Size(386, 20);
			this.newName.TabIndex = 5;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(38, 55);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(58, 13);
			this.label9.TabIndex = 4;
			this.label9.Text = "New name";
			// 
			// exifData
			// 
			this.exifData.Location = new System.Drawing.Point(377, 19);
			this.exifData.Name = "exifData";
			this.exifData.ReadOnly = true;
			this.exifData.Size = new System.Drawing.Size(142, 20);
			this.exifData.TabIndex = 3;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(307, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(67, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Date in EXIF";
			// 
			// oldName
			// 
			this.oldName.Location = new System.Drawing.Point(55, 19);
			this.oldName.Name = "oldName";
			this.oldName.ReadOnly = true;
			this.oldName.Size = new System.Drawing.Size(229, 20);
			this.oldName.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Name";
			// 
			// recursive
			// 
			this.recursive.AutoSize = true;
			this.recursive.Location = new System.Drawing.Point(12, 59);
			this.recursive.Name = "recursive";
			this.recursive.Size = new System.Drawing.Size(74, 17);
			this.recursive.TabIndex = 6;
			this.recursive.Text = "Recursive";
			this.recursive.UseVisualStyleBackColor = true;
			this.recursive.CheckedChanged += new System.EventHandler(this.recursive_CheckedChanged);
			// 
			// appendModel
			// 
			this.appendModel.AutoSize = true;
			this.appendModel.Location = new System.Drawing.Point(12, 184);
			this.appendModel.Name = "appendModel";
			this.appendModel.Size = new System.Drawing.Size(132, 17);
			this.appendModel.TabIndex = 11;
			this.appendModel.Text = "Append camera model";
			this.appendModel.UseVisualStyleBackColor = true;
			this.appendModel.CheckedChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(161, 186);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(69, 13);
			this.label10.TabIndex = 12;
			this.label10.Text = "Custom suffix";
			// 
			// suffix
			// 
			this.suffix.Location = new System.Drawing.Point(233, 182);
			this.suffix.MaxLength = 50;
			this.suffix.Name = "suffix";
			this.suffix.Size = new System.Drawing.Size(133, 20);
			this.suffix.TabIndex = 13;
			this.suffix.TextChanged += new System.EventHandler(this.year_ValueChanged);
			// 
			// jpgOnly
			// 
			this.jpgOnly.AutoSize = true;
			this.jpgOnly.Location = new System.Drawing.Point(122, 59);
			this.jpgOnly.Name = "jpgOnly";
			this.jpgOnly.Size = new System.Drawing.Size(68, 17);
			this.jpgOnly.TabIndex = 7;
			this.jpgOnly.Text = "JPG only";
			this.jpgOnly.UseVisualStyleBackColor = true;
			this.jpgOnly.CheckedChanged += new System.EventHandler(this.jpgOnly_CheckedChanged);
			// 
			// setCreationDate
			// 
			this.setCreationDate.AutoSize = true;
			this.setCreationDate.Location = new System.Drawing.Point(226, 59);
			this.setCreationDate.Name = "setCreationDate";
			this.setCreationDate.Size = new System.Drawing.Size(141, 17);
			this.setCreationDate.TabIndex = 8;
			this.setCreationDate.Text = "Set file creation date too";
			this.setCreationDate.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(387, 186);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 13);
			this.label11.TabIndex = 14;
			this.label11.Text = "Extension";
			// 
			// extensionCombo
			// 
			this.extensionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.extensionCombo.FormattingEnabled = true;
			this.extensionCombo.Items.AddRange(new object[] {
			"unchanged",
			"lowercase",
			"uppercase"});
			this.extensionCombo.Location = new System.Drawing.Point(443, 182);
			this.extensionCombo.Name = "extensionCombo";
			this.extensionCombo.Size = new System.Drawing.Size(94, 21);
			this.extensionCombo.TabIndex = 15;
			this.extensionCombo.SelectedIndexChanged += new System.EventHandler(this.extensionCombo_SelectedIndexChanged);
			// 
			// extensionList
			// 
			this.extensionList.Location = new System.Drawing.Point(424, 317);
			this.extensionList.Name = "extensionList";
			this.extensionList.Size = new System.Drawing.Size(75, 23);
			this.extensionList.TabIndex = 2;
			this.extensionList.Text = "Extensions";
			this.extensionList.UseVisualStyleBackColor = true;
			this.extensionList.Click += new System.EventHandler(this.extensionList_Click);
			// 
			// skipFormatted
			// 
			this.skipFormatted.AutoSize = true;
			this.skipFormatted.Checked = true;
			this.skipFormatted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.skipFormatted.Location = new System.Drawing.Point(12, 317);
			this.skipFormatted.Name = "skipFormatted";
			this.skipFormatted.Size = new System.Drawing.Size(176, 17);
			this.skipFormatted.TabIndex = 17;
			this.skipFormatted.Text = "Skip already date-formatted files";
			this.skipFormatted.UseVisualStyleBackColor = true;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(549, 345);
			this.Controls.Add(this.skipFormatted);
			this.Controls.Add(this.extensionList);
			this.Controls.Add(this.extensionCombo);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.setCreationDate);
			this.Controls.Add(this.jpgOnly);
			this.Controls.Add(this.suffix);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.appendModel);
			this.Controls.Add(this.recursive);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.about);
			this.Controls.Add(this.reportErrors);
			this.Controls.Add(this.browse);
			this.Controls.Add(this.path);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "Rename Pictures";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.second)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hour)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.day)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.month)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.year)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.TextBox path;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.Button browse;
		private System.Windows.Forms.CheckBox reportErrors;
		private System.Windows.Forms.Button about;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button resetTimeDif;
		private System.Windows.Forms.NumericUpDown second;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown minute;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown hour;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown day;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown month;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown year;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox newName;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox oldName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox recursive;
		private System.Windows.Forms.CheckBox appendModel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox suffix;
		private System.Windows.Forms.CheckBox jpgOnly;
		private System.Windows.Forms.TextBox exifData;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox setCreationDate;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox extensionCombo;
		private System.Windows.Forms.Button extensionList;
		private System.Windows.Forms.CheckBox skipFormatted;
	}
}
