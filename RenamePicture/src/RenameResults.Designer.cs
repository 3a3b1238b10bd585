namespace RenamePicture
{
	partial class RenameResults
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.total = new System.Windows.Forms.Label();
			this.errors = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// total
			// 
			this.total.Location = new System.Drawing.Point(12, 12);
			this.total.Name = "total";
			this.total.Size = new System.Drawing.Size(525, 17);
			this.total.TabIndex = 0;
			// 
			// errors
			// 
			this.errors.Location = new System.Drawing.Point(12, 35);
			this.errors.Multiline = true;
			this.errors.Name = "errors";
			this.errors.ReadOnly = true;
			this.errors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.errors.Size = new System.Drawing.Size(525, 200);
			this.errors.TabIndex = 2;
			this.errors.WordWrap = false;
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(462, 245);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			this.ok.UseVisualStyleBackColor = true;
			// 
			// RenameResults
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(549, 280);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.errors);
			this.Controls.Add(this.total);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RenameResults";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rename results";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label total;
		private System.Windows.Forms.TextBox errors;
		private System.Windows.Forms.Button ok;
	}
}
