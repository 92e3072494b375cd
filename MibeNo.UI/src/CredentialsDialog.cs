/*
 * A form that hosts one CredentialsControl above an OK/Cancel button row, with layout, text and
 * icon loaded from the form's resources. OK and Cancel close the form with the matching
 * DialogResult, and Enter and Escape trigger them.
 */
using System.Text;
using System.Windows.Forms;

namespace MibeNo.UI {
    public class CredentialsDialog : Form {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel hostPanel;
        private CredentialsControl userCredentialsControl1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CredentialsDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the container is released here; the base Form disposes its child controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.hostPanel = new System.Windows.Forms.Panel();
            this.userCredentialsControl1 = new MibeNo.UI.CredentialsControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.hostPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.hostPanel);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // hostPanel
            // 
            this.hostPanel.Controls.Add(this.userCredentialsControl1);
            resources.ApplyResources(this.hostPanel, "hostPanel");
            this.hostPanel.Name = "hostPanel";
            // 
            // userCredentialsControl1
            // 
            resources.ApplyResources(this.userCredentialsControl1, "userCredentialsControl1");
            this.userCredentialsControl1.IconImage = ((System.Drawing.Image)(resources.GetObject("userCredentialsControl1.IconImage")));
            this.userCredentialsControl1.InfoText = resources.GetString("userCredentialsControl1.InfoText");
            this.userCredentialsControl1.Name = "userCredentialsControl1";
            this.userCredentialsControl1.Password = "";
            this.userCredentialsControl1.PasswordEnabled = true;
            this.userCredentialsControl1.ShowInfo = true;
            this.userCredentialsControl1.ShowPasswordField = true;
            this.userCredentialsControl1.ShowShowPassword = true;
            this.userCredentialsControl1.ShowUserField = true;
            this.userCredentialsControl1.UserName = "";
            this.userCredentialsControl1.UserNameEnabled = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Controls.Add(this.okButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            // 
            // CredentialsDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CredentialsDialog";
            this.panel1.ResumeLayout(false);
            this.hostPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns the hosted control itself, so callers read or set UserName and Password on the
        /// live fields.
        /// </summary>
        public CredentialsControl Credentials {
            get { return userCredentialsControl1; }
        }
    }
}
