/*
 * Edits the data of the open Spotfire document: it adds a table from a downloaded STDF stream,
 * joins extra columns into a table from another table, a downloaded file or a library information
 * link, removes tables together with their visualizations and relations, and renames tables or
 * columns or deletes a column. The three column-joining methods follow the same path: resolve the
 * destination table, open the source once to read the key column's signature, map destination key
 * to source key, build the source-column list from the delimited names, then call AddColumns with
 * a left outer join. Most methods return an empty string on success and a message on failure, and
 * some also store it in LastError; adddatatablefromstdf reports only through LastError.
 * removedatatables calls removedatatablerelations before its own relation check, so relations
 * among the listed tables do not block the removal. CreateObjectArray and GetTypeObject turn
 * information-link parameter values into typed arrays.
 */
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Import;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
        #region HELPERS

        /// <summary>
        /// Joins columns of the table named sourcetable into destinationtable, matching
        /// idcolumnexistingdestination in the destination against idcolumnexistingsource in the
        /// source. Only the source table must exist by name; the destination falls back to the
        /// active table when its name is empty. Returns "" on success or a readable message, which
        /// is also logged.
        /// </summary>
        private String addcolumnfromdatatable(String sourcetable, String destinationtable, String idcolumnexistingsource, String idcolumnexistingdestination,
                                                        String idcolumnsnew, String delimiter)
        {
            String rmessage = "";
            try
            {
                // An empty destination name means the active table; a name that TryGetValue cannot
                // find leaves this null and hits the check below.
                DataTable destinationdatatable = null;
                Logger.Debug("Adding column from data table.");
                if (string.IsNullOrEmpty(destinationtable))
                {
                    destinationdatatable = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(destinationtable, out destinationdatatable);
                }

                if (destinationdatatable == null)
                {
                    return "Could not find destination data table.";
                }

                DataTable sourceDataTable;
                if (!SpotFireApplication.Document.Data.Tables.TryGetValue(sourcetable, out sourceDataTable))
                {
                    return "Could not find source data table \"" + sourcetable + "\"";
                }

                // Wrapping the source table as a data source lets it be connected and queried for
                // column metadata, and passed to AddColumns like any imported source.
                DataSource addColumnSource = new Spotfire.Dxp.Data.Import.DataTableDataSource(sourceDataTable);

                DataColumnSignature existingDestDataColumnSignature;
                try
                {
                    // Any exception from a missing or unusable destination key column is turned
                    // into a message naming the column and table, instead of reaching the generic
                    // outer catch.
                    existingDestDataColumnSignature = new DataColumnSignature(destinationdatatable.Columns[idcolumnexistingdestination]);
                }
                catch (Exception ex)
                {
                    rmessage = "Could not get column \"" + idcolumnexistingdestination.ToString() +
                                "\" in datatable \"" + destinationdatatable.Name + "\" (error: " + ex.Message + "\n" + ex.InnerException?.ToString() + ")";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }

                DataColumnSignature existingSourceDataColumnSignature;
                try
                {
                    // The query is opened only to read the reader's column descriptions, so the
                    // source key signature comes from the data source's own schema; both the
                    // connection and reader are disposed right after, and any exception is
                    // reported with the source table's name.
                    using (DataSourceConnection connection = addColumnSource.Connect(
                        SpotFireApplication.Document, DataSourcePromptMode.None))
                    {
                        using (DataRowReader reader = connection.ExecuteQuery2())
                        {
                            existingSourceDataColumnSignature = new DataColumnSignature(reader.Columns[idcolumnexistingsource]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    rmessage = "Could not get column \"" + idcolumnexistingsource.ToString() +
                                "\" in data table \"" + sourceDataTable.Name + "\" (error: " + ex.Message + "\n" + ex.InnerException?.ToString() + ")";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }

                // A single entry maps the destination key to the source key, so rows are matched
                // on exactly one column pair.
                IDictionary<DataColumnSignature, DataColumnSignature> columnJoin = new Dictionary<DataColumnSignature, DataColumnSignature>();
                columnJoin.Add(existingDestDataColumnSignature, existingSourceDataColumnSignature);

                // Stays empty when idcolumnsnew is empty, so no source column is put on this list
                // in that case.
                List<DataColumnSignature> newColumns = new List<DataColumnSignature>();
                if (!string.IsNullOrEmpty(idcolumnsnew))
                {
                    // Names are split on the caller's delimiter, dropping empty pieces; for
                    // example "Price;;Qty" with ";" yields Price and Qty.
                    List<String> ls = new List<string>(idcolumnsnew.Split(new String[] { delimiter }, StringSplitOptions.RemoveEmptyEntries));
                    using (DataSourceConnection connection = addColumnSource.Connect(
                        SpotFireApplication.Document, DataSourcePromptMode.None))
                    {
                        using (DataRowReader reader = connection.ExecuteQuery2())
                        {
                            foreach (DataRowReaderColumn prop in reader.Columns)
                            {
                                // A source column is collected when it is not among the given
                                // names and is not the source key. Example: columns Id, Price,
                                // Qty, Region with key Id and names "Price;Qty" put only Region on
                                // the list.
                                if (!ls.Contains(prop.Name) && prop.Name.CompareTo(idcolumnexistingsource) != 0)
                                {
                                    newColumns.Add(new DataColumnSignature(prop));
                                }
                            }
                        }
                    }
                }
                // The list is given as the settings' ignored columns, so the named columns are the
                // ones brought in; the left outer join keeps every destination row and leaves the
                // new cells empty where no source key matches.
                AddColumnsSettings settings = new AddColumnsSettings(columnJoin, JoinType.LeftOuterJoin, newColumns);
                destinationdatatable.AddColumns(addColumnSource, settings);
                return "";
            }
            catch (Exception ex)
            {
                // The inner failures return early, so rmessage is still empty when execution
                // reaches here and the text starts with the two line breaks.
                rmessage += "\n\nError adding column: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(rmessage, ex);
                return rmessage;
            }
        }

        /// <summary>
        /// Converts a parameter value into an array whose elements are parsed with the formatter of
        /// the named Spotfire data type. A null value gives null; an array is parsed element by
        /// element, for example type "integer" and {"1","2"} give {1, 2}.
        /// </summary>
        private object[] CreateObjectArray(String dataType, Object value)
        {
            DataType type = GetTypeObject(dataType);
            try
            {
                // Checked before the cast so a missing parameter value yields null rather than an
                // exception.
                if (value == null)
                {
                    return null;
                }

                // Only an Object[] passes this cast; a single value such as the string "42" throws
                // here and is handled in the catch.
                Object[] valuesArray = (Object[])value;
                object[] tpObjArray = new Object[valuesArray.Length];
                for (int i = 0; i < tpObjArray.Length; i++)
                {
                    // Each element goes through ToString before parsing, so numbers or strings
                    // supplied by the caller are accepted alike.
                    tpObjArray[i] = type.Formatter.Parse(valuesArray[i].ToString());
                }
                return tpObjArray;
            }
            catch (Exception ex)
            {
                Logger.Error("Error CreateObjectArray", ex);
                // Fallback for a non-array value: it is parsed as one item, so type "integer" with
                // value "42" returns a one-element array holding 42.
                return value == null ? null : new Object[] { type.Formatter.Parse(value.ToString()) };
            }
        }

        /// <summary>
        /// Maps a type name to a Spotfire DataType, ignoring letter case, so "Integer" and
        /// "INTEGER" both give DataType.Integer.
        /// </summary>
        private DataType GetTypeObject(String dataType)
        {
            switch (dataType.ToLower())
            {
                case "string":
                    return DataType.String;
                case "integer":
                    return DataType.Integer;
                case "real":
                    return DataType.Real;
                case "date":
                    return DataType.Date;
                case "time":
                    return DataType.Time;
                case "datetime":
                    return DataType.DateTime;
                // "clob" is treated as text and shares DataType.String with "string".
                case "clob":
                    return DataType.String;
                // "blob" and "binary" both map to DataType.Binary.
                case "blob":
                    return DataType.Binary;
                case "longinteger":
                    return DataType.LongInteger;
                case "boolean":
                    return DataType.Boolean;
                case "singlereal":
                    return DataType.SingleReal;
                case "timespan":
                    return DataType.TimeSpan;
                case "currency":
                    return DataType.Currency;
                case "binary":
                    return DataType.Binary;
                // Any unlisted name yields DataType.Undefined rather than an exception, so the
                // caller receives whatever that type's formatter produces.
                default:
                    return DataType.Undefined;
            }
        }

        #endregion

        #region DATA TABLE MANIPULATION

        /// <summary>
        /// Adds a new data table to the open document's collection based on a StDF document.
        /// </summary>
        /// <returns>Always an empty string; errors are stored in LastError.</returns>
        private String adddatatablefromstdf(Uri uri, String datatable)
        {
            // Declared outside the try so the finally block can close whatever DownloadStream
            // returned, whether or not the import succeeded.
            System.IO.Stream stream = null;
            try
            {
                Logger.Debug("Adding data table from stdf file.");
                stream = DownloadStream(uri);
                // A null stream skips the import entirely and the method still returns "" with
                // LastError untouched.
                if (stream != null)
                {
                    DataSource dataSource = new Spotfire.Dxp.Data.Import.StdfFileDataSource(stream);
                    // CreateUniqueName keeps the add from clashing with an existing table name, so
                    // the stored name may differ from the requested one.
                    String uniquename = SpotFireApplication.Document.Data.Tables.CreateUniqueName(datatable);
                    SpotFireApplication.Document.Data.Tables.Add(uniquename, dataSource);

                    // The actual unique name is kept in the dataTable field for later calls, not
                    // the requested name.
                    dataTable = uniquename;

                    List<DataColumn> primkeycolumns = new List<DataColumn>();
                    // The idColumn field picks the primary key when set; a name not present in the
                    // new table ends in the catch and sets LastError.
                    if (idColumn != null && idColumn.CompareTo("") != 0)
                    {
                        primkeycolumns.Add(SpotFireApplication.Document.Data.Tables[uniquename].Columns[idColumn]);
                    }
                    // Without an idColumn the first column becomes the key, so the new table
                    // always gets a one-column primary key.
                    if (primkeycolumns.Count == 0)
                    {
                        primkeycolumns.Add(SpotFireApplication.Document.Data.Tables[uniquename].Columns[0]);
                    }
                    SpotFireApplication.Document.Data.Tables[uniquename].PrimaryKey = primkeycolumns;
                }
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception in adddatatablefromstdf: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(LastError, ex);
                return "";
            }
            finally
            {
                // Runs after the table has been added and on every error path, releasing the
                // downloaded stream.
                if (stream != null) { stream.Close(); }
            }
        }

        /// <summary>
        /// Downloads newtableurl and joins its columns into existingtable (or the active table when
        /// empty), using the same column name idcolumnexisting as the key on both sides. The file
        /// format is chosen from the URL path's extension. Returns "" on success or a message.
        /// </summary>
        private String addcolumnfromurl(String existingtable, String newtableurl, String idcolumnexisting, String idcolumnsnew, String delimiter)
        {
            String rmessage = "";
            System.IO.Stream stream = null;
            try
            {
                DataTable destinationdatatable = null;
                Logger.Debug("Adding column from URL.");
                if (string.IsNullOrEmpty(existingtable))
                {
                    destinationdatatable = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(existingtable, out destinationdatatable);
                }

                if (destinationdatatable == null)
                {
                    return "Could not find data table \"" + existingtable + "\"";
                }

                // A malformed URL makes the Uri constructor throw, which lands in the outer catch
                // and is returned as "Error adding column".
                Uri uri = new Uri(newtableurl);
                stream = DownloadStream(uri);
                if (stream == null)
                {
                    return "Could not get text data from \"" + newtableurl.ToString() + "\"";
                }
                DataSource addColumnSource;
                bool isStdf = false;
                bool isSbdf = false;
                // The extension is the text after the last dot of the path, compared
                // case-insensitively: "/files/data.SBDF" selects SBDF, "/files/data.stdf" selects
                // STDF, and a path with no dot or any other extension is read as text.
                if (uri.AbsolutePath.LastIndexOf(".") != -1)
                {
                    String extension = uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf(".") + 1);
                    if (extension.ToUpper().CompareTo("STDF") == 0)
                    {
                        isStdf = true;
                    }
                    else
                    {
                        if (extension.ToUpper().CompareTo("SBDF") == 0)
                        {
                            isSbdf = true;
                        }
                    }
                }
                // STDF and SBDF each try their own reader first and fall back to the text reader
                // on the same stream if that constructor throws; only a failure of the text reader
                // stops the method.
                if (isStdf)
                {
                    try
                    {
                        addColumnSource = new Spotfire.Dxp.Data.Import.StdfFileDataSource(stream);
                    }
                    catch (Exception ex)
                    {
                        Logger.Warn("Failed to read AddColumnFromURL STDF.", ex);
                        try
                        {
                            addColumnSource = new Spotfire.Dxp.Data.Import.TextFileDataSource(stream, null);
                        }
                        catch (Exception ex2)
                        {
                            LastError = "Exception in AddColumnFromURL: " + ex2.Message;
                            Logger.Error(LastError, ex2);
                            return LastError;
                        }
                    }
                }
                else
                {
                    if (isSbdf)
                    {
                        try
                        {
                            addColumnSource = new Spotfire.Dxp.Data.Import.SbdfFileDataSource(stream);
                        }
                        catch (Exception ex)
                        {
                            Logger.Warn("Failed to read AddColumnFromURL SBDF.", ex);
                            try
                            {
                                addColumnSource = new Spotfire.Dxp.Data.Import.TextFileDataSource(stream, null);
                            }
                            catch (Exception ex2)
                            {
                                LastError = "Exception in AddColumnFromURL: " + ex2.Message;
                                Logger.Error(LastError, ex2);
                                return LastError;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Every other extension goes straight to the text reader; its failure
                            // is stored in LastError and returned.
                            addColumnSource = new Spotfire.Dxp.Data.Import.TextFileDataSource(stream, null);
                        }
                        catch (Exception ex)
                        {
                            LastError = "Exception in AddColumnFromURL: " + ex.Message;
                            Logger.Error(LastError, ex);
                            return LastError;
                        }
                    }
                }

                DataColumnSignature existingDestDataColumnSignature;
                try
                {
                    // Any exception from a missing destination key column returns a message naming
                    // the table, before the source is opened.
                    existingDestDataColumnSignature = new DataColumnSignature(destinationdatatable.Columns[idcolumnexisting]);
                }
                catch (Exception ex)
                {
                    rmessage = "Could not get column \"" + idcolumnexisting.ToString() +
                                "\" in datatable \"" + destinationdatatable.Name + "\" (error: " + ex.Message + "\n" + ex.InnerException?.ToString() + ")";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }
                DataColumnSignature existingSourceDataColumnSignature;
                try
                {
                    using (DataSourceConnection connection = addColumnSource.Connect(
                        SpotFireApplication.Document, DataSourcePromptMode.None))
                    {
                        using (DataRowReader reader = connection.ExecuteQuery2())
                        {
                            // The same column name is looked up in the downloaded source, so both
                            // files must use identical key names.
                            existingSourceDataColumnSignature = new DataColumnSignature(reader.Columns[idcolumnexisting]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    rmessage = "Could not get column \"" + idcolumnexisting.ToString() +
                                "\" in data source \"" + newtableurl + "\" (error: " + ex.Message + "\n" + ex.InnerException?.ToString() + ")";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }

                IDictionary<DataColumnSignature, DataColumnSignature> columnJoin = new Dictionary<DataColumnSignature, DataColumnSignature>();

                columnJoin.Add(existingDestDataColumnSignature, existingSourceDataColumnSignature);

                // Built exactly as in addcolumnfromdatatable: every source column neither named in
                // idcolumnsnew nor equal to the key goes on the list passed to the settings below.
                List<DataColumnSignature> newColumns = new List<DataColumnSignature>();
                if (!string.IsNullOrEmpty(idcolumnsnew))
                {
                    List<String> ls = new List<string>(idcolumnsnew.Split(new String[] { delimiter }, StringSplitOptions.RemoveEmptyEntries));
                    using (DataSourceConnection connection = addColumnSource.Connect(
                        SpotFireApplication.Document, DataSourcePromptMode.None))
                    {
                        using (DataRowReader reader = connection.ExecuteQuery2())
                        {
                            foreach (DataRowReaderColumn prop in reader.Columns)
                            {
                                if (!ls.Contains(prop.Name) && prop.Name.CompareTo(idcolumnexisting) != 0)
                                {
                                    newColumns.Add(new DataColumnSignature(prop));
                                }
                            }
                        }
                    }
                }
                AddColumnsSettings settings = new AddColumnsSettings(columnJoin, JoinType.LeftOuterJoin, newColumns);
                // The data source built from the stream is used here, before the finally block
                // closes that stream.
                destinationdatatable.AddColumns(addColumnSource, settings);
                return "";
            }
            catch (Exception ex)
            {
                rmessage += "\n\nError adding column: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(rmessage, ex);
                return rmessage;
            }
            finally
            {
                if (stream != null) { stream.Close(); }
            }
        }

        /// <summary>
        /// Joins columns from a library information link into existingtable (or the active table
        /// when empty), keyed on idcolumnexisting on both sides. parameters is cast to a string and
        /// decoded by getInformationLinkParameters into values for the link's named parameters.
        /// Returns "" on success or a message.
        /// </summary>
        private String addcolumnfrominformationlink(String existingtable, String informationlinkname,
                                                            String idcolumnexisting, String idcolumnsnew, String delimiter, Object parameters)
        {
            String rmessage = "";
            try
            {
                DataTable tablewith = null;
                //get data table
                Logger.Debug("Adding column from information link.");
                if (string.IsNullOrEmpty(existingtable))
                {
                    tablewith = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(existingtable, out tablewith);
                }

                if (tablewith == null)
                {
                    return "Could not find data table \"" + existingtable + "\"";
                }

                List<InformationLinkParameter> lparameters = new List<InformationLinkParameter>();
                //determine the ID

                //fills vinfolink with the link found by its path or name in the library or nothing if any match (see comments below)
                InformationLinkDescriptor vinfolink = null;
                try
                {
                    // A name containing "/" is treated as a full library path and must match a
                    // link's Path exactly; a plain name takes the first link found with that name.
                    if(informationlinkname.Contains("/"))
                    {
                        // Captures the last path segment, for example "Orders" from
                        // "/Sales/Orders", which is then used in the "name:" search.
                        System.Text.RegularExpressions.Regex expr = new System.Text.RegularExpressions.Regex(@"([^/]+)$");
                        System.Text.RegularExpressions.Match m = expr.Match(informationlinkname);
                        //for each link found with the same name than the last element in the path (name probably)
                        foreach (InformationLinkDescriptor infolink in InformationLinkDataSource.FindAll("name:" + m.Groups[1].Value)){
                            //if it has the same path, it should be it
                            if(infolink.Path.CompareTo(informationlinkname) == 0){
                                // Stops at the first search hit whose full path equals the given
                                // string; when none does, vinfolink stays null.
                                vinfolink = infolink;
                                break;
                            }
                        }
                    }
                    else
                    {
                        //else (no path) it uses the first link of the library having the name
                        vinfolink = InformationLinkDataSource.FindAll("name:" + informationlinkname).First;
                    }
                }
                catch (Exception ex)
                {
                    rmessage = "Exception in AddColumnFromInformationLink: no existing information link likes " + informationlinkname + " in the Library";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }

                // Parameters are only built once a link was found and a non-empty parameter string
                // was given.
                if (vinfolink != null)
                {
                    // The cast requires parameters to be a string or null; any other type throws
                    // and is reported by the outer catch.
                    String vparameter = (String)parameters;
                    if (!string.IsNullOrEmpty(vparameter))
                    {
                        Dictionary<string, object> dicparams = getInformationLinkParameters(vparameter);
                        foreach (InformationLinkParameter linkparam in vinfolink.NamedParameters)
                        {
                            // Only parameters the link itself declares are used; entries in the
                            // decoded dictionary with other IDs are ignored.
                            if (dicparams.ContainsKey(linkparam.ParameterId))
                            {
                                // The link parameter's own data type name decides how the supplied
                                // value is parsed, through CreateObjectArray.
                                Object[] listvalues = CreateObjectArray(linkparam.DataType, dicparams[linkparam.ParameterId]);
                                lparameters.Add(InformationLinkParameter.CreateNamedParameter(linkparam.ParameterId, listvalues));
                            }
                        }
                    }
                }

                InformationLinkDataSource lds = null;
                // Without any matched parameters the link is opened with its defaults through the
                // single-argument constructor.
                if (lparameters.Count != 0)
                {
                    lds = new InformationLinkDataSource(vinfolink.Identifier, lparameters);
                }
                else
                {
                    lds = new InformationLinkDataSource(vinfolink.Identifier);
                }

                DataColumnSignature dataColumnSignature;
                try
                {
                    // Any exception from a missing key column in the destination is reported
                    // before the information link is queried.
                    dataColumnSignature = new DataColumnSignature(tablewith.Columns[idcolumnexisting]);
                }
                catch (Exception ex)
                {
                    rmessage = "Could not get column \"" + idcolumnexisting.ToString() +
                                "\" in datatable \"" + tablewith.Name + "\" (error: " + ex.Message + "\n" + ex.InnerException?.ToString() + ")";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }
                DataColumnSignature lSignature;
                try
                {
                    using (DataSourceConnection connection = lds.Connect(
                        SpotFireApplication.Document, DataSourcePromptMode.None))
                    {
                        using (DataRowReader reader = connection.ExecuteQuery2())
                        {
                            // The link is executed to read its column schema; the key name must
                            // exist in its result under the same name, or the data-source message
                            // is returned.
                            lSignature = new DataColumnSignature(reader.Columns[idcolumnexisting]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    rmessage = "Could not get column \"" + idcolumnexisting.ToString() +
                                "\" in data source \"" + informationlinkname + "\" (error: " + ex.Message + "\n" + ex.InnerException?.ToString() + ")";
                    Logger.Error(rmessage, ex);
                    return rmessage;
                }
                IDictionary<DataColumnSignature, DataColumnSignature> columnJoin = new Dictionary<DataColumnSignature, DataColumnSignature>();
                columnJoin.Add(dataColumnSignature, lSignature);

                List<DataColumnSignature> newColumns = new List<DataColumnSignature>();
                if (!string.IsNullOrEmpty(idcolumnsnew))
                {
                    // The names are split on the caller's delimiter and, with the key, kept off
                    // the list of link columns built here, as in the other join methods.
                    List<String> ln = new List<string>(idcolumnsnew.Split(new String[] { delimiter }, StringSplitOptions.RemoveEmptyEntries));
                    using (DataSourceConnection connection = lds.Connect(
                        SpotFireApplication.Document, DataSourcePromptMode.None))
                    {
                        using (DataRowReader reader = connection.ExecuteQuery2())
                        {
                            foreach (DataRowReaderColumn prop in reader.Columns)
                            {
                                if (!ln.Contains(prop.Name) && prop.Name.CompareTo(idcolumnexisting) != 0)
                                {
                                    newColumns.Add(new DataColumnSignature(prop));
                                }
                            }
                        }
                    }
                }
                // Left outer join: all rows of tablewith are kept and link rows are matched by the
                // key pair in columnJoin.
                AddColumnsSettings settings = new AddColumnsSettings(columnJoin, JoinType.LeftOuterJoin, newColumns);
                tablewith.AddColumns(lds, settings);
                return "";
            }
            catch (Exception ex)
            {
                rmessage += "\n\nError adding a column from information link: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(rmessage, ex);
                return rmessage;
            }
        }

        /// <summary>
        /// Removes every visualization that getvisualizations reports for any table on any page,
        /// and removes every table except the document's default one, after dropping all relations.
        /// Returns "" or the LastError text.
        /// </summary>
        private String removealldatatables()
        {
            String message = "";
            try
            {
                Logger.Debug("Removing all data tables.");
                Document doc = SpotFireApplication.Document;

                // Relations are dropped first so no remaining relation refers to a table being
                // removed.
                removealldatatablerelations();
                DataTable defdt = doc.Data.Tables.DefaultTableReference;
                // ToList takes a snapshot, so removing tables inside the loop does not change the
                // collection being enumerated.
                foreach (DataTable dt in doc.Data.Tables.ToList())
                {
                    // Remembers the current table so the error message can say which table was
                    // being processed when an exception occurred.
                    message = dt.Name;

                    foreach (Page p in doc.Pages)
                    {
                        // Visualizations using the table are removed on every page, including
                        // those of the default table, which itself stays in the document.
                        foreach (Guid vid in getvisualizations(p.Title, dt.Name))
                        {
                            removevisualisation(vid, p.Title);
                        }
                    }
                    // The default table is never removed, so the document keeps at least one
                    // table.
                    if (dt != defdt)
                    {
                        doc.Data.Tables.Remove(dt);
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception in RemoveAllDataTables (removing \"" + message + "\"): " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Removes the comma-separated tables in datatables, or the active table when the string is
        /// blank. It checks every listed table before removing any, so a refused request leaves all
        /// tables in place.
        /// </summary>
        private String removedatatables(String datatables)
        {
            try
            {
                Logger.Debug("Removing data tables: " + datatables + " (if empty, removing the active data table)");

                // Whitespace-only input counts as empty and is replaced by the active table's
                // name.
                if (datatables.Trim().Length == 0)
                {
                    datatables = SpotFireApplication.Document.ActiveDataTableReference.Name;
                }

                if (!string.IsNullOrEmpty(datatables))
                {
                    // remove the relations between the data tables to remove
                    removedatatablerelations(datatables);

                    // Entries are used exactly as split, so spaces around commas become part of
                    // the name looked up; names that are not found are skipped silently.
                    String[] ldatatables = datatables.Split(new char[] { ',' });

                    // we test if all the data tables exist and there is no left relation (in which case it would be too difficult to ask the user for safely removing)
                    // we keep  the list in case the test is OK before remove data tables
                    List<DataTable> keepdatatables = new List<DataTable>();

                    foreach (String s in ldatatables)
                    {
                        DataTable dt;
                        if (SpotFireApplication.Document.Data.Tables.TryGetValue(s, out dt))
                        {
                            // Example: for "A,B" a relation A–B was just removed, but a relation
                            // still returned for A, such as one with a table C outside the list,
                            // stops everything and returns LastError.
                            if (SpotFireApplication.Document.Data.Relations.FindRelations(dt, true).Count > 0)
                            {
                                LastError = "Data Tables removal processing: a data table to remove is implicated in a relation on the left position. Process stopped, no data table has been removed.";
                                return LastError;
                            }
                            // Only tables that passed the check are kept, so the second loop works
                            // on a fully validated list.
                            keepdatatables.Add(dt);
                        }
                    }
                    foreach (DataTable dt in keepdatatables)
                    {
                        foreach (Page p in SpotFireApplication.Document.Pages)
                        {
                            List<Guid> lids = getvisualizations(p.Title, dt.Name);
                            // A null list from getvisualizations is tolerated here and simply
                            // skips that page.
                            if (lids != null)
                            {
                                foreach (Guid vid in lids)
                                {
                                    removevisualisation(vid, p.Title);
                                }
                            }
                        }
                        // The last remaining table is never removed, so with a single table left
                        // its visualizations are cleared but the table stays.
                        if (SpotFireApplication.Document.Data.Tables.Count > 1)
                        {
                            SpotFireApplication.Document.Data.Tables.Remove(dt);
                        }
                    }

                }
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception removing data tables \"" + datatables + "\": " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Removes every relation that FindRelations returns for each table, leaving the document
        /// with none of those relations. Returns "" or the LastError text.
        /// </summary>
        private String removealldatatablerelations()
        {
            try
            {
                Logger.Debug("Removing all data table relations");
                foreach (DataTable dt in SpotFireApplication.Document.Data.Tables)
                {
                    // Relations are collected per table and removed one by one; a relation found
                    // again for a later table is looked up afresh after earlier removals.
                    IList<DataRelation> l_relations = SpotFireApplication.Document.Data.Relations.FindRelations(dt, true);
                    if (l_relations.Count > 0)
                    {
                        foreach (DataRelation lr in l_relations)
                        {
                            SpotFireApplication.Document.Data.Relations.Remove(lr);
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception removing all data table relations: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(LastError, ex);
                return LastError;
            }
        }
        #endregion

        #region DATA TABLE COLUMN MANIPULATION

        /// <summary>
        /// Renames the table olddtname, which must be given by name since there is no active-table
        /// fallback. An empty new name or one equal to the current name leaves the table untouched,
        /// and both cases still return "".
        /// </summary>
        private String renamedatatable(String olddtname, String newdtname)
        {
            String message = "";
            try
            {
                DataTable tablewith = null;
                //get data table
                Logger.Debug("Renaming data table.");

                DataTableCollection datatables = SpotFireApplication.Document.Data.Tables;
                datatables.TryGetValue(olddtname, out tablewith);

                if (tablewith == null)
                {
                    return "Could not get data table \"" + olddtname + "\"";
                }

                if (!string.IsNullOrEmpty(newdtname) && tablewith.Name != newdtname)
                {
                    // A name rejected by IsValidName, for example one already used by another
                    // table, is replaced by a unique variant from CreateUniqueName rather than
                    // failing.
                    if (datatables.IsValidName(newdtname))
                    {
                        tablewith.Name = newdtname;
                    }
                    else
                    {
                        tablewith.Name = datatables.CreateUniqueName(newdtname);
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                message += "\n\nError renaming data table: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(message, ex);
                return message;
            }
        }

        /// <summary>
        /// Removes relations between tables in the comma-separated list only: for each listed
        /// table, a relation returned by FindRelations is removed when its right table is also
        /// listed. Example: for "A,B", a relation with A left and B right is removed, one with C
        /// right is kept.
        /// </summary>
        private String removedatatablerelations(String datatables)
        {
            try
            {
                Logger.Debug("Removing data tables relations.");
                if (!string.IsNullOrEmpty(datatables))
                {
                    IList<DataRelation> l_relations;
                    // The same unmodified split as in removedatatables, so both methods see
                    // identical names.
                    String[] ldatatables = datatables.Split(new char[] { ',' });
                    foreach (String s in ldatatables)
                    {
                        DataTable dt;
                        // The relation count is checked first so the table lookup is skipped
                        // entirely when the document has no relations.
                        if (SpotFireApplication.Document.Data.Relations.Count > 0 &&
                            SpotFireApplication.Document.Data.Tables.TryGetValue(s, out dt))
                        {
                            l_relations = SpotFireApplication.Document.Data.Relations.FindRelations(dt, true);
                            if (l_relations.Count > 0)
                            {
                                foreach (DataRelation dr in l_relations)
                                {
                                    // for convenience, we remove only the relations in which the data table will be LEFT
                                    if (Array.Exists(ldatatables, delegate (String lt) { return lt.CompareTo(dr.RightTable.Name) == 0; }))
                                    {
                                        // Membership is tested with an exact, case-sensitive
                                        // comparison of the right table's name against the listed
                                        // names.
                                        SpotFireApplication.Document.Data.Relations.Remove(dr);
                                    }
                                }
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                LastError = "Exception removing all data table relations: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(LastError, ex);
                return LastError;
            }
        }

        /// <summary>
        /// Renames oldcolumnname in tablename, or in the active table when tablename is empty. A
        /// blank or missing old column is a silent no-op that still returns "".
        /// </summary>
        private String renamecolumn(String tablename, String oldcolumnname, String newcolumnname)
        {
            String message = "";
            try
            {
                DataTable tablewith = null;
                //get data table
                Logger.Debug("Renaming column for data table: " + tablename);
                if (string.IsNullOrEmpty(tablename))
                {
                    tablewith = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(tablename, out tablewith);
                }

                if (tablewith == null)
                {
                    return "Could not get data table \"" + tablename + "\"";
                }

                if (!string.IsNullOrEmpty(oldcolumnname) && tablewith.Columns.Contains(oldcolumnname))
                {
                    // An invalid or already taken new name is not refused; CreateUniqueName
                    // derives a usable variant and that becomes the column's name.
                    if (tablewith.Columns.IsValidName(newcolumnname))
                    {
                        tablewith.Columns[oldcolumnname].Name = newcolumnname;
                    }
                    else
                    {
                        String newname = tablewith.Columns.CreateUniqueName(newcolumnname);
                        tablewith.Columns[oldcolumnname].Name = newname;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                message += "\n\nError renaming column: " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(message, ex);
                return message;
            }
        }

        /// <summary>
        /// Deletes columnname from tablename, or from the active table when tablename is empty; a
        /// blank or missing column name is ignored and "" is returned.
        /// </summary>
        private String deletecolumn(String tablename, String columnname)
        {
            String message = "";
            try
            {
                DataTable tablewith = null;
                //get data table
                Logger.Debug("Deleting the column " + columnname + " from the data table " + tablename);
                if (string.IsNullOrEmpty(tablename))
                {
                    tablewith = SpotFireApplication.Document.ActiveDataTableReference;
                }
                else
                {
                    SpotFireApplication.Document.Data.Tables.TryGetValue(tablename, out tablewith);
                }

                if (tablewith == null)
                {
                    return "Error deleting the column " + columnname + " from the data table " + tablename + ": could not get the data table. ";
                }

                if (!string.IsNullOrEmpty(columnname) && tablewith.Columns.Contains(columnname))
                {
                    DataColumn dc = tablewith.Columns[columnname];
                    tablewith.Columns.Remove(dc);
                }
                return "";
            }
            catch (Exception ex)
            {
                // Only exceptions from the lookup or the removal reach here; a missing table
                // already returned its own message above.
                message += "\n\nError deleting the column " + columnname + " from the data table " + tablename + ": " + ex.Message + "\n" + ex.InnerException?.ToString();
                Logger.Error(message, ex);
                return message;
            }
        }

        #endregion
    }
}
