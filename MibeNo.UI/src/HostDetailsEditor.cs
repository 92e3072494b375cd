/*
 * Edits the port, security scheme and stored password of a Host supplied through SelectedObject.
 * RefreshData copies host values into the controls and enables sections according to the three
 * "use default" check boxes. Every check box or radio change calls RefreshData again with reload
 * false, so enablement follows the user's clicks. UpdateData writes the controls back, stores null
 * for each setting left at its default, and encrypts a custom password with PrivateKey.
 * DefaultPort, DefaultScheme and PrivateKey are read by RefreshData, so set them before calling
 * it.
 */
namespace MibeNo.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Org.Mentalis.Security.Cryptography;
    using MibeNo.Foundation;

    public partial class HostDetailsEditor : System.Windows.Forms.UserControl, IObjectViewer, IRefreshableData, IUpdatableData
    {
        private object selectedObject;

        private int defaultPort;

        private string defaultScheme;

        private event EventHandler m_dataRefreshed;

        private event EventHandler m_dataUpdated;

        public HostDetailsEditor()
        {
            InitializeComponent();
        }

        public object SelectedObject
        {
            get { return selectedObject; }
            set { selectedObject = value; }
        }

        /// <summary>
        /// Returns null when SelectedObject is not a Host.
        /// </summary>
        protected MibeNo.Foundation.Host SelectedHost
        {
            get { return selectedObject as Host; }
            set { selectedObject = value; }
        }

        public int DefaultPort
        {
            get { return defaultPort; }
            set { defaultPort = value;}
        }

        public string DefaultScheme
        {
            get { return defaultScheme; }
            set { defaultScheme = value; }
        }

        protected virtual void RefreshStatics()
        {
            // The box is filled with the default port first, and the host's PreferredPort
            // overrides it when present.
            portTextBox.Text = Convert.ToString(defaultPort);
            if(SelectedHost.PreferredPort != null)
                portTextBox.Text = Convert.ToString(SelectedHost.PreferredPort.Value);
        }

        public void RefreshData(bool reload)
        {
            if(SelectedHost == null)
                return;
            RefreshStatics();
            if(reload)
            {
                // Only a reload resets the default check boxes from the host, each checked when
                // its host value is null. Changing them raises CheckedChanged, which re-enters
                // RefreshData with reload false.
                defaultPortCheckBox.Checked = SelectedHost.PreferredPort == null;
                defaultSecurityCheckBox.Checked = SelectedHost.PreferredScheme == null;
                defaultCredsCheckBox.Checked = SelectedHost.Password == null;
            }
            portTextBox.Enabled = !defaultPortCheckBox.Checked;
            securityPanel.Enabled = !defaultSecurityCheckBox.Checked;
            digestCredentials.Enabled = !defaultCredsCheckBox.Checked;
            // The default-password option applies only to Digest, so it is enabled only while the
            // Digest button is checked.
            defaultCredsCheckBox.Enabled = digestRadioButton.Checked;
            if (securityPanel.Enabled)
            {
                // When security is enabled and the host has no scheme, DefaultScheme is written
                // into the host immediately, before UpdateData runs.
                if (SelectedHost.PreferredScheme == null)
                    SelectedHost.PreferredScheme = DefaultScheme;
                if(reload)
                {
                    // A scheme other than "http" or "https" leaves both radio buttons unchecked.
                    digestRadioButton.Checked = (SelectedHost.PreferredScheme == "http");
                    sslRadioButton.Checked = (SelectedHost.PreferredScheme == "https");
                }
                // The stored password is decrypted with PrivateKey when credentials are enabled and
                // either a reload runs or the password box is still empty.
                if (digestCredentials.Enabled && SelectedHost.Password != null && (reload || string.IsNullOrEmpty(digestCredentials.Password)))
                    digestCredentials.Password = SelectedHost.Password.DecryptValueToString(PrivateKey);
            }
            if (m_dataRefreshed != null)
                m_dataRefreshed(this, EventArgs.Empty);
        }

        public event EventHandler DataRefreshed
        {
            add { m_dataRefreshed += value; }
            remove { m_dataRefreshed -= value; }
        }

        private System.Security.Cryptography.RSA privateKey;

        public System.Security.Cryptography.RSA PrivateKey
        {
            get { return privateKey; }
            set { privateKey = value; }
        }

        protected virtual string GetScheme()
        {
            // Any state other than SSL checked, including neither button checked, yields "http".
            if (sslRadioButton.Checked)
                return "https";
            else
                return "http";
        }

        public event EventHandler DataUpdated
        {
            add { m_dataUpdated += value; }
            remove { m_dataUpdated -= value; }
        }

        public void UpdateData(bool persistToStorage)
        {
            if (defaultPortCheckBox.Checked)
                SelectedHost.PreferredPort = null;
            else
            {
                int port = System.Convert.ToInt32(portTextBox.Text);
                SelectedHost.PreferredPort = port;
            }
            if(defaultSecurityCheckBox.Checked)
                SelectedHost.PreferredScheme = null;
            else
            {
                SelectedHost.PreferredScheme = GetScheme();
            }
            if (defaultCredsCheckBox.Checked)
                SelectedHost.Password = null;
            else
            {
                // A new Secret is created on every update, so the password is encrypted again even
                // if it has not changed.
                SelectedHost.Password = new Secret();
                SelectedHost.Password.EncryptValue(PrivateKey, digestCredentials.Password);
            }
            if (m_dataUpdated != null)
                m_dataUpdated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only runs after Validating accepted the text. A port equal to the default leaves
        /// PreferredPort null when it was null.
        /// </summary>
        private void portTextBox_Validated(object sender, System.EventArgs e)
        {
            int port = System.Convert.ToInt32(portTextBox.Text);
            // Example: with defaultPort 80 and PreferredPort null, typing 80 keeps it null, while
            // typing 8080 stores 8080.
            if(port != defaultPort || SelectedHost.PreferredPort != null)
                SelectedHost.PreferredPort = port;
        }

        private void portTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The error is cleared first so a message from an earlier failed attempt does not
            // linger.
            portErrorProvider.SetError(portTextBox, null);
            ushort port;
            // ushort.TryParse accepts 0 through 65535, so "70000" or "abc" cancels. Cancelling
            // keeps focus in the box and skips Validated.
            e.Cancel = !ushort.TryParse(portTextBox.Text, out port);
            if (e.Cancel == true)
                portErrorProvider.SetError(portTextBox, "Invalid port number.  Valid port numbers are between 0 and 65535 inclusive.");
        }

        private void defaultPortCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle refreshes without reload, so only enablement and derived values change,
            // not the check boxes.
            RefreshData(false);
        }

        private void defaultSecurityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData(false);
        }

        private void defaultCredsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData(false);
        }

        private void sslRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData(false);
        }

        private void digestRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData(false);
        }
    }
}
