/*
 * Exposes a flat set of public bool methods, each of which passes its id and settings, unchanged
 * and in order, to a helper with nearly the same name in lower case, then turns that helper's
 * string result into a success flag. An empty string means success: LastError is reset to "" and
 * true is returned. Any other result, including null, is stored in LastError, written once through
 * the static SpotfireApplicationAdapter.Logger.Error, and false is returned. LastError is the only
 * state these methods touch, and each call that returns overwrites it, so it describes only the
 * latest such call.
 */
namespace VelviLia.Core.Adapters
{
    public partial class SpotfireApplicationAdapterLegacy : SpotfireApplicationAdapter
    {
       
        /// <summary>
        /// Passes id and the markerby text to setmarkerbyproperties and reports whether it returned
        /// an empty string. Both arguments go through untouched, so a null id or markerby reaches
        /// the helper as null; this method performs no checking of its own.
        /// </summary>
        public bool SetmarkerbyProperties(string id,string markerby)
        {

            string result = "";

            // The helper reports its outcome as text, and the rest of this method only inspects
            // that text. If the helper throws, the exception leaves this method before LastError
            // is assigned, so LastError keeps the value from the previous call.
            result = setmarkerbyproperties(id, markerby);
            // The test is exact string equality, so only "" counts as success. A helper result of
            // " " or null falls to the failure branch, and a null result makes LastError null.
            if (result == "")
            {
                // Clearing LastError on success stops a stale message from an earlier failed call
                // from being read after this one succeeds. Example: a failed call leaves LastError
                // as "x"; a later successful call resets it to "" and returns true.
                this.LastError = "";
                return true;
            }
            else
            {

                // LastError is assigned before logging because the log call reads it back;
                // swapping these two lines would log the previous call's message instead of this
                // one.
                this.LastError = result;
                // Logging happens only on this branch and once per failed call, so successful
                // calls add nothing to the log.
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }
        /// <summary>
        /// Sends the four layout values to setlayoutproperties in the order stackmode, barswidth,
        /// showshadowsbars, sortbars. All four are typed object, so the compiler will not flag two
        /// swapped arguments; keep this order matched to the helper's parameters when editing
        /// either side.
        /// </summary>
        public bool SetLayoutProperties(string id,
            object stackmode,
            object barswidth,
            object showshadowsbars,
            object sortbars)
        {

            string result = "";

            result = setlayoutproperties(id,
                stackmode,barswidth,
                showshadowsbars
                ,sortbars);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes xjitter, yjitter and zjitter, then samejittering, to setjitterproperties. Nothing
        /// here combines or checks the values, so how samejittering relates to the three amounts is
        /// left entirely to the helper.
        /// </summary>
        public bool SetJitterProperties(string id,
       object xjitter,
       object yjitter,
       object zjitter,
       object samejittering)
        {

            string result = "";

            result = setjitterproperties(id,
                xjitter,
                yjitter,
                zjitter, 
                samejittering);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }




        /// <summary>
        /// Passes sortsectorbysize to sortsectorsbysize. The parameter and helper names differ by
        /// one letter, which is why this call needs no this. qualifier, unlike
        /// ShowNavigationControls below.
        /// </summary>
        public bool SortSectorsbySize(string id, object sortsectorbysize)
        {

            string result = "";

            result = sortsectorsbysize(id, sortsectorbysize);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes the single object value, unchanged, to the helper of the same name.
        /// </summary>
        public bool ShowNavigationControls(string id,
            object shownavigationcontrols)
        {

            string result = "";

            // The this. qualifier is required: the parameter is also named shownavigationcontrols,
            // and an unqualified name would resolve to that object parameter, which cannot be
            // invoked, so the call would not compile.
            result = this.shownavigationcontrols(id,
                shownavigationcontrols);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }
        public bool ShowGridlines(string id,
            object showgridlines)
        {

            string result = "";

            // As in ShowNavigationControls, this. selects the showgridlines method over the object
            // parameter of the same name; removing it breaks compilation.
            result = this.showgridlines(id,
                showgridlines);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }
        public bool GrandTotalforRows(string id,
            object grandtotalforrows)
        {

            string result = "";

            // this. again separates the grandtotalforrows method from the like-named parameter.
            // The value is typed object, so whatever bool, string or null a caller supplies
            // arrives at the helper unchanged.
            result = this.grandtotalforrows(id,
                grandtotalforrows);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// The capital F in GrandTotalForColumns differs from GrandTotalforRows above; C# names are
        /// case sensitive, so callers must match each spelling exactly.
        /// </summary>
        public bool GrandTotalForColumns(string id,
           object grandtotalforcolumns)
        {

            string result = "";

            // this. picks the helper method rather than the grandtotalforcolumns parameter that
            // shares its name.
            result = this.grandtotalforcolumns(id,
                grandtotalforcolumns);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        public bool AllowTableDataExport(string id,
          object allowtabledataexport)
        {

            string result = "";

            // this. is needed for the same shadowing reason as in ShowNavigationControls. A false
            // return leaves the helper's message in LastError for the caller to read.
            result = this.allowtabledataexport(id,
                allowtabledataexport);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// The header row height is forwarded as an untyped object; no numeric conversion or range
        /// check happens here, so zero, negative or non-numeric values reach setheaderrowheight as
        /// given.
        /// </summary>
        public bool SetHeaderRowHeight(string id,
       object headerrowheight)
        {

            string result = "";

            result = setheaderrowheight(id,
                headerrowheight);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Same pass-through as SetHeaderRowHeight but to setdatarowsheight. Setting both heights
        /// takes two calls, each overwriting LastError, so check the first return before making the
        /// second if both messages matter.
        /// </summary>
        public bool SetDataRowsHeight(string id,
      object datarowsheight)
        {

            string result = "";

            result = setdatarowsheight(id,
                datarowsheight);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// The count is forwarded unchanged to setfrozencolumnscount; a value such as 0, or one
        /// larger than the number of columns, is neither rejected nor clamped here.
        /// </summary>
        public bool SetFrozenColumnsCount(string id,
    object frozencolumnscount)
        {

            string result = "";

            result = setfrozencolumnscount(id,
                frozencolumnscount);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Both arguments are strings and go to setselectedcolumns as displaycolumnsmode then
        /// selectedcolumns; swapping them would still compile, so their position is the only guard.
        /// selectedcolumns travels as one string and is not split here.
        /// </summary>
        public bool SetSelectedColumns(string id,
string displaycolumnsmode,
string selectedcolumns)
        {

            string result = "";

            result = setselectedcolumns(id,
                displaycolumnsmode,
                selectedcolumns);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes linewidth, showmarkers, markersize and breakonempty in that order. The markersize
        /// here goes to setlineproperties, separate from SetMarkerSize, which calls setmarkersize
        /// with a size alone.
        /// </summary>
        public bool SetLineproperties(string id,
            object linewidth,
            object showmarkers,
            object markersize,
            object breakonempty)
        {

            string result = "";

            result = setlineproperties(id,
                linewidth,
                showmarkers,
                markersize,
                breakonempty);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes axis, expression and bins to setaxis. The axis name is a free string that this
        /// method does not check, so the helper's returned text alone decides whether an unknown
        /// axis counts as a failure.
        /// </summary>
        public bool SetAxis(string id,
            string axis,
            string expression,
            object bins)
        {

            string result = "";

            result = setaxis(id,
                axis,
                expression,
                bins);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }
        /// <summary>
        /// Passes the manuelzoom value for the named axis to setmanuelzoomaxis; SetZoomRangeAxis
        /// reaches a different helper, so this code links the two calls in no way.
        /// </summary>
        public bool SetManuelzoomAxis(string id,
            string axis,
        object manuelzoom)
        {

            string result = "";

            result = setmanuelzoomaxis(id,
                axis,
                manuelzoom);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes logscale for the named axis to setlogscaleaxis. A null logscale is forwarded as
        /// null; this method supplies no default.
        /// </summary>
        public bool SetLogScaleAxis(string id,
            string axis,
            object logscale)
        {

            string result = "";

            result = setlogscaleaxis(id,
                axis,
                logscale);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the reversed value for the named axis to setreversedaxis, unchanged.
        /// </summary>
        public bool SetReversedAxis(string id,
            string axis,
            object reversed)
        {

            string result = "";

            result = setreversedaxis(id,
                axis,
                reversed);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// The third parameter, reversed, is handed to setlabelorientationaxis as its third
        /// argument with no conversion.
        /// </summary>
        public bool SetLabelOrientationAxis(string id,
            string axis,
        object reversed)
        {

            string result = "";

            result = setlabelorientationaxis(id,
                axis,
                reversed);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes showgridlines for one axis to setshowgridllinesaxis. Both names keep the double
        /// l, so a text search for "Gridlines" will not find them; ShowGridlines above is a
        /// separate call with no axis.
        /// </summary>
        public bool SetShowGridllinesAxis(string id,
            string axis,
        object showgridlines)
        {

            string result = "";

            result = setshowgridllinesaxis(id,
                axis,
                showgridlines);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes showlabels for the named axis to setshowlabelsaxis; ShowLables further down takes
        /// no axis and calls a different helper.
        /// </summary>
        public bool SetShowLabelsAxis(string id,
            string axis,
object showlabels)
        {

            string result = "";

            result = setshowlabelsaxis(id,
                axis,
                showlabels);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// The tick limit is passed as object; no integer parse or lower bound is applied here, so
        /// 0 or a negative number is forwarded as given.
        /// </summary>
        public bool SetMaximumNumberOfTicksAxis(string id,
            string axis,
        object maximumnumberofticks)
        {

            string result = "";

            result = setmaximumnumberofticksaxis(id,
                axis,
                maximumnumberofticks);
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// The two error bar expressions go to seterrorbarsaxis lower first, then upper. Both are
        /// strings, so swapping them compiles silently.
        /// </summary>
        public bool SetErrorbarsAxis(string id, string axis,
             string errorbars_lowerexpression,
             string errorbars_uppererexpression)
        {

            string result = "";

            result = seterrorbarsaxis(id,
                 axis,
                errorbars_lowerexpression,
                errorbars_uppererexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }




        /// <summary>
        /// Passes the axis label font as name, size, style. The name is a string while size and
        /// style are objects, and none of the three is converted or checked here.
        /// </summary>
        public bool SetLabelsFontAxis(string id, string axis,
           string labelsfontname,
           object labelsfontsize,
           object labelsfontstyle)
        {

            string result = "";

            result = setlabelsfontaxis(id, axis,
                labelsfontname,
                labelsfontsize,
                labelsfontstyle
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes zoomrangelow then zoomrangehigh. Nothing here checks that low is below high; a
        /// pair such as 10 and 5 reaches setzoomrangeaxis exactly in that order.
        /// </summary>
        public bool SetZoomRangeAxis(string id, string axis,
           object zoomrangelow,
           object zoomrangehigh)
        {

            string result = "";

            result = setzoomrangeaxis(id, axis,
                zoomrangelow,
                zoomrangehigh
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes includezeroinautozoom for the named axis to setaxisincludezeroinautozoom without
        /// change.
        /// </summary>
        public bool SetAxisIncludezeroInAutozoom(string id, string axis,
          object includezeroinautozoom)
        {

            string result = "";

            result = setaxisincludezeroinautozoom(id, axis,
                includezeroinautozoom
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes axisposition for the named axis to setaxisposition. As everywhere in this class
        /// section, true comes back only when the helper returns exactly "".
        /// </summary>
        public bool SetAxisPosition(string id, string axis,
          object axisposition)
        {

            string result = "";

            result = setaxisposition(id, axis,
                axisposition
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Takes the same name, size, style triple as SetLabelsFontAxis but no axis argument, and
        /// sends it to setlabelsfont.
        /// </summary>
        public bool SetLabelsFont(string id,
           string labelsfontname,
           object labelsfontsize,
           object labelsfontstyle)
        {

            string result = "";

            result = setlabelsfont(id,
                labelsfontname,
                labelsfontsize,
                labelsfontstyle
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the trellis header font triple in name, size, style order to
        /// settrellisheadersfont.
        /// </summary>
        public bool SetTrellisHeadersFont(string id, 
           string trellisheadersfontname,
           object trellisheadersfontsize,
           object trellisheadersfontstyle)
        {

            string result = "";

            result = settrellisheadersfont(id,
               trellisheadersfontname,
               trellisheadersfontsize,
               trellisheadersfontstyle
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes the legend font triple to setlegendfont. A failure here rolls back nothing set by
        /// earlier calls, because each method here acts alone.
        /// </summary>
        public bool SetLegendFont(string id,
          string legendfontname,
          object legendfontsize,
          object legendfontstyle)
        {

            string result = "";

            result = setlegendfont(id,
               legendfontname,
               legendfontsize,
               legendfontstyle
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes the line and curve label font triple to setlinecurvelabelsfont in name, size,
        /// style order.
        /// </summary>
        public bool SetLineCurveLabelsFont(string id,
         string linecurvelabelsfontname,
         object linecurvelabelsfontsize,
         object linecurvelabelsfontstyle)
        {

            string result = "";

            result = setlinecurvelabelsfont(id,
               linecurvelabelsfontname,
               linecurvelabelsfontsize,
               linecurvelabelsfontstyle
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes linebyexpression as one string to setlineby; the expression text is not parsed or
        /// validated here.
        /// </summary>
        public bool SetLineBy(string id,
     string linebyexpression)
        {

            string result = "";

            result = setlineby(id,
            linebyexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes defaultcolor as text to setdefaultcolor; no format check on the colour value is
        /// made here.
        /// </summary>
        public bool SetDefaultColor(string id,
      string defaultcolor)
        {

            string result = "";

            result = setdefaultcolor(id,
            defaultcolor
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// pathfile is handed over as given; this method neither checks that the file exists nor
        /// opens it, so a missing file can surface only through what setcolorfromfile returns.
        /// </summary>
        public bool SetColorFromFile(string id,
     string pathfile)
        {

            string result = "";

            result = setcolorfromfile(id,
            pathfile
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// librarypath is forwarded unchanged to setcolorfromlibrary; as with SetColorFromFile, no
        /// lookup happens in this method.
        /// </summary>
        public bool SetColorFromLibrary(string id,
    string librarypath)
        {

            string result = "";

            result = setcolorfromlibrary(id,
            librarypath
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }




        /// <summary>
        /// Passes the colour-by expression to setcolorby. Axis mode, colour mode and rules go
        /// through separate methods below, each updating LastError on its own.
        /// </summary>
        public bool SetColorBy(string id,
     string colorbyexpression)
        {

            string result = "";

            result = setcolorby(id,
            colorbyexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes coloraxismode as a string to setcoloraxismode, with no check against a set of
        /// allowed modes.
        /// </summary>
        public bool SetColorAxisMode(string id,
    string coloraxismode)
        {

            string result = "";

            result = setcoloraxismode(id,
            coloraxismode
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes colorcolormode as a string to setcolorcolormode, unchecked.
        /// </summary>
        public bool SetColorColorMode(string id,
  string colorcolormode)
        {

            string result = "";

            result = setcolorcolormode(id,
            colorcolormode
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes five strings in the order id, idrule, type, value, color. Since all are strings,
        /// swapping value and color, for example, compiles without warning, so this order must
        /// match the helper's parameters.
        /// </summary>
        public bool AddColorRule(string id,string idrule, string type,
  string value,
      string color)
        {

            string result = "";

            result = addcolorrule(id, idrule,type,
            value, color
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Has the same shape as AddColorRule, with idpoint in the second position and
        /// addbreakpointcolorrule as the helper. Adding several points takes several calls, and
        /// only the last one's outcome remains in LastError.
        /// </summary>
        public bool AddBreakpointColorRule(string id, string idpoint, string type,
  string value,
      string color)
        {

            string result = "";

            result = addbreakpointcolorrule(id, idpoint, type,
            value, color
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes markersize as object to setmarkersize; SetLineproperties sends a markersize of
        /// its own to a different helper.
        /// </summary>
        public bool SetMarkerSize(string id,
object markersize)
        {

            string result = "";

            result = setmarkersize(id,
            markersize
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the size-by expression text to setsizeby, unchanged.
        /// </summary>
        public bool SetSizeBy(string id,
     string sizebyexpression)
        {

            string result = "";

            result = setsizeby(id,
            sizebyexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }
        /// <summary>
        /// Forwards five scale values as scalemethod, maxlimitscalemethod, maxlimitscalevalue,
        /// minlimitscalemethod, minlimitscalevalue, so each limit's method precedes its value and
        /// the max pair precedes the min pair. All are objects, so the order is not type checked.
        /// </summary>
        public bool SetSizeScale(string id,
    object scalemethod,
    object maxlimitscalemethod,
    object maxlimitscalevalue,
    object minlimitscalemethod,
    object minlimitscalevalue)
        {

            string result = "";

            result = setsizescale(id,
            scalemethod,
        maxlimitscalemethod,
    maxlimitscalevalue,
    minlimitscalemethod,
    minlimitscalevalue
                );
            // One message covers all five values, so on failure this code cannot tell which of
            // them the helper objected to.
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes the sector size expression to setsectorsizeby, unchanged.
        /// </summary>
        public bool SetSectorSizeBy(string id,
    string sectorsizebyexpression)
        {

            string result = "";

            result = setsectorsizeby(id,
            sectorsizebyexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes the hierarchy expression and bins to sethierarchy, the same expression-plus-bins
        /// pairing that SetAxis and SetLineConnectionDrawBy use.
        /// </summary>
        public bool SetHierarchy(string id,
    string hierarchybyexpression,
    object bins)
        {

            string result = "";

            result = sethierarchy(id,
            hierarchybyexpression,
            bins
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }




        /// <summary>
        /// Passes defaultshape to setfixedshape; the parameter and the helper use different words,
        /// so search by either when tracing a call.
        /// </summary>
        public bool SetFixedShape(string id,
    object defaultshape)
        {

            string result = "";

            result = setfixedshape(id,
            defaultshape
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }






        /// <summary>
        /// Passes the shape-by expression to setshapeby, unchanged.
        /// </summary>
        public bool SetShapeBy(string id,
    string shapebyexpression)
        {

            string result = "";

            result = setshapeby(id,
            shapebyexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


       
        /// <summary>
        /// Passes shapesectorsizeby, a string, to setshapesectorsizeby; the Shape methods after it
        /// take objects instead.
        /// </summary>
        public bool SetShapeSectorSizeBy(string id,
    string shapesectorsizeby)
        {

            string result = "";

            result = setshapesectorsizeby(id,
            shapesectorsizeby
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes shapesectorvalue unchanged to setshapesectorvalue.
        /// </summary>
        public bool SetShapeSectorValue(string id,
        object shapesectorvalue)
        {

            string result = "";

            result = setshapesectorvalue(id,
            shapesectorvalue
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes shapesectorcategory unchanged to setshapesectorcategory.
        /// </summary>
        public bool SetShapeSectorCategory(string id,
        object shapesectorcategory)
        {

            string result = "";

            result = setshapesectorcategory(id,
            shapesectorcategory
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes shapesectorpercentage to setshapesectorpercentage. The threshold and decimals for
        /// the same sectors are set by separate calls with their own helpers.
        /// </summary>
        public bool SetShapeSectorPercentage(string id,
        object shapesectorpercentage)
        {

            string result = "";

            result = setshapesectorpercentage(id,
            shapesectorpercentage
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// The threshold is forwarded as object with no range check here, so values such as -1 or
        /// 150 are passed on as given.
        /// </summary>
        public bool SetShapeSectorPercentageThreshold(string id,
    object shapesectorpercentagethreshold)
        {

            string result = "";

            result = setshapesectorpercentagethreshold(id,
            shapesectorpercentagethreshold
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// The decimal count is forwarded as object; no rounding or limit is applied in this
        /// method.
        /// </summary>
        public bool SetShapeSectorPercentageDecimals(string id,
    object shapesectorpercentagedecimals)
        {

            string result = "";

            result = setshapesectorpercentagedecimals(id,
            shapesectorpercentagedecimals
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes shapelabelposition unchanged to setshapelabelposition.
        /// </summary>
        public bool SetShapeLabelPosition(string id,
    object shapelabelposition)
        {

            string result = "";

            result = setshapelabelposition(id,
            shapelabelposition
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the flag to setshapesortsectorsbysize; SortSectorsbySize near the top calls a
        /// different helper.
        /// </summary>
        public bool SetShapeSortSectorsBySize(string id,
    object shapesortsectorsbysize)
        {

            string result = "";

            result = setshapesortsectorsbysize(id,
            shapesortsectorsbysize
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the series-by expression and seriestype together, so both reach setseriesby in
        /// one call and share one result.
        /// </summary>
        public bool SetSeriesBy(string id,
    string seriesbyexpression, object seriestype)
        {

            string result = "";

            result = setseriesby(id,
            seriesbyexpression, seriestype
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

      
        /// <summary>
        /// Forwards seven label values in this exact order: labelvisibility, labelorientation,
        /// labelcompletebar, labelsegment, segmentlabelinformationtype, maxnumberoflabels,
        /// labelpercentagedecimaldigits. All are objects, so an off-by-one shift in the argument
        /// list still compiles. ShowlLabelsFor, SetLabelOrientation and SetMaxnumberOfLabels take
        /// some of these same-named values alone and call other helpers.
        /// </summary>
        public bool SetLabelProperties(string id,
       object labelvisibility,
        object labelorientation,
        object labelcompletebar,
        object labelsegment,
        object segmentlabelinformationtype,
        object maxnumberoflabels,
        object labelpercentagedecimaldigits)
        {

            string result = "";

            result = setlabelproperties(id,
            labelvisibility,
        labelorientation,
        labelcompletebar,
        labelsegment,
        segmentlabelinformationtype,
        maxnumberoflabels,
        labelpercentagedecimaldigits
                );
            // With seven settings in one call, a single non-empty message marks the whole call as
            // failed, and this code cannot tell which setting caused it.
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes showlinelabels then showindividualvalues to showinlabels; both are objects, so
        /// their order is not type checked.
        /// </summary>
        public bool ShowInLabels(string id,
     object showlinelabels,
     object showindividualvalues)
        {

            string result = "";

            result = showinlabels(id,
     showlinelabels,
     showindividualvalues
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }




        /// <summary>
        /// Passes one labelvisibility value to showlabelsfor, the same-named value that
        /// SetLabelProperties passes first.
        /// </summary>
        public bool ShowlLabelsFor(string id,
object labelvisibility)
        {

            string result = "";

            result = showlabelsfor(id,
            labelvisibility
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes maxnumberoflabels alone to setmaxnumberoflabels; no lower or upper bound is
        /// applied here.
        /// </summary>
        public bool SetMaxnumberOfLabels(string id,
        object maxnumberoflabels)
        {

            string result = "";

            result = setmaxnumberoflabels(id,
        maxnumberoflabels
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the label-by expression text to setlabelby, unchanged.
        /// </summary>
        public bool SetLabelBy(string id,
      string labelbyexpression)
        {

            string result = "";

            result = setlabelby(id,
        labelbyexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }



        /// <summary>
        /// Passes showbarslabel to showbarlabels; the parameter and method names differ, so no
        /// this. is needed.
        /// </summary>
        public bool ShowBarLabels(string id,
      object showbarslabel)
        {

            string result = "";

            result = showbarlabels(id,
        showbarslabel
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes labelorientation alone to setlabelorientation; SetLabelOrientationAxis is the
        /// call that also takes an axis.
        /// </summary>
        public bool SetLabelOrientation(string id,
      object labelorientation)
        {

            string result = "";

            result = setlabelorientation(id,
        labelorientation
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes showlinemarkerlabels to the helper of the same name.
        /// </summary>
        public bool ShowLineMarkerLabels(string id,
        object showlinemarkerlabels)
        {

            string result = "";

            // this. selects the method because the parameter shares its name; without it the call
            // would not compile.
            result = this.showlinemarkerlabels(id,
        showlinemarkerlabels
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes three objects in the order sectorpercentage, sectorvalue, sectorcategory; a swap
        /// among them compiles silently.
        /// </summary>
        public bool ShowSectorInLabels(string id,
        object sectorpercentage,
        object sectorvalue, object sectorcategory)
        {

            string result = "";

            result = showsectorinlabels(id,
        sectorpercentage,
        sectorvalue, sectorcategory
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes threshold to setsectorpercentagethreshold; SetShapeSectorPercentageThreshold
        /// above uses a different helper.
        /// </summary>
        public bool SetSectorPercentageThreshold(string id,
        object threshold)
        {

            string result = "";

            result = setsectorpercentagethreshold(id,
        threshold
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes decimals to setpercentagedecimals unchanged; an int such as 2 arrives boxed as an
        /// object and is not converted here.
        /// </summary>
        public bool SetPercentageDecimals(string id,
  object decimals)
        {

            string result = "";

            result = setpercentagedecimals(id,
        decimals
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        public bool ShowHierarchyHeaders(string id,
    object showhierarchyheaders)
        {

            string result = "";

            // this. distinguishes the showhierarchyheaders method from the parameter of that name,
            // which would otherwise shadow it.
            result = this.showhierarchyheaders(id,
                showhierarchyheaders
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes showlabels to showlables; the spellings differ, so the call resolves to the
        /// method without this.
        /// </summary>
        public bool ShowLables(string id,
    object showlabels)
        {

            string result = "";

            result = showlables(id,
                showlabels
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes three trellis expressions in columns, rows, pages order. All are strings, so a
        /// rows expression in the columns slot compiles, and nothing in this method would catch it.
        /// </summary>
        public bool SetRowsAndColumnTrellis(string id,
    string trelliscolumnsexpression,
    string trellisrowsexpression, string trellispagesexpression)
        {

            string result = "";

            result = setrowsandcolumntrellis(id,
        trelliscolumnsexpression,
        trellisrowsexpression, trellispagesexpression
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the panels expression, then the manual layout flag and the row and column counts,
        /// rows before columns. No check here ties the counts to the flag, such as requiring counts
        /// only when the flag is set.
        /// </summary>
        public bool SetPanelsSplitByTrellis(string id, string trellispanelsexpression,
        object trellismanuellayout,
        object trellismanuelrowcount, object trellismanuelcolumncount)
        {

            string result = "";

            result = setpanelssplitbytrellis(id, trellispanelsexpression,
        trellismanuellayout,
        trellismanuelrowcount, trellismanuelcolumncount
                );
            // A single result covers the expression and all three layout values together, so a
            // failure leaves no hint here of which one was rejected.
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes the draw-by expression with its bins to setlineconnectiondrawby.
        /// </summary>
        public bool SetLineConnectionDrawBy(string id, string drawByExpression,
       object bins
)
        {

            string result = "";

            result = setlineconnectiondrawby(id, drawByExpression,
       bins
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes orderByExpression alone to setlineconnectionorderby.
        /// </summary>
        public bool SetLineConnectionOrderBy(string id, string orderByExpression
       
)
        {

            string result = "";

            result = setlineconnectionorderby(id, orderByExpression
       
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes showArrows unchanged to setlineconnectionshoworderarrows.
        /// </summary>
        public bool SetLineConnectionShowOrderArrows(string id, object showArrows

)
        {

            string result = "";

            result = setlineconnectionshoworderarrows(id, showArrows

                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes color as text to setlineconnectioncolor; SetLineConnectionUseMarkerColor is a
        /// separate call, and nothing here decides which of the two wins.
        /// </summary>
        public bool SetLineConnectionColor(string id, string color

)
        {

            string result = "";

            result = setlineconnectioncolor(id, color

                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes useMarkerColor unchanged to setlineconnectionusemarkercolor.
        /// </summary>
        public bool SetLineConnectionUseMarkerColor(string id, object useMarkerColor

)
        {

            string result = "";

            result = setlineconnectionusemarkercolor(id, useMarkerColor

                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Width is forwarded as object; no numeric check is made here, so 0 or a negative width is
        /// passed on.
        /// </summary>
        public bool SetLineConnectionWidth(string id, object width

)
        {

            string result = "";

            result = setlineconnectionwidth(id, width

                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


  
        /// <summary>
        /// Passes isBackground unchanged to setlineconnectionisbackground.
        /// </summary>
        public bool SetLineConnectionIsBackground(string id, object isBackground

)
        {

            string result = "";

            result = setlineconnectionisbackground(id, isBackground

                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes markerbyexpression to setmarkerby; SetmarkerbyProperties at the top calls a
        /// different helper with a different argument.
        /// </summary>
        public bool SetMarkerBy(string id,
    string markerbyexpression)
        {

            string result = "";

            result = setmarkerby(id,
            markerbyexpression)
                ;
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes boxwith unchanged to setboxwith.
        /// </summary>
        public bool SetBoxWith(string id,
object boxwith)
        {

            string result = "";

            result = setboxwith(id,
            boxwith
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes jitteroutervalue to setjitterouterValue, whose name has a capital V; C# is case
        /// sensitive, so that exact spelling must be kept.
        /// </summary>
        public bool SetJitterOuterValue(string id,
object jitteroutervalue)
        {

            string result = "";

            result = setjitterouterValue(id,
            jitteroutervalue
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes showdistrib unchanged to showdistribution.
        /// </summary>
        public bool ShowDistribution(string id,
object showdistrib)
        {

            string result = "";

            result = showdistribution(id,
            showdistrib
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes show95CI to show95percentCI, whose mixed case must be matched exactly.
        /// </summary>
        public bool Show95PercentCI(string id,
object show95CI)
        {

            string result = "";

            result = show95percentCI(id,
            show95CI
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes showcompcircles and alphalevel together; alphalevel is an object with no range
        /// check here, so 0.05 and 5 are forwarded alike.
        /// </summary>
        public bool ShowComparisonCircles(string id,
object showcompcircles,
        object alphalevel)
        {

            string result = "";

            result = showcomparisoncircles(id,
            showcompcircles,
        alphalevel
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes relativescale unchanged to userelativescale.
        /// </summary>
        public bool UseRelativeScale(string id,
object relativescale)
        {

            string result = "";

            result = userelativescale(id,
            relativescale
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// measures is one string passed whole to setstatisticmeasures; any list inside it is not
        /// split here.
        /// </summary>
        public bool SetStatisticMeasures(string id,
string measures)
        {

            string result = "";

            result = setstatisticmeasures(id,
            measures
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes the sortby string and then the sortmode object to setsortby.
        /// </summary>
        public bool SetSortBy(string id,
string sortby,
        object sortmode)
        {

            string result = "";

            result = setsortby(id,
            sortby,
        sortmode
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes mode unchanged to settooltipdisplaymode.
        /// </summary>
        public bool SetTooltipDisplayMode(string id,
        object mode)
        {

            string result = "";

            result = settooltipdisplaymode(id,
            mode
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// This and the following tooltip methods each take one visible value and call their own
        /// helper, so setting several tooltip items takes one call each, and LastError reflects
        /// only the last of them.
        /// </summary>
        public bool SetTooltipMarkerByVisible(string id,
        object visible)
        {

            string result = "";

            result = settooltipmarkerbyvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes visible to settooltipshapebyvisible.
        /// </summary>
        public bool SetTooltipShapeByVisible(string id,
        object visible)
        {

            string result = "";

            result = settooltipshapebyvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes visible to settooltipcolorbyvisible.
        /// </summary>
        public bool SetTooltipColorByVisible(string id,
        object visible)
        {

            string result = "";

            result = settooltipcolorbyvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes visible to settooltipsizebyvisible.
        /// </summary>
        public bool SetTooltipSizeByVisible(string id,
        object visible)
        {

            string result = "";

            result = settooltipsizebyvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }

        /// <summary>
        /// Passes visible to settooltipxvisible.
        /// </summary>
        public bool SetTooltipXVisible(string id,
        object visible)
        {

            string result = "";

            result = settooltipxvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes visible to settooltipyvisible.
        /// </summary>
        public bool SetTooltipYVisible(string id,
        object visible)
        {

            string result = "";

            result = settooltipyvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }


        /// <summary>
        /// Passes visible to settooltipzvisible; as with the other tooltip calls, a false return
        /// leaves the helper's message in LastError.
        /// </summary>
        public bool SetTooltipZVisible(string id,
                object visible)
        {

            string result = "";

            result = settooltipzvisible(id,
            visible
                );
            if (result == "")
            {
                this.LastError = "";
                return true;
            }
            else
            {

                this.LastError = result;
                SpotfireApplicationAdapter.Logger.Error(this.LastError);
                return false;
            }

        }
    }
}
