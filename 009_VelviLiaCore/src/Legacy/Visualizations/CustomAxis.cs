/*
 * Holds a set of axis settings for a Spotfire visual as plain get/set properties. These cover the
 * ScaleAxis itself, its expression and aggregation method, binning, zoom, scale, label, grid,
 * tick, error bar and position values. No property checks, converts or applies its value: each
 * accessor only reads or writes its backing field, so every value is kept exactly as set. Most
 * value settings are nullable, so a null can stand apart from any set value, while LogScale is a
 * plain bool that starts false.
 */
using Spotfire.Dxp.Application.Visuals;

namespace VelviLia.Core.Legacy.Visualizations
{
	public class CustomAxis
	{
		/// <summary>
		/// The ScaleAxis is a reference, so this holds the same object the caller passed in, and
		/// changes made through either one are seen by both.
		/// </summary>
		private ScaleAxis axis;
		public ScaleAxis Axis
		{
			get { return axis; }
			set { axis = value; }
		}
		private string expression;
		public string Expression
		{
			get { return expression; }
			set { expression = value; }
		}
		private string agregationmethod;
		public string AgregationMethod
		{
			get { return agregationmethod; }
			set { agregationmethod = value; }
		}
		/// <summary>
		/// Being nullable, an unset bin count reads null rather than zero; nothing stops a zero or
		/// negative count from being stored.
		/// </summary>
		private int? bins;
		public int? Bins
		{
			get { return bins; }
			set { bins = value; }
		}
		private bool? mode;
		public bool? Mode
		{
			get { return mode; }
			set { mode = value; }
		}
		private bool? manuelzoom;
		public bool? ManuelZoom
		{
			get { return manuelzoom; }
			set { manuelzoom = value; }
		}
        /// <summary>
        /// Unlike the nearby flags this is not nullable, so a new instance reads false rather than
        /// null.
        /// </summary>
        private bool logScale;
        public bool LogScale
        {
            get { return logScale; }
            set { logScale = value; }
        }
		private bool? reversed;
		public bool? Reversed
		{
			get { return reversed; }
			set { reversed = value; }
		}
		private int? labelorientation;
		public int? LabelOrientation
		{
			get { return labelorientation; }
			set { labelorientation = value; }
		}
        private bool? showgridlines;
		public bool? ShowGridLines
		{
			get { return showgridlines; }
			set { showgridlines = value; }
		}
        private bool? showlabels;
        public bool? ShowLabels
        {
            get { return showlabels; }
            set { showlabels = value; }
        }
        private int? maximumnumberofticks;
        public int? MaximumNumberOfTicks
        {
            get { return maximumnumberofticks; }
            set { maximumnumberofticks = value; }
        }
        private string errorbars_lowerexpression;
        public string ErrorBars_LowerExpression
        {
            get { return errorbars_lowerexpression; }
            set { errorbars_lowerexpression = value; }
        }
        private string errorbars_loweragregationmethod;
        public string ErrorBars_LowerAgregationMethod
        {
            get { return errorbars_loweragregationmethod; }
            set { errorbars_loweragregationmethod = value; }
        }
        private string errorbars_upperexpression;
        public string ErrorBars_UpperExpression
        {
            get { return errorbars_upperexpression; }
            set { errorbars_upperexpression = value; }
        }
        private string errorbars_upperagregationmethod;
        public string ErrorBars_UpperAgregationMethod
        {
            get { return errorbars_upperagregationmethod; }
            set { errorbars_upperagregationmethod = value; }
        }
        private string labelsfontname;
        public string LabelsFontName
        {
            get { return labelsfontname; }
            set { labelsfontname = value; }
        }
        private int? labelsfontstyle;
        public int? LabelsFontStyle
        {
            get { return labelsfontstyle; }
            set { labelsfontstyle = value; }
        }
        /// <summary>
        /// This property's name starts lower-case, so any code that looks it up by name must use
        /// that exact casing.
        /// </summary>
        private float? labelsfontsize;
        public float? labelsFontSize
        {
            get { return labelsfontsize; }
            set { labelsfontsize = value; }
        }
        /// <summary>
        /// Typed as object, so any value is accepted here and in ZoomRangeLow without a check, and
        /// the two ends need not share a type.
        /// </summary>
        private object zoomrangehigh;
        public object ZoomRangeHigh
        {
            get { return zoomrangehigh; }
            set { zoomrangehigh = value; }
        }
        private object zoomrangelow;
        public object ZoomRangeLow
        {
            get { return zoomrangelow; }
            set { zoomrangelow = value; }
        }

        /// <summary>
        /// This is a public field rather than a property, so reflection that lists only properties
        /// will not return it.
        /// </summary>
        public bool? IncludeZeroInAutoZoom;

        private int? axisposition;
        public int? AxisPosition
        {
            get { return axisposition; }
            set { axisposition = value; }
        }
	}
}
