// Stand-in for the ScintillaNET editor control, which wraps the native Windows Scintilla editor and
// can't be had for Mono: a WinForms text box with a line-number margin (Margin0, numbers painted
// beside each line) and a further margin (Margin2) on its left, with only the members that the
// IronPython task editor (005) uses. The language and brace matching settings are held only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public class Scintilla : UserControl
    {
        private readonly TextBox m_textBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };

        public Scintilla()
        {
            Lines = new LineCollection(this);
            Margins = new MarginCollection();
            // Docked from the last added: Margin0 is the leftmost, the text fills what is left.
            Controls.Add(m_textBox);
            Controls.Add(Margins.Margin2.Panel);
            Controls.Add(Margins.Margin0.Panel);
            m_textBox.TextChanged += (sender, e) =>
            {
                OnTextChanged(e);
                Margins.Margin0.Panel.Invalidate();
            };
            Margins.Margin0.Panel.Paint += PaintLineNumbers;
        }

        public ConfigurationManager ConfigurationManager { get; } = new ConfigurationManager();
        public bool MatchBraces { get; set; }
        public bool IsBraceMatching { get; set; }
        public MarginCollection Margins { get; }
        public LineCollection Lines { get; }

        public bool AcceptsReturn
        {
            get => m_textBox.AcceptsReturn;
            set => m_textBox.AcceptsReturn = value;
        }

        public override string Text
        {
            get => m_textBox.Text;
            set => m_textBox.Text = value;
        }

        private void PaintLineNumbers(object sender, PaintEventArgs e)
        {
            for (var i = 0; i < Lines.Count; i++)
            {
                var y = m_textBox.GetPositionFromCharIndex(m_textBox.GetFirstCharIndexFromLine(i)).Y;
                e.Graphics.DrawString((i + 1).ToString(), Font, Brushes.Gray, 0, y);
            }
        }
    }

    public class ConfigurationManager
    {
        /// <summary>The lexer's language, e.g. "python".</summary>
        public string Language { get; set; }
    }

    public class MarginCollection
    {
        public Margin Margin0 { get; } = new Margin("Margin0", 0);
        public Margin Margin2 { get; } = new Margin("Margin2", 16);
    }

    /// <summary>A margin left of the text; a zero width hides it.</summary>
    public class Margin
    {
        internal Margin(string name, int width) { Panel = new Panel { Name = name, Width = width, Dock = DockStyle.Left, BackColor = SystemColors.Control }; }

        internal Panel Panel { get; }

        public int Width
        {
            get => Panel.Width;
            set => Panel.Width = value;
        }
    }

    public class LineCollection
    {
        private readonly Scintilla m_editor;
        internal LineCollection(Scintilla editor) { m_editor = editor; }

        /// <summary>The number of lines: one more than the line ends (\r\n, \r or \n), so an empty text has one.</summary>
        public int Count => m_editor.Text.Replace("\r\n", "\n").Split('\n', '\r').Length;
    }
}
