/*
 * Hosts a ScintillaNET editor for an ExecuteIronPython task's script. UpdateControlsCore decodes
 * the task's Script into the editor and hooks TextChanged. After that, every edit writes the
 * Base64 of the UTF-8 text back to the task and resizes the line-number margin.
 */
using Seltezo.AutomationCore;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Spotfire.Dxp.Automation.Framework;
using ScintillaNET;

namespace Seltezo.AutomationForms
{
    public partial class IronPythonControl : BaseTasksControl
    {
        private ExecuteIronPython m_ironPythonTask;
        private Scintilla m_scriptBox;
        /// <summary>
        /// Chains to the parameterless constructor so the editor exists before the task is stored;
        /// UpdateControlsCore needs the task set.
        /// </summary>
        public IronPythonControl(ExecuteIronPython p_ironPythonTask)
            : this()
        {
            m_ironPythonTask = p_ironPythonTask;
        }

        public IronPythonControl()
        {
            InitializeComponent();
            InitializeScintilla();
        }

        private void InitializeScintilla()
        {
            m_scriptBox = new Scintilla();
            m_scriptBox.ConfigurationManager.Language = "python";
            m_scriptBox.MatchBraces = true;
            m_scriptBox.IsBraceMatching = true;
            m_scriptBox.Dock = DockStyle.Fill;
            m_scriptBox.BorderStyle = BorderStyle.None;
            // A zero width hides the third margin, leaving the line-number margin as the visible
            // one.
            m_scriptBox.Margins.Margin2.Width = 0;
            m_scriptBox.AcceptsReturn = true;
            m_scriptBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            m_scriptBox.Location = new Point(6, 17);
            m_scriptBox.Name = "scriptTextBox";
            m_scriptBox.Size = new Size(141, 130);
            m_scriptBox.TabIndex = 1;
            this.Controls.Add(m_scriptBox);
        }

        protected override void UpdateControlsCore()
        {
            m_scriptBox.Text = Encoding.UTF8.GetString(Convert.FromBase64String(m_ironPythonTask.Script));
            UpdateLineNumberMargin();
            // Removing before adding keeps exactly one subscription however often the controls are
            // refreshed.
            m_scriptBox.TextChanged -= ScriptTextBox_TextChanged;
            m_scriptBox.TextChanged += ScriptTextBox_TextChanged;
        }
        
        private void ScriptTextBox_TextChanged(object sender, EventArgs e)
        {
            // The text is read here so the save action encodes the editor contents as of this
            // edit.
            string l_script = m_scriptBox.Text;
            base.SaveChangesAndNotify(m_ironPythonTask, p_ironPythonTask =>
            {
                p_ironPythonTask.Script = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(l_script));
            });
            this.UpdateLineNumberMargin();
        }
        
        private void UpdateLineNumberMargin()
        {
            // Did the number of digits change?
            var currentWidth = m_scriptBox.Margins.Margin0.Width;
            // An empty editor still counts as one line, so the margin stays wide enough for one
            // digit.
            var lineCount = Math.Max(m_scriptBox.Lines.Count, 1);
            // Ten pixels per digit: for example, 120 lines gives 3 digits and a 30-pixel margin.
            var requiredWidth = lineCount.ToString().Length * 10;
            if (currentWidth != requiredWidth)
            {
                m_scriptBox.Margins.Margin0.Width = requiredWidth;
            }
        }
    }
}
