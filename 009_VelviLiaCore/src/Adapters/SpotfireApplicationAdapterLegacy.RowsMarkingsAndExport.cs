/*
 * Edits and exports data in the open Spotfire document: it removes columns, relates tables,
 * appends rows from a URL, another table or a library information link, deletes rows, creates and
 * drives markings, and writes table contents to SBDF or STDF files. Most methods resolve their
 * table by name and fall back to the document's active data table when the name is empty. They
 * report outcome through strings instead of exceptions: most return "" on success and an error
 * text otherwise, while the marking lookups return a name or null and record failures in the
 * shared LastError. The row-based methods scan one column with a typed cursor, compare each
 * value's text form with a delimited list, and collect matching row indices into an IndexSet that
 * is then handed to the document as a RowSelection. The row-adding methods append into a table
 * when one is found and otherwise create a new table under the given name.
 */
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Application;
using NAL;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Data.Exceptions;
using System.Windows.Forms;
using Spotfire.Dxp.Data.Views;
using System.Net;
using Spotfire.Dxp.Html;
using System.Web;
using Newtonsoft.Json;
using Spotfire.Dxp.Data.TablePartitioning;
using Newtonsoft.Json.Linq;
using Spotfire.Dxp.Data.Aggregation;
using static System.Net.WebRequestMethods;
using Spotfire.Dxp.Data.Calculations;


namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        /// <summary>
        /// Removes each column named in a delimited list from one table, one column at a time
        /// through deletecolumn. It stops at the first failure, so columns earlier in the list stay
        /// removed and later ones are left untouched. Returns "" on success or the error text.
        /// </summary>
        private string deletecolumns(string tablename,string columnnames, string delimiter)
        {
            string errormessage = "";
            try
            {
                Logger.Debug("Deleting the columns " + columnnames + " from the data table " + tablename);
                if (String.IsNullOrEmpty(tablename))
                {
                    // An empty table name targets the document's active data table.
                    tablename = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }
                if (!String.IsNullOrEmpty(columnnames))
                {
                    string[] allcolumns;
                    // RemoveEmptyEntries drops blanks from doubled or trailing delimiters, so
                    // "A;;B;" split on ";" yields only A and B. An empty columnnames skips the
                    // loop and counts as success.
                    allcolumns = columnnames.Split(new string[] {delimiter}, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string onecolumn in allcolumns)
                    {
                        // deletecolumn signals failure with a non-empty string. That text is
                        // returned as is, without the catch block's prefix.
                        errormessage = deletecolumn(tablename, onecolumn);
                        if(!String.IsNullOrEmpty(errormessage))
                        {
                            return errormessage;
                        }
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                // Exceptions from the lookup or from deletecolumn become a logged message that is
                // returned, not rethrown.
                errormessage = errormessage + "\n\nError deleting the columns " + columnnames + " from the data table " + tablename + ": "
                + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }

        /// <summary>
        /// Relates two named tables through a join expression and replaces any relation the
        /// document already holds between that pair, so the new expression takes its place. Neither
        /// name falls back to the active table: both tables must exist, or a not-found message is
        /// returned before anything changes.
        /// </summary>
        private string createdatarelation(string lefttablename, string righttablename, string leftexpression, string rightexpression)
        {
            string errormessage = "";
            try
            {
                Logger.Debug("Create data table relation.");
                Spotfire.Dxp.Application.Document doc;
                Spotfire.Dxp.Data.DataTable lefttable;
                Spotfire.Dxp.Data.DataTable rightable;
                doc = SpotFireApplication.Document;
                if(!doc.Data.Tables.TryGetValue(lefttablename, out lefttable))
                {
                    return "Error creating the relation between " + lefttablename + " and " + righttablename + " (using " + leftexpression + "="+ rightexpression + "): could not find the data table \"" + lefttablename + "\"";
                }
                if(!doc.Data.Tables.TryGetValue(righttablename, out rightable))
                {
                    return "Error creating the relation between " + lefttablename + " and " + righttablename + " (using " + leftexpression + "=" + rightexpression + "): could not find the data table \"" + righttablename + "\"";
                }
                Spotfire.Dxp.Data.DataRelation toremove;
                // Any relation the document already has for this table pair is found here, so it
                // can be dropped before the new one is added.
                toremove = doc.Data.Relations.FindRelation(lefttable, rightable);
                if(toremove!=null)
                {
                    doc.Data.Relations.Remove(toremove);
                }
                // The two sides are joined with "=", so leftexpression "[ID]" and rightexpression
                // "[CustomerID]" give "[ID]=[CustomerID]". Each side must already be a valid
                // expression for its own table.
                doc.Data.Relations.Add(lefttable, rightable, leftexpression + "=" + rightexpression);
                return "";
            }
            catch (Exception e)
            {
                errormessage = errormessage + "\n\nError creating the relation between " + lefttablename + " and " + righttablename + " (using " + leftexpression + "=" + rightexpression + "): "
                + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }

        /// <summary>
        /// Downloads a file and appends its rows to a table, or creates the table when none is
        /// found. The reader is picked from the extension of the URL path. STDF and SBDF get their
        /// own readers, and each falls back to plain text reading when it throws. Any other
        /// extension is read as text. Returns "" on success or an error text.
        /// </summary>
        private string addrowsfromurl(string destinationdt, string sourceurl)
        {

            string errormessage = "";
            Stream mystream = null;
            try
            {
                Spotfire.Dxp.Data.DataTable sfdatatable = null;
                Spotfire.Dxp.Application.Document mydoc = SpotFireApplication.Document;
                Logger.Debug("Adding rows from URL.");
                // An empty name targets the active table. A name that is not found leaves
                // sfdatatable null, which later makes the method create a new table with that
                // name.
                if (String.IsNullOrEmpty(destinationdt))
                {
                    sfdatatable = mydoc.ActiveDataTableReference;
                }
                else
                {
                    mydoc.Data.Tables.TryGetValue(destinationdt, out sfdatatable);
                }
                // new Uri throws for a malformed or relative address, and that ends in the outer
                // catch.
                Uri myurl = new Uri(sourceurl);
                mystream = DownloadStream(myurl);
                // A null stream from DownloadStream is reported as a failure before any data
                // source is built.
                if (mystream==null)
                {
                    return "Error adding rows from URL: could not get text data from \"" + sourceurl + "\"";
                }

                DataSource mydatasource;

                bool isitstdf = false;
                bool isitsbdf = false;
                // The extension is the text after the last dot of the path alone, so a query
                // string does not affect it: "/files/sales.SBDF?x=1" gives "SBDF", matched without
                // regard to case. A path with no dot, or whose last dot sits in a folder name, as
                // in "/v1.2/data", is read as text.
                if (myurl.AbsolutePath.LastIndexOf(".") != -1)
                {
                    string extension = myurl.AbsolutePath.Substring(myurl.AbsolutePath.LastIndexOf(".")+1);
                    if (extension.ToUpper().CompareTo("STDF")==0)
                    {
                        isitstdf = true;
                    }
                    else if (extension.ToUpper().CompareTo("SBDF") == 0)
                    {
                        isitsbdf = true;
                    }
                }

                if (isitstdf)
                {
                    try
                    {
                        // If the STDF reader throws, the same stream is handed to the text reader
                        // before giving up. A failure of that fallback sets LastError as well as
                        // returning it.
                        mydatasource = new StdfFileDataSource(mystream);
                    }
                    catch (Exception e)
                    {
                        Logger.Warn("addrowsfromurl failed to read STDF.", e);
                        try
                        {
                            mydatasource = new TextFileDataSource(mystream);
                        }
                        catch (Exception e2)
                        {
                            LastError = "Exception in AddRowsFromURL: " + e2.Message;
                            Logger.Error(LastError, e2);
                            return LastError;
                        }
                    }
                }
                else if (isitsbdf)
                {
                    try
                    {
                        // This mirrors the STDF branch: a failed SBDF read is logged as a warning
                        // and retried as text.
                        mydatasource = new SbdfFileDataSource(mystream);
                    }
                    catch (Exception e)
                    {
                        Logger.Warn("addrowsfromurl failed to read SBDF.", e);
                        try
                        {
                            mydatasource = new TextFileDataSource(mystream);
                        }
                        catch (Exception e2)
                        {
                            LastError = "Exception in AddRowsFromURL: " + e2.Message;
                            Logger.Error(LastError, e2);
                            return LastError;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Any other extension, or none, is read as text, with no second reader to
                        // fall back to.
                        mydatasource = new TextFileDataSource(mystream);
                    }
                    catch (Exception e)
                    {
                        LastError = "Exception in AddRowsFromURL: " + e.Message;
                        Logger.Error(LastError, e);
                        return LastError;
                    }
                }

                if (sfdatatable != null)
                {
                    // The rows are appended with settings built from the target table and this
                    // source.
                    AddRowsSettings mysettings = new AddRowsSettings(sfdatatable, mydatasource);
                    sfdatatable.AddRows(mydatasource, mysettings);
                }
                else
                {
                    // This branch runs when the named table was not found. A new table named
                    // destinationdt is created from the downloaded source.
                    mydoc.Data.Tables.Add(destinationdt, mydatasource);
                }
                return "";
            }
            catch (Exception e)
            {
                errormessage = errormessage + "\n\nError AddRowsFromURL: " + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
            finally
            {
                // The stream is closed on every exit after it was opened, including the early
                // returns for unreadable formats. This happens only after the append or the table
                // creation has returned.
                if(mystream!=null)
                {
                    mystream.Close();
                }
            }
        }

        /// <summary>
        /// Appends every row of one table to another through a DataTableDataSource wrapped around
        /// the source table. When the destination is not found, it creates a new table under the
        /// destination name instead. The source must exist, and an empty destination name targets
        /// the active table.
        /// </summary>
        private string addrowsfromdatatable(string sourcetable, string destinationtable)
        {
            string errormessage = "";
            try
            {
                
                Spotfire.Dxp.Data.DataTable sfdatatable;
                Spotfire.Dxp.Application.Document myDoc = SpotFireApplication.Document;

                Logger.Debug("Adding rows from data table.");
                if(!myDoc.Data.Tables.TryGetValue(sourcetable, out sfdatatable))
                {
                    return "Error adding rows from the data table " + sourcetable + " to the data table " + destinationtable + ": could not find the data table \"" + sourcetable + "\"";
                }
                Spotfire.Dxp.Data.DataTable destsfdatatable = null;
                if (String.IsNullOrEmpty(destinationtable))
                {
                    destsfdatatable = myDoc.ActiveDataTableReference;
                }
                else
                {
                    myDoc.Data.Tables.TryGetValue(destinationtable, out destsfdatatable);
                }
                
                // Wrapping the source table as an import source lets it go through the same
                // AddRows and Tables.Add calls that the URL and information-link methods use.
                Spotfire.Dxp.Data.DataSource mydatasource = new Spotfire.Dxp.Data.Import.DataTableDataSource(sfdatatable);
                if (destsfdatatable!=null)
                {
                    AddRowsSettings mysettings = new AddRowsSettings(destsfdatatable, mydatasource);
                    destsfdatatable.AddRows(mydatasource, mysettings);
                }
                else
                {
                    // For example, a destination named "Archive" that is not in the document
                    // becomes a new table "Archive" built from the source table.
                    myDoc.Data.Tables.Add(destinationtable, mydatasource);
                }
                return "";
            }
            catch (Exception e)
            {
                errormessage = errormessage + "\n\nError adding rows from the data table " + sourcetable + " to the data table " + destinationtable + ": "
                + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }

        /// <summary>
        /// Finds an information link in the library by name or by full path. It builds named
        /// parameter values from a JSON string when one is given, then loads the link's data into
        /// the destination table: by appending when that table exists, or as a new table otherwise.
        /// </summary>
        private string addrowsfrominformationlink(string informationlinkid, string destinationtable, object parameters)
        {
            string errormessage = "";
            try
            {
                List<InformationLinkParameter> sfInformationLinkParameters = new List<InformationLinkParameter>();
                InformationLinkDescriptor myInformationLink = null;

                Logger.Debug("Adding rows from information link.");

                try
                {
                    // An id containing "/" is taken as a library path. The regex keeps the text
                    // after the last slash, so "/Sales/Links/Orders" searches by the name
                    // "Orders", and only a result whose Path equals the full id is used. This
                    // tells apart links that share a name in different folders.
                    if (informationlinkid.Contains("/"))
                    {
                        Regex namePattern = new Regex(@"([^/]+)$");
                        Match nameMatch = namePattern.Match(informationlinkid);
                        InformationModelElementDescriptorCollection informationLinkList = InformationLinkDataSource.FindAll("name:" + nameMatch.Groups[1].Value);
                        foreach (InformationLinkDescriptor descriptor in informationLinkList)
                        {
                            if (descriptor.Path.CompareTo(informationlinkid) == 0)
                            {
                                myInformationLink = descriptor;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a slash, the first link returned for that name is taken,
                        // whichever folder holds it.
                        myInformationLink = InformationLinkDataSource.FindAll("name:" + informationlinkid).First;
                    }
                }
                catch (Exception e)
                {
                    // A lookup that throws and one that finds nothing both produce the same
                    // not-found message, and neither touches the document.
                    errormessage = "Exception in AddRowsFromInformationLink: no existing information link likes " + informationlinkid + " in Library";
                    Logger.Error(errormessage, e);
                    return errormessage;
                }

                if (myInformationLink == null)
                {
                    errormessage = "Exception in AddRowsFromInformationLink: no existing information link likes " + informationlinkid + " in Library";
                    Logger.Error(errormessage);
                    return errormessage;
                }

                if (myInformationLink != null)
                {
                    // parameters must be a string or null. Any other type fails this cast and
                    // reaches the outer catch.
                    String myparameters = (String)parameters;
                    if (!String.IsNullOrEmpty(myparameters))
                    {
                        // The JSON text is turned into a dictionary keyed by parameter id. Only
                        // the link's own named parameters that appear in it are passed on, and
                        // extra keys are ignored.
                        Dictionary<string, object> parametersFromJson = getInformationLinkParameters(myparameters);

                        foreach (InformationLinkParameter parameter in myInformationLink.NamedParameters)
                        {
                            if (parametersFromJson.ContainsKey(parameter.ParameterId))
                            {
                                object[] values;
                                // Each JSON value is converted to an object array according to the
                                // parameter's declared data type, and then wrapped as a named
                                // parameter.
                                values = CreateObjectArray(parameter.DataType, parametersFromJson[parameter.ParameterId]);
                                sfInformationLinkParameters.Add(InformationLinkParameter.CreateNamedParameter(parameter.ParameterId, values));
                            }
                        }
                    }
                }
                
                InformationLinkDataSource source;
                // When no parameter matched, or no JSON was given, the source is built without a
                // parameter list, so no parameter values are supplied.
                if (sfInformationLinkParameters.Count != 0)
                {
                    source = new InformationLinkDataSource(myInformationLink.Identifier, sfInformationLinkParameters);
                }
                else
                {
                    source = new InformationLinkDataSource(myInformationLink.Identifier);
                }

                Spotfire.Dxp.Data.DataTable sfdatatable = null;
                Spotfire.Dxp.Application.Document mydoc = SpotFireApplication.Document;
                if (String.IsNullOrEmpty(destinationtable))
                {
                    sfdatatable = mydoc.ActiveDataTableReference;
                }
                else
                {
                    // A destination name that is not found leaves sfdatatable null, and the loaded
                    // data then becomes a new table with that name.
                    mydoc.Data.Tables.TryGetValue(destinationtable, out sfdatatable);
                }

                if (sfdatatable != null)
                {
                    AddRowsSettings mysettings = new AddRowsSettings(sfdatatable, source);
                    sfdatatable.AddRows(source, mysettings);
                }
                else
                {                    
                    mydoc.Data.Tables.Add(destinationtable, source);
                }
                return "";
            }
            catch (Exception e)
            {
                errormessage = errormessage + "\n\nError adding rows from information link: " + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }        

        /// <summary>
        /// Deletes every row whose value in the given column appears in a delimited list. Values
        /// are compared as text: each cell is read through a cursor of the column's type and
        /// converted with ToString, so in an Integer column the list entry "42" removes rows
        /// holding 42. Returns "" on success, including when nothing matched.
        /// </summary>
        private string deleterows(string tablename, string columnidname, string values, string delimiter)
        {
            string errormessage = "";
            try
            {
                Spotfire.Dxp.Data.DataTable sfdatatable = null;

                Logger.Debug("Deleting rows.");
                if (String.IsNullOrEmpty(tablename))
                {
                    sfdatatable = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(tablename, out sfdatatable);
                }
                if (sfdatatable == null)
                {
                    errormessage = "Exception in DeleteRows: no existing data table " + tablename;
                    return errormessage;
                }
                // The column must exist under this exact name. If it does not, a message is
                // returned without logging and no rows change.
                if (!sfdatatable.Columns.Contains(columnidname))
                {
                    errormessage = "Exception in DeleteRows: column " + columnidname + " does not exist in data table\"" + tablename + "\"";
                    return errormessage;
                }

                List<String> idvalues = new List<String>(GetArrayFromString(values, delimiter));
                DataColumn idcolumn = sfdatatable.Columns[columnidname];
                Spotfire.Dxp.Data.DataValueCursor cursor;
                // The cursor type follows the column type, so ValidValue arrives as a typed value
                // before it is turned into text. Date and DateTime use a formatted cursor, so list
                // entries must match the formatted date text. Any type not listed here is read as
                // string.
                if (idcolumn.Properties.DataType == Spotfire.Dxp.Data.DataType.Integer)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<int>(idcolumn);
                }
                else if (idcolumn.Properties.DataType == Spotfire.Dxp.Data.DataType.LongInteger)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<long>(idcolumn);
                }
                else if (idcolumn.Properties.DataType == DataType.Date || idcolumn.Properties.DataType == DataType.DateTime)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.CreateFormatted(idcolumn);
                }
                else if (idcolumn.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<string>(idcolumn);
                }
                else if (idcolumn.Properties.DataType == DataType.Real)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<double>(idcolumn);
                }
                else if (idcolumn.Properties.DataType == DataType.Currency)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<Decimal>(idcolumn);
                }
                else
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<string>(idcolumn);
                }

                // The index set spans every row of the table and starts empty. Matching row
                // indices are added while the rows are scanned.
                IndexSet mySelection = new IndexSet(sfdatatable.RowCount, false);
                foreach (Spotfire.Dxp.Data.DataRow row in sfdatatable.GetRows(cursor))
                {
                    // Cells with no valid value are skipped, so an empty cell never causes a row
                    // to be deleted.
                    if (cursor.CurrentDataValue.HasValidValue)
                    {
                        // List.Contains uses exact, case-sensitive string equality, and repeated
                        // entries in the list make no difference.
                        if (idvalues.Contains(((object)cursor.CurrentDataValue.ValidValue).ToString()))
                        {
                            mySelection.AddIndex(row.Index);
                        }
                    }
                }
                RowSelection rowselection = new RowSelection(mySelection);
                // Removal runs once, after the scan has finished, so the row indices collected
                // above still refer to the rows they were read from.
                sfdatatable.RemoveRows(rowselection);
                return "";
            }
            catch (Exception e)
            {
                errormessage = "Exception in DeleteRows: " + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }

        /// <summary>
        /// Removes every row of the resolved table by passing the document's all-rows selection for
        /// that table; the table's columns are kept. Returns "" on success or an error text when
        /// the table is missing or the call throws.
        /// </summary>
        private string deleteallrows(string tablename)
        {
            string errormessage = "";
            try
            {
                Spotfire.Dxp.Data.DataTable sfdatatable = null;

                Logger.Debug("Deleting all rows.");
                if (String.IsNullOrEmpty(tablename))
                {
                    sfdatatable = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(tablename, out sfdatatable);
                }
                if (sfdatatable == null)
                {
                    errormessage = "Exception in DeleteAllRows: the data table " + tablename + " cannot be found.";
                    return errormessage;
                }

                sfdatatable.RemoveRows(SpotFireApplication.Document.Data.AllRows.GetSelection(sfdatatable));

                return "";
            }
            catch (Exception e)
            {
                errormessage = "Exception in DeleteAllRows: " + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }

        /// <summary>
        /// Marks the rows whose value in a column appears in a delimited list, either adding them
        /// to what is already marked in that table or replacing it. clearTableBeforeMarking is
        /// compared as exact lowercase text. With a non-empty list, only "false" keeps the current
        /// marks, and any other value starts from none. Validation failures return an error text,
        /// but an exception returns null with the text in LastError.
        /// </summary>
        private string markdata(string dataTableName, string columnName, string MarkingName, string valuesstring, string delimiter, string clearTableBeforeMarking)
        {
            try
            {
                Spotfire.Dxp.Data.DataTable sfDataTable = null;

                Logger.Debug("Marking the data table " + dataTableName + ".");
                if (String.IsNullOrEmpty(dataTableName))
                {
                    // Use active data table.
                    sfDataTable = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(dataTableName, out sfDataTable);
                }
                // An unknown table name or a missing active table returns a message before any
                // marking is touched.
                if (sfDataTable==null)
                {
                    return "Error marking data: could not get the data table \"" + dataTableName + "\".";
                }
                if (!sfDataTable.Columns.Contains(columnName))
                {
                    return "Error marking data: the column " + columnName + " does not exist in the data table \"" + dataTableName + "\".";
                }
                DataMarkingSelection markingSel=null;                
                if (String.IsNullOrEmpty(MarkingName))
                {
                    // Use active marking.
                    markingSel = SpotFireApplication.Document.ActiveMarkingSelectionReference;
                }
                else
                {
                    try
                    {
                        // The indexer sits in its own try, so an unknown marking name is logged
                        // and gives a specific message instead of the generic one below.
                        markingSel = SpotFireApplication.Document.Data.Markings[MarkingName];
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error marking data: could not get the marking \"" + MarkingName + "\"", e);
                        return "Error marking data: could not get the marking \"" + MarkingName + "\".";
                    }
                }

                string[] valuesArray;
                valuesArray = GetArrayFromString(valuesstring, delimiter);

                // An empty list marks nothing new. Only when clearTableBeforeMarking is "true" is
                // an empty selection set, which clears this table's marking; any other value
                // leaves it as it is.
                if (valuesArray==null || valuesArray.GetLength(0) == 0)
                {
                    if (clearTableBeforeMarking == "true")
                    {
                        IndexSet emptyMarking = new IndexSet(sfDataTable.RowCount, false);
                        markingSel.SetSelection(new RowSelection(emptyMarking), sfDataTable);
                    }
                    return "";
                }

                //create indexset
                IndexSet mySelection;
                if (clearTableBeforeMarking=="false")
                {
                    // The current marked rows of this table are copied in, so matches are added to
                    // them. For example, marked rows {1,2} plus a match on row 5 give {1,2,5} with
                    // "false", and {5} with "true".
                    mySelection = new IndexSet(markingSel.GetSelection(sfDataTable).AsIndexSet());
                }
                else
                {
                    mySelection = new IndexSet(sfDataTable.RowCount, false);
                }

                List<String> values = new List<String>(valuesArray);
                DataColumn column = sfDataTable.Columns[columnName];
                Spotfire.Dxp.Data.DataValueCursor cursor;
                // The cursor is chosen by column type in the same way as in deleterows. Date and
                // DateTime values are therefore compared by their formatted text, and unlisted
                // types are read as string.
                if (column.Properties.DataType == Spotfire.Dxp.Data.DataType.Integer)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<int>(column);
                }
                else if (column.Properties.DataType == Spotfire.Dxp.Data.DataType.LongInteger)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<long>(column);
                }
                else if (column.Properties.DataType == DataType.Date || column.Properties.DataType == DataType.DateTime)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.CreateFormatted(column);
                }
                else if (column.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<string>(column);
                }
                else if (column.Properties.DataType == DataType.Real)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<double>(column);
                }
                else if (column.Properties.DataType == DataType.Currency)
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<Decimal>(column);
                }
                else
                {
                    cursor = Spotfire.Dxp.Data.DataValueCursor.Create<string>(column);
                }
                
                foreach (Spotfire.Dxp.Data.DataRow row in sfDataTable.GetRows(cursor))
                {
                    // Cells without a valid value are never marked.
                    if (cursor.CurrentDataValue.HasValidValue)
                    {
                        if (values.Contains(((object)cursor.CurrentDataValue.ValidValue).ToString()))
                        {
                            mySelection.AddIndex(row.Index);
                        }
                    }
                }

                RowSelection selection = new RowSelection(mySelection);
                // The built set is applied to this table through the chosen marking, which is
                // either the named one or the active one.
                markingSel.SetSelection(selection, sfDataTable);
                return "";

            }
            catch (Exception e)
            {
                // Unlike the validation branches above, an exception returns null, and the message
                // is left only in LastError.
                LastError = "Error marking the data table " + dataTableName + ": " + e.Message
				                              + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return null;
            }
        }

        /// <summary>
        /// Returns name unchanged when no marking uses it. Otherwise it appends " (n)", with n
        /// counting up from 2, until a free name is found: if "Sales" and "Sales (2)" are taken,
        /// the result is "Sales (3)". After trying n up to 499999 it sets LastError and returns "",
        /// which addmarking treats as failure.
        /// </summary>
        private string createUniqueMarkingName(string name, DataMarkingSelectionCollection collector)
        {
            Int32 numberOfTries = 2;
            Int32 maxPossibleNumberOfTries = 500000;
            String newName;

            if (!collector.Contains(name))
            {
                // No need to change the name
                return name;
            }

            while (numberOfTries<maxPossibleNumberOfTries)
            {
                newName = name + " (" + numberOfTries.ToString() + ")";
                if (!collector.Contains(newName))
                {
                    // It does not exist yet
                    return newName;
                }
                numberOfTries = numberOfTries + 1;
            }
            LastError = "Error creating a unique marking name: too many attempts to use the same marker name. ";
            return "";
        }

        /// <summary>
        /// Creates a marking, or reuses an existing one, and optionally sets its colour. Returns
        /// the name of the marking that was acted on, or null on failure with LastError set. When
        /// the name is taken and replaceMarking is not true, a new marking with a numbered name is
        /// added. When it is true, the existing marking is kept and only its colour may change.
        /// </summary>
        private string addmarking(string markingname, string markingcolor, Object replaceMarking)
        {
            try
            {
                bool ReplaceMarking = false;
                Logger.Debug("Adding marking.");
                // replaceMarking is read through ToString and Boolean.TryParse, so a bool true and
                // the texts "True" or "true" all count, and anything unparseable counts as false.
                // A null argument throws on ToString and ends in the catch, which returns null.
                Boolean.TryParse(replaceMarking.ToString(), out ReplaceMarking);
                if (!String.IsNullOrEmpty(markingname))
                {
                    DataMarkingSelectionCollection markingReferences = SpotFireApplication.Document.Data.Markings;
                    DataMarkingSelection createmarking;
                    if (markingReferences.TryGetValue(markingname, out createmarking))
                    {
                        if (ReplaceMarking == false)
                        {
                            string createMarkingName = createUniqueMarkingName(markingname, markingReferences);
                            if (createMarkingName == "")
                            {
                                // An exhausted name search returns null, and LastError keeps the
                                // text set by createUniqueMarkingName.
                                return null;
                            }
                            else
                            {
                                createmarking = markingReferences.Add(createMarkingName);
                            }
                        }
                    }
                    else
                    {
                        createmarking = markingReferences.Add(markingname);
                    }
                    
                    if (!String.IsNullOrEmpty(markingcolor))
                    {
                        // Alpha is forced to 255, so the marking colour is opaque even when the
                        // given colour carries transparency.
                        Int32 alpha = 255;
                        if (markingcolor.StartsWith("#"))
                        {
                            // Text starting with "#" is read as an HTML colour such as "#FF8800",
                            // and anything else as a known colour name such as "Red".
                            // Color.FromName gives a colour with all channels zero for an unknown
                            // name, which becomes opaque black here.
                            createmarking.Color = Color.FromArgb(alpha, ColorTranslator.FromHtml(markingcolor));
                        }
                        else
                        {
                            createmarking.Color = Color.FromArgb(alpha, Color.FromName(markingcolor));
                        }
                    }
                    LastError = "";
                    // The actual name is returned, which differs from markingname when a numbered
                    // name was created.
                    return createmarking.Name;
                }
                // This is reached only when markingname is null or empty.
                LastError = "Error adding marking: the marking name cannot be empty. ";
                return null;
            }
            catch (Exception e)
            {
                LastError = "Error adding the marking \""+markingname+"\": "+ e.Message + "\n" + e.InnerException;
				Logger.Error(LastError, e);
				return null;
            }
        }
        
        /// <summary>
        /// Returns the active marking's name, or "" when the document has no active marking.
        /// LastError is cleared on success, and on an exception it returns null with the message in
        /// LastError.
        /// </summary>
        private string getactivemarking()
        {
            try
            {
                string activemarking = "";
                Logger.Debug("Getting the active marking.");
                if (SpotFireApplication.Document.ActiveMarkingSelectionReference != null)
                {
                    activemarking = SpotFireApplication.Document.ActiveMarkingSelectionReference.Name;
                }
                LastError = "";
                return activemarking;
            }
            catch (Exception e)
            {
                LastError = "Error getting the active marking: " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return null;
            }
        }

        /// <summary>
        /// Returns the default marking's name and clears LastError. If reading it throws, as with a
        /// missing default, it returns null with the message in LastError.
        /// </summary>
        private string getdefaultmarking()
        {
            try
            {
                Logger.Debug("Getting the default marking.");
                string defaultmarking = SpotFireApplication.Document.Data.Markings.DefaultMarkingReference.Name;
                LastError = "";
                return defaultmarking;
            }
            catch (Exception e)
            {
                LastError = "Error getting the default Marking: " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return null;
            }
        }

        /// <summary>
        /// Makes an existing marking the document's default and returns "" on success. An empty
        /// name sets LastError and returns the same text. An unknown name returns a message without
        /// touching LastError, and the current default stays as it is.
        /// </summary>
        private string setdefaultmarking(string markingName)
        {
            string errormessage = "";
            try
            {
                Logger.Debug("Setting the default marking.");
                if (String.IsNullOrEmpty(markingName))
                {
                    LastError = "Error setting the marking \"" + markingName + "\" as default: the marking name cannot be null or empty.";
                    return LastError;
                }
                DataManager dataManager = SpotFireApplication.Document.Data;
                DataMarkingSelection changemarking = null;
                if (dataManager.Markings.TryGetValue(markingName, out changemarking))
                {
                    dataManager.Markings.DefaultMarkingReference = changemarking;
                }
                else
                {
                    errormessage = "Error setting the marking \"" + markingName + "\" as default: it does not exist or is not accessible.";
                }
                return errormessage;
            }
            catch (Exception e)
            {
                errormessage = "Error setting the marking \"" + markingName + "\" as default: " + e.Message + "\n" + e.InnerException;
                Logger.Error(errormessage, e);
                return errormessage;
            }
        }

        /// <summary>
        /// Writes the first rows of a table to the file folderpath\filename.fileformat. It uses the
        /// SBDF writer when fileformat is "sbdf" in any case, and the STDF writer for every other
        /// value, while fileformat still becomes the file extension. A missing folder is created,
        /// and an empty file name is built from the table name. Returns "" on success, or the error
        /// text, which is also stored in LastError.
        /// </summary>
        private string exportalldata(string datatablename, string folderpath, string filename, string fileformat, string columns, Object numRows)
        {
            FileStream exportedfile = null;
            try
            {
                Spotfire.Dxp.Data.DataTable datatabletoexport = null;
                Spotfire.Dxp.Data.Export.DataWriter writer = null;
                Logger.Debug("Exporting all data from the data table " + datatablename + ".");
                if (String.IsNullOrEmpty(datatablename))
                {
                    datatabletoexport = (Spotfire.Dxp.Data.DataTable)SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out datatabletoexport);
                }
                if (datatabletoexport == null)
                {
                    LastError = "Exception in exportalldata: the data table name " + datatablename + " is not valid.";
                    return LastError;
                }

                if (String.Equals(fileformat, "sbdf", StringComparison.OrdinalIgnoreCase))
                {
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                }
                else
                {
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                }

                // Failing to create the folder is reported as an unreachable folder, before any
                // file is opened.
                if (!Directory.Exists(folderpath))
                {
                    // Try to create the directory.
                    try
                    {
                        Directory.CreateDirectory(folderpath);
                    }
                    catch (Exception e)
                    {
                        LastError = "Exception exporting all data from the data table " + datatablename + ": unable to reach the folder " + folderpath + "";
                        Logger.Error(LastError, e);
                        return LastError;
                    }
                }

                if (String.IsNullOrEmpty(filename))
                {
                    // Spaces become underscores, so the table "Sales Data" is written to
                    // "Sales_Data" followed by the extension.
                    filename = datatabletoexport.Name.Replace(' ', '_');
                }

                // Open stream.
                exportedfile = new FileStream(folderpath + "\\" + filename + "." + fileformat, FileMode.Create);

                //- get indices of rows
                List<int> exportingRows = new List<int>();
                // A null or empty numRows means all rows. Otherwise numRows is parsed as an
                // integer, and the loop below also stops at RowCount, so "10" on 100 rows exports
                // rows 0 to 9 while "500" exports all 100. Zero or a negative number exports no
                // rows, and non-numeric text throws in Parse and ends in the catch.
                Int32 numberOfRowsToExport = 0;
                if (numRows == null)
                {
                    numberOfRowsToExport = datatabletoexport.RowCount;
                }
                else if (numRows.ToString().CompareTo("") != 0)
                {
                    numberOfRowsToExport = Int32.Parse(numRows.ToString());
                }
                else
                {
                    numberOfRowsToExport = datatabletoexport.RowCount;
                }

                for (Int32 i = 0; i < numberOfRowsToExport && i < datatabletoexport.RowCount; i++)
                {
                    exportingRows.Add(i);
                }
                //- get columnames
                List<String> columnstoexport = getExportingColumns(datatabletoexport, columns, ",");
                // Columns are given as comma-separated names. If some were given but none matches
                // a column of the table, the file is closed and an error is returned, leaving the
                // file without data.
                if (!String.IsNullOrEmpty(columns) && columnstoexport.Count == 0)
                {
                    exportedfile.Close();
                    LastError = "Exception exporting all data from the data table " + datatablename + ": the names of columns specified do not correspond with the names of columns in the data table.";
                    return LastError;
                }
                
                // Only the indices in exportingRows and the resolved columns are written. The file
                // was opened with FileMode.Create, which replaces any existing file at the same
                // path.
                writer.Write(exportedfile, datatabletoexport, exportingRows, columnstoexport);
                // Close stream.
                exportedfile.Close();

                return "";
            }
            catch (Exception e)
            {
                // If the stream was opened before the failure, it is closed here so the file is
                // not left open.
                if (exportedfile != null)
                {
                    exportedfile.Close();
                }
                LastError = "Exception exporting all data from the data table " + datatablename + ": " + e.Message + "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return LastError;
            }
        }

        /// <summary>
        /// Follows the same flow as exportalldata, but the rows come from the document's active
        /// filtering scheme: only rows that pass the current filters for this table are written,
        /// optionally capped at numRows of them.
        /// </summary>
        private string exportfiltereddata(string datatablename, string folderpath, string filename, string fileformat, string columns, Object numRows)
        {
            FileStream exportedfile = null;
            try
            {
                Spotfire.Dxp.Data.DataTable datatabletoexport = null;
                Spotfire.Dxp.Data.Export.DataWriter writer = null;
                IndexSet myindices = null;

                Logger.Debug("Exporting filtered data table.");
                if (String.IsNullOrEmpty(datatablename))
                {
                    datatabletoexport = (Spotfire.Dxp.Data.DataTable)SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(datatablename, out datatabletoexport);
                }

                if (datatabletoexport == null)
                {
                    LastError = "Exception exporting filtered data: the data table name " + datatablename + " is not valid.";
                    return LastError;
                }

                if (String.Equals(fileformat, "sbdf", StringComparison.OrdinalIgnoreCase))
                {
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.SbdfDataWriter);
                }
                else
                {
                    writer = SpotFireApplication.CreateDataWriter(DataWriterTypeIdentifiers.StdfDataWriter);
                }
                
                if (!Directory.Exists(folderpath))
                {
                    // Try to create the directory.
                    try
                    {
                        Directory.CreateDirectory(folderpath);
                    }
                    catch (Exception e)
                    {
                        LastError = "Exception exporting filtered data from the data table " + datatablename + ": unable to reach the folder " + folderpath + "";
                        Logger.Error(LastError, e);
                        return LastError;
                    }
                }

                if (String.IsNullOrEmpty(filename))
                {
                    filename = datatabletoexport.Name.Replace(' ', '_');
                }

                // Open stream.
                exportedfile = new FileStream(folderpath + "\\" + filename + "." + fileformat, FileMode.Create);

                //- get indices of rows
                myindices = SpotFireApplication.Document.ActiveFilteringSelectionReference
                    .GetSelection(datatabletoexport).AsIndexSet();

                // cap indexset by numRows
                if (numRows != null && numRows.ToString().CompareTo("") != 0)
                {
                    // The cap keeps the first maxRows indices in the order the filtered set
                    // enumerates them. For example, filtered rows {3,7,9,12} with numRows "2" keep
                    // {3,7}.
                    int maxRows = Int32.Parse(numRows.ToString());
                    // When no rows pass the filter, or maxRows is zero or negative, the stream is
                    // closed and "" is returned with nothing written. The file just created
                    // therefore stays empty.
                    if (myindices.Count > 0 && maxRows>0)
                    {
                        // The new set is sized to the table's full row count, so every index taken
                        // from the filtered set fits in it.
                        IndexSet myindices2 = new IndexSet(datatabletoexport.RowCount, false);
                        int counter_rows = 0;
                        foreach (int index in myindices)
                        {
                            counter_rows++;
                            myindices2.AddIndex(index);
                            if (counter_rows == maxRows)
                            {
                                break;
                            }
                        }
                        myindices = myindices2;
                    }
                    else
                    {
                        exportedfile.Close();
                        return "";
                    }
                }

                //- get columns
                List<String> columnstoexport = getExportingColumns(datatabletoexport, columns, ",");
                // As in exportalldata, if column names were given but none matches the table, the
                // file is closed and an error is returned.
                if (!String.IsNullOrEmpty(columns) && columnstoexport.Count == 0)
                {
                    exportedfile.Close();
                    LastError = "Exception exporting filtered data from the data table " + datatablename + ": the names of columns specified do not correspond with the names of columns in table.";
                    return LastError;
                }

                // Only the filtered, and possibly capped, row indices are written, in the resolved
                // columns.
                writer.Write(exportedfile, datatabletoexport, myindices, columnstoexport);
                exportedfile.Close();
                return "";
            }
            catch (Exception e)
            {
                // If the stream was opened before the failure, it is closed here; the message is
                // stored in LastError and returned.
                if (exportedfile != null)
                {
                    exportedfile.Close();
                }
                LastError = "Exception exporting filtered data from the data table " + datatablename + ": " + e.Message +
                            "\n" + e.InnerException;
                Logger.Error(LastError, e);
                return LastError;
            }
        }
    }
}
