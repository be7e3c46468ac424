/*
 * Shows the function library in three views and runs create, edit and delete actions against the
 * model. Each refresh runs on a BackgroundWorker. The worker fetches the list from LibraryModel
 * off the UI thread, hands that one list to the grid and both tree builders through Invoke, then
 * tries to log in if no session exists. Edit, Register and Delete all end by starting that refresh
 * again; passing a function name makes it selected in every view. Whether Register is enabled
 * always follows the client's Authenticated flag, which is re-read after each refresh and login
 * attempt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Seltezo.DataFunctionCore;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace Seltezo.DataFunctionForms
{
    public partial class LibraryView : Form
    {
        /// <summary>
        /// One logger for the class; DoWork writes every load failure here, since the worker has no
        /// other error path.
        /// </summary>
        private static log4net.ILog m_logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Supplies the library list, the pipeline client and its session, and creates the models
        /// for the edit dialogs; set once in the constructor.
        /// </summary>
        private LibraryModel m_model;
        /// <summary>
        /// Matches the three Populate methods so each can be passed to Control.Invoke together with
        /// its two arguments.
        /// </summary>
        private delegate void PopulateViewDelegate(string p_selectedDataFunctionName, List<LibraryModelData> p_dataFunctionList);
        /// <summary>
        /// A reload asked for while the worker was busy, and the name it selects; run once the
        /// worker completes.
        /// </summary>
        private bool m_refreshPending;
        private string m_refreshSelection;

        /// <summary>
        /// Creates the view that shows the DataFunction library.
        /// </summary>
        /// <param name="p_model">Model used to configure for pipePilot</param>
        public LibraryView(LibraryModel p_model)
        {
            m_model = p_model;

            InitializeComponent();
            // DoWork is wired in InitializeComponent; these two handlers are wired here, after the
            // designer has created backgroundWorker1.
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
        }

        #region Library population
        /// <summary>
        /// Runs on the worker thread. Only the fetch runs here; each view is rebuilt through a
        /// synchronous Invoke on the UI thread, so the three rebuilds happen one after another. The
        /// progress values 0, 20, 40 and 60 leave 80 and 100 for the login step in DoWork.
        /// </summary>
        private void PopulateDataFunctions(string p_selectedDataFunctionName)
        {
            backgroundWorker1.ReportProgress(0, "Fetch Data Function from library");
            List<LibraryModelData> dataFunctionList = m_model.GetLibraryCollection();

            backgroundWorker1.ReportProgress(20, "Loading Table View");
            dataFunctionGridView.Invoke(new PopulateViewDelegate(PopulateGridView), p_selectedDataFunctionName, dataFunctionList);

            backgroundWorker1.ReportProgress(40, "Loading Spotfire Library View");
            spotfireTreeView.Invoke(new PopulateViewDelegate(PopulateSpotfireTreeView), p_selectedDataFunctionName, dataFunctionList);

            backgroundWorker1.ReportProgress(60, "Loading Pipeline Pilot View");
            pipelineTreeView.Invoke(new PopulateViewDelegate(PopulatePipelineTreeView), p_selectedDataFunctionName, dataFunctionList);
        }

        /// <summary>
        /// A row is selected only when its Title equals the name passed in; a null name, as on
        /// first load or after Delete, selects nothing. Each row's Tag holds its data object, which
        /// GetSelectedModel reads back.
        /// </summary>
        private void PopulateGridView(string p_selectedDataFunctionName, List<LibraryModelData> p_dataFunctionList)
        {
            dataFunctionGridView.Rows.Clear();

            foreach (LibraryModelData data in p_dataFunctionList)
            {
                bool selected = data.Title.Equals(p_selectedDataFunctionName);
                int row = dataFunctionGridView.Rows.Add(new object[] { data.Title, data.ProtocolPath, data.LastModified, data.LibraryPath });
                dataFunctionGridView.Rows[row].Tag = data;
                dataFunctionGridView.Rows[row].Selected = selected;
            }
            // Sorts by the Name column after all rows are added.
            dataFunctionGridView.Sort(dataFunctionGridView.Columns[0], ListSortDirection.Ascending);
            dataFunctionGridView.Refresh();
        }

        /// <summary>
        /// Folders come from LibraryPath, and the tooltip shows Description plus LastModified.
        /// </summary>
        private void PopulateSpotfireTreeView(string p_selectedDataFunctionName, List<LibraryModelData> p_dataFunctionList)
        {
            spotfireTreeView.Nodes.Clear();

            foreach (LibraryModelData data in p_dataFunctionList)
            {
                bool selected = data.Title.Equals(p_selectedDataFunctionName);
                AddItemToTreeView(data, spotfireTreeView, data.LibraryPath, data.Description + " (" + data.LastModified.ToString() + ")", selected);
            }
            spotfireTreeView.Sort();
        }

        /// <summary>
        /// This tree uses Description as the slash path and Title plus LastModified as the tooltip.
        /// </summary>
        private void PopulatePipelineTreeView(string p_selectedDataFunctionName, List<LibraryModelData> p_dataFunctionList)
        {
            pipelineTreeView.Nodes.Clear();

            foreach (LibraryModelData data in p_dataFunctionList)
            {
                bool selected = data.Title.Equals(p_selectedDataFunctionName);
                AddItemToTreeView(data, pipelineTreeView, data.Description, data.Title + " (" + data.LastModified.ToString() + ")", selected);
            }
            pipelineTreeView.Sort();
        }

        /// <summary>
        /// Walks a slash-separated path, reusing or creating one folder node per segment, and adds
        /// the last segment as a leaf. For "/Chem/Tools/MyFunc" the empty entries are dropped,
        /// giving ["Chem","Tools","MyFunc"] and pathLength 2. The loop finds or creates Chem, then
        /// Tools beneath it, and MyFunc becomes a leaf under Tools. A path with no non-empty segment
        /// adds the item's Title as a leaf at the first level.
        /// </summary>
        private void AddItemToTreeView(LibraryModelData p_libraryData, TreeView p_treeView, string p_path, string p_tooltipMessage, bool p_selectedState)
        {
            TreeNodeCollection childNodes = p_treeView.Nodes; //first level
            string[] splittedPath = p_path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (splittedPath.Length == 0)
            {
                splittedPath = new string[] { p_libraryData.Title };
            }

            //iterate to last element (the name of protocol) and create menu
            int pathLength = splittedPath.Length - 1; //for last element
            for (int i = 0; i < pathLength; i++)
            {
                TreeNode temp; //wieder unter temp speichern fürs erneutee reingehen
                // Folders are looked up by key, and the key is the segment text, so later items
                // with the same prefix share the existing folder.
                if (childNodes[splittedPath[i]] == null)
                {
                    temp = childNodes.Add(splittedPath[i], splittedPath[i]);
                    temp.ImageIndex = 0;
                    temp.SelectedImageIndex = 0;

                    childNodes = temp.Nodes;
                }
                else
                {
                    temp = childNodes[splittedPath[i]];
                    childNodes = temp.Nodes;
                }
                // Expands every folder on the way to the selected item so that its leaf is
                // visible.
                if (p_selectedState)
                {
                    temp.Expand();
                }
            }
            // Leaves are added without a duplicate check, so two items with the same path show as
            // two sibling nodes. Only leaves carry a Tag; GetSelectedModel relies on this to skip
            // folders.
            TreeNode documentNode = childNodes.Add(splittedPath[pathLength], splittedPath[pathLength]);
            documentNode.Tag = p_libraryData;
            documentNode.ImageIndex = 2;
            documentNode.SelectedImageIndex = 2;
            documentNode.ToolTipText = p_tooltipMessage;
            if (p_selectedState)
            {
                p_treeView.SelectedNode = documentNode;
            }
        }
        #endregion

        #region Event: Edit

        /// <summary>
        /// Asks for a login first and gives up if the dialog returns false.
        /// </summary>
        private void editParametersButton_Click(object sender, EventArgs e)
        {
            if (!m_model.ModelContext.PipelineClient.Authenticated)
            {
                if(!LoginDialog.ShowLoginDialog(m_model.ModelContext, this))
                {
                    return;
                }
            }

            List<LibraryModelData> selectedDataFunction = GetSelectedModel();
            //Update selected Data function
            if (selectedDataFunction.Count == 1)
            {
                LibraryModelData dataFunction = selectedDataFunction[0];
                DataFunctionModel functionModel = m_model.CreateDataFunctionModel(dataFunction);
                DataFunctionView dataFunctionView = new DataFunctionView(functionModel, true);
                dataFunctionView.ShowDialog(this);

                if (dataFunctionView.DialogResult == DialogResult.OK)
                {
                    // Process returns a message to show the user; an empty or null message means
                    // nothing is shown.
                    string message = functionModel.Process();
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    //Update LibraryView list
                    RefreshLibrary(functionModel.FunctionName);
                }
            }
        }

        #endregion Event: Edit

        #region Event: Register new
        /// <summary>
        /// Runs on the UI thread once DoWork ends, whether or not the login inside it succeeded.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateLoggedStatus(m_model.ModelContext.PipelineClient.Authenticated);
            if (m_refreshPending)
            {
                m_refreshPending = false;
                backgroundWorker1.RunWorkerAsync(m_refreshSelection);
            }
        }

        /// <summary>
        /// Reloads the library, selecting this name; while a load still runs, the reload waits
        /// for it to complete.
        /// </summary>
        private void RefreshLibrary(string p_selectedDataFunctionName)
        {
            if (backgroundWorker1.IsBusy)
            {
                m_refreshPending = true;
                m_refreshSelection = p_selectedDataFunctionName;
            }
            else
            {
                backgroundWorker1.RunWorkerAsync(p_selectedDataFunctionName);
            }
        }

        private void registerNewButton_Click(object sender, EventArgs e)
        {
            if (!m_model.ModelContext.PipelineClient.Authenticated)
            {
                if (!LoginDialog.ShowLoginDialog(m_model.ModelContext, this))
                {
                    return;
                }
            }

            //create Model
            DataFunctionModel dataFutionModel = m_model.CreateDataFunctionModel();

            //Select Protocol
            PipelinePilotProtocolsView pipelinePilotFileView = new PipelinePilotProtocolsView(dataFutionModel);
            pipelinePilotFileView.ShowDialog(this);

            // The second dialog opens only if a protocol was chosen; cancelling either dialog
            // leaves the library unchanged.
            if (pipelinePilotFileView.DialogResult == DialogResult.OK)
            {
                DataFunctionView dataFunctionView = new DataFunctionView(dataFutionModel, false);
                dataFunctionView.ShowDialog(this);

                if (dataFunctionView.DialogResult == DialogResult.OK)
                {
                    string message = dataFutionModel.Process();
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message);
                    }
                    //Update LibraryView list
                    RefreshLibrary(dataFutionModel.FunctionName);
                }
            }
        }
        #endregion Event: Register new

        #region Event: Delete
        /// <summary>
        /// Unlike Edit and Register, this path does not check the login state first.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            List<LibraryModelData> selectedDataFunction = GetSelectedModel();

            //Update selected Data function
            if (selectedDataFunction.Count > 0)
            {
                foreach (LibraryModelData data in selectedDataFunction)
                {
                    // Each item is deleted in its own try block, so one failure shows its message
                    // and the remaining items are still processed.
                    try
                    {
                        m_model.Delete(data);
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message);
                    }
                }
                //Update LibraryView list
                RefreshLibrary(null);
            }
        }
        #endregion Event: Delete

        /// <summary>
        /// Reads the selection from whichever tab is active. Each tree gives at most one item, and
        /// a folder node gives none because its Tag is null. The grid can give several rows, in
        /// SelectedRows order.
        /// </summary>
        private List<LibraryModelData> GetSelectedModel()
        {
            List<LibraryModelData> models = new List<LibraryModelData>();
            if (libraryTabControl.SelectedTab == spotfireTabPage)
            {
                if (spotfireTreeView.SelectedNode != null && spotfireTreeView.SelectedNode.Tag != null)
                {
                    models.Add((LibraryModelData)spotfireTreeView.SelectedNode.Tag);
                }
            }
            else if (libraryTabControl.SelectedTab == pipelineTabPage)
            {
                if (pipelineTreeView.SelectedNode != null && pipelineTreeView.SelectedNode.Tag != null)
                {
                    models.Add((LibraryModelData)pipelineTreeView.SelectedNode.Tag);
                }

            }
            else if (libraryTabControl.SelectedTab == classicTabPage)
            {
                foreach (DataGridViewRow row in dataFunctionGridView.SelectedRows)
                {
                    models.Add((LibraryModelData)(row.Tag));
                }
            }
            return models;
        }

        #region Close
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion Close

        #region Log In/Reset Session

        /// <summary>
        /// Marks the view as logged out at once without re-reading the client flag, which also
        /// disables Register.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            m_model.ResetPipelineSession();
            UpdateLoggedStatus(false);
        }

        /// <summary>
        /// The status label is shared with the progress messages, so a later refresh may overwrite
        /// this text.
        /// </summary>
        private void UpdateLoggedStatus(bool p_logged)
        {
            if (p_logged)
            {
                toolStripStatusLabel2.Text = "Connected to Pipeline Pilot";
                registerNewButton.Enabled = true;
            }
            else
            {
                toolStripStatusLabel2.Text = "Not connected to Pipeline Pilot";
                registerNewButton.Enabled = false;
            }
        }
        #endregion Log In/Reset Session

        #region Help
        private void button4_Click(object sender, EventArgs e)
        {
            // Looks for Help/Tutorial.htm next to the executing assembly and opens it with the
            // shell's default handler.
            string l_help = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase), "Help/Tutorial.htm");
            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + l_help + "\"") : new ProcessStartInfo(l_help));
        }
        #endregion Help

        #region Background worker progress
        /// <summary>
        /// The argument is the name to select after the reload; it is null when the worker is
        /// started without one.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                PopulateDataFunctions(e.Argument as string);

                //login
                backgroundWorker1.ReportProgress(80, "Login to Pipeline Pilot");
                if (!m_model.ModelContext.PipelineClient.Authenticated)
                {
                    // Logs in with the server URL and session ID stored in the preferences;
                    // whether it succeeded is read later in RunWorkerCompleted.
                    m_model.ModelContext.PipelineClient.Login(m_model.ModelContext.PreferenceData.BaseURLServer, m_model.ModelContext.PreferenceData.SessionID);
                }
                //ready
                backgroundWorker1.ReportProgress(100);
            }
            catch (Exception exp)
            {
                // If the form is closed mid-load, the Invoke calls fail; that case is logged as a
                // warning rather than an error.
                if (this.IsDisposed)
                {
                    m_logger.Warn("Windows was closed before the loading was complete", exp);
                }
                else
                {
                    m_logger.Error("Failed to load library", exp);
                }
            }
        }

        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress can arrive after the form has begun closing, so updates to a disposed strip
            // are skipped.
            if (!statusStrip1.IsDisposed)
            {
                toolStripProgressBar.Value = e.ProgressPercentage;
                if (e.UserState != null)
                {
                    //update
                    toolStripStatusLabel2.Text = e.UserState as string;
                }
                statusStrip1.Refresh();
            }
        }
        #endregion Background worker progress

        /// <summary>
        /// The first load starts with no argument, so nothing is selected initially.
        /// </summary>
        private void LibraryView_Load(object sender, EventArgs e)
        {
            backgroundWorker1.RunWorkerAsync();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            // The dialog's return value is ignored; the status is always re-read from the client
            // afterward.
            LoginDialog.ShowLoginDialog(m_model.ModelContext, this);
            UpdateLoggedStatus(m_model.ModelContext.PipelineClient.Authenticated);
        }
    }
}
