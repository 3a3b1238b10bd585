namespace CyvaRia
{
    partial class AboutBox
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
            this.productName = new System.Windows.Forms.Label();
            this.version = new System.Windows.Forms.Label();
            this.copyright = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productName
            // 
            this.productName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.productName.Location = new System.Drawing.Point(12, 12);
            this.productName.Name = "productName";
            this.productName.Size = new System.Drawing.Size(300, 17);
            this.productName.TabIndex = 0;
            // 
            // version
            // 
            this.version.Location = new System.Drawing.Point(12, 35);
            this.version.Name = "version";
            this.version.Size = new System.Drawing.Size(300, 17);
            this.version.TabIndex = 1;
            // 
            // copyright
            // 
            this.copyright.Location = new System.Drawing.Point(12, 58);
            this.copyright.Name = "copyright";
            this.copyright.Size = new System.Drawing.Size(300, 17);
            this.copyright.TabIndex = 2;
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(12, 81);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.ReadOnly = true;
            this.description.Size = new System.Drawing.Size(300, 60);
            this.description.TabIndex = 4;
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(237, 150);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 3;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 185);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.description);
            this.Controls.Add(this.copyright);
            this.Controls.Add(this.version);
            this.Controls.Add(this.productName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label productName;
        private System.Windows.Forms.Label version;
        private System.Windows.Forms.Label copyright;
        private System.Windows.Forms.TextBox description;
        private System.Windows.Forms.Button ok;
    }
}
