using System;
using System.Drawing;
using System.Windows.Forms;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// The desktop login prompt: user, password, the server (read only) and whether to save the
    /// password. OK logs in; a refusal keeps the dialog open with its reason.
    /// </summary>
    public class LoginDialog : Form
    {
        private readonly LoginModel m_model;
        private readonly TextBox userTextBox = new TextBox { Name = "userTextBox", Location = new Point(100, 12), Width = 260 };
        private readonly TextBox passwordTextBox = new TextBox { Name = "passwordTextBox", Location = new Point(100, 40), Width = 260, UseSystemPasswordChar = true };
        private readonly TextBox serverTextBox = new TextBox { Name = "serverTextBox", Location = new Point(100, 68), Width = 260, Enabled = false };
        private readonly CheckBox savePasswordCheckBox = new CheckBox { Name = "savePasswordCheckBox", Text = "Save Password", Location = new Point(100, 94), Width = 260 };
        private readonly Label errorLabel = new Label { Name = "errorLabel", ForeColor = Color.Red, Location = new Point(12, 120), Size = new Size(350, 32) };

        public LoginDialog(LoginModel p_model)
        {
            m_model = p_model;
            Text = "Pipeline Pilot Data Function Login";
            ClientSize = new Size(375, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            var okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(204, 156) };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(287, 156) };
            okButton.Click += OkButton_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "User name:", Location = new Point(12, 15), AutoSize = true }, userTextBox,
                new Label { Text = "Password:", Location = new Point(12, 43), AutoSize = true }, passwordTextBox,
                new Label { Text = "Server:", Location = new Point(12, 71), AutoSize = true }, serverTextBox,
                savePasswordCheckBox, errorLabel, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            userTextBox.Text = m_model.Username;
            passwordTextBox.Text = m_model.Password;
            serverTextBox.Text = m_model.ServerUrl;
            savePasswordCheckBox.Checked = m_model.SavePassword;
        }

        /// <summary>
        /// Shows the prompt for the context's server; true when the user logged in.
        /// </summary>
        public static bool ShowLoginDialog(ModelContext p_context, IWin32Window p_owner)
        {
            var l_model = new LoginModel(p_context.PreferenceData);
            using (var l_dialog = new LoginDialog(l_model))
            {
                if (l_dialog.ShowDialog(p_owner) != DialogResult.OK)
                    return false;
            }
            l_model.Process(p_context);
            return true;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            m_model.Username = userTextBox.Text;
            m_model.Password = passwordTextBox.Text;
            m_model.SavePassword = savePasswordCheckBox.Checked;
            try
            {
                m_model.Validate();
                DialogResult = DialogResult.OK;
            }
            catch (DataFunctionException ex)
            {
                errorLabel.Text = ex.Message;
            }
        }
    }
}
