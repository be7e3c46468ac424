/*
 * Runs operations on the open Spotfire analysis: opening documents from disk or the library,
 * showing panels, managing pages by title, exporting table rows as STDF text, and loading data
 * tables from a URL or an information link. Every method catches its own exceptions. Action
 * methods return an empty string on success and an error message otherwise; query methods return
 * their value, or null or an empty string on failure with the message in the shared LastError
 * field. Pages are addressed by title and turned into a Guid through getPageId, which renamepage,
 * deletepage and setactivepage call before TryGetPage, and an empty title stands for the active
 * page. The two export methods build a row index list and a column list, write them through an
 * STDF data writer to a temporary file, then read it back as text and delete it. The two loading
 * methods add a new table or replace an existing one's data depending on KeepDataTables, record
 * the name in DataTable and may set a primary key from idColumn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using log4net;
using Spotfire.Dxp.Data;

using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Data.Filters;
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Application.Layout;
using System.IO;
using System.Runtime.InteropServices;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.PersistentModel;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Application.Scripting;

using System.Runtime.Remoting.Contexts;
using Spotfire.Dxp.Application.Scripting.Debugging;
using Spotfire.Dxp.Framework.Library.File;
using Spotfire.Dxp.Framework.Installation;
using Spotfire.Dxp.Application.Visuals.LineAndScatterChartVisual;


namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        /// <summary>
        /// Returns an empty string on success, otherwise a message that starts with two newlines;
        /// LastError is not touched. The existence check runs first, so a missing path gives a
        /// plain message instead of whatever Open would throw.
        /// </summary>
        private string opendocumentfromlocalfile(string filepath)
        {
            string msg = "";

            try
            {
                Logger.Debug("Opening document " + filepath);
                if( ! System.IO.File.Exists(filepath) )
                {
                    msg += "\n\nError opening analysis from local file: the file \"" + filepath + "\" does not exist.";
                    return (msg);
                }

                SpotFireApplication.Open(filepath); // close de document and open the new one
            }
            catch (Exception ex)
            {
                // InnerException is appended by string concatenation, which adds nothing when it
                // is null.
                msg += "\n\nError opening document from local file: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(msg, ex);
            }
            return msg;
        }


        /// <summary>
        /// Looks the path up as an Analysis item through the LibraryManager service. When
        /// TryGetItem finds nothing, libraryItem stays null and a message about reachability or
        /// rights is returned rather than an exception.
        /// </summary>
        private string opendocumentfromlibrarywithparameters(string librarypath, string parameters)
        {
            string msg = "";

            try
            {
                Spotfire.Dxp.Framework.Library.LibraryManager library = SpotFireApplication.GetService<Spotfire.Dxp.Framework.Library.LibraryManager>();
                Spotfire.Dxp.Framework.Library.LibraryItem libraryItem = null;

                Logger.Debug("Opening document from library with parameters: " + parameters);
                library.TryGetItem(librarypath, Spotfire.Dxp.Framework.Library.LibraryItemType.Analysis, out libraryItem);

                if (libraryItem != null)
                {
                    DocumentOpenSettings openSettings = new DocumentOpenSettings();

                    // ConfigurationBlockText is only assigned for a non-empty string, so null or
                    // an empty string opens the analysis with default settings, the same as
                    // opendocumentfromlibrary.
                    if (!string.IsNullOrEmpty(parameters))
                    {
                        openSettings.ConfigurationBlockText = parameters;
                    }
                    // Set the open settings.
                    SpotFireApplication.Open(libraryItem, openSettings);   // close the document and open the new one
                }
                else
                {
                    msg += "\n\nError opening document from library: cannot reach " + librarypath + ". Assure that the folder exists and you have enough rights to access to it";
                }

            }

            catch (Exception ex)
            {
                msg += "\n\nError opening document from library: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(msg, ex);
            }
            return msg;
        }

        /// <summary>
        /// Same lookup and messages as opendocumentfromlibrarywithparameters, but it opens with a
        /// default DocumentOpenSettings and no configuration block.
        /// </summary>
        private string opendocumentfromlibrary(string librarypath)
        {
            string msg = "";

            try
            {
                Spotfire.Dxp.Framework.Library.LibraryManager library = SpotFireApplication.GetService<Spotfire.Dxp.Framework.Library.LibraryManager>();
                Spotfire.Dxp.Framework.Library.LibraryItem libraryItem = null;

                Logger.Debug("Opening document from library.");
                library.TryGetItem(librarypath, Spotfire.Dxp.Framework.Library.LibraryItemType.Analysis, out libraryItem);

                if (libraryItem != null)
                {
                    DocumentOpenSettings openSettings = new DocumentOpenSettings();
                    // Set the open settings.
                    SpotFireApplication.Open(libraryItem, openSettings);   // close the document and open the new one
                }
                else
                {
                    msg += "\n\nError opening document from library: cannot reach " + librarypath + ". Assure that the folder exists and you have enough rights to access to it";
                }

            }

            catch (Exception ex)
            {
                msg += "\n\nError opening document from library: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(msg, ex);
            }
            return msg;
        }


        /// <summary>
        /// The argument is turned into text with ToString and parsed with Boolean.TryParse, so both
        /// true and "True" work. A value that does not parse leaves every panel as it is and still
        /// returns an empty string. A null argument throws inside the try and comes back as an
        /// error message.
        /// </summary>
        private string showfilterspanel(object show)
        {
            string msg = "";

            try
            {
                Spotfire.Dxp.Application.Document document = SpotFireApplication.Document;
                Logger.Debug("Showing filters panel.");

                bool isShow = false;
                if (Boolean.TryParse(show.ToString(), out isShow))
                {
                    // The same value is applied to every page in the document, not only the active
                    // one.
                    foreach (Page page in document.Pages)
                    {
                        page.FilterPanel.Visible = isShow;
                    }                    
                }
                          
            }
            catch (Exception ex)
            {
                msg += "\n\nError showing/hidding the Filters panel: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(msg, ex);
            }
            return msg;
        }


        /// <summary>
        /// Works like showfilterspanel, with the same parsing rules, but toggles each page's
        /// Details-on-Demand panel.
        /// </summary>
        private string showdetailsondemandpanel(object show)
        {
            string msg = "";

            try
            {
                Spotfire.Dxp.Application.Document document = SpotFireApplication.Document;
                Logger.Debug("Showing details on panel.");

                bool isShow = false;
                if (Boolean.TryParse(show.ToString(), out isShow))
                {
                    foreach (Page page in document.Pages)
                    {
                        page.DetailsOnDemandPanel.Visible = isShow;
                    }
                }

            }
            catch (Exception ex)
            {
                msg += "\n\nError showing/hidding the Details-on-Demand panel: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(msg, ex);
            }
            return msg;
        }

        /// <summary>
        /// Resolves a title to the page's Guid as a string, and an empty or null title means the
        /// active page. The first page whose title compares equal wins. An empty result means no
        /// page matched or an error occurred. Only the error case writes LastError, and a
        /// successful lookup leaves LastError unchanged.
        /// </summary>
        private string getPageId(string title) 
        {
            try
            {
                Spotfire.Dxp.Application.Document document = SpotFireApplication.Document;
                Logger.Debug("Getting page id for page name " + title);

                if (string.IsNullOrEmpty(title))
                {
                    title = document.ActivePageReference.Title;
                }
                foreach (Page page in document.Pages)
                {
                    // CompareTo is a culture-sensitive comparison, so a result of 0 means the
                    // titles are equal for the current culture, not necessarily character for
                    // character.
                    if (page.Title.CompareTo(title) == 0)
                    {                        
                        return page.Id.ToString();
                    }
                }

                return "";

            }
            catch (Exception ex)
            {
                this.LastError = "Error getting page id for page name \"" + title + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return "";
            }
        }


        /// <summary>
        /// Returns an empty string on success or the message also stored in LastError. The new
        /// title is checked first, and if any page already has it the rename is refused. Because
        /// getPageId treats an empty title as the active page, an empty newtitle is reported as
        /// already existing whenever there is an active page.
        /// </summary>
        private string renamepage(string oldtitle, string newtitle)
        {
            try
            {


                string pageId = this.getPageId(newtitle);
                Logger.Debug("Renaming page.");

                if (pageId.CompareTo("") != 0)
                {
                    this.LastError = "Error renaming the page \"" + oldtitle + "\": the new page \"" + newtitle + "\" already exists in the current document.";
                    return this.LastError;
                }

                Page page = null;

                // An empty oldtitle renames the active page. The title is resolved here so that
                // the error messages below show the real page title.
                if (string.IsNullOrEmpty(oldtitle))
                {
                    oldtitle = SpotFireApplication.Document.ActivePageReference.Title;
                }
                string id = this.getPageId(oldtitle);

                if (id.CompareTo("") == 0)
                {
                    this.LastError = "Error renaming the page \"" + oldtitle + "\": it does not exist in the current document.";
                    return this.LastError;
                }

                // The Guid string from getPageId is parsed back with new Guid and the page is
                // fetched by id. If the lookup fails, page stays null and is handled below.
                SpotFireApplication.Document.Pages.TryGetPage(new Guid(id), out page);

                if (page == null)
                {
                    this.LastError = "Error renaming the page \"" + oldtitle + "\": it is not able to get \"" + oldtitle + "\" page id in the current document.";
                    return this.LastError;
                }

                page.Title = newtitle;

                return "";
            }
            catch (Exception ex)
            {
                this.LastError = "Error renaming the page \"" + oldtitle + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return this.LastError;
            }
        }


        /// <summary>
        /// Deletes a page by title, or the active page when the title is empty. Returns an empty
        /// string on success or the LastError message. If the title resolves but TryGetPage gives
        /// no page, nothing is removed and an empty string is still returned.
        /// </summary>
        private string deletepage(string pagetitle)
        {
            try
            {


                Spotfire.Dxp.Application.Document document = SpotFireApplication.Document;
                Page page = null;

                Logger.Debug("Deleting page " + pagetitle);

                if (string.IsNullOrEmpty(pagetitle))
                {
                    pagetitle = document.ActivePageReference.Title;
                }

                string id = this.getPageId(pagetitle);
                if (id.CompareTo("") == 0)
                {
                    this.LastError = "Error deleting the page \"" + pagetitle + "\": it does not exist in the current document.";
                    return this.LastError;
                }

                document.Pages.TryGetPage(new Guid(id), out page);
                if (page != null)
                {
                    // When the target is not the active page, it is made active for the removal
                    // and the previous active page is restored afterwards, so the caller keeps the
                    // same active page.
                    Page currentpage = document.ActivePageReference;
                    if (currentpage != page)
                    {
                        document.ActivePageReference = page;
                        // ToList takes a snapshot, so visuals can be removed from page.Visuals
                        // while the loop walks the copy. Every visual is removed before the page
                        // itself.
                        foreach (Spotfire.Dxp.Application.Visual visual in page.Visuals.ToList())
                        {
                            page.Visuals.Remove(visual);
                        }
                        document.Pages.Remove(page);
                        document.ActivePageReference = currentpage;
                    }
                    else
                    {
                        foreach (Spotfire.Dxp.Application.Visual visual in page.Visuals.ToList())
                        {
                            page.Visuals.Remove(visual);
                        }
                        document.Pages.Remove(page);
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                this.LastError = "Error deleting the page \"" + pagetitle + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return LastError;
            }

        }


        /// <summary>
        /// Returns the titles in the order the document enumerates its pages, in an array sized
        /// from Pages.Count with one slot per page. An empty document gives an empty array. Null is
        /// returned only after an exception, with the message in LastError, which is cleared on
        /// success.
        /// </summary>
        private string[] getpages()
        {

            try
            {
                int cont = 0;
                Logger.Debug("Getting all pages.");
                string[] titles = new String[SpotFireApplication.Document.Pages.Count];
                foreach (Page page in SpotFireApplication.Document.Pages)
                {
                    titles[cont++] = page.Title;
                }

                this.LastError = "";

                return titles;
            }
            catch (Exception ex)
            {
                this.LastError = "Error getting all pages: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return null;
            }                       
        }


        /// <summary>
        /// Returns the active page title and clears LastError, or returns null with the message in
        /// LastError if reading the active page throws.
        /// </summary>
        private string getactivepage()
        {
            try
            {
                Logger.Debug("Getting the active page.");
                string title = SpotFireApplication.Document.ActivePageReference.Title;

                this.LastError = "";
                return title;                
            }
            catch (Exception ex)
            {
                this.LastError = "Error getting the active page: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return null;
            }
        }


        /// <summary>
        /// Returns an empty string when the page was activated, otherwise the message also kept in
        /// LastError. An empty pageName resolves through getPageId to the active page, so the
        /// current page is simply re-selected. pageFound stays false when getPageId gives an empty
        /// id, which covers both an unknown title and a lookup error.
        /// </summary>
        private string setactivepage(string pageName)
        {            
            try
            {
                Logger.Debug("Setting the active page.");

                Page page = null;
                bool pageFound = false;

                string pageId = this.getPageId(pageName);
                if (!string.IsNullOrEmpty(pageId))
                {
                    Guid pageguid = new Guid(pageId);
                    pageFound = SpotFireApplication.Document.Pages.TryGetPage(pageguid, out page);
                }

                if (pageFound)
                {
                    SpotFireApplication.Document.ActivePageReference = page;
                    this.LastError = "";
                }
                else
                {
                    this.LastError = "Error setting the page as active: the page \"" + pageName + "\" does not exists.";
                }
                return this.LastError;
            }
            catch (Exception ex)
            {
                this.LastError = "Error setting the page \"" + pageName + "\" as active: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return this.LastError;
            }
        }


        /// <summary>
        /// Finds the last title in the page list that has the form name, a space, then a number in
        /// parentheses. Example: pageName "Sales" with page list text "Sales;Sales (1);Sales (3)"
        /// gives "Sales (3)". When nothing matches, the name is returned unchanged, and null is
        /// returned only after an exception.
        /// </summary>
        private string getLastIndexedPage(string pageName)
        {
            try
            {
                Logger.Debug("Getting last indexed page.");
                string list = this.GetPages(";");
                // Regex.Escape is applied to the name and the parentheses, so characters such as
                // '.', '+' or '(' in a title are matched literally and only the digit run acts as
                // a pattern. For "Sales" the pattern matches "Sales (12)" but not "Sales 12".
                string pattern = System.Text.RegularExpressions.Regex.Escape(pageName) + " " + System.Text.RegularExpressions.Regex.Escape("(") + "[0-9]+" + System.Text.RegularExpressions.Regex.Escape(")");
                // RightToLeft makes Match return the match nearest the end of the list, which is
                // the last such title in list order and not necessarily the highest number: "Sales
                // (10);Sales (2)" yields "Sales (2)".
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(list, pattern, System.Text.RegularExpressions.RegexOptions.RightToLeft);
                if (match.Success)
                {
                    pageName = match.Value;
                }
                this.LastError = "";
                return pageName;
            }
            catch (Exception ex)
            {
                this.LastError = "Error getting the last index used on the page title \"" + pageName + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return null;
            }
        }


        /// <summary>
        /// Exports rows of a table as STDF text and returns it, or returns an empty string with the
        /// reason in LastError. An empty name uses the active table. Rows are chosen by an optional
        /// marking and an optional inclusive range, and columns by an optional delimited list. A
        /// successful call does not clear LastError.
        /// </summary>
        private string getdatatabledata(string datatablename, string markingname, object fromrowindex, object torowindex, string columns, string delimiter)
        {
            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                Spotfire.Dxp.Data.DataTable table = null;
                DataMarkingSelection markingsel = null;
                IndexSet markingIndexSet = null;

                List<int> indexSet = new List<int>();

                int? fromRowIndex = null;
                int? toRowIndex = null;

                Logger.Debug("Getting the data table " + datatablename);

                if (string.IsNullOrEmpty(datatablename))
                {
                    table = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out table);
                }

                if (table == null)
                {
                    this.LastError = "Exception getting the data table \"" + datatablename + "\": it is not valid.";
                    return "";
                }

                // A null or empty markingname means no marking is applied, while an unknown name
                // fails the call. For a known marking, markingIndexSet holds the table rows that
                // marking selects in this table.
                if (markingname != null && markingname.CompareTo("") != 0)
                {
                    if (!SpotFireApplication.Document.Data.Markings.TryGetValue(markingname, out markingsel))
                    {
                        this.LastError = "Exception getting the data table \"" + datatablename + "\": the marking name " + markingname + " is not valid.";
                        return "";
                    }
                    else
                    {
                        markingIndexSet = markingsel.GetSelection(table).AsIndexSet();
                    }
                }

                // The row range must give both bounds or neither. Both null, or both empty text,
                // means the whole set; exactly one missing or empty bound is rejected. Bounds are
                // parsed with Int32.Parse, so non-numeric text raises FormatException and ends in
                // the catch below.
                if (fromrowindex != null && torowindex != null)
                {
                    if (fromrowindex.ToString().CompareTo("") != 0 && torowindex.ToString().CompareTo("") != 0)
                    {
                        int fromrowindexint = Int32.Parse(fromrowindex.ToString());
                        int torowindexint = Int32.Parse(torowindex.ToString());
                        
                        // Bounds are inclusive and checked against the table's RowCount. With 100
                        // rows, 0..99 passes while 0..100, -1..5 and 7..3 are rejected. The check
                        // uses the table size even when a marking is in use.
                        if (fromrowindexint < 0 || fromrowindexint >= table.RowCount || torowindexint < 0 || torowindexint >= table.RowCount || fromrowindexint > torowindexint)
                        {
                            this.LastError = "Exception getting the data table \"" + datatablename + "\": rows Range [ " + fromrowindex + "," + torowindex + "] is not valid.";
                            return "";
                        }
                        else
                        {
                            fromRowIndex = fromrowindexint;
                            toRowIndex = torowindexint;
                        }
                    }
                    else
                    {
                        if (fromrowindex.ToString().CompareTo("") != 0 || torowindex.ToString().CompareTo("") != 0)
                        {
                            this.LastError = "Exception getting the data table \"" + datatablename + "\": rows Range [ " + fromrowindex + "," + torowindex + "] is not valid.";
                            return "";
                        }                        
                    }
                }
                else
                {
                    if (fromrowindex != null || torowindex != null)
                    {
                        this.LastError = "Exception getting the data table \"" + datatablename + "\": rows Range [ " + fromrowindex + "," + torowindex + "] is not valid.";
                        return "";
                    }
                }

                // With a marking, the range bounds count positions among the marked rows rather
                // than table row numbers.
                if (markingsel != null)
                {

                    if (fromRowIndex.HasValue && toRowIndex.HasValue)
                    {
                        // Walks the marked rows in order from First with GetNextIndex and keeps
                        // those whose position i lies in fromRowIndex..toRowIndex; the two if
                        // tests together cover the inclusive range. Example: marked rows 3, 7, 9,
                        // 12 with range 1..2 give 7 and 9.
                        int index = markingIndexSet.First;
                        for (int i = 0; i < markingIndexSet.Count; i++)
                        {
                            if (i == fromRowIndex)
                            {
                                indexSet.Add(index);
                            }
                            if (i > fromRowIndex && i <= toRowIndex) 
                            {
                                indexSet.Add(index);
                            }
                            index = markingIndexSet.GetNextIndex(index);
                        }
                    }
                    else
                    {
                        //Add the markedrows to the index set.
                        int index = markingIndexSet.First;
                        // Without a range, every marked row is copied. The first is added when the
                        // set is not empty, then the loop from 1 adds the remaining Count - 1. An
                        // empty marking gives an empty list, so no rows are exported.
                        if (markingIndexSet.Count > 0)
                        {
                            indexSet.Add(index);
                            index = markingIndexSet.GetNextIndex(index);
                        }
                        for (int i = 1; i < markingIndexSet.Count; i++)
                        {
                            indexSet.Add(index);
                            index = markingIndexSet.GetNextIndex(index);
                        }
                    }
                }
                else
                {
                    int fromIndex;
                    int toIndex;
                    // Without a marking, the rows are consecutive table indexes: either the
                    // validated range or 0..RowCount-1. For an empty table toIndex is -1, so the
                    // list stays empty.
                    if (fromRowIndex.HasValue && toRowIndex.HasValue)
                    {
                        fromIndex = fromRowIndex.Value;
                        toIndex = toRowIndex.Value;
                    }
                    else
                    {
                        fromIndex = 0;
                        toIndex = table.RowCount - 1;
                    }

                    for (int i = fromIndex; i <= toIndex; i++)
                    {
                        indexSet.Add(i);
                    }
                }

                List<string> exportingcolumns = new List<string>();
                // A non-empty columns string is resolved by getExportingColumns with the given
                // delimiter; otherwise all columns are exported in table order.
                if (!string.IsNullOrEmpty(columns))
                {
                    exportingcolumns = this.getExportingColumns(table, columns, delimiter);
                }
                else
                {
                    foreach (DataColumn col in table.Columns)
                    {
                        exportingcolumns.Add(col.Name);
                    }
                }

                DataWriter dataWriter = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);

                // The STDF writer writes to a stream, so the export goes through a temporary file
                // named after the table in the temp folder. Path.GetTempPath ends with a
                // separator, which is why the file name is simply appended.
                string tempDir = Path.GetTempPath();
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }

                string tempPathName = tempDir + table.Name + ".stdf";

                // FileMode.Create overwrites any existing file of the same name. The write stream
                // is closed before the file is reopened for reading, and the file is deleted after
                // its whole text is read.
                fs = new FileStream(tempPathName, FileMode.Create);
                dataWriter.Write(fs, table, indexSet, exportingcolumns);
                fs.Close();

                sr = new StreamReader(tempPathName);
                string asText = sr.ReadToEnd();
                sr.Close();
                File.Delete(tempPathName);

                return asText;
            }
            catch (Exception ex)
            {
                // Streams left open by a failure are closed here before the error is recorded. The
                // method then returns an empty string, like the validation failures.
                if (fs != null)
                {
                    fs.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }

                this.LastError = "Exception getting the data table \"" + datatablename + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return "";
            }
        }


        /// <summary>
        /// Exports the rows of the document's highlight selection for a table, with all columns, as
        /// STDF text through the same temporary-file steps as getdatatabledata. An empty name uses
        /// the active table. An unknown table or any exception returns an empty string with the
        /// message in LastError.
        /// </summary>
        private string gethighlighteddata(string datatablename)
        {
            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                Spotfire.Dxp.Data.DataTable table = null;
                IndexSet highlightedIndexSet = null;

                Logger.Debug("Getting highlighted data.");

                if (string.IsNullOrEmpty(datatablename))
                {
                    table = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out table);
                }

                if (table == null)
                {
                    this.LastError = "Exception getting highlighted data: the data table name " + datatablename + " is not valid.";
                    return "";
                }

                // AsIndexSet turns the highlight selection for this table into row indexes, which
                // go to the writer directly with no range filtering.
                highlightedIndexSet = SpotFireApplication.Document.Data.Highlight.GetSelection(table).AsIndexSet();

                List<string> exportingcolumns = new List<string>();
                foreach (DataColumn col in table.Columns)
                {
                    exportingcolumns.Add(col.Name);
                }
                
                DataWriter dataWriter = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);

                string tempDir = Path.GetTempPath();
                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }

                string tempPathName = tempDir + table.Name + ".stdf";

                fs = new FileStream(tempPathName, FileMode.Create);
                dataWriter.Write(fs, table, highlightedIndexSet, exportingcolumns);
                fs.Close();

                sr = new StreamReader(tempPathName);
                string asText = sr.ReadToEnd();
                sr.Close();
                File.Delete(tempPathName);

                return asText;
            }
            catch (Exception ex)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }

                this.LastError = "Exception getting highlighted data: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return "";
            }
        }


        /// <summary>
        /// Returns the active table's name, an empty string if there is no active table, or null
        /// after an exception. LastError is cleared on success.
        /// </summary>
        private string getactivedatatable()
        {
            try
            {
                string result = "";
                Logger.Debug("Getting the active data table.");
                if (SpotFireApplication.Document.ActiveDataTableReference != null)
                {
                    result = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                this.LastError = "";

                return result;
            }
            catch (Exception ex)
            {
                this.LastError = "Error getting the active data table: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return null;
            }
        }


        /// <summary>
        /// Same contract as getactivedatatable, but reads the data table collection's default
        /// table.
        /// </summary>
        private string getdefaultdatatable()
        {
            try
            {
                string result = "";
                Logger.Debug("Getting the default data table.");
                if (SpotFireApplication.Document.Data.Tables.DefaultTableReference != null)
                {
                    result = SpotFireApplication.Document.Data.Tables.DefaultTableReference.Name;
                }

                this.LastError = "";

                return result;
            }
            catch (Exception ex)
            {
                this.LastError = "Error getting the default data table: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return null;
            }
        }


        /// <summary>
        /// Returns an empty string once the named table is the default and a message for an empty
        /// name or an unknown table. After an exception it returns null rather than a message, so
        /// callers must handle all three results; the message is also kept in LastError.
        /// </summary>
        private string setdefaultdatatable(string dtname)
        {

            try
            {
                Logger.Debug("Setting the default data table.");
                if (string.IsNullOrEmpty(dtname))
                {
                    this.LastError = "Error setting the data table as default: the data table name cannot be null or empty.";
                    return LastError;
                }

                Spotfire.Dxp.Application.Document doc = SpotFireApplication.Document;
                Spotfire.Dxp.Data.DataTable table = null;

                if (doc.Data.Tables.TryGetValue(dtname, out table))
                {
                    doc.Data.Tables.DefaultTableReference = table;
                }
                else
                {
                    this.LastError = "Error setting the data table as default: the data table \"" + dtname + "\" cannot be found in the document.";
                    return LastError;
                }

                this.LastError = "";
                return LastError;
            }
            catch (Exception ex)
            {
                this.LastError = "Error setting data table as default: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return null;
            }
        }


        /// <summary>
        /// Downloads a file and loads it into the document as a data table, returning an empty
        /// string on success or an error message. A null stream from DownloadStream ends the call
        /// with the current LastError. The loaded table's name is stored in DataTable, and when
        /// idColumn names one of its columns, that column becomes the primary key.
        /// </summary>
        private string adddatatablefromurl(Uri uri, string datatable)
        {
            try
            {
                DataTableCollection tables = SpotFireApplication.Document.Data.Tables;
                DataSource dataSource = null;

                Logger.Debug("Adding data table from URL: " + uri.ToString());

                Stream file = DownloadStream(uri);
                if (file != null)
                {
                    try
                    {
                        // The format comes from the text after the last '.' in the URL path,
                        // compared case-insensitively, and STDF and SBDF get their file data
                        // sources. Example: a path ending in "data.sbdf" gives "sbdf", upper-cased
                        // to "SBDF". For any other or missing extension, dataSource stays null.
                        if (uri.AbsolutePath.LastIndexOf(".") != -1)
                        {
                            string extension = uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf(".") + 1);
                            if (extension.ToUpper().CompareTo("STDF") == 0)
                            {
                                dataSource = new StdfFileDataSource(file);
                            }
                            else if (extension.ToUpper().CompareTo("SBDF") == 0)
                            {
                                dataSource = new SbdfFileDataSource(file);
                            }
                        }

                        Spotfire.Dxp.Data.DataTable table = null;
                        tables.TryGetValue(datatable, out table);
                        // With KeepDataTables set, or when no table has the requested name, a new
                        // table is added under a name made unique by CreateUniqueName. Otherwise
                        // the existing table keeps its name and only its data is replaced.
                        if (this.KeepDataTables || table == null)
                        {
                            string datatableUnique = tables.CreateUniqueName(datatable);
                            tables.Add(datatableUnique, dataSource);
                            this.DataTable = datatableUnique;
                        }
                        else
                        {
                            table.ReplaceData(dataSource);
                            this.DataTable = table.Name;
                        }

                        file.Close();
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the STDF/SBDF path falls back to reading the URL as text.
                        // The first stream is closed and the file is downloaded again, because
                        // that stream may already be closed or partly read.
                        Logger.Warn("SBDF/STDF reading failed, try text.", ex);
                        try
                        {
                            file.Close();
                            file = DownloadStream(uri);

                            dataSource = new TextFileDataSource(file, null);

                            Spotfire.Dxp.Data.DataTable table = null;
                            tables.TryGetValue(datatable, out table);
                            if (this.KeepDataTables || table == null)
                            {
                                string datatableUnique = tables.CreateUniqueName(datatable);
                                tables.Add(datatableUnique, dataSource);
                                this.DataTable = datatableUnique;
                            }
                            else
                            {
                                table.ReplaceData(dataSource);
                                this.DataTable = table.Name;
                            }                           

                            file.Close();
                        }

                        catch (Exception eex)
                        {
                            // A failure of the text fallback is final: the stream is closed and
                            // the message is stored in LastError and returned.
                            if (file != null)
                            {
                                file.Close();
                            }
                            this.LastError = "Exception in AddDataTableFromURL: " + eex.Message;
                            Logger.Error(this.LastError, eex);
                            return this.LastError;
                        }
                    }

                    List<DataColumn> keyColumns = new List<DataColumn>();

                    // The key is set only when idColumn names an existing column of the loaded
                    // table. Unlike adddatatablefrominformationlink, there is no fallback to the
                    // first column.
                    if (this.idColumn != null && this.idColumn.CompareTo("") != 0 && tables[this.DataTable].Columns.Contains(this.idColumn))
                    {
                        keyColumns.Add(tables[this.DataTable].Columns[this.idColumn]);
                    }

                    if (keyColumns.Count > 0)
                    {
                        tables[this.DataTable].PrimaryKey = keyColumns;
                    }
                }
                else
                {
                    return this.LastError;
                }

                this.LastError = "";
                return "";
            }
            catch (Exception ex)
            {
                this.LastError = "Exception in AddDataTableFromURL (adding \"" + datatable + "\"): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(this.LastError, ex);
                return this.LastError;
            }
        }

        /// <summary>
        /// Loads an information link into the document as a data table, returning an empty string
        /// on success or an error message. Lookup failures only log and return their message, and
        /// LastError is cleared only on success.
        /// </summary>
        private string adddatatablefrominformationlink(string informationlinkid, string datatable, object parameters)
        {
            string result = "";
            try
            {

                DataTableCollection tables = SpotFireApplication.Document.Data.Tables;
                Logger.Debug("Adding data table from information link");
                List<InformationLinkParameter> InformationLinkParameters = new List<InformationLinkParameter>();

                InformationLinkDescriptor informationLinkDescriptor = null;
                try
                {
                    // A value containing '/' is treated as a library path. The last segment is the
                    // link name, and among the links found by that name only the one whose Path
                    // equals the full value is used. Example: "/Sales/Links/Orders" searches
                    // "name:Orders" and keeps the result whose Path is "/Sales/Links/Orders".
                    if (informationlinkid.Contains("/"))
                    {
                        System.Text.RegularExpressions.Regex RegexObj = new System.Text.RegularExpressions.Regex(@"([^/]+)$", System.Text.RegularExpressions.RegexOptions.Singleline);
                        System.Text.RegularExpressions.Match MatchResults = RegexObj.Match(informationlinkid);
                        foreach (InformationLinkDescriptor desc in InformationLinkDataSource.FindAll("name:" + MatchResults.Groups[1].Value))
                        {
                            if (desc.Path.CompareTo(informationlinkid) == 0)
                            {
                                informationLinkDescriptor = desc;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A plain name takes the first search result. First throws when nothing is
                        // found, and the catch below turns that into the "No existing information
                        // link" message.
                        informationLinkDescriptor = InformationLinkDataSource.FindAll("name:" + informationlinkid).First();
                    }
                }
                catch (Exception ex)
                {
                    result = "No existing information link likes " + informationlinkid + " in library.";
                    Logger.Error(result, ex);
                    return result;
                }

                // A path value that matched no descriptor leaves it null, which gives the same
                // message.
                if (informationLinkDescriptor == null)
                {
                    result = "No existing information link likes " + informationlinkid + " in library.";
                    Logger.Error(result);
                    return result;
                }

                if (informationLinkDescriptor != null)
                {
                    // parameters is cast directly to String, so a non-string argument throws
                    // InvalidCastException and ends in the outer catch. Null or empty means no
                    // parameters are passed.
                    String parametersString = (String)parameters;
                    if (!string.IsNullOrEmpty(parametersString))
                    {

                        Dictionary<string, object> parameterslist = this.getInformationLinkParameters(parametersString);
                        // Only parameters the link declares in NamedParameters are passed, and
                        // entries in the parsed dictionary with other ids are ignored. Each value
                        // is converted by CreateObjectArray according to the declared parameter's
                        // DataType.
                        foreach (InformationLinkParameter infparameter in informationLinkDescriptor.NamedParameters)
                        {
                            if (parameterslist.ContainsKey(infparameter.ParameterId))
                            {
                                object[] objectarray = CreateObjectArray(infparameter.DataType, parameterslist[infparameter.ParameterId]);
                                InformationLinkParameters.Add(InformationLinkParameter.CreateNamedParameter(infparameter.ParameterId, objectarray));
                            }
                        }

                    }
                }

                InformationLinkDataSource dataSource = null;

                // The constructor that takes parameters is used only when at least one declared
                // parameter was supplied.
                if (InformationLinkParameters.Count != 0)
                {
                    dataSource = new InformationLinkDataSource(informationLinkDescriptor.Identifier, InformationLinkParameters);
                }
                else
                {
                    dataSource = new InformationLinkDataSource(informationLinkDescriptor.Identifier);
                }


                // Lets the data source prompt for values while loading.
                dataSource.IsPromptingAllowed = true;

                Spotfire.Dxp.Data.DataTable table = null;
                tables.TryGetValue(datatable, out table);
                // Same add-or-replace rule as adddatatablefromurl, driven by KeepDataTables and
                // whether the name already exists.
                if (this.KeepDataTables || table == null)
                {
                    string datatableUnique = tables.CreateUniqueName(datatable);
                    tables.Add(datatableUnique, dataSource);
                    this.DataTable = datatableUnique;
                }
                else
                {
                    table.ReplaceData(dataSource);
                    this.DataTable = table.Name;
                }

                List<DataColumn> keyColumns = new List<DataColumn>();

                if (!string.IsNullOrEmpty(this.idColumn) && SpotFireApplication.Document.Data.Tables[this.DataTable].Columns.Contains(this.idColumn))
                {
                    keyColumns.Add(SpotFireApplication.Document.Data.Tables[this.DataTable].Columns[this.idColumn]);
                }
                
                // When idColumn is empty or not in the table, the first column becomes the primary
                // key, so the loaded table gets a key even without idColumn.
                if (keyColumns.Count == 0)
                {
                    keyColumns.Add(SpotFireApplication.Document.Data.Tables[this.DataTable].Columns[0]);
                }

                SpotFireApplication.Document.Data.Tables[this.DataTable].PrimaryKey = keyColumns;

                this.LastError = "";
                return "";
            }
            catch (Exception ex)
            {
                result = "Exception in AddDataTableFromInformationLink: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(result, ex);
                return result;
            }
        }
    }
}
