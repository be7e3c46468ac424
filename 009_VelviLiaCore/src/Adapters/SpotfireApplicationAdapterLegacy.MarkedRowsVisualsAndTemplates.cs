/*
 * Private operations of the adapter that edit the active data table through the active marking,
 * find and remove visuals on pages, and save or apply analysis templates. Each method catches its
 * own exceptions, logs them, and reports them by returning the error text or by setting LastError;
 * an empty string means success. Saving a template first writes every data table to an SBDF temp
 * file and empties it, then saves the document, then reloads each table from its file through
 * addrowsfromurl and deletes the file. Applying a template works the other way: it writes the
 * current tables to STDF files, opens the template, empties the template's tables, and fills them
 * from the files by table name. It then writes back the web panel URL property that was read
 * before the open.
 */
using log4net;
using evsatia;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Library;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using VelviLia.Core.Views;


namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {

        /// <summary>
        /// Replaces the active marking on the active data table with its complement. Returns "" on
        /// success, or the error text, which is also stored in LastError.
        /// </summary>
        private String invertmarkedrows()
        {
            try
            {
                Logger.Debug("Inverting marked rows");
                Spotfire.Dxp.Application.Document my_document = SpotFireApplication.Document;
                DataMarkingSelection markSel = my_document.ActiveMarkingSelectionReference;
                DataTable table = my_document.ActiveDataTableReference;
                // Not flips the marked index set. For example, on a 5-row table with rows 1 and 3
                // marked, rows 0, 2 and 4 end up marked.
                IndexSet ind = IndexSet.Not(markSel.GetSelection(table).AsIndexSet());
                markSel.SetSelection(new RowSelection(ind), table);

                return "";
            }
            catch (Exception ex)
            {
                // InnerException is joined by its string form, which is empty when there is no
                // inner exception, so the message then ends in a bare newline.
                LastError = "Exception in invertmarkedrows: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Removes the rows marked in the active marking from the active data table itself, not
        /// through a filter, so the rows are gone from the document. Returns "" or the error text,
        /// which is also kept in LastError.
        /// </summary>
        private String deletemarkedrows()
        {
            try
            {
                Logger.Debug("Deleting marked rows.");
                Spotfire.Dxp.Application.Document my_document = SpotFireApplication.Document;
                DataMarkingSelection markSel = my_document.ActiveMarkingSelectionReference;

                DataTable table = my_document.ActiveDataTableReference;
                // This selection is read before the removal because removing rows changes the row
                // indices of the table.
                IndexSet ind = markSel.GetSelection(table).AsIndexSet();
                table.RemoveRows(new RowSelection(ind));

                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception in deleteMarkedRows: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }

        }

        /// <summary>
        /// Narrows the default filtering scheme's filters on the active table so that each column
        /// admits the values found on marked rows. The filter collection is matched to the table by
        /// name. When no collection matches, or no rows are marked, nothing changes and "" is
        /// returned. For each column the marked values are fetched as one delimited string, and the
        /// filter is then set according to its type.
        /// </summary>
        private String filtertomarkedrows()
        {
            try
            {
                Logger.Debug("Filtering marked rows.");
                Spotfire.Dxp.Application.Document my_document = SpotFireApplication.Document;
                DataMarkingSelection markSel = my_document.ActiveMarkingSelectionReference;
                DataTable table = my_document.ActiveDataTableReference;
                FilteringScheme fs = my_document.FilteringSchemes.DefaultFilteringSchemeReference;
                FilterCollection tableFilter = null;

                foreach (var filt in fs)
                {
                    // This is a culture-sensitive CompareTo on the table names. The first
                    // collection with an equal name is used and the search stops.
                    if (filt.DataTableReference.Name.CompareTo(table.Name) == 0)
                    {
                        tableFilter = filt;
                        break;
                    }
                }
                var marks = markSel.GetSelection(table).AsIndexSet();
                if (tableFilter != null)
                {

                    // With an empty marking the filters are left as they were rather than reset.
                    if (marks.Count > 0)
                    {
                        Filter filter = null;
                        foreach (DataColumn dc in table.Columns)
                        {
                            // Every column of the table is visited, and indexing the collection by
                            // column gives that column's filter in the default scheme.
                            filter = tableFilter[dc];
                            var type = filter.TypeId;

                            // The ";!;" token passed to GetMarkedRecordValues is also the split
                            // token. StringSplitOptions.None keeps empty pieces, which the range
                            // and check box branches treat as the empty value.
                            List<String> strObject = new List<String>(GetMarkedRecordValues(table.Name, dc.Name, markSel.Name, ";!;", "").Split(new[] { ";!;" }, StringSplitOptions.None));
                            // The switch is on the filter type's name. A type that is not listed
                            // leaves that column's filter untouched.
                            switch (type.Name)
                            {
                                case "Spotfire.ListBoxFilter":
                                    {
                                        var listfilter = filter.As<ListBoxFilter>();
                                        // Reset clears any earlier selection so that only marked
                                        // values remain selected. The literal "(Empty)" is turned
                                        // into IncludeEmpty below rather than being passed on as a
                                        // value.
                                        listfilter.Reset();

                                        if (strObject.Contains("(Empty)"))
                                        {
                                            listfilter.IncludeEmpty = true;
                                        }

                                        strObject.RemoveAll(delegate (String element)
                                        {
                                            return element.CompareTo("(Empty)") == 0;
                                        });

                                        // A selection is set only when real values remain. If only
                                        // "(Empty)" was marked, the filter keeps its reset state
                                        // with IncludeEmpty on.
                                        if (strObject.Count > 0)
                                        {
                                            listfilter.SetSelection(strObject);
                                        }
                                        // Clearing IncludeAllValues makes the list box use the
                                        // selection instead of admitting every value.
                                        listfilter.IncludeAllValues = false;
                                        break;
                                    }
                                case "Spotfire.RangeFilter":
                                    {
                                        var rangefilter = filter.As<RangeFilter>();


                                        // Empty strings are removed so that a missing value cannot
                                        // become a bound of the range.
                                        if (strObject.Contains(""))
                                        {
                                            strObject.RemoveAll(delegate (String element)
                                            {
                                                return element.CompareTo("") == 0;
                                            });
                                        }
                                        // Sorting puts the smallest value first and the largest
                                        // last. A pair is compared as numbers when both parse as
                                        // double, otherwise as dates when both parse as DateTime,
                                        // and otherwise by ordinal string comparison. For example,
                                        // "10", "9", "2.5" sorts to 2.5, 9, 10, giving the range
                                        // 2.5 to 10, whereas an ordinal sort would put "10" first.
                                        strObject.Sort(delegate (String a, String b)
                                        {
                                            double da, db;
                                            DateTime ta, tb;
                                            if (double.TryParse(a, out da) && double.TryParse(b, out db)) return da.CompareTo(db);
                                            if (DateTime.TryParse(a, out ta) && DateTime.TryParse(b, out tb)) return ta.CompareTo(tb);
                                            return String.CompareOrdinal(a, b);
                                        });
                                        // When no non-empty value was marked, the range filter
                                        // keeps its current range.
                                        if (strObject.Count > 0)
                                            rangefilter.ValueRange = new ValueRange(strObject[0], strObject[strObject.Count - 1]);
                                        break;
                                    }
                                case "Spotfire.CheckBoxFilter":
                                    {
                                        var checkfilter = filter.As<CheckBoxFilter>();

                                        // For check boxes the empty string, not "(Empty)", stands
                                        // for the missing value and switches IncludeEmpty on after
                                        // the reset.
                                        checkfilter.Reset();
                                        if (strObject.Contains(""))
                                        {
                                            checkfilter.IncludeEmpty = true;
                                        }

                                        strObject.RemoveAll(delegate (String element)
                                        {
                                            return element.CompareTo("") == 0;
                                        });
                                        // Every checkbox value whose ToString text is not among
                                        // the marked strings is unchecked. The two texts must
                                        // therefore format a value identically for it to stay
                                        // checked.
                                        foreach (var value in checkfilter.Values)
                                        {
                                            if (!strObject.Contains(value.ToString()))
                                            {
                                                checkfilter.Uncheck(value);
                                            }
                                        }
                                        break;
                                    }
                                case "Spotfire.RadioButtonFilter":
                                    {
                                        var radiofilter = filter.As<RadioButtonFilter>();
                                        break;
                                    }
                            }
                        }
                    }

                    // "" is returned whether or not any filter actually changed.
                    return "";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception in filtertomarkedrows: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }

        }

        /// <summary>
        /// Returns the ids of the visuals on a page whose visualization reads from the named data
        /// table, compared by table Id. An empty page title or table name falls back to the active
        /// page or the active table. If the page cannot be found, LastError is set and null is
        /// returned, and null is also returned when enumerating the page's visuals throws. An
        /// unknown table name gives an empty list.
        /// </summary>
        private List<Guid> getvisualizations(String pagetitle,String datatable)
        {
            Logger.Debug("Getting visualizations on the page " + pagetitle + " and on the data table " + datatable + ".");
            if (String.IsNullOrEmpty(pagetitle))
            {
                pagetitle = SpotFireApplication.Document.ActivePageReference.Title;
            }

            if (String.IsNullOrEmpty(datatable))
            {
                datatable = SpotFireApplication.Document.ActiveDataTableReference.Name;
            }

            List<Guid> visuids = new List<Guid>();
            Spotfire.Dxp.Application.Page page = null;
            Guid idpage;
            // If getPageId's result does not parse, TryParse leaves idpage as Guid.Empty, and that
            // value is what gets passed to TryGetPage.
            Guid.TryParse(getPageId(pagetitle), out idpage);
            this.SpotFireApplication.Document.Pages.TryGetPage(idpage, out page);
            if (page != null)
            {

                try
                {
                    DataTable dt = null;
                    // When the table name is not in the document, the loop is skipped and an empty
                    // list is returned, not null.
                    if (this.SpotFireApplication.Document.Data.Tables.Contains(datatable))
                    {
                        this.SpotFireApplication.Document.Data.Tables.TryGetValue(datatable, out dt);
                        try
                        {
                            foreach (Spotfire.Dxp.Application.Visual vi in page.Visuals)
                            {

                                try
                                {
                                    // A visual whose content is not a Visualization makes this
                                    // step or the next one throw. That visual is then logged in
                                    // the inner catch and skipped, and the loop goes on to the
                                    // next visual.
                                    var vis = vi.As<Visualization>();
                                    if (vis.Data.DataTableReference.Id.CompareTo(dt.Id) == 0)
                                    {
                                        visuids.Add(vis.Visual.Id);
                                    }
                                }
                                catch (Exception exx)
                                {
                                    // Errors for single visuals do not stop the loop. LastError
                                    // keeps only the last such message.
                                    LastError = "Error getting visualizations on the page " + pagetitle + " and on the data table " + datatable + ": " + exx.Message + "\n" + exx.InnerException;
                                    Logger.Error(LastError, exx);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LastError = "Error getting visualizations on the page " + pagetitle + " and on the data table " + datatable + ": " + ex.Message + "\n" + ex.InnerException;
                            Logger.Error(LastError, ex);
                            // A failure of the enumeration itself returns null. An exception
                            // reaching the outer catch below instead falls through and returns the
                            // ids collected so far.
                            return null;
                        }

                    }

                }
                catch (Exception ex)
                {
                    LastError = "Error getting visualizations on the page " + pagetitle + " and on the data table " + datatable + ": " + ex.Message + "\n" + ex.InnerException;
                    Logger.Error(LastError, ex);
                }
            }
            else
            {
                // This path sets LastError but, unlike the others, does not log.
                LastError = "Error getting visualizations on the page " + pagetitle + " and on the data table " + datatable + ": could not find the page.";
                return null;
            }
            return visuids;
        }

        /// <summary>
        /// Removes the visual with the given id from a page, where an empty title means the active
        /// page. Returns "" when the visual was removed and also when no visual with that id is on
        /// the page. Otherwise it returns an error message.
        /// </summary>
        private String removevisualisation(Guid visuid, String pagetitle)
        {
            String runningmessage = "";
            Logger.Debug("Removing the visualization " + visuid.ToString() + " on the page " + pagetitle + ".");
            try
            {
                if (String.IsNullOrEmpty(pagetitle))
                {
                    pagetitle = SpotFireApplication.Document.ActivePageReference.Title;
                }
                Spotfire.Dxp.Application.Page page;
                String pageidstr = getPageId(pagetitle);
                // An empty id string is treated as "no such page", and the method then returns the
                // not-found message without touching the document.
                if (pageidstr.CompareTo("") == 0)
                {
                    runningmessage += "Error removing the visualization " + visuid.ToString() + " on the page " + pagetitle + ": could not find page.";
                }
                else
                {
                    // The Guid constructor throws FormatException for text that is not a GUID; the
                    // catch below turns that into the returned message.
                    Guid pageid = new Guid(pageidstr);

                    this.SpotFireApplication.Document.Pages.TryGetPage(pageid, out page);

                    Spotfire.Dxp.Application.Visual visual = null;
                    if (page.Visuals.TryGetVisual(visuid, out visual))
                    {
                        page.Visuals.Remove(visual);
                    }
                }

            }
            catch (Exception ex)
            {
                // The leading blank lines let several of these messages be appended into one
                // readable string.
                runningmessage += "\n\nError removing the visualization " + visuid.ToString() + " on the page " + pagetitle + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }

            return runningmessage;
        }

        /// <summary>
        /// Returns the id, as a string, of the first visual on the page whose title equals
        /// visutitle under culture-sensitive CompareTo. With duplicate titles the one that comes
        /// first in the page's visual order wins. An empty page title means the active page.
        /// Returns "" when the page or the title is not found, or when enumeration throws, in which
        /// case LastError is set.
        /// </summary>
        private String getVisualisationId(String visutitle, String pagetitle)
        {
            Logger.Debug("Getting the visualization id of the visualization named " + visutitle + " on the page " + pagetitle + ".");
            if (String.IsNullOrEmpty(pagetitle))
            {
                pagetitle = SpotFireApplication.Document.ActivePageReference.Title;
            }
            Spotfire.Dxp.Application.Page page = null;
            Guid pageid;
            Guid.TryParse(getPageId(pagetitle), out pageid);
            this.SpotFireApplication.Document.Pages.TryGetPage(pageid, out page);
            if (page != null)
            {
                try
                {
                    foreach (Spotfire.Dxp.Application.Visual vi in page.Visuals)
                    {


                        if (vi.Title.CompareTo(visutitle) == 0)
                        {
                            return vi.Id.ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LastError = "Error getting the visualization id of the visualization named " + visutitle + " on the page " + pagetitle + ": " + ex.Message + "\n" + ex.InnerException;
                    Logger.Error(LastError, ex);
                }
            }
            return "";
        }

        /// <summary>
        /// Deletes a visual by title inside a single document transaction, using getVisualisationId
        /// to turn the title into an id. A title that is not found gives "" from that lookup, so
        /// Guid.Parse throws and the catch turns it into the returned error message. An unknown
        /// page fails the same way at new Guid. Returns "" on success.
        /// </summary>
        private String deletevisualization(String visutitle, String pagetitle)
        {
            String runningmessage = "";
            Logger.Debug("Deleting the visualization named " + visutitle + " on the page " + pagetitle + ".");
            ((DocumentNode)this.SpotFireApplication.Document).Transactions.ExecuteTransaction(delegate ()
            {
                // Exceptions are caught inside the delegate, so ExecuteTransaction itself returns
                // normally and the error surfaces only through runningmessage.
                try
                {
                    if (String.IsNullOrEmpty(pagetitle))
                    {
                        pagetitle = SpotFireApplication.Document.ActivePageReference.Title;
                    }
                    Spotfire.Dxp.Application.Page page = null;
                    Guid pageid = new Guid(getPageId(pagetitle));
                    this.SpotFireApplication.Document.Pages.TryGetPage(pageid, out page);
                    if (page != null)
                    {
                        Spotfire.Dxp.Application.Visual visual = null;
                        if (page.Visuals.TryGetVisual(Guid.Parse(getVisualisationId(visutitle, pagetitle)), out visual))
                        {
                            page.Visuals.Remove(visual);
                        }
                    }
                }
                catch (Exception ex)
                {
                    runningmessage = "Error deleting the visualization named " + visutitle + " on the page " + pagetitle + ": " + ex.Message + "\n" + ex.InnerException;
                    Logger.Error(runningmessage, ex);
                }
            });

            return runningmessage;
        }

        /// <summary>
        /// Writes every row and every column of the table to the file in SBDF format. The file is
        /// created or overwritten. An empty filename becomes the table name with spaces replaced by
        /// underscores, relative to the process's current directory. The stream is closed in
        /// finally, and any write exception still propagates to the caller.
        /// </summary>
        private void saveTempData(String filename, DataTable table)
        {

            DataWriter dw = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
            if (String.IsNullOrEmpty(filename)) filename = table.Name.Replace(' ', '_');
            FileStream fs = new FileStream(filename, FileMode.Create);
            List<int> rowi = new List<int>();
            // The indices run from 0 to RowCount - 1, so all rows are written whatever the current
            // filtering or marking.
            for (int i = 0; i < table.RowCount; i++)
            {
                rowi.Add(i);
            }

            List<String> columns = new List<String>();
            foreach (DataColumn dc in table.Columns)
            {
                columns.Add(dc.Name);
            }
            try
            {
                dw.Write(fs, table, rowi, columns);
                fs.Flush();
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Saves the current analysis into a library folder without its data, inside a progress
        /// subtask. The folder is looked up, or created when createFolderIfMissing is set. Then,
        /// inside a transaction, each table is written to a temp SBDF file and emptied. SaveAs runs
        /// only if every table got through that step. Afterwards each recorded table is refilled
        /// from its file through addrowsfromurl and the file is deleted. Error texts are appended
        /// and returned, and "" means success.
        /// </summary>
        private String savetemplatetolibrary(String template_title, String libraryfoldername, bool redirect, bool createFolderIfMissing)
        {
            String runningmessage = "";
            String tempFile = "";
            Dictionary<String, String> tempFiles = new Dictionary<string, string>();
            Logger.Debug("Saving the template " + template_title + " on the library folder named " + libraryfoldername + ".");
            ProgressService.CurrentProgress.ExecuteSubtask("Saving template on library", 1, "The template " + template_title + " is being saved on the library...", delegate ()
            {
                try
                {
                    LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();
                    LibraryItem folder = null;
                    // TryGetItem leaves folder null when the path cannot be reached as a folder,
                    // which selects the create-or-report branch below.
                    libmg.TryGetItem(libraryfoldername, LibraryItemType.Folder, out folder);
                    if (folder == null)
                    {
                        if (createFolderIfMissing)
                            folder = createFolderInLibrary(libmg, libraryfoldername);
                        else
                            runningmessage += "\n\nError saving template " + template_title + ": Can not reach " + libraryfoldername + ". Assure that the folder exists and you have enough rights to access to it";
                    }
                    if (folder != null)
                    {
                        LibraryItemMetadataSettings metadataSettings = new LibraryItemMetadataSettings();
                        DocumentSaveSettings saveSettings = new DocumentSaveSettings();
                        string filesourcepath = Path.GetTempPath();
                        // The trailing backslash lets the table file names be appended directly to
                        // the path.
                        if (!filesourcepath.EndsWith("\\")) filesourcepath += "\\";
                        bool tempdatasaved = false;
                        ((DocumentNode)this.SpotFireApplication.Document).Transactions.ExecuteTransaction(delegate ()
                        {
                            try
                            {
                                // For each table the file is written first, then the rows are
                                // removed, and only then is the pair recorded. Only tables that
                                // were both written and emptied are therefore restored below. If
                                // any step throws, tempdatasaved stays false and SaveAs is
                                // skipped, but the tables that were already emptied still get
                                // their rows back.
                                foreach (DataTable tx in this.SpotFireApplication.Document.Data.Tables)
                                {
                                    // The temp file is named after the table as is, for example a
                                    // table "Results" gives "<temp>\Results.sbdf".
                                    tempFile = filesourcepath + tx.Name + ".sbdf";
                                    saveTempData(tempFile, tx);
                                    tx.RemoveRows(this.SpotFireApplication.Document.Data.AllRows.GetSelection(tx));
                                    tempFiles.Add(tx.Name, tempFile);
                                }
                                tempdatasaved = true;
                            }
                            catch (Exception ex)
                            {
                                runningmessage += "\n\nError saving template " + template_title + " in the library folder named " + libraryfoldername + ": " + ex.Message + "\n" + ex.InnerException;
                                Logger.Error(runningmessage, ex);
                            }
                        });

                        try
                        {
                            if (tempdatasaved)
                                this.SpotFireApplication.SaveAs(folder, template_title, metadataSettings, saveSettings);
                        }
                        catch (Exception ex)
                        {
                            runningmessage += "\n\nError saving template " + template_title + " in the library folder named " + libraryfoldername + ": " + ex.Message + "\n" + ex.InnerException;
                            Logger.Error(runningmessage, ex);
                        }

                        // Restoring runs whether SaveAs succeeded or not, putting the rows back
                        // into the open document. Each temp file is deleted once its rows have
                        // been re-added.
                        foreach (var keyvalue in tempFiles)
                        {
                            addrowsfromurl(keyvalue.Key, keyvalue.Value);
                            File.Delete(keyvalue.Value);
                        }

                        // When redirect is set, the panel's browser goes to the URL stored in the
                        // data property "SeltezoWebPanelURL".
                        if (redirect)
                            HTSPanelUI.Browser.Navigate(GetDataProperty("SeltezoWebPanelURL"));
                    }



                }
                catch (Exception ex)
                {
                    runningmessage += "\n\nError saving template " + template_title + " in the library folder named " + libraryfoldername + ": " + ex.Message + "\n" + ex.InnerException;
                    Logger.Error(runningmessage, ex);
                }
            });


            return runningmessage;
        }



        /// <summary>
        /// Local-file counterpart of savetemplatetolibrary: it empties the tables into SBDF temp
        /// files, saves to template_path, and then refills the tables. It does not use a
        /// transaction. The finally block refills the tables even when SaveAs throws, and that
        /// exception then reaches the outer catch and becomes the returned message.
        /// </summary>
        private String savetemplatetofile(String template_path, bool redirect)
        {
            String runningmessage = "";
            String tempFile = "";
            Dictionary<String, String> tempFiles = new Dictionary<string, string>();
            Logger.Debug("Saving locally the template " + template_path + ".");
            try
            {
                string filesourcepath = Path.GetTempPath();
                if (!filesourcepath.EndsWith("\\")) filesourcepath += "\\";

                DocumentSaveSettings saveSettings = new DocumentSaveSettings();
                // Either separator is accepted. For example, "C:\t\a.dxp" gives "C:\t\" as the
                // directory, which is created when it is missing.
                int index1 = template_path.LastIndexOfAny(new[] { '/', '\\' });
                String destinationpath = template_path.Substring(0, index1 + 1);
                if (!Directory.Exists(destinationpath))
                {
                    Directory.CreateDirectory(destinationpath);
                }

                try
                {
                    foreach (DataTable tx in SpotFireApplication.Document.Data.Tables)
                    {

                        // The all-rows selection is taken before the table is written and emptied.
                        RowSelection allrows = this.SpotFireApplication.Document.Data.AllRows.GetSelection(tx);
                        tempFile = filesourcepath + tx.Name + ".sbdf";
                        saveTempData(tempFile, tx);
                        tx.RemoveRows(allrows);
                        tempFiles.Add(tx.Name, tempFile);
                    }


                    // The document is saved while every table is empty, so the file holds no row
                    // data.
                    this.SpotFireApplication.SaveAs(template_path, saveSettings);
                }
                finally
                {
                    // Runs even if SaveAs failed, so the open document gets its rows back before
                    // any error is reported.
                    foreach (var keyvalue in tempFiles)
                    {
                        addrowsfromurl(keyvalue.Key, keyvalue.Value);
                        File.Delete(keyvalue.Value);
                    }
                }

                if (redirect)
                    HTSPanelUI.Browser.Navigate(GetDataProperty("SeltezoWebPanelURL"));
            }
            catch (Exception ex)
            {
                runningmessage += "\n\nError saving the template " + template_path + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }

            return runningmessage;
        }


        /// <summary>
        /// Deletes the analysis item found at the library path document_title, inside a document
        /// transaction. The catch inside the delegate handles the lookup and the deletion. The
        /// outer catch handles failures in getting the service or running the transaction. Returns
        /// "" on success.
        /// </summary>
        private String deletefilefromlibrary(String document_title)
        {
            String runningmessage = "";
            try
            {
                Logger.Debug("Deleting the file " + document_title + " from the library.");
                LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();
                ((DocumentNode)this.SpotFireApplication.Document).Transactions.ExecuteTransaction(delegate ()
                {
                    try
                    {
                        LibraryItem item = null;
                        // The Analysis type restricts the lookup, so a folder at the same path
                        // does not match.
                        libmg.TryGetItem(document_title, LibraryItemType.Analysis, out item);

                        libmg.Delete(item);
                    }
                    catch (Exception ex)
                    {
                        runningmessage += "\n\nError deleting the file " + document_title + " from library: " + ex.Message + "\n" + ex.InnerException;
                        Logger.Error(runningmessage, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                runningmessage += "\n\nError deleting the file " + document_title + " from library: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }


            return runningmessage;
        }

        /// <summary>
        /// Replaces the open document with a library template but keeps the current data. The
        /// current tables are written as STDF files into localfolder, or into the temp folder if
        /// localfolder cannot be created. The template is then opened and its tables emptied, and
        /// each file is loaded into the table of the same name. The document is optionally saved,
        /// and the web panel URL property is restored. Runs as a progress subtask and returns the
        /// accumulated error text.
        /// </summary>
        private String applytemplatefromlibrary(String template_title, String document_title, String libraryfoldername, String localfolder)
        {
            String runningmessage = "";
            ProgressService.CurrentProgress.ExecuteSubtask("Applying a template from the library", 1, "The template " + template_title + " is being applied to the current document...", delegate ()
            {
                try
                {
                    Logger.Debug("Applying the template " + template_title + " from the library.");
                    // The URL property is read before Open replaces the document and written back
                    // afterwards, so the template document ends up with the current value.
                    string seltezourl = getdataproperty("SeltezoWebPanelURL");
                    // For example, folder "/Templates" and title "T1" give the analysis path
                    // "/Templates/T1".
                    String libpath = libraryfoldername + "/" + template_title;
                    LibraryManager libmg = SpotFireApplication.GetService<LibraryManager>();
                    LibraryItem folder = null;
                    LibraryItem template = null;
                    libmg.TryGetItem(libraryfoldername, LibraryItemType.Folder, out folder);
                    libmg.TryGetItem(libpath, LibraryItemType.Analysis, out template);
                    if (template != null)
                    {
                        DataWriter dw = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                        string savefolder = localfolder;
                        // If creating localfolder throws, the files go to the system temp folder
                        // instead.
                        if (!Directory.Exists(savefolder))
                        {
                            {
                                try
                                {
                                    Directory.CreateDirectory(savefolder);
                                }
                                catch (Exception ex)
                                {
                                    savefolder = Path.GetTempPath();
                                    if (!Directory.Exists(savefolder))
                                    {
                                        Directory.CreateDirectory(savefolder);
                                    }
                                }
                            }
                        }
                        // The trailing backslash lets the table file names be appended directly to
                        // the folder path.
                        if (!savefolder.EndsWith("\\")) savefolder += "\\";
                        Dictionary<String, String> filelist = new Dictionary<string, string>();
                        // Every row and column of each table is written to "<folder><table
                        // name>.stdf", and any existing file is overwritten.
                        foreach (DataTable tx in this.SpotFireApplication.Document.Data.Tables)
                        {
                            String filename = savefolder + tx.Name + ".stdf";
                            FileStream fs = new FileStream(filename, FileMode.Create);
                            List<int> rowi = new List<int>();
                            for (int i = 0; i < tx.RowCount; i++)
                            {
                                rowi.Add(i);
                            }

                            List<String> columns = new List<String>();
                            foreach (DataColumn dc in tx.Columns)
                            {
                                columns.Add(dc.Name);
                            }
                            try
                            {
                                dw.Write(fs, tx, rowi, columns);
                            }
                            finally
                            {
                                fs.Close();
                            }
                            // This maps each table name to its file so the rows can be matched
                            // back to a table in the template.
                            filelist.Add(tx.Name, filename);
                        }

                        DocumentOpenSettings dos = new DocumentOpenSettings();
                        // Opening replaces the application's document, so the Document references
                        // below refer to the template's tables.
                        this.SpotFireApplication.Open(template, dos);

                        //cleanup the imported template from any data.
                        foreach (DataTable tx in this.SpotFireApplication.Document.Data.Tables)
                        {
                            // The template's own rows are removed so that the tables hold only the
                            // rows reloaded from the files.
                            RowSelection allrows = this.SpotFireApplication.Document.Data.AllRows.GetSelection(tx);
                            tx.RemoveRows(allrows);
                        }

                        foreach (String datatablename in filelist.Keys)
                        {
                            // The local path is wrapped in a Uri and read through DownloadStream.
                            // A null stream skips that table, and its file is then left on disk.
                            Stream datafile = DownloadStream(new Uri(filelist[datatablename]));

                            if (datafile != null)
                            {
                                try
                                {
                                    DataSource stdfSource = new StdfFileDataSource(datafile);
                                    // The template must contain a table with the same name;
                                    // otherwise the indexer throws and the outer catch ends the
                                    // method.
                                    DataTable dt = this.SpotFireApplication.Document.Data.Tables[datatablename];
                                    AddRowsSettings ars = new AddRowsSettings(dt, stdfSource);
                                    dt.AddRows(stdfSource, ars);
                                }
                                finally
                                {
                                    datafile.Close();
                                }
                                File.Delete(filelist[datatablename]);
                            }

                        }

                        // An empty document_title or the literal text "null" skips saving.
                        // Otherwise the document is saved into savefolder under that name.
                        if (!String.IsNullOrEmpty(document_title) && document_title.CompareTo("null") != 0)
                        {
                            String filetosave = savefolder + document_title;
                            DocumentSaveSettings saveSettings = new DocumentSaveSettings();
                            this.SpotFireApplication.SaveAs(filetosave, saveSettings);
                        }

                        // The result of the method becomes whatever setdataproperty returns. The
                        // panel then goes to the restored URL.
                        runningmessage = setdataproperty("SeltezoWebPanelURL", seltezourl);
                        HTSPanelUI.Browser.Navigate(GetDataProperty("SeltezoWebPanelURL"));
                    }
                    else
                    {
                        runningmessage += "\n\nError applying the template " + template_title + " from the library: can not reach " + libraryfoldername + ". Assure that the folder exists and you have enough rights to access to it";
                    }
                }
                catch (Exception ex)
                {
                    runningmessage += "\n\nError applying the template " + template_title + " from the library: " + ex.Message + "\n" + ex.InnerException;
                    Logger.Error(runningmessage, ex);
                }
            });


            return runningmessage;
        }

        /// <summary>
        /// Local-file counterpart of applytemplatefromlibrary. The STDF files go into the directory
        /// of template_path, or into the temp folder if that directory cannot be created. The
        /// current data is reloaded into the template's tables by table name after the template
        /// file is opened. Saving to document_path is optional, and the URL property is restored at
        /// the end.
        /// </summary>
        private String applytemplatefromlocal(String template_path, String document_path)
        {
            String runningmessage = "";
            try
            {

                string seltezourl = getdataproperty("SeltezoWebPanelURL");
                Logger.Debug("Applying the template " + template_path + " from local.");
                DataWriter dw = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                // Only "/" is searched here. "C:/t/a.dxp" gives "C:/t/", while a path that uses
                // only backslashes gives -1 and an empty string. CreateDirectory then throws on
                // the empty string, and the catch switches to the temp folder.
                int index1 = template_path.LastIndexOf("/");
                String datafilepath = template_path.Substring(0, index1 + 1);
                if (!Directory.Exists(datafilepath))
                {
                    {
                        try
                        {
                            Directory.CreateDirectory(datafilepath);
                        }
                        catch (Exception ex)
                        {
                            datafilepath = Path.GetTempPath();
                            if (!Directory.Exists(datafilepath))
                            {
                                Directory.CreateDirectory(datafilepath);
                            }
                        }
                    }
                }
                if (!datafilepath.EndsWith("\\")) datafilepath += "\\";
                Dictionary<String, String> filelist = new Dictionary<string, string>();
                foreach (DataTable tx in this.SpotFireApplication.Document.Data.Tables)
                {
                    String filename = datafilepath + tx.Name + ".stdf";
                    // FileMode.Create overwrites any earlier file with the same table name.
                    FileStream fs = new FileStream(filename, FileMode.Create);
                    List<int> rowi = new List<int>();
                    for (int i = 0; i < tx.RowCount; i++)
                    {
                        rowi.Add(i);
                    }

                    List<String> columns = new List<String>();
                    foreach (DataColumn dc in tx.Columns)
                    {
                        columns.Add(dc.Name);
                    }
                    try
                    {
                        dw.Write(fs, tx, rowi, columns);
                    }
                    finally
                    {
                        fs.Close();
                    }
                    filelist.Add(tx.Name, filename);
                }

                DocumentOpenSettings dos = new DocumentOpenSettings();


                // Opening replaces the document, so the tables enumerated next are the template's
                // tables.
                this.SpotFireApplication.Open(template_path, dos);

                //cleanup the imported template from any data.
                foreach (DataTable tx in this.SpotFireApplication.Document.Data.Tables)
                {
                    RowSelection allrows = this.SpotFireApplication.Document.Data.AllRows.GetSelection(tx);
                    tx.RemoveRows(allrows);
                }

                foreach (String datatablename in filelist.Keys)
                {
                    // A null stream skips that table, and its exported file is then left on disk.
                    Stream datafile = DownloadStream(new Uri(filelist[datatablename]));

                    if (datafile != null)
                    {
                        try
                        {
                            DataSource stdfSource = new StdfFileDataSource(datafile);
                            // The indexer needs a table of the same name in the template, or it
                            // throws and the outer catch ends the method.
                            DataTable dt = this.SpotFireApplication.Document.Data.Tables[datatablename];
                            AddRowsSettings ars = new AddRowsSettings(dt, stdfSource);
                            dt.AddRows(stdfSource, ars);
                        }
                        finally
                        {
                            datafile.Close();
                        }
                        File.Delete(filelist[datatablename]);
                    }

                }

                // An empty document_path or the literal text "null" skips saving the resulting
                // document.
                if (!String.IsNullOrEmpty(document_path) && document_path.CompareTo("null") != 0)
                {
                    DocumentSaveSettings saveSettings = new DocumentSaveSettings();
                    LibraryItemMetadataSettings metadataSettings = new LibraryItemMetadataSettings();
                    this.SpotFireApplication.SaveAs(document_path, saveSettings);
                }

                // The URL read before the open is written back into the new document, and the
                // returned message is setdataproperty's result.
                runningmessage = setdataproperty("SeltezoWebPanelURL", seltezourl);
                HTSPanelUI.Browser.Navigate(GetDataProperty("SeltezoWebPanelURL"));
            }
            catch (Exception ex)
            {
                runningmessage += "\n\nError applying the template " + template_path + " from local : " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(runningmessage, ex);
            }
            return runningmessage;
        }

    }
}
