/*
 * Moves the current analysis's data into a template analysis, creates charts and tables on chosen
 * pages, and sets display options on them. Both template methods first write every data table of
 * the open document to a local .stdf file, then open the template, empty each of its tables,
 * reload the saved rows into the tables of the same name, delete the files and optionally save the
 * result. Each create method picks a page through DealWithPageName and stores a new visual in the
 * shared customVisuals dictionary under its id. The setter methods later find that visual by the
 * same id, so a create call must come before any setter for that id. Every method reports failure
 * through its returned string, which is empty on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VelviLia.Core.Legacy.Visualizations;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Data.Import;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        /// <summary>
        /// Applies the template.
        /// </summary>
        /// <param name="template_title">The template title.</param>
        /// <param name="document_title">The document title.</param>
        /// <param name="libraryfoldername">The library folder.</param>
        /// <param name="localfolder">The local folder.</param>
        /// <returns></returns>
        private string applytemplatefromlibrarywithoutredirection(string template_title, string document_title, string libraryfoldername, string localfolder)
        {
            // Collects error text for the caller. It stays empty on success, and each failure adds
            // a block that starts with two newlines.
            string runningmessage = "";
            try
            {
                // Library paths are joined with a forward slash. For example, folder "/Templates"
                // and title "Sales" give "/Templates/Sales".
                string template_path = libraryfoldername + "/" + template_title;
                Logger.Debug("Applying the template " + template_title + " from the library without redirection.");

                LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();

                LibraryItem folder = null;
                LibraryItem template = null;
                // TryGetItem leaves its out value null when nothing is found. Only the template
                // result is checked afterwards, and it decides between the whole apply path and
                // the "can not reach" message.
                libmg.TryGetItem(libraryfoldername, LibraryItemType.Folder, out folder);
                libmg.TryGetItem(template_path, LibraryItemType.Analysis, out template);

                if (template != null)
                {
                    // One STDF writer is created here and reused for every table in the export
                    // loop below.
                    DataWriter dw = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                    string localtemplatefolder = localfolder;
                    // If the requested folder can't be created, the files go to the system temp
                    // folder instead. The document save later in this method uses whichever folder
                    // was picked.
                    if (!Directory.Exists(localtemplatefolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(localtemplatefolder);
                        }
                        catch (Exception)
                        {
                            localtemplatefolder = Path.GetTempPath();

                            if (!Directory.Exists(localtemplatefolder))
                            {
                                Directory.CreateDirectory(localtemplatefolder);
                            }
                        }
                    }
                    // File paths below are built by plain concatenation, so the folder needs a
                    // trailing backslash. For example, "C:\work" becomes "C:\work\", and a table
                    // "Sales" then maps to "C:\work\Sales.stdf".
                    if (!localtemplatefolder.EndsWith("\\"))
                    {
                        localtemplatefolder += "\\";
                    }

                    Dictionary<string, string> datatablestfs = new Dictionary<string, string>();
                    // This loop must run before Open below, because it reads the tables of the
                    // analysis that is open now. Each table is written with all of its rows and
                    // columns, and FileMode.Create overwrites any file already at that path.
                    foreach (var datatable in SpotFireApplication.Document.Data.Tables)
                    {
                        string datatablepath = localtemplatefolder + datatable.Name + ".stdf";
                        FileStream fs = new FileStream(datatablepath, FileMode.Create);
                        List<int> rowstowrite = new List<int>();
                        // The row list holds every index from 0 to RowCount minus one. A table
                        // with 3 rows gives [0, 1, 2], and an empty table gives an empty list.
                        for (int row = 0; row < datatable.RowCount; row++)
                        {
                            rowstowrite.Add(row);
                        }
                        List<string> columnstowrite = new List<string>();
                        foreach (var column in datatable.Columns)
                        {
                            columnstowrite.Add(column.Name);
                        }
                        try
                        {
                            dw.Write(fs, datatable, rowstowrite, columnstowrite);
                        }
                        finally
                        {
                            // The stream is closed in finally so the file handle is released even
                            // when Write throws. The file must be free for the read and delete
                            // that come after Open.
                            fs.Close();
                        }
                        // Table names map to their file paths so the reload step can find each
                        // file by name after the template replaces the document.
                        datatablestfs.Add(datatable.Name, datatablepath);
                    }


                    DocumentOpenSettings sets = new DocumentOpenSettings();
                    // Open replaces SpotFireApplication.Document. From here on, Document and its
                    // Tables refer to the template, not the analysis that was exported.
                    SpotFireApplication.Open(template, sets);
                    // First, remove all rows.
                    foreach (var datatable in SpotFireApplication.Document.Data.Tables)
                    {
                        // Takes a selection of every row in the template table so that RemoveRows
                        // empties it and keeps its columns. The reloaded data then replaces the
                        // template's rows instead of adding to them.
                        RowSelection rowsselection = SpotFireApplication.Document.Data.AllRows.GetSelection(datatable);
                        datatable.RemoveRows(rowsselection);
                    }

                    // Each saved file goes back into the template table that has the same name as
                    // the exported table. The lookup is by name, so the template's tables must use
                    // the same names. Template tables with no matching export stay empty.
                    foreach (var datatable in datatablestfs.Keys)
                    {
                        // An absolute local path such as "C:\work\Sales.stdf" becomes a file URI
                        // here. When DownloadStream returns null, that table gets no rows and its
                        // file is not deleted.
                        Stream closableUrlStream = DownloadStream(new Uri(datatablestfs[datatable]));
                        if (closableUrlStream != null)
                        {
                            try
                            {
                                StdfFileDataSource streamDataSource = new StdfFileDataSource(closableUrlStream);

                                DataTable dataTable = SpotFireApplication.Document.Data.Tables[datatable];

                                AddRowsSettings addRowsSettings = new AddRowsSettings(dataTable, streamDataSource);
                                // Rows are appended to a table that was emptied above, so it ends
                                // up holding the rows read from the file.
                                dataTable.AddRows(streamDataSource, addRowsSettings);
                            }
                            finally
                            {
                                closableUrlStream.Close();
                            }
                            // The file is deleted only after its stream is closed in the finally
                            // block above.
                            File.Delete(datatablestfs[datatable]);
                        }
                    }

                    // Saving is skipped for null, an empty string, or the literal text "null".
                    // CompareTo does a culture-sensitive comparison against that text.
                    if (!string.IsNullOrEmpty(document_title) && document_title.CompareTo("null") != 0)
                    {
                        // The output is saved in the local template folder, or the temp folder if
                        // that was the fallback. For example, "C:\work\" plus "Report.dxp" gives
                        // "C:\work\Report.dxp".
                        string docpath = localtemplatefolder + document_title;
                        DocumentSaveSettings savesets = new DocumentSaveSettings();
                        SpotFireApplication.SaveAs(docpath, savesets);
                    }
                }
                else
                {
                    // This message is reached when the template item was not found. The folder may
                    // still exist, since its lookup result is never checked.
                    runningmessage += "\n\nError applying the template " + template_title + " from the library without redirection: can not reach " + libraryfoldername + ". Assure that the folder exists and you have enough rights to access to it";
                }
                
            }
            catch (Exception e)
            {
                // Any exception during export, open, reload or save ends up here. The message gets
                // the exception text and any inner exception, and it is also logged.
                runningmessage += "\n\nError applying template  " + template_title + " from the library without redirection: " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Applies the template.
        /// </summary>
        /// <param name="template_path">The template path.</param>
        /// <param name="document_path">The document path.</param>
        /// <returns></returns>
        private string applytemplatefromlocalwithoutredirection(string template_path, string document_path)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Applying the template " + template_path + " from local without redirection.");
                DataWriter dw = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                // The template's own folder is taken up to and including its last forward slash.
                // For example, "C:/tpl/a.dxp" gives "C:/tpl/". A path with no forward slash gives
                // pos -1 and an empty folder, and creating an empty path throws, which leads to
                // the temp-folder fallback.
                int pos = template_path.LastIndexOf("/");
                string localtemplatefolder = template_path.Substring(0, pos+1);
                if (!Directory.Exists(localtemplatefolder))
                {
                    try
                    {
                        Directory.CreateDirectory(localtemplatefolder);
                    }
                    catch (Exception)
                    {
                        localtemplatefolder = Path.GetTempPath();

                        if (!Directory.Exists(localtemplatefolder))
                        {
                            Directory.CreateDirectory(localtemplatefolder);
                        }
                    }
                }
                // A folder taken from a forward-slash path still gets a backslash added. For
                // example, "C:/tpl/" becomes "C:/tpl/\", and the .stdf files are built from that
                // prefix.
                if (!localtemplatefolder.EndsWith("\\"))
                {
                    localtemplatefolder += "\\";
                }

                Dictionary<string, string> datatablestfs = new Dictionary<string, string>();
                // The tables are exported here the same way as in the library flow, but the files
                // are written next to the template file. This must happen before the template is
                // opened below.
                foreach (var datatable in SpotFireApplication.Document.Data.Tables)
                {
                    string datatablepath = localtemplatefolder + datatable.Name + ".stdf";
                    FileStream fs = new FileStream(datatablepath, FileMode.Create);
                    List<int> rowstowrite = new List<int>();
                    for (int row = 0; row < datatable.RowCount; row++)
                    {
                        rowstowrite.Add(row);
                    }
                    List<string> columnstowrite = new List<string>();
                    foreach (var column in datatable.Columns)
                    {
                        columnstowrite.Add(column.Name);
                    }
                    try
                    {
                        dw.Write(fs, datatable, rowstowrite, columnstowrite);
                    }
                    finally
                    {
                        fs.Close();
                    }
                    datatablestfs.Add(datatable.Name, datatablepath);
                }


                DocumentOpenSettings sets = new DocumentOpenSettings();
                // Opens the template from a file path instead of a library item. After this line,
                // Document refers to the template.
                SpotFireApplication.Open(template_path, sets);
                // First, remove all rows.
                foreach (var datatable in SpotFireApplication.Document.Data.Tables)
                {
                    // Empties every table in the template so the reloaded rows take the place of
                    // its own data.
                    RowSelection rowsselection = SpotFireApplication.Document.Data.AllRows.GetSelection(datatable);
                    datatable.RemoveRows(rowsselection);
                }

                foreach (var datatable in datatablestfs.Keys)
                {
                    // Each exported file is read back into the same-named table and deleted once
                    // its stream is closed. A null stream leaves the file in place.
                    Stream closableUrlStream = DownloadStream(new Uri(datatablestfs[datatable]));
                    if (closableUrlStream != null)
                    {
                        try
                        {
                            StdfFileDataSource streamDataSource = new StdfFileDataSource(closableUrlStream);

                            DataTable dataTable = SpotFireApplication.Document.Data.Tables[datatable];

                            AddRowsSettings addRowsSettings = new AddRowsSettings(dataTable, streamDataSource);
                            dataTable.AddRows(streamDataSource, addRowsSettings);
                        }
                        finally
                        {
                            closableUrlStream.Close();
                        }
                        File.Delete(datatablestfs[datatable]);
                    }
                }

                // The output path is used exactly as given, unlike the library flow, which joins
                // the title to the local folder. The same null, empty and "null" text checks
                // apply.
                if (!string.IsNullOrEmpty(document_path) && document_path.CompareTo("null") != 0)
                {
                    DocumentSaveSettings savesets = new DocumentSaveSettings();
                    LibraryItemMetadataSettings metadataSettings = new LibraryItemMetadataSettings();
                    SpotFireApplication.SaveAs(document_path, savesets);
                }
            }
            catch (Exception e)
            {
                runningmessage += "\n\nError applying template " + template_path + " from local without redirection: "+ e.Message+"\n"+e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Looks up a library analysis by the given path inside a document transaction. Errors
        /// inside the delegate are added to the message through the captured variable, which is
        /// visible after ExecuteTransaction returns, but only the outer catch writes to the log.
        /// </summary>
        private string getfilefromlibrary(string document_title)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Getting the file " + document_title + " from the library.");
                LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();
                ((DocumentNode)SpotFireApplication.Document).Transactions.ExecuteTransaction(new Executor(delegate
                {
                    try
                    {
                        LibraryItem item = null;
                        libmg.TryGetItem(document_title, LibraryItemType.Analysis, out item);
                    }
                    catch (Exception e)
                    {
                        runningmessage += "\n\nError getting the file " + document_title + " from the library: " + e.Message + "\n" + e.InnerException;
                    }

                    return;
                }));
            }
            catch (Exception e)
            {
                runningmessage += "\n\nError getting the file " + document_title + " from the library: " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Picks the page a new visual goes on and returns its title. As side effects it may add a
        /// page or change the active page.
        /// </summary>
        private string DealWithPageName(string pageName)
        {
            Page currentPage = SpotFireApplication.Document.ActivePageReference;

            // With no name given, the title of the active page is returned and the active page
            // stays as it is.
            if (String.IsNullOrEmpty(pageName))
            {
                pageName = SpotFireApplication.Document.ActivePageReference.Title;
            }
            else
            {
                bool pageexists = false;
                IEnumerator<Page> ie = SpotFireApplication.Document.Pages.GetEnumerator();
                // This is a linear search that stops at the first match. Title.Equals is an
                // ordinal, case-sensitive comparison, so "Summary" does not match a page titled
                // "summary".
                while (!pageexists && ie.MoveNext())
                {
                    if (ie.Current.Title.Equals(pageName))
                    {
                        pageexists = true;
                    }
                }
                if (!pageexists)
                {
                    // An unknown name creates a new page with that title.
                    AddPage(pageName, false, true);
                }
                else
                {
                    // An existing page is made active before its title is returned.
                    SetActivePage(pageName);
                }
            }
            // The returned name is passed to the visual's constructor as its target page.
            return pageName;
        }

        /// <summary>
        /// This is the pattern every create method follows: resolve the page, default the data
        /// table, check the id, register the visual under its id, then apply the title with the
        /// title bar shown. It returns an empty string on success and error text otherwise.
        /// </summary>
        private string createtable(string id, 
                  string title,
                  string datatable, 
                  string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the table plot with the id " + id + ".");
            try
            {
                // The page is resolved before the id is checked, so a call with an empty id can
                // still add or activate a page before it reports its error.
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    // With no data table named, the visual is bound to the document's active data
                    // table.
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    // Reusing an id replaces the stored visual object in the dictionary. Setter
                    // calls for that id then act on the new object.
                    if (customVisuals.ContainsKey(id))
                    {
                        customVisuals[id] = new CustomTablePlot(id, datatable, pageName, SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomTablePlot(id, datatable, pageName, SpotFireApplication));
                    }
                    // Passing true turns the title bar on, and null leaves the description unset.
                    // The result of this call is not checked, so the method still returns an empty
                    // string after a title failure, which is only logged.
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the table plot: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the table plot with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Works like createtable but registers a CustomBarChart. The bar-specific setters such as
        /// setlayoutproperties act on the object stored under this id.
        /// </summary>
        private string createbarchart(string id, 
                       string title,
                       string datatable, 
                       string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the bar chart with the id " + id + ".");
            try
            {
                // Page resolution comes first here too, so the page may change even when the id is
                // rejected.
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // An existing id is overwritten with the new bar chart. This lets a caller
                        // rebuild a visual under the same id.
                        customVisuals[id] = new CustomBarChart(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomBarChart(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the bar chart: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the bar chart with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomScatterPlot. setmarkerbyproperties and
        /// setjitterproperties are later called on the stored object by its id.
        /// </summary>
        private string createscatterplot(string id,
                 string title,
                 string datatable, 
                 string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the scatter plot with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // Replaces any visual already stored under this id.
                        customVisuals[id] = new CustomScatterPlot(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomScatterPlot(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the scatter plot: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the scatter plot with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomLineChart for the resolved page and table.
        /// </summary>
        private string createlinechart(string id,
                     string title,
                     string datatable, 
                     string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the line chart with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // An existing entry for the id is replaced. Otherwise a new one is added
                        // below.
                        customVisuals[id] = new CustomLineChart(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomLineChart(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the line chart: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the line chart with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomCombinationChart.
        /// </summary>
        private string createcombinationchart(string id,
                           string title,
                           string datatable, 
                           string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the combination chart with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // Replaces the stored visual when the id is already in use.
                        customVisuals[id] = new CustomCombinationChart(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomCombinationChart(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the combination chart: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the combination chart with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomPieChart. sortsectorsbysize later acts on
        /// the object stored under this id.
        /// </summary>
        private string createpiechart(string id,
                       string title,
                       string datatable, 
                       string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the pie chart with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // An existing id is reassigned to the new pie chart.
                        customVisuals[id] = new CustomPieChart(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomPieChart(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the pie chart: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the pie chart with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomScatterPlot3D. The z value in
        /// setjitterproperties is passed on for visuals of this kind.
        /// </summary>
        private string createscatterplot3d(string id,
                        string title,
                        string datatable, 
                        string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the scatter plot 3D with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // Replaces any visual already stored under this id.
                        customVisuals[id] = new CustomScatterPlot3D(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomScatterPlot3D(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the scatter plot 3D: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the scatter plot 3D with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomTreemap. shownavigationcontrols later acts
        /// on it by id.
        /// </summary>
        private string createtreemap(string id,
                     string title,
                     string datatable, 
                     string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the tree map with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // An existing id is overwritten with the new treemap.
                        customVisuals[id] = new CustomTreemap(id, datatable, pageName, SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomTreemap(id, datatable, pageName, SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the treep map: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the treep map with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Works like createtable but registers a CustomHeatMap.
        /// </summary>
        private string createheatmap(string id,
                      string title,
                      string datatable, 
                      string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the heat map with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // Replaces the stored visual when the id already exists.
                        customVisuals[id] = new CustomHeatMap(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomHeatMap(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the heat map: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the heat map with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Works like createtable but registers a CustomCrossTable.
        /// </summary>
        private string createcrosstable(string id,
                 string title,
                 string datatable, 
                 string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the cross table with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // An existing entry for the id is replaced by the new cross table.
                        customVisuals[id] = new CustomCrossTable(id, datatable, pageName,  SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomCrossTable(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the cross table: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the cross table with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Works like createtable but registers a CustomBoxPlot.
        /// </summary>
        private string createboxplot(string id,
                     string title,
                     string datatable, 
                     string pageName)
        {
            string runningmessage = "";
            Logger.Debug("Creating the box plot with the id " + id + ".");
            try
            {
                pageName = DealWithPageName(pageName);

                if (string.IsNullOrEmpty(datatable))
                {
                    datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!String.IsNullOrEmpty(id))
                {
                    if (customVisuals.ContainsKey(id))
                    {
                        // Replaces any visual already stored under this id.
                        customVisuals[id] = new CustomBoxPlot(id, datatable, pageName, SpotFireApplication);
                    }
                    else
                    {
                        customVisuals.Add(id, new CustomBoxPlot(id, datatable, pageName,  SpotFireApplication));
                    }
                    setgeneralproperties(id, title, true, null);
                    return "";
                }
                else
                {
                    runningmessage = "Error creating the box plot: the id cannot be null or empty.";
                }
            }
            catch (Exception e)
            {
                runningmessage = "Error creating the box plot with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Applies the title, title-bar flag and description to the visual stored under id. Every
        /// create method calls it right after registering a visual, passing true for the title bar
        /// and null for the description.
        /// </summary>
        private string setgeneralproperties(string id, object title, object showtitlebar, object desciption)
        {
            string runningmessage = "";
            Logger.Debug("Setting general properties of the visualization with the id " + id + ".");
            try
            {
                // Title and description are passed as objects; when they are null, they are not set.
                bool showtitlebarbool;
                bool? showtitlebarboolnull = null;
                // The flag is read from its text form. Values such as true or "False" parse in any
                // letter case, and any other text gives null. A null flag object throws when
                // ToString is called, so nothing is set and the error is returned.
                if (Boolean.TryParse(showtitlebar.ToString(), out showtitlebarbool))
    {
                    showtitlebarboolnull = showtitlebarbool;
    }
                // Title and description must be strings or null, because any other type throws an
                // invalid cast. An id that isn't in customVisuals throws a key-not-found error.
                // Both end up in the returned message.
                customVisuals[id].SetGeneralProperties((String)title, showtitlebarboolnull, (String)desciption);
                runningmessage = "";
            }
            catch (Exception e)
            {
                runningmessage = "Error setting general properties of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Passes the marker-by text unchanged to the visual stored under id. A missing id is
        /// reported through the returned message.
        /// </summary>
        private string setmarkerbyproperties(string id, string markerby)
        {
            string runningmessage = "";
            Logger.Debug("Setting marker by properties of the visualization with the id " + id + ".");
            try
            {
                    customVisuals[id].SetMarkerByProperties(markerby);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting marker by of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Reads four loosely typed layout values and passes each as a nullable. A value that does
        /// not parse is sent as null. stackmode, showshadowsbars and sortbars go through ToString,
        /// so a null object for any of them throws and nothing is set.
        /// </summary>
        private string setlayoutproperties(string id, object stackmode, object barswidth, object showshadowsbars, object sortbars)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting layout properties of the visualization with the id " + id + ".");
                int stackmodeint;
                int? stackmodeintnull = null;
                // int.TryParse uses the current culture. For example, "2" gives 2, while "2.5" or
                // "abc" give null.
                if (int.TryParse(stackmode.ToString(), out stackmodeint))
    {
                    stackmodeintnull = stackmodeint;
    }

                float barswidthfloat;
                float? barswidthfloatnull = null;
                // The bar width is parsed with the invariant culture. "0.8" gives 0.8, but "0,8"
                // fails because NumberStyles.Float does not allow group separators, so it gives
                // null. Convert.ToString turns a null object into an empty string, so a null width
                // becomes null instead of throwing.
                if (float.TryParse(Convert.ToString(barswidth, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out barswidthfloat))
    {
                    barswidthfloatnull = barswidthfloat;
                }

                bool showshadowsbarsboo;
                bool? showshadowsbarsboonull = null;
                // The shadow flag follows the same rule as the title-bar flag: true or false text
                // in any case, otherwise null.
                if (Boolean.TryParse(showshadowsbars.ToString(), out showshadowsbarsboo))
    {
                    showshadowsbarsboonull = showshadowsbarsboo;
    }

                bool sortbarsbool;
                bool? sortbarsboolnull = null;
                // The sort flag is parsed the same way. Anything other than true or false text
                // gives null.
                if (Boolean.TryParse(sortbars.ToString(), out sortbarsbool))
    {
                    sortbarsboolnull = sortbarsbool;
    }

                // Calls the overload that takes an int, a float and two flags. Visual types decide
                // how they use these values.
                customVisuals[id].SetLayoutProperties(stackmodeintnull, barswidthfloatnull, showshadowsbarsboonull, sortbarsboolnull);

            }
            catch (Exception e)
            {
                runningmessage = "Error setting layout properties of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

        /// <summary>
        /// Reads the x, y and z jitter and the same-jittering flag into nullables and passes them
        /// to the visual under id. The three numbers use the same invariant-culture rules as the
        /// bar width.
        /// </summary>
        private string setjitterproperties(string id, object xjitter, object yjitter, object zjitter, object samejittering)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Setting jitter properties of the visualization with the id " + id + ".");
                double xjitterdouble;
                double? xjitterdoublenull = null;
                // For example, "0.25" gives 0.25, a null object gives an empty string and so null,
                // and "1e-2" is accepted as 0.01 because NumberStyles.Float allows exponents.
                if (double.TryParse(Convert.ToString(xjitter, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out xjitterdouble))
                {
                    xjitterdoublenull = xjitterdouble;
                }

                double yjitterdouble;
                double? yjitterdoublenull = null;
                if (double.TryParse(Convert.ToString(yjitter, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out yjitterdouble))
                {
                    yjitterdoublenull = yjitterdouble;
                }

                double zjitterdouble;
                double? zjitterdoublenull = null;
                // The z value is parsed even for two-dimensional visuals. Whether it is used
                // depends on the visual stored under the id.
                if (double.TryParse(Convert.ToString(zjitter, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out zjitterdouble))
                {
                    zjitterdoublenull = zjitterdouble;
                }

                bool samejitteringbool;
                bool? samejitteringboolnull = null;
                // The same-jittering flag goes through ToString, so a null object throws here and
                // no jitter value is applied.
                if (Boolean.TryParse(samejittering.ToString(), out samejitteringbool))
    {
                    samejitteringboolnull = samejitteringbool;
    }

                // Uses the SetLayoutProperties overload that takes three doubles and a flag, which
                // is picked by argument types, not the int/float layout overload.
                customVisuals[id].SetLayoutProperties(xjitterdoublenull, yjitterdoublenull, zjitterdoublenull, samejitteringboolnull);
            }
            catch (Exception e)
            {
                runningmessage = "Error setting jitter properties of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Uses Boolean.Parse, not TryParse, so text other than true or false throws a format
        /// error. Nothing is set in that case, and the error text is returned instead of a null
        /// being passed.
        /// </summary>
        private string sortsectorsbysize(string id, object sortsectorbysize)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Sorting sectors by size property of the visualization with the id " + id + ".");
                // The overload with a single flag is the one this sort setting goes through.
                customVisuals[id].SetLayoutProperties(Boolean.Parse(sortsectorbysize.ToString()));
            }
            catch (Exception e)
            {
                runningmessage = "Error sorting sectors by size property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }


        /// <summary>
        /// Parses the flag strictly with Boolean.Parse. A null object or non-boolean text ends in
        /// the catch below, and a missing id also fails with a key-not-found error.
        /// </summary>
        private string shownavigationcontrols(string id, object shownavigationcontrols)
        {
            string runningmessage = "";
            try
            {
                Logger.Debug("Showing the navigation controls property of the visualization with the id " + id + ".");
                // The parsed flag is passed straight to the visual stored under id.
                customVisuals[id].SetNavigationControls(Boolean.Parse(shownavigationcontrols.ToString()));
            }
            catch (Exception e)
            {
                runningmessage = "Error showing the navigation controls property of the visualization with the id " + id + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(runningmessage, e);
            }
            return runningmessage;
        }

    }
}
