/*
 * Combines a user-name box, a password box with a show-password toggle, and an info label with
 * icon into one reusable control. Each public property reads or writes a child control's text,
 * enabled state, visibility or image directly, so nothing is stored separately. The password
 * starts masked, and the check box switches the masking.
 */
namespace MibeNo.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CredentialsControl : System.Windows.Forms.UserControl
    {
        public CredentialsControl()
        {
            InitializeComponent();
            // The check box starts unchecked, which matches the masked password box that
            // InitializeComponent sets up.
            showPasswordCheckBox.Checked = false;
        }

        private void showPasswordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Masking is the inverse of the check box: checked shows the plain text, and unchecked
            // hides it behind the system password character.
            passwordTextBox.UseSystemPasswordChar = !showPasswordCheckBox.Checked;
        }

        /// <summary>
        /// Gets or sets the UserName property in the object's userNameTextBox.Text property.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return userNameTextBox.Text; }
            set { userNameTextBox.Text = value; }
        }
        
        public bool UserNameEnabled
        {
            get { return userNameTextBox.Enabled; }
            set { userNameTextBox.Enabled = value; }
        }

        public string Password
        {
            get { return passwordTextBox.Text; }
            set { passwordTextBox.Text = value; }
        }

        public bool PasswordEnabled
        {
            get { return passwordTextBox.Enabled; }
            set { passwordTextBox.Enabled = value; }
        }

        public bool ShowShowPassword
        {
            get { return showPasswordCheckBox.Visible; }
            set { showPasswordCheckBox.Visible = value; }
        }

        /// <summary>
        /// The user and password panels dock to the bottom and the info panel fills the rest, so
        /// hiding any of them gives its space to the others.
        /// </summary>
        public bool ShowInfo
        {
            get { return infoPanel.Visible; }
            set { infoPanel.Visible = value; }
        }

        public bool ShowUserField
        {
            get { return userPanel.Visible; }
            set { userPanel.Visible = value; }
        }

        public bool ShowPasswordField
        {
            get { return passwordPanel.Visible; }
            set { passwordPanel.Visible = value; }
        }

        public string InfoText
        {
            get { return infoLabel.Text; }
            set { infoLabel.Text = value; }
        }

        public Image IconImage
        {
            get { return iconPictureBox.Image; }
            set { iconPictureBox.Image = value; }
        }
    }
}
