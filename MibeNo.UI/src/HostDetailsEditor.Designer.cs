namespace MibeNo.UI
{
    partial class HostDetailsEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MibeNo.UI.CredentialsControl digestCredentials;
        private System.Windows.Forms.CheckBox defaultSecurityCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox defaultCredsCheckBox;
        private System.Windows.Forms.TextBox portTextBox;
        private System.Windows.Forms.ErrorProvider portErrorProvider;
        private System.Windows.Forms.CheckBox defaultPortCheckBox;
        private System.Windows.Forms.RadioButton sslRadioButton;
        private System.Windows.Forms.RadioButton digestRadioButton;
        private System.Windows.Forms.Panel securityPanel;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Controls initialization

        /// <summary>
        /// Required method for Controls support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.defaultSecurityCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.defaultCredsCheckBox = new System.Windows.Forms.CheckBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.portErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.defaultPortCheckBox = new System.Windows.Forms.CheckBox();
            this.digestRadioButton = new System.Windows.Forms.RadioButton();
            this.sslRadioButton = new System.Windows.Forms.RadioButton();
            this.securityPanel = new System.Windows.Forms.Panel();
            this.digestCredentials = new MibeNo.UI.CredentialsControl();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.portErrorProvider)).BeginInit();
            this.securityPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // defaultSecurityCheckBox
            //
            this.defaultSecurityCheckBox.AutoSize = true;
            this.defaultSecurityCheckBox.Checked = true;
            this.defaultSecurityCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.defaultSecurityCheckBox.Location = new System.Drawing.Point(5, 50);
            this.defaultSecurityCheckBox.Name = "defaultSecurityCheckBox";
            this.defaultSecurityCheckBox.Size = new System.Drawing.Size(209, 21);
            this.defaultSecurityCheckBox.TabIndex = 3;
            this.defaultSecurityCheckBox.Text = "Use default security settings.";
            this.defaultSecurityCheckBox.UseVisualStyleBackColor = true;
            this.defaultSecurityCheckBox.CheckedChanged += new System.EventHandler(this.defaultSecurityCheckBox_CheckedChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Port";
            //
            // defaultCredsCheckBox
            //
            this.defaultCredsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultCredsCheckBox.AutoSize = true;
            this.defaultCredsCheckBox.Checked = true;
            this.defaultCredsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.defaultCredsCheckBox.Enabled = false;
            this.defaultCredsCheckBox.Location = new System.Drawing.Point(24, 96);
            this.defaultCredsCheckBox.MaximumSize = new System.Drawing.Size(260, 0);
            this.defaultCredsCheckBox.MinimumSize = new System.Drawing.Size(0, 40);
            this.defaultCredsCheckBox.Name = "defaultCredsCheckBox";
            this.defaultCredsCheckBox.Size = new System.Drawing.Size(215, 40);
            this.defaultCredsCheckBox.TabIndex = 4;
            this.defaultCredsCheckBox.Text = "Use default remote password.";
            this.defaultCredsCheckBox.UseVisualStyleBackColor = true;
            this.defaultCredsCheckBox.CheckedChanged += new System.EventHandler(this.defaultCredsCheckBox_CheckedChanged);
            //
            // portTextBox
            //
            this.portTextBox.Location = new System.Drawing.Point(47, 16);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(100, 22);
            this.portTextBox.TabIndex = 5;
            this.portTextBox.Validated += new System.EventHandler(this.portTextBox_Validated);
            this.portTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.portTextBox_Validating);
            //
            // portErrorProvider
            //
            this.portErrorProvider.ContainerControl = this;
            //
            // defaultPortCheckBox
            //
            this.defaultPortCheckBox.AutoSize = true;
            this.defaultPortCheckBox.Checked = true;
            this.defaultPortCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.defaultPortCheckBox.Location = new System.Drawing.Point(162, 17);
            this.defaultPortCheckBox.Name = "defaultPortCheckBox";
            this.defaultPortCheckBox.Size = new System.Drawing.Size(132, 21);
            this.defaultPortCheckBox.TabIndex = 3;
            this.defaultPortCheckBox.Text = "Use default port.";
            this.defaultPortCheckBox.UseVisualStyleBackColor = true;
            this.defaultPortCheckBox.CheckedChanged += new System.EventHandler(this.defaultPortCheckBox_CheckedChanged);
            //
            // digestRadioButton
            //
            this.digestRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.digestRadioButton.AutoSize = true;
            this.digestRadioButton.Location = new System.Drawing.Point(24, 50);
            this.digestRadioButton.MaximumSize = new System.Drawing.Size(260, 0);
            this.digestRadioButton.MinimumSize = new System.Drawing.Size(0, 40);
            this.digestRadioButton.Name = "digestRadioButton";
            this.digestRadioButton.Size = new System.Drawing.Size(260, 40);
            this.digestRadioButton.TabIndex = 6;
            this.digestRadioButton.TabStop = true;
            this.digestRadioButton.Text = "Allow HTTP Digest authentication with no encryption.";
            this.digestRadioButton.UseVisualStyleBackColor = true;
            this.digestRadioButton.CheckedChanged += new System.EventHandler(this.digestRadioButton_CheckedChanged);
            //
            // sslRadioButton
            //
            this.sslRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sslRadioButton.AutoSize = true;
            this.sslRadioButton.Location = new System.Drawing.Point(24, 0);
            this.sslRadioButton.MaximumSize = new System.Drawing.Size(260, 0);
            this.sslRadioButton.MinimumSize = new System.Drawing.Size(0, 40);
            this.sslRadioButton.Name = "sslRadioButton";
            this.sslRadioButton.Size = new System.Drawing.Size(260, 40);
            this.sslRadioButton.TabIndex = 6;
            this.sslRadioButton.TabStop = true;
            this.sslRadioButton.Text = "Require SSL/TLS authentication and encryption.";
            this.sslRadioButton.UseVisualStyleBackColor = true;
            this.sslRadioButton.CheckedChanged += new System.EventHandler(this.sslRadioButton_CheckedChanged);
            //
            // securityPanel
            //
            this.securityPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.securityPanel.Controls.Add(this.sslRadioButton);
            this.securityPanel.Controls.Add(this.digestCredentials);
            this.securityPanel.Controls.Add(this.digestRadioButton);
            this.securityPanel.Controls.Add(this.defaultCredsCheckBox);
            this.securityPanel.Location = new System.Drawing.Point(5, 87);
            this.securityPanel.Name = "securityPanel";
            this.securityPanel.Size = new System.Drawing.Size(297, 225);
            this.securityPanel.TabIndex = 7;
            //
            // digestCredentials
            //
            this.digestCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.digestCredentials.AutoScroll = true;
            this.digestCredentials.Enabled = false;
            this.digestCredentials.IconImage = null;
            this.digestCredentials.InfoText = "Credentials for HTTP Digest authentication.  Leave blank to use defaults.";
            this.digestCredentials.Location = new System.Drawing.Point(24, 129);
            this.digestCredentials.Name = "digestCredentials";
            this.digestCredentials.Password = "";
            this.digestCredentials.PasswordEnabled = true;
            this.digestCredentials.ShowInfo = false;
            this.digestCredentials.ShowPasswordField = true;
            this.digestCredentials.ShowShowPassword = true;
            this.digestCredentials.ShowUserField = true;
            this.digestCredentials.Size = new System.Drawing.Size(264, 86);
            this.digestCredentials.TabIndex = 2;
            this.digestCredentials.UserName = "admin";
            this.digestCredentials.UserNameEnabled = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 315);
            this.label2.MaximumSize = new System.Drawing.Size(300, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 34);
            this.label2.TabIndex = 1;
            this.label2.Text = "Default security options are set in Tools, Options.";
            //
            // HostDetailsEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.securityPanel);
            this.Controls.Add(this.portTextBox);
            this.Controls.Add(this.defaultPortCheckBox);
            this.Controls.Add(this.defaultSecurityCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "HostDetailsEditor";
            this.Size = new System.Drawing.Size(306, 353);
            ((System.ComponentModel.ISupportInitialize)(this.portErrorProvider)).EndInit();
            this.securityPanel.ResumeLayout(false);
            this.securityPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
