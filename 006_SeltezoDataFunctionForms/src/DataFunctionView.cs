using System;
using System.Drawing;
using System.Windows.Forms;
using Seltezo.DataFunctionCore;

namespace Seltezo.DataFunctionForms
{
    /// <summary>
    /// Edits a data function before it is saved: its name, library folder and description; the
    /// protocol is shown. OK copies the values into the model.
    /// </summary>
    public class DataFunctionView : Form
    {
        private readonly DataFunctionModel m_model;
        private readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox", Location = new Point(100, 12), Width = 300 };
        private readonly TextBox folderTextBox = new TextBox { Name = "folderTextBox", Location = new Point(100, 40), Width = 300 };
        private readonly TextBox protocolTextBox = new TextBox { Name = "protocolTextBox", Location = new Point(100, 68), Width = 300, ReadOnly = true };
        private readonly TextBox descriptionTextBox = new TextBox { Name = "descriptionTextBox", Location = new Point(100, 96), Size = new Size(300, 60), Multiline = true };

        public DataFunctionView(DataFunctionModel p_model, bool p_edit)
        {
            m_model = p_model;
            Text = p_edit ? "Edit Data Function" : "Register new Data Function";
            ClientSize = new Size(415, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            var okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(244, 170) };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(327, 170) };
            okButton.Click += OkButton_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "Name:", Location = new Point(12, 15), AutoSize = true }, nameTextBox,
                new Label { Text = "Library folder:", Location = new Point(12, 43), AutoSize = true }, folderTextBox,
                new Label { Text = "Protocol:", Location = new Point(12, 71), AutoSize = true }, protocolTextBox,
                new Label { Text = "Description:", Location = new Point(12, 99), AutoSize = true }, descriptionTextBox,
                okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            nameTextBox.Text = m_model.FunctionName;
            folderTextBox.Text = m_model.LibraryFolder;
            protocolTextBox.Text = m_model.ProtocolPath;
            descriptionTextBox.Text = m_model.Description;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            m_model.FunctionName = nameTextBox.Text;
            m_model.LibraryFolder = folderTextBox.Text;
            m_model.Description = descriptionTextBox.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
