/*
 * Exposes the adapter's data operations as public calls: loading, renaming and removing data
 * tables; editing columns and rows; markings; export and upload; filters; templates; library
 * deletion; and creating visuals. Most of them call a lowercase helper of the same name that
 * returns a string, which is empty on success and holds the error message otherwise. The wrapper
 * copies that message into LastError, logs it through Logger and turns it into a bool, while the
 * getters return the helper's string and treat null or empty as failure. State is shared through
 * LastError, which most calls clear on success, and through Delimiters, used when a caller gives
 * no delimiter. KeepDataTables and dataTable are updated by some calls. Information-link loads and
 * template saves run the helper inside Spotfire's ProgressService and get its result back through
 * a captured local, and only some wrappers catch exceptions, so the rest let helper exceptions
 * reach the caller.
 */
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using System;
using System.Linq;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Desktop.Library;
using Spotfire.Dxp.Desktop;
using Spotfire.Dxp.Desktop.Documents;
using Spotfire.Dxp.Desktop.Documents.Templates;
using Spotfire.Dxp.Data.Filters;
using Spotfire.Dxp.Desktop.Visuals;
using Spotfire.Dxp.Data.Nlp.Visuals;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using System.Data;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        #region Calls

        #region Data Tables functions

        /// <summary>
        /// Returns the index of the first row whose column matches value, or -1 when the table is
        /// missing, no row matches or anything throws. Each failure path sets and logs LastError,
        /// but a found index leaves LastError as it was.
        /// </summary>
        public int GetRowIndex(string datatablename, string columnname, string value)
        {
            try
            {
                Spotfire.Dxp.Data.DataTable datatable = null;
                // A null or empty table name uses the document's active data table. For a
                // non-empty name, TryGetValue leaves datatable null when no table has that name,
                // which the check below turns into -1.
                if (string.IsNullOrEmpty(datatablename))
                    datatable = SpotFireApplication.Document.ActiveDataTableReference;
                else
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out datatable);
                if (datatable == null)
                {
                    // The message shows the caller's datatablename, which is empty when the active
                    // table was the one asked for.
                    LastError = "Exception getting the row index of the value \"" + value + "\" in the column \"" + columnname + "\" of the data table \"" + datatablename + "\" (function GetRowIndex): could not get data table.";
                    Logger.Error(LastError);
                    return -1;
                }

                // The selection is an expression string: for columnname Name and value Bob it is
                // Name = "Bob", with the value placed inside double quotes and the column name
                // inserted as given.
                RowSelection rowSelection = datatable.Select(columnname + " = \"" + value + "\"");
                // An empty selection means no row matched, and it is reported with -1 just like a
                // missing table, so callers can only tell the two apart from LastError.
                if (rowSelection.IsEmpty)
                {
                    LastError = "Exception getting the row index of the value \"" + value + "\" in the column \"" + columnname + "\" of the data table \"" + datatablename + "\" (function GetRowIndex): value not found into the column.";
                    Logger.Error(LastError);
                    return -1;
                }
                // Only the first index of the selection is returned; when several rows match, the
                // others are ignored.
                return rowSelection.AsIndexSet().First;
            }
            catch (Exception ex)
            {
                // Exceptions raised while building or evaluating the selection also end in -1,
                // with the exception message and the inner exception appended to LastError.
                LastError = "Exception getting the row index of the value \"" + value + "\" in the column \"" + columnname + "\" of the data table \"" + datatablename + "\" (function GetRowIndex): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return -1;
            }

        }

        /// <summary>
        /// Loads a data table from uri under the name datatable through adddatatablefromurl and
        /// returns true only when the helper returns an empty string. Its non-empty return becomes
        /// LastError, and every exception is caught and reported the same way.
        /// </summary>
        public bool AddDataTableFromURL(string uri, string datatable, object keepdatatables)
        {
            try
            {
                // A missing table name is rejected before the URI is parsed or KeepDataTables is
                // changed.
                if (string.IsNullOrEmpty(datatable))
                {
                    LastError = "Error adding data table from URL (function AddDataTableFromURL): the data table name is empty.";
                    Logger.Error(LastError);
                    return false;
                }

                // The Uri constructor throws on a null or malformed string, which ends in the
                // catch below with a false return.
                Uri uri_modified = new Uri(uri);
                Boolean boolConvert;
                // keepdatatables is optional. A null value or text that is not true/false, such as
                // "yes", leaves KeepDataTables unchanged, while a bool true or the string "TRUE"
                // sets it because Boolean.TryParse ignores case. The new value stays on the
                // adapter for later calls as well.
                if (keepdatatables != null && Boolean.TryParse(keepdatatables.ToString(), out boolConvert))
                    KeepDataTables = boolConvert;

                string success = adddatatablefromurl(uri_modified, datatable);
                // The helper's string doubles as the status: empty means success and anything else
                // is the error message to keep.
                if (success == "")
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = success;
                    Logger.Error(LastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception adding data table from URL (function AddDataTableFromURL): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Follows the same contract as AddDataTableFromURL, but the table comes from the
        /// information link informationlinkid. parameters is passed through as an object without
        /// being inspected here.
        /// </summary>
        public bool AddDataTableFromInformationLink(string informationlinkid, string datatable, object parameters, object keepdatatables)
        {
            try
            {
                if (string.IsNullOrEmpty(datatable))
                {
                    LastError = "Error adding data table from information link (function AddDataTableFromInformationLink): the data table name is empty.";
                    Logger.Error(LastError);
                    return false;
                }

                // Only a parseable keepdatatables changes KeepDataTables, exactly as in the URL
                // variant. A null or unparseable value keeps the previous setting.
                if (keepdatatables != null)
                {
                    Boolean boolConvert;
                    if (Boolean.TryParse(keepdatatables.ToString(), out boolConvert))
                        KeepDataTables = boolConvert;
                }
                // success starts empty and is overwritten inside the delegate; this captured local
                // is how the helper's result gets out of ExecuteWithProgress to the check below.
                string success = "";
                // The helper runs through ProgressService with the title "Loading" and the message
                // shown while the information link is read.
                SpotFireApplication.GetService<ProgressService>().ExecuteWithProgress("Loading", "Loading data from information link...", delegate ()
                {
                    success = adddatatablefrominformationlink(informationlinkid, datatable, parameters);
                });

                if (success == "")
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = success;
                    Logger.Error(LastError);
                    return false;
                }

            }
            catch (Exception ex)
            {
                LastError = "Exception adding data table from information link (function AddDataTableFromInformationLink): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Passes both table names, both existing id columns and idcolumnsnew to
        /// addcolumnfromdatatable. There is no try/catch, so an exception from the helper reaches
        /// the caller instead of ending up in LastError.
        /// </summary>
        public bool AddColumnFromDataTable(string sourcetable, string destinationtable, string idcolumnexistingsource, string idcolumnexistingdestination, string idcolumnsnew, string delimiter)
        {
            // A null or empty delimiter falls back to the adapter-wide Delimiters setting, so
            // callers may omit it.
            if (string.IsNullOrEmpty(delimiter))
                delimiter = this.Delimiters;
            string success = addcolumnfromdatatable(sourcetable, destinationtable, idcolumnexistingsource, idcolumnexistingdestination, idcolumnsnew, delimiter);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }

        }

        /// <summary>
        /// Returns true only when removealldatatables returns an empty string, and in that case it
        /// also resets the dataTable field to empty along with LastError.
        /// </summary>
        public bool RemoveAllDataTables()
        {
            try
            {
                string success = removealldatatables();
                if (success == "")
                {
                    this.dataTable = "";
                    LastError = success;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception in RemoveAllDataTables: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
            // A non-empty helper result skips the success block and ends here with false, and
            // LastError is not written on this path. Exceptions instead go through the catch,
            // which writes and logs it.
            return false;
        }

        /// <summary>
        /// datatables is passed unchanged to removedatatables. Success resets dataTable and
        /// LastError, while a non-empty helper result falls through to the final false without
        /// writing LastError.
        /// </summary>
        public bool RemoveDataTables(string datatables)
        {
            try
            {
                string success = removedatatables(datatables);
                if (success == "")
                {
                    this.dataTable = "";
                    LastError = success;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception removing data tables (function RemoveDataTables): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Unlike the removal methods, a non-empty result from renamedatatable is stored in
        /// LastError and logged before the final false return.
        /// </summary>
        public bool RenameDataTable(string olddtname, string newdtname)
        {
            try
            {
                string success = renamedatatable(olddtname, newdtname);
                if (success == "")
                {
                    // dataTable is reset to empty on success, not set to newdtname.
                    this.dataTable = "";
                    LastError = success;
                    return true;
                }
                else
                {
                    LastError = success;
                    Logger.Error(LastError);
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception renaming the data table \"" + olddtname + "\" with \"" + newdtname + "\" (function RenameDataTable): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Has the same shape as RemoveAllDataTables but calls removealldatatablerelations. Success
        /// also resets dataTable, and a non-empty result falls through to false without writing
        /// LastError.
        /// </summary>
        public bool RemoveAllDataTableRelations()
        {
            try
            {
                string success = removealldatatablerelations();
                if (success == "")
                {
                    this.dataTable = "";
                    LastError = success;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception removing all relations between data tables (function RemoveAllDataTableRelation): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// datatables selects whose relations removedatatablerelations removes. It appears verbatim
        /// in the exception message, so a failed call shows the exact input used.
        /// </summary>
        public bool RemoveDataTableRelations(string datatables)
        {
            try
            {
                string success = removedatatablerelations(datatables);
                if (success == "")
                {
                    this.dataTable = "";
                    LastError = success;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception removing relations between the data tables " + datatables + " (function RemoveDataTableRelations): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
            return false;
        }

        #endregion

        #region Dataset manipulation functions

        /// <summary>
        /// Works like AddColumnFromDataTable, but the new columns come from newtableurl and are
        /// matched through idcolumnexisting. It has no try/catch, so helper exceptions reach the
        /// caller.
        /// </summary>
        public bool AddColumnFromURL(string existingtable, string newtableurl, string idcolumnexisting, string idcolumnsnew, string delimiter)
        {
            // Applies the same Delimiters fallback as the other column calls when no delimiter is
            // given.
            if (string.IsNullOrEmpty(delimiter))
                delimiter = this.Delimiters;
            string success = addcolumnfromurl(existingtable, newtableurl, idcolumnexisting, idcolumnsnew, delimiter);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Loads columns from an information link inside a progress dialog. A non-empty helper
        /// result sets LastError without logging it, while exceptions are both stored and logged.
        /// </summary>
        public bool AddColumnFromInformationLink(string existingtable, string informationlinkname, string idcolumnexisting, string idcolumnsnew, string delimiter, object parameters)
        {
            try
            {
                string success = "";
                SpotFireApplication.GetService<ProgressService>().ExecuteWithProgress("Loading", "Loading column from information link...", delegate ()
                {
                    // The delimiter fallback sits inside the delegate; the lambda captures the
                    // parameter, so this reassignment is what the helper call on the next line
                    // sees.
                    if (string.IsNullOrEmpty(delimiter))
                        delimiter = this.Delimiters;
                    success = addcolumnfrominformationlink(existingtable, informationlinkname, idcolumnexisting, idcolumnsnew, delimiter, parameters);
                });
                if (success == "")
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = success;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception adding column from information link (function AddColumnFromInformationLink): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }
        /// <summary>
        /// deletecolumn receives the table and a single column name. An empty result means success,
        /// any other result is logged into LastError, and no exception is caught.
        /// </summary>
        public bool DeleteColumn(string tablename, string columnname)
        {
            string success = deletecolumn(tablename, columnname);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Multi-column counterpart of DeleteColumn: columnnames is handed to deletecolumns
        /// together with the delimiter, which defaults to Delimiters when empty.
        /// </summary>
        public bool DeleteColumns(string tablename, string columnnames, string delimiter)
        {
            if (string.IsNullOrEmpty(delimiter))
                delimiter = Delimiters;
            string success = deletecolumns(tablename, columnnames, delimiter);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Passes the old and new column names to renamecolumn and follows the shared empty-string
        /// success contract, without catching exceptions.
        /// </summary>
        public bool RenameColumn(string tablename, string oldcolumnname, string newcolumnname)
        {
            string success = renamecolumn(tablename, oldcolumnname, newcolumnname);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// The two tables and their match expressions go to createdatarelation in left/right order,
        /// so swapping the arguments swaps the sides of the relation.
        /// </summary>
        public bool CreateDataRelation(string lefttablename, string righttablename, string leftexpression, string rightexpression)
        {
            string success = createdatarelation(lefttablename, righttablename, leftexpression, rightexpression);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls addrowsfromurl with existingtable and newtableurl. An empty result means success,
        /// anything else is logged into LastError, and exceptions are not caught.
        /// </summary>
        public bool AddRowsFromURL(string existingtable, string newtableurl)
        {
            string success = addrowsfromurl(existingtable, newtableurl);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Same pattern as AddRowsFromURL, with sourcetable as the row source passed to
        /// addrowsfromdatatable.
        /// </summary>
        public bool AddRowsFromDataTable(string sourcetable, string destinationtable)
        {
            string success = addrowsfromdatatable(sourcetable, destinationtable);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Runs addrowsfrominformationlink inside a progress dialog and reads its result through
        /// the captured success local. A failure from the helper sets LastError without logging,
        /// while an exception sets and logs it.
        /// </summary>
        public bool AddRowsFromInformationLink(string informationlinkid, string destinationtable, object parameters)
        {
            try
            {
                string success = "";
                SpotFireApplication.GetService<ProgressService>().ExecuteWithProgress("Loading", "Loading rows from information link...", delegate ()
                {
                    success = addrowsfrominformationlink(informationlinkid, destinationtable, parameters);
                });
                if (success == "")
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = success;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Exception adding rows from information link (function AddRowsFromInformationLink): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }
        /// <summary>
        /// Passes tablename, columnidname, values and the delimiter to deleterows; the delimiter
        /// falls back to Delimiters when null or empty.
        /// </summary>
        public bool DeleteRows(string tablename, string columnidname, string values, string delimiter)
        {
            if (string.IsNullOrEmpty(delimiter))
                delimiter = Delimiters;
            string success = deleterows(tablename, columnidname, values, delimiter);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }

        }
        /// <summary>
        /// Thin wrapper over deleteallrows with the shared empty-string success contract and no
        /// try/catch.
        /// </summary>
        public bool DeleteAllRows(string tablename)
        {
            string success = deleteallrows(tablename);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Returns the bool from Tables.RefreshAll directly instead of using a helper string.
        /// LastError is cleared first, so after a false return without an exception it stays empty.
        /// </summary>
        public bool RefreshAllDataTables()
        {
            LastError = "";
            bool returnValue = false;
            try
            {
                returnValue = SpotFireApplication.Document.Data.Tables.RefreshAll();
            }
            catch (Exception ex)
            {
                // This message joins the exception text and inner exception with " - " rather than
                // the newline used by the other calls.
                LastError = "Error refreshing all data tables (function RefreshAllDataTables): " + ex.Message + " - " + ex.InnerException; ;
                Logger.Error(LastError, ex);
            }
            return returnValue;
        }

        #endregion

        #region Markings and Data Selection functions

        /// <summary>
        /// Passes table, column, marking name, values and clearfirst to markdata, with the
        /// delimiter defaulted from Delimiters. clearfirst stays a string here, so any parsing of
        /// it happens in the helper.
        /// </summary>
        public bool MarkData(string datatablename, string columnname, string markingname, string values, string delimiter, string clearfirst)
        {
            if (string.IsNullOrEmpty(delimiter))
                delimiter = this.Delimiters;
            string success = markdata(datatablename, columnname, markingname, values, delimiter, clearfirst);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Returns the helper's string instead of a bool. A non-empty result is returned as is with
        /// LastError cleared, while an empty result or an exception yields an empty string, so
        /// callers test for emptiness.
        /// </summary>
        public string AddMarking(string markingname, string markingcolor, object replaceMarking)
        {
            try
            {
                string result = addmarking(markingname, markingcolor, replaceMarking);
                if (!string.IsNullOrEmpty(result))
                {
                    LastError = "";
                    return result;
                }
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception in AddMarking: " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return "";
            }
        }
        /// <summary>
        /// A non-empty helper result is returned as the active marking. An empty result returns ""
        /// and logs whatever LastError already holds, because this method does not assign it on
        /// that path.
        /// </summary>
        public string GetActiveMarking()
        {
            try
            {
                string success = getactivemarking();
                if (!string.IsNullOrEmpty(success))
                {
                    LastError = "";
                    return success;
                }
                else
                {
                    Logger.Error(LastError);
                    return "";
                }
            }
            catch (Exception ex)
            {
                LastError = "Error getting the active marking (function GetActiveMarking): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return "";
            }
        }
        /// <summary>
        /// Has the same shape as GetActiveMarking. Its catch logs only the message, without passing
        /// the exception object to Logger.
        /// </summary>
        public string GetDefaultMarking()
        {
            try
            {
                string markingname = getdefaultmarking();
                if (!string.IsNullOrEmpty(markingname))
                {
                    LastError = "";
                    return markingname;
                }
                else
                {
                    Logger.Error(LastError);
                    return "";
                }
            }
            catch (Exception ex)
            {
                LastError = "Error getting default marking (function GetDefaultMarking): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError);
                return "";
            }
        }

        /// <summary>
        /// markingName goes straight to setdefaultmarking; an empty result means success, and there
        /// is no try/catch.
        /// </summary>
        public bool SetDefaultMarking(string markingName)
        {
            string success = setdefaultmarking(markingName);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        #endregion

        #region Export and upload functions

        /// <summary>
        /// Hands table, folder, file name, format, columnNames and numRows to exportalldata without
        /// parsing any of them. numRows is an object, so how it is read is up to the helper, and
        /// the export wrappers differ only in the helper they call.
        /// </summary>
        public bool ExportAllData(string datatablename, string folderpath, string filename, string fileformat, string columnNames, object numRows)
        {
            string success = exportalldata(datatablename, folderpath, filename, fileformat, columnNames, numRows);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Calls exportfiltereddata with the same arguments and the same empty-string success
        /// contract as ExportAllData.
        /// </summary>
        public bool ExportFilteredData(string datatablename, string folderpath, string filename, string fileformat, string columnNames, object numRows)
        {
            string success = exportfiltereddata(datatablename, folderpath, filename, fileformat, columnNames, numRows);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// markingname sits before columnNames both in this signature and in the helper call, so
        /// callers passing positional arguments must keep that order.
        /// </summary>
        public bool ExportMarkedData(string datatablename, string folderpath, string filename, string fileformat, string markingname, string columnNames, object numRows)
        {
            string success = exportmarkeddata(datatablename, folderpath, filename, fileformat, markingname, columnNames, numRows);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Passes urlServerRoot and sessionID along with the destination path and file details to
        /// uploadAllData. Unlike the export calls, there is no numRows argument.
        /// </summary>
        public bool UploadAllData(string datatablename, string urlServerRoot, string sessionID, string destinationpath, string filename, string fileformat, string columnNames)
        {
            string success = uploadAllData(datatablename, urlServerRoot, sessionID, destinationpath, filename, fileformat, columnNames);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Same arguments as UploadAllData, sent to uploadFilteredData.
        /// </summary>
        public bool UploadFilteredData(string datatablename, string urlServerRoot, string sessionID, string destinationpath, string filename, string fileformat, string columnNames)
        {
            string success = uploadFilteredData(datatablename, urlServerRoot, sessionID, destinationpath, filename, fileformat, columnNames);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Adds markingname before columnNames, mirroring ExportMarkedData, and calls
        /// uploadMarkedData.
        /// </summary>
        public bool UploadMarkedData(string datatablename, string urlServerRoot, string sessionID, string destinationpath, string filename, string fileformat, string markingname, string columnNames)
        {
            string success = uploadMarkedData(datatablename, urlServerRoot, sessionID, destinationpath, filename, fileformat, markingname, columnNames);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        #endregion

        #region Filter functions

        /// <summary>
        /// Returns the helper's string, or null when it is null or empty. On that path LastError is
        /// only logged, not assigned here.
        /// </summary>
        public string GetFilterType(string columnname)
        {
            string success = getfiltertype(columnname);
            if (!string.IsNullOrEmpty(success))
            {
                LastError = "";
                return success;
            }
            else
            {
                Logger.Error(LastError);
                return null;
            }
        }

        /// <summary>
        /// Only null counts as failure here, so an empty string is returned as a valid result. The
        /// delimiter is passed unchanged, without the Delimiters fallback used elsewhere.
        /// </summary>
        public string GetCheckBoxFilterCheckedValues(string columnname, string delimiter)
        {
            string success = getcheckboxfiltercheckedvalues(columnname, delimiter);
            if (success != null)
            {
                LastError = "";
                return success;
            }
            else
            {
                Logger.Error(LastError);
                return null;
            }
        }

        /// <summary>
        /// Uses the same null-only failure test as the checkbox getter, so an empty low value is
        /// returned rather than treated as an error.
        /// </summary>
        public string GetRangeFilterLowValue(string columnname)
        {
            string success = getrangefilterlowvalue(columnname);
            if (success != null)
            {
                LastError = "";
                return success;
            }
            else
            {
                Logger.Error(LastError);
                return null;
            }
        }

        /// <summary>
        /// High-value counterpart of GetRangeFilterLowValue with the same null-only failure test.
        /// </summary>
        public string GetRangeFilterHighValue(string columnname)
        {
            string success = getrangefilterhighvalue(columnname);
            if (success != null)
            {
                LastError = "";
                return success;
            }
            else
            {
                Logger.Error(LastError);
                return null;
            }
        }

        /// <summary>
        /// keepEmptyChecked is optional and is converted to a bool? by ProcessOptionalBool before
        /// the helper call, so the helper receives either a value or null.
        /// </summary>
        public bool SetCheckBoxFilterCheckedValues(string columnname, string values, string delimiter, object keepEmptyChecked)
        {
            try
            {
                // LastError is cleared up front, so a successful call leaves it empty even though
                // the success branch below does not touch it.
                LastError = "";
                bool? boolKeepEmptyChecked = ProcessOptionalBool(keepEmptyChecked);
                string what_failed = setcheckboxfiltercheckedvalues(columnname, values, delimiter, boolKeepEmptyChecked);
                // A non-empty helper result is thrown so the catch can add the column name to it.
                // For a result "X", LastError becomes the prefix followed by "X" and a newline,
                // and since this exception has no inner exception nothing follows the newline.
                if (!string.IsNullOrEmpty(what_failed))
                    throw new Exception(what_failed);
                else
                    return true;
            }
            catch (Exception ex)
            {
                LastError = "Error setting the checked values of the checkbox filter associated to the column \"" + columnname + "\" (function SetCheckBoxFilterCheckedValues): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Same flow as SetCheckBoxFilterCheckedValues, calling setrangefiltervaluerange with
        /// values, the delimiter and the converted keepEmptyChecked.
        /// </summary>
        public bool SetRangeFilterValueRange(string columnname, string values, string delimiter, object keepEmptyChecked)
        {
            try
            {
                LastError = "";
                bool? boolKeepEmptyChecked = ProcessOptionalBool(keepEmptyChecked);
                string what_failed = setrangefiltervaluerange(columnname, values, delimiter, boolKeepEmptyChecked);
                if (!string.IsNullOrEmpty(what_failed))
                    throw new Exception(what_failed);
                else
                    return true;
            }
            catch (Exception ex)
            {
                LastError = "Error setting the values of the range filter associated to the column \"" + columnname + "\" (function SetRangeFilterValueRange): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Passes only the column name to resetcheckboxfiltercheckedvalues, with the shared
        /// empty-string success contract and no try/catch.
        /// </summary>
        public bool ResetCheckBoxFilterCheckedValues(string columnname)
        {
            string success = resetcheckboxfiltercheckedvalues(columnname);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Range counterpart of the checkbox reset, calling resetrangefiltervaluerange.
        /// </summary>
        public bool ResetRangeFilterValueRange(string columnname)
        {
            string success = resetrangefiltervaluerange(columnname);
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Takes no arguments; which filters are reset is decided entirely by resetallfilters.
        /// </summary>
        public bool ResetAllFilters()
        {
            string success = resetallfilters();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Like ResetAllFilters, but calls resetallvisiblefilters.
        /// </summary>
        public bool ResetAllVisibleFilters()
        {
            string success = resetallvisiblefilters();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// No table or marking is passed, so markfilteredrows alone decides which filtering and
        /// marking apply.
        /// </summary>
        public bool MarkFilteredRows()
        {
            string success = markfilteredrows();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Parameterless wrapper over unmarkmarkedrows with the shared success contract.
        /// </summary>
        public bool UnmarkMarkedRows()
        {
            string success = unmarkmarkedrows();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Parameterless wrapper over invertmarkedrows; an empty result means success.
        /// </summary>
        public bool InvertMarkedRows()
        {
            string success = invertmarkedrows();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Parameterless wrapper over deletemarkedrows. Any helper exception reaches the caller,
        /// since there is no try/catch.
        /// </summary>
        public bool DeleteMarkedRows()
        {
            string success = deletemarkedrows();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Parameterless wrapper over filtertomarkedrows with the shared success contract.
        /// </summary>
        public bool FilterToMarkedRows()
        {
            string success = filtertomarkedrows();
            if (success == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = success;
                Logger.Error(LastError);
                return false;
            }
        }

        #endregion

        #region Template functions

        /// <summary>
        /// redirect chooses between applytemplatefromlibrary (true) and
        /// applytemplatefromlibrarywithoutredirection (false). Text that is not true/false fails
        /// early with its own message, and a null redirect throws at ToString and is reported by
        /// the catch.
        /// </summary>
        public bool ApplyTemplateFromLibrary(string templatetitle, string documenttitle, string libraryfoldername, string localfolder, object redirect)
        {
            try
            {
                Boolean boolConvert;
                if (Boolean.TryParse(redirect.ToString(), out boolConvert) == false)
                {
                    LastError = "Error applying the template \"" + templatetitle + "\" from the library (function ApplyTemplateFromLibrary): Web Panel redirection information is not available.";
                    Logger.Error(LastError);
                    return false;
                }

                string what_failed = "";
                if (boolConvert)
                {
                    what_failed = applytemplatefromlibrary(templatetitle, documenttitle, libraryfoldername, localfolder);
                }
                else
                {
                    what_failed = applytemplatefromlibrarywithoutredirection(templatetitle, documenttitle, libraryfoldername, localfolder);
                }

                // CompareTo("") == 0 is the emptiness test; a null helper result would throw here
                // and be reported through the catch.
                if (what_failed.CompareTo("") == 0)
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = what_failed;
                    Logger.Error(LastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Error applying the template \"" + templatetitle + "\" from the library (function ApplyTemplateFromLibrary): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }
        /// <summary>
        /// Local-file counterpart of ApplyTemplateFromLibrary with the same redirect handling: true
        /// calls applytemplatefromlocal and false calls the withoutredirection variant.
        /// </summary>
        public bool ApplyTemplateFromLocal(string templatepath, string documentpath, object redirect)
        {
            try
            {
                Boolean boolConvert;
                if (Boolean.TryParse(redirect.ToString(), out boolConvert) == false)
                {
                    LastError = "Error applying the template \"" + templatepath + "\" from the library (function ApplyTemplateFromLocal): Web Panel redirection information is not available.";
                    Logger.Error(LastError);
                    return false;
                }

                string what_failed = "";
                if (boolConvert)
                {
                    what_failed = applytemplatefromlocal(templatepath, documentpath);
                }
                else
                {
                    what_failed = applytemplatefromlocalwithoutredirection(templatepath, documentpath);
                }

                if (what_failed.CompareTo("") == 0)
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = what_failed;
                    Logger.Error(LastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Error applying the template \"" + templatepath + "\" from the library (function ApplyTemplateFromLocal): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Unlike the apply methods, a null redirect here means true, and only a non-null value
        /// that fails to parse is rejected.
        /// </summary>
        public bool SaveTemplateToLibrary(string templatetitle, string libraryfodername, object redirect, string createFolderIfMissing)
        {
            try
            {
                // bool.Parse accepts only true or false, ignoring case. A null or "yes" value
                // throws before anything is saved, and the catch turns that into a false return.
                bool boolCreateFolderIfMissing = bool.Parse(createFolderIfMissing);
                bool boolConvert;
                if (redirect == null)
                {
                    boolConvert = true;
                }
                else
                {
                    if (Boolean.TryParse(redirect.ToString(), out boolConvert) == false)
                    {
                        LastError = "Error saving the template \"" + templatetitle + "\" to the library (function SaveTemplateToLibrary): Web Panel redirection information is not available.";
                        Logger.Error(LastError);
                        return false;
                    }
                }

                string what_failed = "";
                // Saving runs inside a progress dialog. The delegate captures boolConvert and
                // boolCreateFolderIfMissing, and its result comes back through what_failed.
                SpotFireApplication.GetService<ProgressService>().ExecuteWithProgress("Template", "Saving template to the Library...", delegate ()
                {
                    what_failed = savetemplatetolibrary(templatetitle, libraryfodername, boolConvert, boolCreateFolderIfMissing);
                });

                if (what_failed.CompareTo("") == 0)
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = what_failed;
                    Logger.Error(LastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Error saving the template \"" + templatetitle + "\" to the library (function SaveTemplateToLibrary): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }

        /// <summary>
        /// Follows the same redirect rules as SaveTemplateToLibrary, with null meaning true, and
        /// calls savetemplatetofile inside a progress dialog.
        /// </summary>
        public bool SaveTemplateToFile(string templatepath, object redirect)
        {
            try
            {
                Boolean boolConvert;
                if (redirect == null)
                {
                    boolConvert = true;
                }
                else
                {
                    if (Boolean.TryParse(redirect.ToString(), out boolConvert) == false)
                    {
                        LastError = "Error saving the template \"" + templatepath + "\" to file (function SaveTemplateToFile): Web Panel redirection information is not available.";
                        Logger.Error(LastError);
                        return false;
                    }
                }

                string what_failed = "";
                SpotFireApplication.GetService<ProgressService>().ExecuteWithProgress("Template", "Saving template to a file...", delegate ()
                {
                    what_failed = savetemplatetofile(templatepath, boolConvert);
                });

                if (what_failed.CompareTo("") == 0)
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = what_failed;
                    Logger.Error(LastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Error saving the template \"" + templatepath + "\" to file (function SaveTemplateToFile): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }
        #endregion

        #region Library functions

        /// <summary>
        /// documenttitle is the only input. The helper's empty string means success, and any
        /// exception, including a null result reaching CompareTo, is caught and logged.
        /// </summary>
        public bool DeleteFileFromLibrary(string documenttitle)
        {
            try
            {
                string what_failed = "";
                what_failed = deletefilefromlibrary(documenttitle);
                if (what_failed.CompareTo("") == 0)
                {
                    LastError = "";
                    return true;
                }
                else
                {
                    LastError = what_failed;
                    Logger.Error(LastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastError = "Error deleting the document \"" + documenttitle + "\" from the library (function DeleteFileFromLibrary): " + ex.Message + "\n" + ex.InnerException;
                Logger.Error(LastError, ex);
                return false;
            }
        }
        #endregion

        #region Visualization functions

        /// <summary>
        /// The create methods share one contract: id, title, datatable and page go to the matching
        /// helper, an empty return means success, and anything else is logged into LastError. None
        /// of them catch exceptions.
        /// </summary>
        public bool CreateTable(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createtable(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls createbarchart under the shared create contract.
        /// </summary>
        public bool CreateBarchart(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createbarchart(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls createscatterplot under the shared create contract.
        /// </summary>
        public bool CreateScatterplot(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createscatterplot(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls createlinechart under the shared create contract.
        /// </summary>
        public bool CreateLinechart(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createlinechart(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls createcombinationchart under the shared create contract.
        /// </summary>
        public bool CreateCombinationchart(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createcombinationchart(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls createpiechart under the shared create contract.
        /// </summary>
        public bool CreatePiechart(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createpiechart(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Calls createscatterplot3d under the shared create contract.
        /// </summary>
        public bool CreateScatterplot3D(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createscatterplot3d(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Calls createtreemap under the shared create contract.
        /// </summary>
        public bool CreateTreemap(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createtreemap(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Calls createheatmap under the shared create contract.
        /// </summary>
        public bool CreateHeatmap(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createheatmap(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Calls createcrosstable under the shared create contract.
        /// </summary>
        public bool CreateCrosstable(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createcrosstable(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }
        /// <summary>
        /// Calls createboxplot under the shared create contract.
        /// </summary>
        public bool CreateBoxPlot(string id, string title, string datatable, string page)
        {
            string what_failed = "";
            what_failed = createboxplot(id, title, datatable, page);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        /// <summary>
        /// Takes title, showtitlebar and desciption as objects and passes them unconverted to
        /// setgeneralproperties, which decides how each is read. The visual is identified by id,
        /// and an empty return means success.
        /// </summary>
        public bool SetGeneralProperties(string id, object title, object showtitlebar, object desciption)
        {
            string what_failed = "";
            what_failed = setgeneralproperties(id, title, showtitlebar, desciption);
            if (what_failed == "")
            {
                LastError = "";
                return true;
            }
            else
            {
                LastError = what_failed;
                Logger.Error(LastError);
                return false;
            }
        }

        #endregion

        #endregion
    }
}
