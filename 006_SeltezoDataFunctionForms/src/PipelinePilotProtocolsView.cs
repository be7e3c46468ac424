using System;
using System.Drawing;
using System.Windows.Forms;
using com.evvitec.proxy;
using Seltezo.DataFunctionCore;

namespace Seltezo.DataFunctionForms
{
    /// <summary>
    /// Picks the protocol of a new data function from the server's catalogue; OK with a protocol
    /// selected gives it to the model.
    /// </summary>
    public class PipelinePilotProtocolsView : Form
    {
        private readonly DataFunctionModel m_model;
        private readonly TreeView protocolTreeView = new TreeView { Name = "protocolTreeView", Location = new Point(12, 12), Size = new Size(360, 300), PathSeparator = "/", HideSelection = false };

        public PipelinePilotProtocolsView(DataFunctionModel p_model)
        {
            m_model = p_model;
            Text = "Select a Pipeline Pilot Protocol";
            ClientSize = new Size(384, 355);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            var okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(213, 320) };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(296, 320) };
            okButton.Click += OkButton_Click;
            Controls.AddRange(new Control[] { protocolTreeView, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            AddNode(protocolTreeView.Nodes, m_model.ModelContext.PipelineClient.GetProtocols("Protocols"));
            protocolTreeView.ExpandAll();
        }

        private static void AddNode(TreeNodeCollection p_nodes, XmldbItem p_item)
        {
            TreeNode l_node = p_nodes.Add(p_item.Name, p_item.Name);
            if (p_item.IsFolder)
            {
                foreach (XmldbItem l_child in p_item.Children)
                    AddNode(l_node.Nodes, l_child);
            }
            else
            {
                l_node.Tag = p_item;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only a protocol (a leaf) can be picked; on a folder the dialog stays open.
            if (protocolTreeView.SelectedNode?.Tag is XmldbItem l_protocol)
            {
                m_model.ProtocolPath = l_protocol.FullPath;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
