/*
 * Exports and uploads rows of Spotfire data tables, and reads and changes the filters and markings
 * of the active document. The export and upload methods follow one path: resolve the table (an
 * empty name means the active table), pick an SBDF or STDF writer, build a file path that
 * isPathInsideFolder must accept, choose the rows (marked, filtered or all), narrow the columns
 * with getExportingColumns, then write. Uploads write to a file under the system temp folder, send
 * it through a RemoteFileManager built from the server URL and session ID, and delete the local
 * file in finally. Filter methods reach filters by column name through
 * tryGetActiveFilterCollection. Action methods return an empty string on success; on failure they
 * store a message in LastError and return it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Framework.DocumentModel;
using System.Xml.Linq;
using Spotfire.Dxp.Framework.Preferences;
using System.Linq;
using VelviLia.Core.Legacy.XmlSoapMessages;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        #region Private Methods

        /// <summary>
        /// Writes the rows of a table selected by a marking to the local file
        /// folderpath\filename.fileformat. It returns an empty string on success and the LastError
        /// text on failure. A non-empty numRows keeps only the first N marked rows. If numRows is
        /// given but no rows are marked or N is zero or less, the method creates a zero-byte file
        /// and reports success.
        /// </summary>
        private string exportmarkeddata(string datatablename, string folderpath, string filename, string fileformat, string markingname, string columns, object numRows)
        {
            try
            {
                DataTable table = null;
                DataWriter writer = null;
                DataMarkingSelection selection = null;
                IndexSet indxset = null;
                
                Logger.Debug("Exporting marked data from the data table " + datatablename + ".");
                                
                // An empty name selects the active table. If TryGetValue finds no table by that
                // name, table stays null, and the check below turns that into an error message
                // instead of an exception.
                if (string.IsNullOrEmpty(datatablename))
                    table = SpotFireApplication.Document.ActiveDataTableReference;
                else
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out table);

                if (table == null)
                {
                    LastError = "Exception exporting marked data: the data table name " + datatablename + " is not valid.";
                    return LastError;
                }

                // An empty marking name selects the active marking. An unknown name leaves
                // selection null, which is rejected just below.
                if (string.IsNullOrEmpty(markingname))
                    selection = SpotFireApplication.Document.ActiveMarkingSelectionReference;
                else
                    SpotFireApplication.Document.Data.Markings.TryGetValue(markingname, out selection);

                if (selection == null)
                {
                    LastError = "Exception exporting marked data from the data table " + datatablename + ": the marking name " + markingname + " is not valid.";
                    return LastError;
                }

                // Only "sbdf", in any case, selects the SBDF writer. Any other value, including
                // null or empty, selects STDF. The extension in the path below is still taken from
                // fileformat as given.
                if (string.Equals(fileformat, "sbdf", StringComparison.OrdinalIgnoreCase))
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                else
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);

                // A missing folder is created here. If creation fails, a message naming the folder
                // is returned rather than the generic one from the outer catch.
                if (!Directory.Exists(folderpath))
                {
                    try
                    {
                        Directory.CreateDirectory(folderpath);
                    }
                    catch (Exception ex)
                    {
                        this.LastError = "Exception exporting marked data from the data table " + datatablename + ": unable to reach the folder " + folderpath;
                        Logger.Error(this.LastError, ex);
                        return LastError;
                    }
                }                
                
                // The default file name is the table name with spaces changed to underscores, for
                // example "Sales Data" becomes "Sales_Data".
                if (string.IsNullOrEmpty(filename))
                    filename = table.Name.Replace(' ', '_');
                                
                // For example, folder C:\out, name x and format sbdf give C:\out\x.sbdf.
                string exportpath = folderpath + "\\" + filename + "." + fileformat;
                // Rejects names that resolve outside the folder. For example, a filename of "..\x"
                // resolves to the parent folder and fails the check.
                if (!isPathInsideFolder(folderpath, exportpath))
                {
                    LastError = "Exception exporting marked data from the data table " + datatablename + ": the file name " + filename + "." + fileformat + " is not valid for the folder " + folderpath;
                    return LastError;
                }



                // Takes the marked rows of this particular table as an index set; a marking can
                // cover rows in several tables.
                indxset = selection.GetSelection(table).AsIndexSet();
                
                // numRows can be any object, and only its string form is used. A value that is not
                // an integer makes int.Parse throw, and the outer catch reports it.
                if (numRows != null && numRows.ToString().CompareTo("") != 0)
                {
                    int rows = int.Parse(numRows.ToString());

                    if (indxset.Count > 0 && rows > 0)
                    {
                        // Starts from an empty index set sized to the whole table, then copies
                        // marked indices in enumeration order until the count reaches rows. For
                        // example, marked {2, 5, 9, 14} with rows = 2 gives {2, 5}. If rows is
                        // larger than the number of marked rows, every marked row is kept.
                        IndexSet temp = new IndexSet(table.RowCount, false);

                        int i = 0;
                        foreach (int r in indxset)
                        {
                            i++;
                            temp.AddIndex(r);
                            if (i == rows)
                                break;
                        }
                        indxset = temp;
                    }
                    else
                    {
                        // This branch bypasses the writer, so the result is a zero-byte file
                        // rather than a file in the chosen format. It is reported as success.
                        File.Create(exportpath).Close();
                        return "";
                    }
                }

                List<string> exportingcolumns = getExportingColumns(table, columns, ",");
                // A non-empty column list that matches no column at all is an error. A list where
                // only some names match silently exports just the matching columns.
                if (!string.IsNullOrEmpty(columns) && exportingcolumns.Count == 0)
                {
                    LastError = "Exception exporting marked data from the data table " + datatablename + ": the names of columns specified do not correspond with the names of columns in table " + datatablename;
                    return LastError;
                }
                
                // FileMode.Create overwrites any existing file at exportpath.
                using (FileStream stream = new FileStream(exportpath, FileMode.Create))
                    writer.Write(stream, table, indxset, exportingcolumns);

                return "";
            }
            catch (Exception ex)
            {
                // Concatenating InnerException adds its ToString text, or nothing when it is null.
                LastError = "Exception exporting marked data from the data table " + datatablename + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }
                
        /// <summary>
        /// Writes every row of a table to a temporary file, then uploads it to destinationpath on
        /// the remote server. It returns an empty string on success or the LastError text on
        /// failure. The temporary file is removed in finally whether or not the upload succeeded.
        /// </summary>
        private string uploadAllData(string datatablename, string urlServerRoot, string sessionID, string destinationpath, string filename, string fileformat, string columns)
        {
            FileInfo info = null;

            try
            {
                Logger.Debug("Uploading all data from the data table " + datatablename + ".");

                DataTable table = null;
                DataWriter writer = null;
                string extension = ".sbdf";
                
                // The session carries the endpoint and session ID. The server's RemoteFileManager
                // built from it supplies both the default destination root and the upload call.
                com.evvitec.proxy.PipelinePilotSession scisession = new com.evvitec.proxy.PipelinePilotSession();
                scisession.ServerEndpoint = urlServerRoot;
                scisession.SessionID = sessionID;
                com.evvitec.proxy.PipelinePilotServer server = new com.evvitec.proxy.PipelinePilotServer(scisession);
                com.evvitec.proxy.RemoteFileManager filemanager = server.RemoteFileManager;

                if (string.IsNullOrEmpty(datatablename))
                    table = SpotFireApplication.Document.ActiveDataTableReference;
                else
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out table);

                if (table == null)
                {
                    LastError = "Exception uploading all data: the data table name " + datatablename + " is not valid.";
                    return LastError;
                }

                if (string.IsNullOrEmpty(filename))
                    filename = table.Name.Replace(' ', '_');
                
                // With no destination, the target is the users root plus the session's user name.
                // The separator follows the root's style: for example, root "/data/users" and user
                // "ab" give "/data/users/ab/". A root with no "/" gets backslashes.
                if (string.IsNullOrEmpty(destinationpath))
                {
                    destinationpath = filemanager.EvviTecUsersRoot;

                    if (filemanager.EvviTecUsersRoot.Contains("/"))
                        destinationpath += "/" + scisession.User + "/";
                    else
                        destinationpath += "\\" + scisession.User + "\\";
                }
                
                // Here SBDF is the default and only "stdf" (any case) selects STDF with a .stdf
                // extension. This is the reverse of exportmarkeddata, where only "sbdf" selects
                // SBDF.
                if (!string.IsNullOrEmpty(fileformat))
                {
                    if (string.Equals(fileformat, "stdf", StringComparison.OrdinalIgnoreCase))
                    {
                        writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                        extension = ".stdf";
                    }
                    else
                        writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                }
                else
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);

                // Path.GetTempPath returns a path ending in a separator, so plain concatenation
                // below yields tempfolder\filename.extension.
                string tmpfolderpath = Path.GetTempPath();

                if (!Directory.Exists(tmpfolderpath))
                    Directory.CreateDirectory(tmpfolderpath);

                string tmppath = tmpfolderpath + filename + extension;

                // The same containment check as in exportmarkeddata. It stops a file name such as
                // "..\x" from writing outside the temp folder.
                if (!isPathInsideFolder(tmpfolderpath, tmppath))
                {
                    LastError = "Exception uploading all data from the data table " + datatablename + ": the file name " + filename + " is not valid.";
                    return LastError;
                }

                List<string> exportingcolumns = getExportingColumns(table, columns, ",");
                if (!string.IsNullOrEmpty(columns) && exportingcolumns.Count == 0)
                {
                    LastError = "Exception uploading all data from the data table " + datatablename + ": the names of columns specified do not correspond with the names of columns in table.";
                    return LastError;
                }

                // Builds the row list 0 to RowCount-1, so every row is written regardless of
                // filtering or marking. A table of 3 rows gives [0, 1, 2]; an empty table gives an
                // empty list.
                List<int> indxlst = new List<int>();
                for (int i = 0; i < table.RowCount; i++)
                    indxlst.Add(i);
                
                // info is assigned before the write so that finally deletes the temporary file
                // even if writing or uploading throws.
                info = new FileInfo(tmppath);
                using (FileStream stream = new FileStream(tmppath, FileMode.Create))
                    writer.Write(stream, table, indxlst, exportingcolumns);
                filemanager.UploadFileForced(destinationpath, info, true);

                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception uploading all data from the data table " + datatablename + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
            finally
            {
                // info is still null when an early return happens before the temporary file path
                // is set, so nothing is deleted then. FileInfo.Delete does not throw if the file
                // was never created.
                if (info != null)
                    info.Delete();
            }
        }

        /// <summary>
        /// Wraps the data string in an UploadFileMessage for the given session and destination, and
        /// sends it to fileEndPoint through the MessageFactory singleton. The append flag is passed
        /// into the message. Nothing is returned, and any result of SendRequest is not used here.
        /// </summary>
        private void sendUploadData(string sessionID, string destinationpath, string fileEndPoint, string data, bool append)
        {
            UploadFileMessage msg = new UploadFileMessage(sessionID, destinationpath, data, append, false);
            MessageFactory.Instance.SendRequest(fileEndPoint, msg.Get, false, true, false);            
        }
        
        /// <summary>
        /// Same flow as uploadAllData, except that the rows written are those that pass the
        /// document's active filtering. The temporary file is removed in finally.
        /// </summary>
        private string uploadFilteredData(string datatablename, string urlServerRoot, string sessionID, string destinationpath, string filename, string fileformat, string columns)
        {
            FileInfo info = null;

            try
            {
                Logger.Debug("Uploading filtered data from the data table " + datatablename + ".");

                DataTable table = null;
                DataWriter writer = null;
                IndexSet indxset = null;
                string extension = ".sbdf";
                
                com.evvitec.proxy.PipelinePilotSession scisession = new com.evvitec.proxy.PipelinePilotSession();
                scisession.ServerEndpoint = urlServerRoot;
                scisession.SessionID = sessionID;
                com.evvitec.proxy.PipelinePilotServer server = new com.evvitec.proxy.PipelinePilotServer(scisession);
                com.evvitec.proxy.RemoteFileManager filemanager = server.RemoteFileManager;

                if (string.IsNullOrEmpty(datatablename))
                    table = SpotFireApplication.Document.ActiveDataTableReference;
                else
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out table);

                if (table == null)
                {
                    LastError = "Exception uploading filtered data: the data table name " + datatablename + " is not valid.";
                    return LastError;
                }

                if (string.IsNullOrEmpty(filename))
                    filename = table.Name.Replace(' ', '_');
                
                if (string.IsNullOrEmpty(destinationpath))
                {
                    destinationpath = filemanager.EvviTecUsersRoot;

                    if (filemanager.EvviTecUsersRoot.Contains("/"))
                        destinationpath += "/" + scisession.User + "/";
                    else
                        destinationpath += "\\" + scisession.User + "\\";
                }
                
                if (!string.IsNullOrEmpty(fileformat))
                {
                    if (string.Equals(fileformat, "stdf", StringComparison.OrdinalIgnoreCase))
                    {
                        writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                        extension = ".stdf";
                    }
                    else
                        writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                }
                else
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);

                string tmpfolderpath = Path.GetTempPath();

                if (!Directory.Exists(tmpfolderpath))
                    Directory.CreateDirectory(tmpfolderpath);

                string tmppath = tmpfolderpath + filename + extension;

                if (!isPathInsideFolder(tmpfolderpath, tmppath))
                {
                    LastError = "Exception uploading filtered data from the data table " + datatablename + ": the file name " + filename + " is not valid.";
                    return LastError;
                }

                // Uses the document's active filtering selection, evaluated against the resolved
                // table. That table may differ from the active one when datatablename is given.
                indxset = SpotFireApplication.Document.ActiveFilteringSelectionReference.GetSelection(table).AsIndexSet();

                // Column selection happens after the row selection. An unmatched column list still
                // returns before any file is created, so info stays null.
                List<string> exportingcolumns = getExportingColumns(table, columns, ",");
                if (!string.IsNullOrEmpty(columns) && exportingcolumns.Count == 0)
                {
                    LastError = "Exception uploading data from the data table " + datatablename + ": the names of columns specified do not correspond with the names of columns in table.";
                    return LastError;
                }

                info = new FileInfo(tmppath);
                using (FileStream stream = new FileStream(tmppath, FileMode.Create))
                    writer.Write(stream, table, indxset, exportingcolumns);
                filemanager.UploadFileForced(destinationpath, info, true);

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception uploading data from the data table " + datatablename + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
            finally
            {
                if (info != null)
                    info.Delete();
            }
        }

        /// <summary>
        /// Same flow as uploadAllData, except that the rows written are those selected by a
        /// marking: the active marking for an empty name, otherwise the named one. The temporary
        /// file is removed in finally.
        /// </summary>
        private string uploadMarkedData(string datatablename, string urlServerRoot, string sessionID, string destinationpath, string filename, string fileformat, string markingname, string columns)
        {
            FileInfo info = null;

            try
            {
                Logger.Debug("Uploading marked data from the data table " + datatablename + ".");

                DataTable table = null;
                DataWriter writer = null;
                DataMarkingSelection marking = null;
                IndexSet indxset = null;
                string extension = ".sbdf";
                
                com.evvitec.proxy.PipelinePilotSession scisession = new com.evvitec.proxy.PipelinePilotSession();
                scisession.ServerEndpoint = urlServerRoot;
                scisession.SessionID = sessionID;
                com.evvitec.proxy.PipelinePilotServer server = new com.evvitec.proxy.PipelinePilotServer(scisession);
                com.evvitec.proxy.RemoteFileManager filemanager = server.RemoteFileManager;

                if (string.IsNullOrEmpty(datatablename))
                    table = SpotFireApplication.Document.ActiveDataTableReference;
                else
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out table);

                if (table == null)
                {
                    LastError = "Exception uploading marked data: the data table name " + datatablename + " is not valid.";
                    return LastError;
                }

                if (string.IsNullOrEmpty(filename))
                    filename = table.Name.Replace(' ', '_');
                
                if (string.IsNullOrEmpty(destinationpath))
                {
                    destinationpath = filemanager.EvviTecUsersRoot;

                    if (filemanager.EvviTecUsersRoot.Contains("/"))
                        destinationpath += "/" + scisession.User + "/";
                    else
                        destinationpath += "\\" + scisession.User + "\\";
                }
                
                if (!string.IsNullOrEmpty(fileformat))
                {
                    if (string.Equals(fileformat, "stdf", StringComparison.OrdinalIgnoreCase))
                    {
                        writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                        extension = ".stdf";
                    }
                    else
                        writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                }
                else
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);

                // The marking is resolved after the writer is chosen but before any file path is
                // built. An unknown marking name therefore returns an error without touching the
                // temp folder.
                if (string.IsNullOrEmpty(markingname))
                    marking = SpotFireApplication.Document.ActiveMarkingSelectionReference;
                else
                    SpotFireApplication.Document.Data.Markings.TryGetValue(markingname, out marking);

                if (marking == null)
                {
                    LastError = "Exception uploading marked data from the data table " + datatablename + ": the marking name " + markingname + " is not valid.";
                    return LastError;
                }

                string tmpfolderpath = Path.GetTempPath();

                if (!Directory.Exists(tmpfolderpath))
                    Directory.CreateDirectory(tmpfolderpath);

                string tmppath = tmpfolderpath + filename + extension;

                if (!isPathInsideFolder(tmpfolderpath, tmppath))
                {
                    LastError = "Exception uploading marked data from the data table " + datatablename + ": the file name " + filename + " is not valid.";
                    return LastError;
                }

                // Marked rows are taken for the resolved table only.
                indxset = marking.GetSelection(table).AsIndexSet();

                List<string> exportingcolumns = getExportingColumns(table, columns, ",");
                if (!string.IsNullOrEmpty(columns) && exportingcolumns.Count == 0)
                {
                    LastError = "Exception uploading marked data from the data table " + datatablename + ": the names of columns specified do not correspond with the names of columns in table.";
                    return LastError;
                }

                info = new FileInfo(tmppath);
                using (FileStream stream = new FileStream(tmppath, FileMode.Create))
                    writer.Write(stream, table, indxset, exportingcolumns);
                filemanager.UploadFileForced(destinationpath, info, true);

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception uploading marked data from the data table " + datatablename + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
            finally
            {
                if (info != null)
                    info.Delete();
            }
        }        
        
        /// <summary>
        /// Returns true when filepath, once fully resolved, lies inside folderpath. Both paths are
        /// normalised with GetFullPath, which collapses ".." segments. Exactly one separator is
        /// appended to the base so that C:\out does not match C:\outside\x. The comparison ignores
        /// case. For example, folder C:\out and file C:\out\..\x.sbdf resolve to C:\out\ and
        /// C:\x.sbdf, so the result is false. Invalid path characters make GetFullPath throw, and
        /// the callers' catch blocks report that.
        /// </summary>
        private static bool isPathInsideFolder(string folderpath, string filepath)
        {
            string basefull = Path.GetFullPath(folderpath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(filepath);
            return full.StartsWith(basefull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Lists the table's column names to export. An empty columns string means all columns.
        /// Otherwise only the first character of delimiter splits the list, and names must match
        /// exactly: case-sensitive and untrimmed, so "A, B" never matches a column "B". The result
        /// follows the table's column order, not the requested order, and repeated names appear
        /// once. An empty delimiter throws when columns is non-empty.
        /// </summary>
        private List<string> getExportingColumns(DataTable table, string columns, string delimiter)
        {
            List<string> exportingcolumns = new List<string>();
            List<string> indxcolumns = null;

            if (!string.IsNullOrEmpty(columns))
                indxcolumns = new List<string>(columns.Split(new char[]{delimiter[0]}));

            foreach (DataColumn c in table.Columns)
            {
                if (indxcolumns == null || indxcolumns.Contains(c.Name))
                    exportingcolumns.Add(c.Name);
            }

            return exportingcolumns;
        }

        /// <summary>
        /// Returns the display name of the filter type on the column. It returns null when the
        /// filter collection cannot be obtained or when any exception occurs, such as an unknown
        /// column name.
        /// </summary>
        private string getfiltertype(string columnname)
        {
            try
            {
                Logger.Debug("Getting the type of the filter applied on the column " + columnname + ".");

                if (this.tryGetActiveFilterCollection(out var fc))
                    return fc[columnname].TypeId.DisplayName;

                return null;

            }
            catch (Exception ex)
            {
                LastError = "Exception getting the type of the filter applied on the column " + columnname + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return null;
            }

        }


        /// <summary>
        /// Joins the string forms of the checked values of the column's check box filter, each
        /// followed by the delimiter, then strips the final delimiter. For example, values A, B and
        /// C with A and C checked and delimiter ";" give "A;C". The result is empty when nothing is
        /// checked or when no filter collection is available, and null on any exception.
        /// </summary>
        private string getcheckboxfiltercheckedvalues(string columnname, string delimiter)
        {
            try
            {
                string values = "";

                Logger.Debug("Getting the values checked in the ckeckbox filter applied on the column \"" + columnname + "\".");

                if (tryGetActiveFilterCollection(out var fc))
                {
                    IEnumerator enm = fc[columnname].As<CheckBoxFilter>().Values.GetEnumerator();
                    while (enm.MoveNext())
                    {
                        if (fc[columnname].As<CheckBoxFilter>().IsChecked(enm.Current))
                            values = values + enm.Current.ToString() + delimiter;
                    }

                    // Trims by delimiter.Length so that multi-character delimiters are removed
                    // completely.
                    if (values.Length > 0)
                        values = values.Remove(values.Length - delimiter.Length);
                }

                return values;

            }
            catch (Exception ex)
            {
                LastError = "Exception getting the values checked in the ckeckbox filter applied on the column \"" + columnname + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the low bound of the column's range filter as text. There are three outcomes:
        /// the value, the LastError text when no filter collection is available, or null on an
        /// exception. A caller cannot tell an error text from a value by type alone.
        /// </summary>
        private string getrangefilterlowvalue(string columnname)
        {
            try
            {
                Logger.Debug("Getting the low value of the range filter associated to the column \"" + columnname + "\"");

                if (tryGetActiveFilterCollection(out var fc))
                {
                    ValueRange vr = fc[columnname].As<RangeFilter>().ValueRange;
                    return vr.Low.ToString();
                }

                LastError = "Error getting the low value of the range filter associated to the column \"" + columnname + "\": cannot get the filter collection.";
                return LastError;

            }
            catch (Exception ex)
            {
                LastError = "Exception getting the low value of the range filter associated to the column \"" + columnname + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return null;
            }
        }

        /// <summary>
        /// Mirrors getrangefilterlowvalue for the high bound, with the same three outcomes: the
        /// value, error text without a filter collection, or null on an exception.
        /// </summary>
        private string getrangefilterhighvalue(string columnname)
        {
            try
            {
                Logger.Debug("Getting the high value of the range filter associated to the column \"" + columnname + "\".");

                if (tryGetActiveFilterCollection(out var fc))
                {
                    ValueRange vr = fc[columnname].As<RangeFilter>().ValueRange;
                    return vr.High.ToString();
                }

                LastError = "Error getting the high value of the range filter associated to the column \"" + columnname + "\": cannot get the filter collection.";
                return LastError;

            }
            catch (Exception ex)
            {
                LastError = "Exception getting the high value of the range filter associated to the column \"" + columnname + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return null;
            }
        }

        /// <summary>
        /// Splits values on the full delimiter string, dropping empty pieces, and resets the check
        /// box filter on the column. Every filter value whose string form equals none of the pieces
        /// is then unchecked. For example, "A;C" on a filter holding A, B and C unchecks only B. An
        /// empty list leaves the filter as Reset left it. A null values throws in Split, and the
        /// catch reports it.
        /// </summary>
        private string setcheckboxfiltercheckedvalues(string columnname, string values, string delimiter, bool? keepEmptyChecked)
        {
            try
            {
                List<string> strings = new List<string>(values.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries));

                Logger.Debug("Setting the checked values of the checkbox filter associated to the column \"" + columnname + "\".");

                if (tryGetActiveFilterCollection(out var fc))
                {
                    CheckBoxFilter cf = fc[columnname].As<CheckBoxFilter>();

                    // This exception is caught by the outer catch, so the returned message repeats
                    // the "Exception setting..." prefix.
                    if (cf == null)
                        throw new Exception("Error setting the checked values of the checkbox filter associated to the column \"" + columnname + "\": the filter on " + columnname + "  is not a check box filter.");
                    cf.Reset();

                    if (strings.Count > 0)
                    {
                        IEnumerator filtervalues = cf.Values.GetEnumerator();
                        while (filtervalues.MoveNext())
                        {
                            object val = filtervalues.Current;
                            // Matching uses CompareTo returning zero, a culture-sensitive string
                            // comparison of the requested text with each filter value's ToString.
                            if (!strings.Exists(delegate (string v) { return v.CompareTo(val.ToString()) == 0; }))
                                cf.Uncheck(val);
                        }
                    }

                    // IncludeEmpty is only touched when the column has empty values and a flag was
                    // passed. A null keepEmptyChecked leaves whatever Reset set.
                    if (cf.HasEmptyValues && keepEmptyChecked.HasValue)
                        cf.IncludeEmpty = keepEmptyChecked.Value;
                }

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception setting the checked values of the checkbox filter associated to the column \"" + columnname + "\": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Resets the column's range filter, then, when values splits into exactly two pieces, sets
        /// them as the low and high bounds. Other piece counts leave the filter just reset. The
        /// text is parsed according to the data type of the column in the active data table. A
        /// filter that is not a range filter returns an error text without throwing.
        /// </summary>
        private string setrangefiltervaluerange(string columnname, string values, string delimiter, bool? keepEmptyChecked)
        {
            try
            {
                Logger.Debug("Setting the values of the range filter associated to the column \"" + columnname + "\".");

                List<string> strings = new List<string>(values.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries));

                if (tryGetActiveFilterCollection(out var fc))
                {
                    RangeFilter rf = fc[columnname].As<RangeFilter>();

                    if (rf != null)
                    {
                        rf.Reset();
                        
                        if (strings.Count == 2)
                        {
                            // The data type comes from the active data table's column of the same
                            // name. A column missing from that table throws here, and the outer
                            // catch reports it.
                            string type = SpotFireApplication.Document.ActiveDataTableReference.Columns[columnname].RowValues.DataType.Name;
                            switch (type)
                            {
                                case "Integer":
                                    // The non-short-circuit | runs both TryParse calls, so both
                                    // out variables are definitely assigned before the ValueRange
                                    // is built. With || the second variable might be unassigned
                                    // and the code would not compile. The same pattern repeats in
                                    // each typed case below. Parsing uses the current culture.
                                    if (!int.TryParse(strings[0], out var ls) | !int.TryParse(strings[1], out var ws))
                                        throw new Exception("the values \"" + values + "\" are not valid for the column type " + type + ".");
                                    rf.ValueRange = new ValueRange(ls, ws);
                                    break;

                                case "Real":
                                case "SingleReal":
                                    if (!double.TryParse(strings[0], out var lrv) | !double.TryParse(strings[1], out var wrv))
                                        throw new Exception("the values \"" + values + "\" are not valid for the column type " + type + ".");
                                    rf.ValueRange = new ValueRange(lrv, wrv);
                                    break;

                                case "Boolean":
                                    if (!bool.TryParse(strings[0], out var lbv) | !bool.TryParse(strings[1], out var wbv))
                                        throw new Exception("the values \"" + values + "\" are not valid for the column type " + type + ".");
                                    rf.ValueRange = new ValueRange(lbv, wbv);
                                    break;

                                case "LongInteger":
                                    if (!long.TryParse(strings[0], out var llv) | !long.TryParse(strings[1], out var wlv))
                                        throw new Exception("the values \"" + values + "\" are not valid for the column type " + type + ".");
                                    rf.ValueRange = new ValueRange(llv, wlv);
                                    break;

                                // Date, Time and DateTime columns all parse with DateTime.TryParse
                                // and build the range from DateTime values.
                                case "Date":
                                case "Time":
                                case "DateTime":
                                    if (!DateTime.TryParse(strings[0], out var ldv) | !DateTime.TryParse(strings[1], out var wdv))
                                        throw new Exception("the values \"" + values + "\" are not valid for the column type " + type + ".");
                                    rf.ValueRange = new ValueRange(ldv, wdv);
                                    break;

                                // Strings, and any type not listed above, pass the two raw pieces
                                // unconverted.
                                case "String":
                                default:
                                    rf.ValueRange = new ValueRange(strings[0], strings[1]);
                                    break;
                            }
                        }

                        // As with check box filters, IncludeEmpty changes only when the column has
                        // empty values and a flag was given.
                        if (rf.HasEmptyValues && keepEmptyChecked.HasValue)
                            rf.IncludeEmpty = keepEmptyChecked.Value;
                    }
                    else
                    {
                        LastError = "Error setting the values of the range filter applied on the column \"" + columnname + "\": the filter applied on this column is not a range filter.";
                        return LastError;
                    }
                }

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception setting Value Range of Range Filter: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Resets the check box filter on the column. When no filter collection is available, it
        /// does nothing and still returns an empty string.
        /// </summary>
        private string resetcheckboxfiltercheckedvalues(string columnname)
        {
            try
            {
                Logger.Debug("Resetting the check box filter applied on the column " + columnname + ".");

                if (tryGetActiveFilterCollection(out var fc))
                    fc[columnname].As<CheckBoxFilter>().Reset();

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception resetting the check box filter applied on the column " + columnname + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Calls ResetDataRange on the column's range filter. Like the check box reset, it returns
        /// an empty string even when no filter collection was found.
        /// </summary>
        private string resetrangefiltervaluerange(string columnname)
        {
            try
            {
                Logger.Debug("Resetting the values of the range filter applied on the column " + columnname + ".");

                if (tryGetActiveFilterCollection(out var fc))
                    fc[columnname].As<RangeFilter>().ResetDataRange();

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception resetting the values of the range filter applied on the column " + columnname + ": " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Resets the filters of every filtering scheme in the document, not only the active one.
        /// </summary>
        private string resetallfilters()
        {
            try
            {
                Logger.Debug("Resetting all filters.");
                foreach (FilteringScheme fs in SpotFireApplication.Document.FilteringSchemes)
                    fs.ResetAllFilters();

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception in resetallfilters: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Resets only the schemes whose filtering selection is the document's active filtering
        /// selection, compared with ==. Other schemes keep their filters.
        /// </summary>
        private string resetallvisiblefilters()
        {
            try
            {
                Logger.Debug("Resetting all visible filters.");
                Document doc = SpotFireApplication.Document;
                foreach (FilteringScheme fs in doc.FilteringSchemes)
                {
                    if (fs.FilteringSelectionReference == doc.ActiveFilteringSelectionReference)
                        fs.ResetAllFilters();
                }

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception in resetallvisiblefilters: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Replaces the active marking in the active data table with exactly the rows that pass the
        /// active filtering. Rows already marked that are filtered out become unmarked. Other
        /// tables' marked rows are not touched by this call.
        /// </summary>
        private string markfilteredrows()
        {
            try
            {
                Logger.Debug("Marking all filtered rows.");

                Document doc = SpotFireApplication.Document;
                DataMarkingSelection marking = doc.ActiveMarkingSelectionReference;
                DataFilteringSelection filtering = doc.ActiveFilteringSelectionReference;
                DataTable table = doc.ActiveDataTableReference;      
                
                marking.SetSelection(filtering.GetSelection(table), table);

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception in markfilteredrows: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Sets the active marking in the active data table to an empty row set. An IndexSet
        /// created with false has no indices, so every row there becomes unmarked. Markings in
        /// other tables are not changed.
        /// </summary>
        private string unmarkmarkedrows()
        {
            try
            {
                Logger.Debug("Unmarking rows marked by the active marking in the active data table.");

                Document doc = SpotFireApplication.Document;
                DataMarkingSelection marking = doc.ActiveMarkingSelectionReference;                
                DataTable table = doc.ActiveDataTableReference;

                IndexSet indexset = new IndexSet(table.RowCount, false);
                marking.SetSelection(new RowSelection(indexset), table);

                return "";

            }
            catch (Exception ex)
            {
                LastError = "Exception in unmarkmarkedrows: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        #endregion
    }
} //End of namespace VelviLia.Core.Adapters
