/*
 * Builds a Spotfire scatter plot on a page and then copies a set of optional, mostly nullable
 * settings from the base class onto it: jitter, both axes, fonts, coloring, marker size, shape and
 * pie sectors, labels, trellis, line connections, tooltip details, and a list of reference lines
 * and fitted curves. CreateVisualization must run first because it stores the new plot in the
 * chart field, which every later step reads. SetVisualizationProperty walks the settings in a
 * fixed order and touches a chart property only when its setting has a value. Exceptions are
 * turned into text and appended to the returned string rather than thrown, so an empty string
 * means no exception message was collected. Most failures are caught inside the outer try, which
 * means one of them stops every step after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using Spotfire.Dxp.Application.Visuals;

using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Expressions;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Application;

namespace VelviLia.Core.Legacy.Visualizations
{	
	/// <summary>
	/// Scatter-plot variant of CustomColoredVisualization: it creates the concrete ScatterPlot and
	/// maps the inherited configuration onto it, while the base class keeps the id, table, page and
	/// application passed to the constructor.
	/// </summary>
	public class CustomScatterPlot : CustomColoredVisualization 	
	{

		#region fields
		/// <summary>
		/// The plot created by CreateVisualization; it stays null until that call, so ColorAxis and
		/// SetVisualizationProperty depend on CreateVisualization having run first.
		/// </summary>
		private Spotfire.Dxp.Application.Visuals.ScatterPlot chart;
		#endregion 	

		#region constructors
		/// <summary>
		/// Adds no state of its own; the id, data table name, page name and application are all
		/// handed to the base class, and the chart is only created later.
		/// </summary>
		public CustomScatterPlot(string id, string datatable, string page, AnalysisApplication spotapp)
			: base(id, datatable, page, spotapp)
		{
		}

		/// <summary>
		/// Gives the base class the scatter plot's color axis; it reads chart directly, so it is
		/// only valid once CreateVisualization has assigned the field.
		/// </summary>
		protected override ColorAxis ColorAxis => chart.ColorAxis;
		#endregion 	
	
		#region public methods 	
	    /// <summary>
	    /// Adds a new ScatterPlot to the given page's visual collection and keeps a reference to
	    /// it; calling it again replaces the stored reference, so later settings go to the newest
	    /// plot only.
	    /// </summary>
	    public override Spotfire.Dxp.Application.Visuals.Visualization CreateVisualization(Spotfire.Dxp.Application.Page p_page) 
		{
			// The plot is stored before it is returned, so later calls on this object configure
			// the same instance the caller receives.
			chart = p_page.Visuals.AddNew<Spotfire.Dxp.Application.Visuals.ScatterPlot>();
			return chart;
		}

	    /// <summary>
	    /// Applies every configured option to chart and returns the collected error text. Each
	    /// setting is applied only when its value is present, so unset options keep the plot's
	    /// defaults. Most groups sit in their own try, but many steps rely on the outer try alone,
	    /// and an exception there skips all the remaining settings.
	    /// </summary>
	    public override string SetVisualizationProperty()
		{
			// Accumulates exception messages, each prefixed by a newline; for example, two failing
			// jitter assignments yield "\n<msg1>\n<msg2>".
			string tmpresult = "";
			// Outer guard: any exception not caught by an inner try ends the whole configuration
			// at that point and is reported with the scatter-plot error prefix.
			try
			{
				// X jitter is written only when XJitter has a value; a failing assignment adds its
				// message and processing goes on.
				if (XJitter != null)
				{
					try
					{
						chart.XJitter = (double)XJitter;
					}
					catch (Exception ex)
					{
						tmpresult += "\n" + ex.Message;
					}
				}
				// SameJittering decides where the Y jitter comes from: true copies XJitter, false
				// reads YJitter, and null leaves the Y jitter untouched.
				if (SameJittering != null)
				{
					if (SameJittering == true)
					{
						try
						{
							// With SameJittering true the X value is reused, so when XJitter is
							// null the cast throws and only the exception message is appended.
							chart.YJitter = (double)XJitter;
						}
						catch (Exception ex)
						{
							tmpresult += "\n" + ex.Message;
						}
					}
					else if (YJitter != null)
					{
						try
						{
							chart.YJitter = (double)YJitter;
						}
						catch (Exception ex)
						{
							tmpresult += "\n" + ex.Message;
						}
					}
				}

				// X-axis block: an exception anywhere in it skips the remaining X-axis settings
				// but not the Y axis or anything after it.
				try
				{
					// The expression is applied only when it is non-null and non-empty; otherwise
					// the current X expression stays as it is.
					if (xaxis.Expression != null && xaxis.Expression.CompareTo("") != 0)
					{
						// With Mode set, the expression is either used verbatim or has its
						// parenthesised column name rebuilt from the table. With Mode unset, the
						// expression must equal a column name exactly.
						if (Xaxis.Mode != null)
						{
							// The rebuild path needs Mode false and a "(", a ")" and a space
							// anywhere in the text; any other Mode-set case falls to the verbatim
							// assignment.
							if (!Xaxis.Mode.Value && Xaxis.Expression.Contains("(") && Xaxis.Expression.Contains(")") && Xaxis.Expression.Contains(" "))
							{
								// Takes the text between the first "(" and the first ")". For
								// "Sum([Sales Total])" the "(" is at 3 and the ")" at 17, so
								// Substring(4, 13) yields "[Sales Total]".
								string columnName = Xaxis.Expression.Substring(Xaxis.Expression.IndexOf("(") + 1, (Xaxis.Expression.IndexOf(")") - 1 - Xaxis.Expression.IndexOf("(")));
								// Scans every column of the plot's data table for an escaped name
								// equal to the extracted text; when none matches, the X expression
								// is left unchanged.
								foreach (Spotfire.Dxp.Data.DataColumn col in this.chart.Data.DataTableReference.Columns)
								{
									if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
									{
										// Rebuilds the expression as the text before "(", plus the
										// column's escaped name, plus the text from ")" onward;
										// for "Sum([Sales Total])" that is "Sum" + name + ")".
										this.chart.XAxis.Expression = Xaxis.Expression.Substring(0, Xaxis.Expression.IndexOf("(")) + col.NameEscapedForExpression + Xaxis.Expression.Substring(Xaxis.Expression.IndexOf(")"));
									}
								}
							}
							else
							{
								this.chart.XAxis.Expression = Xaxis.Expression;
							}
						}
						else
						{
							// Without Mode, the configured expression is compared with each
							// column's escaped name, so it is applied only when it names a column
							// exactly.
							foreach (Spotfire.Dxp.Data.DataColumn col in this.chart.Data.DataTableReference.Columns)
							{
								if (col.NameEscapedForExpression.CompareTo(xaxis.Expression) == 0)
								{
									// String columns are wrapped in angle brackets, while other
									// data types use the bare name; for example, a text column
									// "[Region]" becomes "<[Region]>".
									if (col.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
									{
										this.chart.XAxis.Expression = "<" + Xaxis.Expression + ">";
									}
									else
									{
										this.chart.XAxis.Expression = Xaxis.Expression;
									}
								}
							}
						}
					}

					// ManuelZoom null leaves manual zoom as it is; otherwise its value is copied.
					if (xaxis.ManuelZoom != null)
						chart.XAxis.ManualZoom = (bool)xaxis.ManuelZoom;

					// LogScale is compared with true, so both null and false give a linear X axis;
					// unlike most settings here, the transform type is always written.
					if (xaxis.LogScale == true)
					{
						chart.XAxis.TransformType = AxisTransformType.Logarithmic;
					}
					else
					{
						chart.XAxis.TransformType = AxisTransformType.Linear;
					}

					// Reversed is applied only when set.
					if (xaxis.Reversed != null)
						chart.XAxis.Reversed = (bool)xaxis.Reversed;
					// Only 0 (horizontal) and 1 (vertical) are recognised; any other value leaves
					// the label orientation unchanged.
					if (xaxis.LabelOrientation != null)
					{
						if (xaxis.LabelOrientation == 0)
						{
							chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
						}
						if (xaxis.LabelOrientation == 1)
						{
							chart.XAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
						}
					}

					// Grid lines, labels and tick count are each copied only when set.
					if (xaxis.ShowGridLines != null)
						chart.XAxis.Scale.ShowGridlines = (bool)xaxis.ShowGridLines;
					if (xaxis.ShowLabels != null)
						chart.XAxis.Scale.ShowLabels = (bool)xaxis.ShowLabels;
					if (xaxis.MaximumNumberOfTicks != null)
						chart.XAxis.Scale.MaximumNumberOfTicks = (int)xaxis.MaximumNumberOfTicks;
					// A font is built only when a font name is set, and the style code chooses
					// Regular (0), Italic (1), Bold (2) or Bold|Italic (3); any other code leaves
					// the font unchanged.
					if (xaxis.LabelsFontName != null)
					{
						if (xaxis.LabelsFontStyle == 0)
						{
							// labelsFontSize is cast to float, so a null size throws here, and the
							// exception ends the rest of the X-axis block.
							chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Regular);
						}
						if (xaxis.LabelsFontStyle == 1)
						{
							chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Italic);
						}
						if (xaxis.LabelsFontStyle == 2)
						{
							chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Bold);
						}
						if (xaxis.LabelsFontStyle == 3)
						{
							chart.XAxis.Scale.Font = new Font(xaxis.LabelsFontName, (float)xaxis.labelsFontSize, FontStyle.Bold | FontStyle.Italic);
						}
					}

					// The zoom range is set whenever the low bound is present, and the high bound
					// is passed as-is even when it is null.
					if (xaxis.ZoomRangeLow != null)
					{
						chart.XAxis.ZoomRange = new Spotfire.Dxp.Application.Visuals.AxisRange(xaxis.ZoomRangeLow, xaxis.ZoomRangeHigh);
					}
				}
				catch (Exception ex)
				{
					tmpresult += "\n" + ex.Message;
				}
				// Y-axis block: it mirrors the X-axis steps and adds IncludeZeroInAutoZoom; its
				// failures are caught separately from the X axis.
				try
				{
					// The Y expression is applied only when it is non-null and non-empty.
					if (yaxis.Expression != null && yaxis.Expression.CompareTo("") != 0)
					{
						if (Yaxis.Mode != null)
						{
							// As on X, the rebuild path needs Mode false and the expression to
							// contain "(", ")" and a space.
							if (!Yaxis.Mode.Value && Yaxis.Expression.Contains("(") && Yaxis.Expression.Contains(")") && Yaxis.Expression.Contains(" "))
							{
								// Extracts the text between the first "(" and the first ")"; for
								// "Avg([Net Price])" this gives "[Net Price]".
								string columnName = Yaxis.Expression.Substring(Yaxis.Expression.IndexOf("(") + 1, (Yaxis.Expression.IndexOf(")") - 1 - Yaxis.Expression.IndexOf("(")));
								foreach (Spotfire.Dxp.Data.DataColumn col in this.chart.Data.DataTableReference.Columns)
								{
									if (col.NameEscapedForExpression.CompareTo(columnName) == 0)
									{
										// Replaces the extracted text with the matching column's
										// escaped name and keeps the function prefix and the
										// closing part unchanged.
										this.chart.YAxis.Expression = Yaxis.Expression.Substring(0, Yaxis.Expression.IndexOf("(")) + col.NameEscapedForExpression + Yaxis.Expression.Substring(Yaxis.Expression.IndexOf(")"));
									}
								}
							}
							else
							{
								this.chart.YAxis.Expression = Yaxis.Expression;
							}
						}
						else
						{
							// Without Mode, the Y expression is applied only when it equals a
							// column's escaped name.
							foreach (Spotfire.Dxp.Data.DataColumn col in this.chart.Data.DataTableReference.Columns)
							{
								if (col.NameEscapedForExpression.CompareTo(yaxis.Expression) == 0)
								{
									// String-typed columns get angle brackets around the name, and
									// numeric and other types are used as given.
									if (col.Properties.DataType == Spotfire.Dxp.Data.DataType.String)
									{
										this.chart.YAxis.Expression = "<" + Yaxis.Expression + ">";
									}
									else
									{
										this.chart.YAxis.Expression = Yaxis.Expression;
									}
								}
							}
						}
					}

					// Manual zoom is copied only when set.
					if (yaxis.ManuelZoom != null)
						chart.YAxis.ManualZoom = (bool)yaxis.ManuelZoom;

					// A null or false LogScale gives Linear, so the Y transform type is always
					// overwritten.
					if (yaxis.LogScale == true)
					{
						chart.YAxis.TransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Logarithmic;
					}
					else
					{
						chart.YAxis.TransformType = Spotfire.Dxp.Application.Visuals.AxisTransformType.Linear;
					}
					if (yaxis.Reversed != null)
						chart.YAxis.Reversed = (bool)yaxis.Reversed;
					// Label orientation accepts only 0 or 1; other values are ignored.
					if (yaxis.LabelOrientation != null)
					{
						if (yaxis.LabelOrientation == 0)
						{
							chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Horizontal;
						}
						if (yaxis.LabelOrientation == 1)
						{
							chart.YAxis.Scale.LabelOrientation = Spotfire.Dxp.Application.Visuals.LabelOrientation.Vertical;
						}
					}
					// Each scale option is copied only when it has a value.
					if (yaxis.ShowGridLines != null)
						chart.YAxis.Scale.ShowGridlines = (bool)yaxis.ShowGridLines;
					if (yaxis.ShowLabels != null)
						chart.YAxis.Scale.ShowLabels = (bool)yaxis.ShowLabels;
					if (yaxis.MaximumNumberOfTicks != null)
						chart.YAxis.Scale.MaximumNumberOfTicks = (int)yaxis.MaximumNumberOfTicks;
					// Style codes 0 to 3 map to Regular, Italic, Bold and Bold|Italic; a null font
					// size makes the float cast throw inside this block.
					if (yaxis.LabelsFontName != null)
					{
						if (yaxis.LabelsFontStyle == 0)
						{
							chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Regular);
						}
						if (yaxis.LabelsFontStyle == 1)
						{
							chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Italic);
						}
						if (yaxis.LabelsFontStyle == 2)
						{
							chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Bold);
						}
						if (yaxis.LabelsFontStyle == 3)
						{
							chart.YAxis.Scale.Font = new Font(yaxis.LabelsFontName, (float)yaxis.labelsFontSize, FontStyle.Bold | FontStyle.Italic);
						}
					}
					// Sets the zoom range from the low bound and the possibly null high bound.
					if (yaxis.ZoomRangeLow != null)
					{
						chart.YAxis.ZoomRange = new Spotfire.Dxp.Application.Visuals.AxisRange(yaxis.ZoomRangeLow, yaxis.ZoomRangeHigh);
					}
					// Y-axis only: chooses whether zero is kept inside the automatic zoom range.
					if (yaxis.IncludeZeroInAutoZoom != null)
					{
						chart.YAxis.IncludeZeroInAutoZoom = (bool)yaxis.IncludeZeroInAutoZoom;
					}
				}
				catch (Exception ex)
				{
					tmpresult += "\n" + ex.Message;
				}

				// GenerateFontWithCheck receives name, size and style and hands the built font to
				// the delegate, which writes it to the chart's label font.
				VisualizationUtil.GenerateFontWithCheck(LabelsFontName, LabelsFontSize, LabelsFontStyle, delegate (System.Drawing.Font value)
				{
					chart.LabelFont = value;
				});
				VisualizationUtil.GenerateFontWithCheck(LineCurveLabelsFontName, LineCurveLabelsFontSize, LineCurveLabelsFontStyle, delegate (System.Drawing.Font value)
				{
					chart.LabelFont = value;
				});
				// The trellis header font is applied through the same helper, into the trellis
				// settings.
				VisualizationUtil.GenerateFontWithCheck(TrellisHeadersFontName, TrellisHeadersFontSize, TrellisHeadersFontStyle, delegate (System.Drawing.Font value)
				{
					chart.Trellis.HeaderFont = value;
				});

				// Font
				VisualizationUtil.GenerateFontWithCheck(LegendFontName, LegendFontSize, LegendFontStyle, delegate (System.Drawing.Font value)
				{
					((Visualization)chart).Legend.Font = value;
				});

				// Coloring
				SetColorAxis();

				// Marker size is copied as a float only when set.
				if (MarkerSize != null)
				{
					chart.MarkerSize = (float)MarkerSize;
				}
				// The size-by and marker-by expressions are applied only when non-null, so an
				// empty string is still passed through.
				if (SizeByExpression != null)
				{
					chart.SizeAxis.Expression = SizeByExpression;
				}
				if (MarkerByExpression != null)
				{
					chart.MarkerByAxis.Expression = MarkerByExpression;
				}

				// Size-axis scaling runs only when ScaleMethod is set, and both limit flags are
				// then cast to bool, so a null flag throws and stops everything after it. A null
				// min or max is left null in the range.
				if (ScaleMethod != null)
				{
					object min = null;
					object max = null;
					// A false MaxLimitScaleMethod takes the configured upper bound; true leaves
					// max null.
					if ((bool)MaxLimitScaleMethod == false)
					{
						max = MaxLimitScaleValue;
					}
					// ScaleMethod false selects a logarithmic size scale, where the lower bound
					// comes from MinLimitScaleValue only when MinLimitScaleMethod is false.
					if ((bool)ScaleMethod == false)
					{
						chart.SizeAxis.ScaleType = Spotfire.Dxp.Application.Visuals.ContinuousScaleType.Logarithmic;
						if ((bool)MinLimitScaleMethod == false)
						{
							min = MinLimitScaleValue;
						}
					}
					else
					{
						// A linear size scale always starts at 0; for example, linear with
						// MaxLimitScaleMethod false and MaxLimitScaleValue 50 gives AxisRange(0,
						// 50).
						min = 0;
						chart.SizeAxis.ScaleType = Spotfire.Dxp.Application.Visuals.ContinuousScaleType.Linear;
					}
					// Min and max are combined into one range, and a side left null stays null in
					// the AxisRange.
					chart.SizeAxis.Range = new Spotfire.Dxp.Application.Visuals.AxisRange(min, max);
				}
				if (MarkerByExpression != null)
				{
					chart.MarkerByAxis.Expression = MarkerByExpression;
				}

				// Codes 0 to 9 pick Circle, Square, Triangle, Diamond, Pie, VerticalBar,
				// HorizontalBar, Pin, Custom and Glyph; any other value leaves the default shape
				// unchanged.
				if (DefaultShape != null)
				{
					switch (DefaultShape)
					{
						case 0:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Circle);
							break;
						case 1:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Square);
							break;
						case 2:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Triangle);
							break;
						case 3:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Diamond);
							break;
						case 4:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Pie);
							break;
						case 5:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.VerticalBar);
							break;
						case 6:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.HorizontalBar);
							break;
						case 7:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Pin);
							break;
						case 8:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Custom);
							break;
						case 9:
							chart.ShapeAxis.DefaultShape = new MarkerShape(MarkerType.Glyph);
							break;
					}
				}

				// Shape-by is applied only when it is non-blank after trimming.
				if (ShapeByExpression != null && ShapeByExpression.Trim() != "")
				{
					chart.ShapeAxis.Expression = ShapeByExpression;
				}
				// A non-blank sector-size expression switches markers to pie class before the
				// sector axis is set, so the pie settings below take effect on pie markers.
				if (ShapeSectorSizeByExpression != null && ShapeSectorSizeByExpression.Trim() != "")
				{
					chart.MarkerClass = MarkerClass.Pie;
					chart.PieMarker.SectorSizeAxis.Expression = ShapeSectorSizeByExpression;
				}
				// Each pie label option is copied only when set; the threshold is cast to double
				// and the decimal count to int.
				if (ShapeSectorValue != null)
				{
					chart.PieMarker.VisualAttributes.LabelValue = (bool)ShapeSectorValue;
				}
				if (ShapeSectorCategory != null)
				{
					chart.PieMarker.VisualAttributes.LabelCategory = (bool)ShapeSectorCategory;
				}
				if (ShapeSectorPercentage != null)
				{
					chart.PieMarker.VisualAttributes.LabelPercentage = (bool)ShapeSectorPercentage;
				}
				if (ShapeSectorPercentageThreshold != null)
				{
					chart.PieMarker.VisualAttributes.LabelPercentageLimit = (double)ShapeSectorPercentageThreshold;
				}
				if (ShapeSectorPercentageDecimals != null)
				{
					chart.PieMarker.VisualAttributes.LabelPercentageDecimalDigits = (int)ShapeSectorPercentageDecimals;
				}
				// Label position 0 is InOut and 1 is Outside; other values are ignored.
				if (ShapeLabelPosition != null)
				{
					switch (ShapeLabelPosition)
					{
						case 0:
							chart.PieMarker.VisualAttributes.LabelPosition = Spotfire.Dxp.Application.Visuals.LabelPosition.InOut;
							break;
						case 1:
							chart.PieMarker.VisualAttributes.LabelPosition = Spotfire.Dxp.Application.Visuals.LabelPosition.Outside;
							break;
					}
				}
				if (ShapeSortSectorsBySize != null)
				{
					chart.PieMarker.VisualAttributes.SortSectorsBySize = (bool)ShapeSortSectorsBySize;
				}


				// The label-by expression is applied only when non-null.
				if (LabelByExpression != null)
				{
					chart.LabelColumn.Expression = LabelByExpression;
				}
				// Visibility 0, 1 and 2 map to All, Marked and None; any other value leaves label
				// visibility unchanged.
				if (LabelVisibility != null)
				{
					if (LabelVisibility == 0)
					{
						chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.All;
					}
					if (LabelVisibility == 1)
					{
						chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.Marked;
					}
					if (LabelVisibility == 2)
					{
						chart.LabelVisibility = Spotfire.Dxp.Application.Visuals.LabelVisibility.None;
					}
				}
				if (MaxNumberOfLabels != null)
				{
					chart.MaxNumberOfLabels = (int)MaxNumberOfLabels;
				}

				// Trellis mode 0 uses rows/columns/pages, mode 1 uses panels, and any other value,
				// including null, leaves the trellis untouched.
				if (TrellisMode == 0)
				{
					chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.RowsColumns;
					// All three axis expressions are written even when some are null, so unset
					// ones are passed as null.
					chart.Trellis.ColumnAxis.Expression = TrellisColumnsExpression;
					chart.Trellis.RowAxis.Expression = TrellisRowsExpression;
					chart.Trellis.PageAxis.Expression = TrellisPagesExpression;
				}
				else if (TrellisMode == 1)
				{
					chart.Trellis.TrellisMode = Spotfire.Dxp.Application.Visuals.TrellisMode.Panels;
					chart.Trellis.PanelAxis.Expression = TrellisPanelsExpression;
					// Manual layout is read through .Value, so a null flag throws here; the row
					// and column counts are cast and throw too when null.
					if (TrellisManuelLayout.Value)
					{
						chart.Trellis.ManualRowCount = (int)TrellisManuelRowCount;
						chart.Trellis.ManualColumnCount = (int)TrellisManuelColumnCount;
					}
				}

				// Draw-by, order-by and arrows are copied when set, and the
				// LineConnection-prefixed settings are written afterwards to the same properties,
				// so where both are set the later ones are kept.
				if (DrawByExpression != null)
				{
					chart.LineConnection.ConnectionAxis.Expression = DrawByExpression;
				}
				if (OrderByExpression != null)
				{
					chart.LineConnection.OrderAxis.Expression = OrderByExpression;
				}
				if (ShowArrows != null)
				{
					chart.LineConnection.ShowArrows = (bool)ShowArrows;
				}

				if (LineConnectionDrawByExpression != null)
				{
					chart.LineConnection.ConnectionAxis.Expression = LineConnectionDrawByExpression;
				}
				if (LineConnectionOrderByExpression != null)
				{
					chart.LineConnection.OrderAxis.Expression = LineConnectionOrderByExpression;
				}
				if (LineConnectionShowArrows != null)
				{
					chart.LineConnection.ShowArrows = (bool)LineConnectionShowArrows;
				}
				// Line colour text beginning with "#" is parsed as an HTML colour such as
				// "#FF8800", while other text is treated as a known colour name such as "Red".
				if (!string.IsNullOrEmpty(LineConnectionColor))
				{
					if (LineConnectionColor.StartsWith("#"))
					{
						chart.LineConnection.Color = ColorTranslator.FromHtml(LineConnectionColor);
					}
					else
					{
						chart.LineConnection.Color = System.Drawing.Color.FromName(LineConnectionColor);
					}
				}
				// Marker-colour use, width and background placement are each copied only when set.
				if (LineConnectionUseMarkerColor != null)
				{
					chart.LineConnection.UseMarkerColor = (bool)LineConnectionUseMarkerColor;
				}
				if (LineConnectionWidth != null)
				{
					chart.LineConnection.Width = (float)LineConnectionWidth;
				}
				if (LineConnectionIsBackground != null)
				{
					chart.LineConnection.IsBackground = (bool)LineConnectionIsBackground;
				}

				// Display mode 0 is Menu and 1 is Tooltip; other values keep the current mode.
				if (TooltipDisplayMode != null)
				{
					if (TooltipDisplayMode == 0)
					{
						chart.Details.DisplayMode = Spotfire.Dxp.Application.Visuals.DetailsDisplayMode.Menu;
					}
					else if (TooltipDisplayMode == 1)
					{
						chart.Details.DisplayMode = Spotfire.Dxp.Application.Visuals.DetailsDisplayMode.Tooltip;
					}
				}

				// Each tooltip axis (marker, shape, color, size, X and Y) is shown or hidden only
				// when its flag is set.
				if (TooltipMarkerByVisible != null)
				{
					chart.Details.Marker.Visible = (bool)TooltipMarkerByVisible;
				}
				if (TooltipShapeByVisible != null)
				{
					chart.Details.Shape.Visible = (bool)TooltipShapeByVisible;
				}
				if (TooltipColorByVisible != null)
				{
					chart.Details.Color.Visible = (bool)TooltipColorByVisible;
				}
				if (TooltipSizeByVisible != null)
				{
					chart.Details.Size.Visible = (bool)TooltipSizeByVisible;
				}
				if (TooltipXVisible != null)
				{
					chart.Details.X.Visible = (bool)TooltipXVisible;
				}
				if (TooltipYVisible != null)
				{
					chart.Details.Y.Visible = (bool)TooltipYVisible;
				}
				// Each entry must hold the keys "column", "displayname", "size" and "renderer"; a
				// missing key throws and ends all later settings.
				if (tooltips.Count > 0)
				{
					// One list reused across entries and cleared each time, so it only holds the
					// columns found for the current entry.
					List<Spotfire.Dxp.Data.DataColumn> namedCols = new List<Spotfire.Dxp.Data.DataColumn>();
					foreach (Dictionary<string, string> tip in tooltips)
					{
						namedCols.Clear();
						// FindAll on the column collection can return several columns for one
						// entry, and each one gets its own detail item.
						namedCols.AddRange(chart.Data.DataTableReference.Columns.FindAll(tip["column"]));
						if (namedCols.Count > 0)
						{
							foreach (Spotfire.Dxp.Data.DataColumn namedcol in namedCols)
							{
								Spotfire.Dxp.Application.Visuals.ExpressionDetailItem detailitem;
								// A non-empty display name becomes an alias through " as ", with
								// the name escaped as an identifier; for example, column [A] with
								// display name "Price" gives "[A] as " plus the escaped form of
								// "Price".
								if (tip["displayname"].CompareTo("") != 0)
								{
									detailitem = chart.Details.Items.AddExpression(namedcol.NameEscapedForExpression + " as " + ExpressionUtilities.EscapeIdentifier(tip["displayname"]));
								}
								else
								{
									detailitem = chart.Details.Items.AddExpression(namedcol.NameEscapedForExpression);
								}
								// A non-empty size is read with float.Parse under the current
								// culture, so text that does not parse throws and ends the
								// remaining configuration.
								if (tip["size"].CompareTo("") != 0)
								{
									detailitem.ImageSize = float.Parse(tip["size"]);
								}
								// The renderer text must match one of six labels exactly; any
								// other text leaves the item's default renderer unchanged.
								if (tip["renderer"].CompareTo("Default") == 0)
								{
									detailitem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.DefaultRenderer);
								}
								else if (tip["renderer"].CompareTo("Image from URL") == 0)
								{
									detailitem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.ImageFromUrlRenderer);
								}
								else if (tip["renderer"].CompareTo("Bitmap") == 0)
								{
									detailitem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.BitmapRenderer);
								}
								else if (tip["renderer"].CompareTo("Geometry") == 0)
								{
									detailitem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.GeometryRenderer);
								}
								else if (tip["renderer"].CompareTo("Link") == 0)
								{
									detailitem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.LinkRenderer);
								}
								else if (tip["renderer"].CompareTo("Virtual value") == 0)
								{
									detailitem.SetValueRenderer(Spotfire.Dxp.Application.Visuals.ValueRenderers.ValueRendererTypeIdentifiers.VirtualValueRenderer);
								}
							}
						}
					}
				}

				// AllLines maps a line key to its settings; entries without a non-empty "type", or
				// with an unknown type, are skipped.
				if (AllLines.Count > 0)
				{

					foreach (KeyValuePair<string, Dictionary<string, string>> lineIn in AllLines)
					{
						if (lineIn.Value.ContainsKey("type") && !string.IsNullOrEmpty(lineIn.Value["type"]))
						{
							string type = lineIn.Value["type"];
							switch (type)
							{
								// Horizontal line: created from the expression alone or against a
								// named table, then styled from the same settings dictionary.
								case "horizontal":
									Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceLineFittingModel horizontal = null;

									// "datatable" must be present: empty means an expression-only
									// line, non-empty binds to that document table, and if the key
									// is absent no line is made and the styling below is skipped.
									if (lineIn.Value.ContainsKey("datatable") &&
										string.IsNullOrEmpty(lineIn.Value["datatable"]) &&
										lineIn.Value.ContainsKey("expression"))
									{
										horizontal = chart.FittingModels.AddHorizontalLine(lineIn.Value["expression"]);
									}
									else if (lineIn.Value.ContainsKey("datatable") &&
										!string.IsNullOrEmpty(lineIn.Value["datatable"]) &&
										lineIn.Value.ContainsKey("expression"))
									{
										horizontal = chart.FittingModels.AddHorizontalLine(
											spotapp.Document.Data.Tables[lineIn.Value["datatable"]],
											lineIn.Value["expression"]);
										// TooltipLines is keyed by the same line key and maps a
										// column name to its "showInLabel" and "showInTooltip"
										// flags.
										if (TooltipLines.ContainsKey(lineIn.Key))
										{
											bool visible = false;

											// configuredColumnNames collects every configured
											// name, while tooltipColumnsRemaining keeps only those
											// the line's table actually has.
											List<string> configuredColumnNames = new List<string>();
											List<string> tooltipColumnsRemaining = new List<string>();
											DataColumn col = null;

											foreach (KeyValuePair<string, Dictionary<string, string>> detail in TooltipLines[lineIn.Key])
											{

												configuredColumnNames.Add(detail.Key);

												// Only names found in the table are kept, so if a
												// table has A but not B, configured A and B produce
												// "A".
												if (spotapp.Document.Data.Tables[lineIn.Value["datatable"]].Columns.TryGetValue(detail.Key, out col))
												{
													tooltipColumnsRemaining.Add(detail.Key);
												}

											}
											// The kept names are joined with ", ", so columns A
											// and C give the detail expression "A, C".
											horizontal.DataTableDetailItemsExpression =
												string.Join(", ", tooltipColumnsRemaining.ToArray());

											// Walks the line's detail items that now exist and
											// applies flags only to those named in the
											// configuration.
											var detailEnum = horizontal.Line.Details.GetEnumerator();

											while (detailEnum.MoveNext())
											{
												if (configuredColumnNames.Exists(delegate (string colName)
												{
													return detailEnum.Current.Name.CompareTo(colName) == 0;
												}))
												{
													// Both keys must exist for every configured column
													// or the lookup throws; unparseable text leaves the
													// flag unchanged.
													if (bool.TryParse(TooltipLines[lineIn.Key][detailEnum.Current.Name]["showInLabel"], out visible))
													{
														detailEnum.Current.ShowInLabel = visible;
													}
													if (bool.TryParse(TooltipLines[lineIn.Key][detailEnum.Current.Name]["showInTooltip"], out visible))
													{
														detailEnum.Current.ShowInTooltip = visible;
													}
												}
											}

										}
									}

									// Styling applies only when a line was created; without it
									// every setting below is skipped.
									if (horizontal != null)
									{
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											horizontal.Line.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour needs both the "color" and "transparency" keys. A
										// valid integer transparency becomes the alpha value, and
										// an empty or non-numeric one gives alpha 255.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												// FromArgb takes the alpha value and the parsed
												// colour: "#FF0000" with transparency "128" gives
												// half-transparent red. An alpha outside 0 to 255
												// throws, ending the remaining configuration.
												if (lineIn.Value["color"].StartsWith("#"))
												{
													horizontal.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													horizontal.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													horizontal.Line.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													horizontal.Line.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Line style 0 to 3 maps to Dotted, Dashed, Solid and
										// DashDot, and any other integer falls back to Solid.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													horizontal.Line.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													horizontal.Line.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													horizontal.Line.LineStyle = LineStyle.Solid;
													break;
												case 3:
													horizontal.Line.LineStyle = LineStyle.DashDot;
													break;
												default:
													horizontal.Line.LineStyle = LineStyle.Solid;
													break;
											}
										}

										// Width must parse as an integer, so "1.5" is ignored.
										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											horizontal.Line.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											horizontal.Line.IsBackground = bVal;
										}

										// "affect" controls whether the line takes part in axis
										// range calculation; text that is not "true" or "false" is
										// ignored.
										if (
											lineIn.Value.ContainsKey("affect") &&
											!string.IsNullOrEmpty(lineIn.Value["affect"]) &&
											bool.TryParse(lineIn.Value["affect"], out bVal))
										{
											horizontal.AffectAxisRanges = bVal;
										}

										// Manual update must be set before the update request,
										// because the request is checked against the model's
										// current ManualUpdate value.
										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											horizontal.ManualUpdate = bVal;
										}

										// Update runs only when manual update is on and "update"
										// parses to true; with automatic update the request is
										// ignored.
										if (horizontal.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												horizontal.Update();
											}
										}

										// Fitting mode 0, 1 and 2 pick AxisWide, Localized and
										// LocalizedOnPage, and any other integer gives Individual.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													horizontal.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													horizontal.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													horizontal.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													horizontal.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}

										// Visibility is written only for a parseable "true" or
										// "false".
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											horizontal.Line.Visible = visible;
										}

									}
									break;

								// Vertical line: same creation rule as the horizontal case, keyed
								// on "datatable" and "expression", with identical tooltip and
								// styling handling.
								case "vertical":
									Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceLineFittingModel vertical = null;

									// An empty table name makes an expression-only vertical line;
									// a missing "datatable" key creates nothing.
									if (lineIn.Value.ContainsKey("datatable") &&
										string.IsNullOrEmpty(lineIn.Value["datatable"]) &&
										lineIn.Value.ContainsKey("expression"))
									{
										vertical = chart.FittingModels.AddVerticalLine(lineIn.Value["expression"]);
									}
									else if (lineIn.Value.ContainsKey("datatable") &&
										!string.IsNullOrEmpty(lineIn.Value["datatable"]) &&
										lineIn.Value.ContainsKey("expression"))
									{
										vertical = chart.FittingModels.AddVerticalLine(
											spotapp.Document.Data.Tables[lineIn.Value["datatable"]],
											lineIn.Value["expression"]);

										// Tooltip columns come from the same TooltipLines entry;
										// names absent from the line's table are left out of the
										// detail expression but are still matched against detail
										// items.
										if (TooltipLines.ContainsKey(lineIn.Key))
										{
											bool visible = false;

											List<string> configuredColumnNames = new List<string>();
											List<string> tooltipColumnsRemaining = new List<string>();
											DataColumn col = null;

											foreach (KeyValuePair<string, Dictionary<string, string>> detail in TooltipLines[lineIn.Key])
											{

												configuredColumnNames.Add(detail.Key);

												if (spotapp.Document.Data.Tables[lineIn.Value["datatable"]].Columns.TryGetValue(detail.Key, out col))
												{
													tooltipColumnsRemaining.Add(detail.Key);
												}


											}
											// Joined with ", " just as for horizontal lines.
											vertical.DataTableDetailItemsExpression =
												string.Join(", ", tooltipColumnsRemaining.ToArray());

											var detailEnum = vertical.Line.Details.GetEnumerator();

											while (detailEnum.MoveNext())
											{
												// A detail's flags change only when its name equals
												// a configured column name exactly, because
												// CompareTo is case-sensitive.
												if (configuredColumnNames.Exists(delegate (string colName)
												{
													return detailEnum.Current.Name.CompareTo(colName) == 0;
												}))
												{

													if (bool.TryParse(TooltipLines[lineIn.Key][detailEnum.Current.Name]["showInLabel"], out visible))
													{
														detailEnum.Current.ShowInLabel = visible;
													}
													if (bool.TryParse(TooltipLines[lineIn.Key][detailEnum.Current.Name]["showInTooltip"], out visible))
													{
														detailEnum.Current.ShowInTooltip = visible;
													}
												}
											}

										}
									}
									// Styling runs only when a vertical line exists.
									if (vertical != null)
									{
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											vertical.Line.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour and alpha rules match the horizontal case: a
										// missing or bad transparency gives an opaque colour.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													vertical.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													vertical.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													vertical.Line.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													vertical.Line.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// The style code maps the same way; unknown codes give
										// Solid.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													vertical.Line.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													vertical.Line.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													vertical.Line.LineStyle = LineStyle.Solid;
													break;
												case 3:
													vertical.Line.LineStyle = LineStyle.DashDot;
													break;
												default:
													vertical.Line.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											vertical.Line.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											vertical.Line.IsBackground = bVal;
										}

										// The vertical line takes the same "affect" flag for axis
										// ranges.
										if (
											lineIn.Value.ContainsKey("affect") &&
											!string.IsNullOrEmpty(lineIn.Value["affect"]) &&
											bool.TryParse(lineIn.Value["affect"], out bVal))
										{
											vertical.AffectAxisRanges = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											vertical.ManualUpdate = bVal;
										}

										// An update is forced only for lines switched to manual
										// update.
										if (vertical.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												vertical.Update();
											}
										}

										// Fitting-mode codes as before, with Individual as the
										// fallback.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													vertical.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													vertical.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													vertical.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													vertical.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}

										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											vertical.Line.Visible = visible;
										}

									}
									break;

								// Reference curve: created from an expression, optionally against
								// a document table, and styled through its Curve object instead of
								// Line.
								case "curve":
									Spotfire.Dxp.Application.Visuals.FittingModels.ReferenceCurveFittingModel curve = null;

									// Curve creation follows the same "datatable" rule; a missing
									// key leaves curve null and skips its settings.
									if (lineIn.Value.ContainsKey("datatable") &&
										string.IsNullOrEmpty(lineIn.Value["datatable"]) &&
										lineIn.Value.ContainsKey("expression"))
									{
										curve = chart.FittingModels.AddCurve(lineIn.Value["expression"]);
									}
									else if (lineIn.Value.ContainsKey("datatable") &&
										!string.IsNullOrEmpty(lineIn.Value["datatable"]) &&
										lineIn.Value.ContainsKey("expression"))
									{
										curve = chart.FittingModels.AddCurve(
											spotapp.Document.Data.Tables[lineIn.Value["datatable"]],
											lineIn.Value["expression"]);
										// Detail handling is identical to the lines, applied to
										// the curve's details.
										if (TooltipLines.ContainsKey(lineIn.Key))
										{
											bool visible = false;

											List<string> configuredColumnNames = new List<string>();
											List<string> tooltipColumnsRemaining = new List<string>();
											DataColumn col = null;

											foreach (KeyValuePair<string, Dictionary<string, string>> detail in TooltipLines[lineIn.Key])
											{

												configuredColumnNames.Add(detail.Key);

												if (spotapp.Document.Data.Tables[lineIn.Value["datatable"]].Columns.TryGetValue(detail.Key, out col))
												{
													tooltipColumnsRemaining.Add(detail.Key);
												}

											}
											// Only columns present in the chosen table reach the
											// detail expression.
											curve.DataTableDetailItemsExpression =
												string.Join(", ", tooltipColumnsRemaining.ToArray());

											var detailEnum = curve.Curve.Details.GetEnumerator();

											while (detailEnum.MoveNext())
											{
												if (configuredColumnNames.Exists(delegate (string colName)
												{
													return detailEnum.Current.Name.CompareTo(colName) == 0;
												}))
												{
													if (bool.TryParse(TooltipLines[lineIn.Key][detailEnum.Current.Name]["showInLabel"], out visible))
													{
														detailEnum.Current.ShowInLabel = visible;
													}
													if (bool.TryParse(TooltipLines[lineIn.Key][detailEnum.Current.Name]["showInTooltip"], out visible))
													{
														detailEnum.Current.ShowInTooltip = visible;
													}
												}
											}

										}
									}
									// Curve styling; this model has no "affect" option here, so
									// that key is ignored for curves.
									if (curve != null)
									{
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											curve.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour applies only when both keys exist, with alpha 255
										// unless a transparency integer parses.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													curve.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													curve.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													curve.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													curve.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Line style codes map as for the lines.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													curve.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													curve.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													curve.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													curve.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													curve.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											curve.Curve.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											curve.Curve.IsBackground = bVal;
										}

										// ManualUpdate must be applied before the conditional
										// update below reads it.
										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											curve.ManualUpdate = bVal;
										}

										if (curve.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												curve.Update();
											}
										}

										// Fitting-mode codes 0 to 2 are recognised, and anything
										// else becomes Individual.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													curve.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											curve.Curve.Visible = visible;
										}

									}
									break;
								// Straight-line fit: always added, with no table or expression,
								// then styled; it reads no "affect" setting.
								case "straight":
									Spotfire.Dxp.Application.Visuals.FittingModels.StraightLineFittingModel straight =
										chart.FittingModels.AddStraightLineFit();
									if (straight != null)
									{

										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											straight.Line.CustomDisplayName = lineIn.Value["customName"];
										}

										// Opaque colour unless a numeric transparency is given.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													straight.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													straight.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													straight.Line.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													straight.Line.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Style codes map as before; unknown codes become Solid.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													straight.Line.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													straight.Line.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													straight.Line.LineStyle = LineStyle.Solid;
													break;
												case 3:
													straight.Line.LineStyle = LineStyle.DashDot;
													break;
												default:
													straight.Line.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											straight.Line.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											straight.Line.IsBackground = bVal;
										}

										// Manual update and then an optional forced update, in
										// that order.
										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											straight.ManualUpdate = bVal;
										}

										if (straight.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												straight.Update();
											}
										}

										// Same fitting-mode mapping as the other models.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													straight.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													straight.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													straight.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													straight.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											straight.Line.Visible = visible;
										}

									}
									break;
								// Line through column values: uses the named table, or the plot's
								// own table when "datatable" is missing or empty, and needs both X
								// and Y column names.
								case "columnValues":
									Spotfire.Dxp.Application.Visuals.FittingModels.ColumnValuesLine columnValues = null;

									Spotfire.Dxp.Data.DataTable lineDataTable = null;
									Spotfire.Dxp.Data.DataColumn xValuesColumn = null;
									Spotfire.Dxp.Data.DataColumn yValuesColumn = null;

									if (lineIn.Value.ContainsKey("datatable") &&
										!string.IsNullOrEmpty(lineIn.Value["datatable"]))
									{
										lineDataTable = spotapp.Document.Data.Tables[lineIn.Value["datatable"]];
									}
									else
									{
										lineDataTable = chart.Data.DataTableReference;
									}

									// Both column names must be non-empty; otherwise the columns
									// stay null and no line is added.
									if (lineIn.Value.ContainsKey("xValuesColumn") &&
										!string.IsNullOrEmpty(lineIn.Value["xValuesColumn"]) &&
										lineIn.Value.ContainsKey("yValuesColumn") &&
										!string.IsNullOrEmpty(lineIn.Value["yValuesColumn"]))
									{
										xValuesColumn = lineDataTable.Columns[lineIn.Value["xValuesColumn"]];
										yValuesColumn = lineDataTable.Columns[lineIn.Value["yValuesColumn"]];
									}

									// The line is added only when the table and both columns were
									// resolved.
									if (lineDataTable != null && xValuesColumn != null && yValuesColumn != null)
									{
										columnValues =
											chart.FittingModels.AddColumnValuesLine(
												lineDataTable, xValuesColumn, yValuesColumn
											);
										// An optional sort column is looked up in the same table
										// as the value columns.
										if (lineIn.Value.ContainsKey("sortedBy") &&
											!string.IsNullOrEmpty(lineIn.Value["sortedBy"]))
										{
											columnValues.SortColumnReference =
												lineDataTable.Columns[lineIn.Value["sortedBy"]];
										}

										// ignoreEmpty is stored inverted: "true" gives
										// BreakOnEmpty false, so the line continues across empty
										// values, while "false" breaks it.
										if (lineIn.Value.ContainsKey("ignoreEmpty") &&
											!string.IsNullOrEmpty(lineIn.Value["ignoreEmpty"]) &&
											bool.TryParse(lineIn.Value["ignoreEmpty"], out bool ignoreEmpty))
										{

											columnValues.BreakOnEmpty = !ignoreEmpty;
										}

										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											columnValues.Line.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour rules match the other models, with alpha from
										// "transparency" or 255.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													columnValues.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													columnValues.Line.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													columnValues.Line.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													columnValues.Line.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Line style codes: 0 Dotted, 1 Dashed, 2 Solid, 3
										// DashDot, others Solid.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													columnValues.Line.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													columnValues.Line.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													columnValues.Line.LineStyle = LineStyle.Solid;
													break;
												case 3:
													columnValues.Line.LineStyle = LineStyle.DashDot;
													break;
												default:
													columnValues.Line.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											columnValues.Line.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											columnValues.Line.IsBackground = bVal;
										}

										// Column-values lines accept the "affect" axis-range flag.
										if (
											lineIn.Value.ContainsKey("affect") &&
											!string.IsNullOrEmpty(lineIn.Value["affect"]) &&
											bool.TryParse(lineIn.Value["affect"], out bVal))
										{
											columnValues.AffectAxisRanges = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											columnValues.ManualUpdate = bVal;
										}

										// An update is forced only after manual update has been
										// switched on.
										if (columnValues.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												columnValues.Update();
											}
										}

										// Fitting-mode mapping with Individual as the default.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													columnValues.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													columnValues.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													columnValues.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													columnValues.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											columnValues.Line.Visible = visible;
										}

									}
									break;
								// Polynomial fit: added through the generic AddNew, with an
								// optional integer degree read before styling.
								case "polynomial":
									Spotfire.Dxp.Application.Visuals.FittingModels.PolynomialFittingModel polynomial = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.PolynomialFittingModel>();
									if (polynomial != null)
									{
										// The degree must parse as an integer; for example, "2"
										// sets a second-degree fit, and other text leaves the
										// default.
										if (lineIn.Value.ContainsKey("degree") &&
											!string.IsNullOrEmpty(lineIn.Value["degree"]) &&
											int.TryParse(lineIn.Value["degree"], out int val))
										{
											polynomial.Degree = val;
										}
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											polynomial.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour and transparency follow the shared rule, applied
										// to the curve.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													polynomial.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													polynomial.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													polynomial.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													polynomial.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// The out variable from the degree parse is reused here
										// for the line style.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out val))
										{
											switch (val)
											{
												case 0:
													polynomial.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													polynomial.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													polynomial.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													polynomial.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													polynomial.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											polynomial.Curve.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											polynomial.Curve.IsBackground = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											polynomial.ManualUpdate = bVal;
										}

										// The forced update depends on ManualUpdate having just
										// been set to true.
										if (polynomial.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												polynomial.Update();
											}
										}

										// Fitting-mode mapping as for the other models.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													polynomial.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											polynomial.Curve.Visible = visible;
										}

									}
									break;
								// Logistic regression fit: fixed min/max, an assumed X transform,
								// curve styling, and a separately styled inflection point.
								case "logisticRegression":
									Spotfire.Dxp.Application.Visuals.FittingModels.LogisticRegressionFittingModel logisticRegression =
										chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.LogisticRegressionFittingModel>();
									if (logisticRegression != null)
									{
										// Min and max are parsed with the current culture, so a
										// decimal separator that the culture does not accept makes
										// the value ignored.
										if (lineIn.Value.ContainsKey("min") &&
											!string.IsNullOrEmpty(lineIn.Value["min"]) &&
											double.TryParse(lineIn.Value["min"], out double dVal))
										{
											logisticRegression.FixedMin = dVal;
										}
										if (lineIn.Value.ContainsKey("max") &&
											!string.IsNullOrEmpty(lineIn.Value["max"]) &&
											double.TryParse(lineIn.Value["max"], out dVal))
										{
											logisticRegression.FixedMax = dVal;
										}
										// Transform code 0 assumes a linear X, while 1 and every
										// other integer assume a logarithmic X.
										if (lineIn.Value.ContainsKey("XTransformType") &&
											!string.IsNullOrEmpty(lineIn.Value["XTransformType"]) &&
											int.TryParse(lineIn.Value["XTransformType"], out int xTransformTypeVal))
										{
											switch (xTransformTypeVal)
											{
												case 0:
													logisticRegression.AssumedXTransformType = AxisTransformType.Linear;
													break;
												case 1:
													logisticRegression.AssumedXTransformType = AxisTransformType.Logarithmic;
													break;
												default:
													logisticRegression.AssumedXTransformType = AxisTransformType.Logarithmic;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											logisticRegression.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Curve colour follows the shared colour and transparency
										// rule.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													logisticRegression.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													logisticRegression.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													logisticRegression.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													logisticRegression.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Curve line style codes map as elsewhere.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													logisticRegression.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													logisticRegression.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													logisticRegression.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													logisticRegression.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													logisticRegression.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											logisticRegression.Curve.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											logisticRegression.Curve.IsBackground = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											logisticRegression.ManualUpdate = bVal;
										}

										// Update only for a manually updated model when "update"
										// is true.
										if (logisticRegression.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												logisticRegression.Update();
											}
										}

										// Fitting-mode codes map as for the other models.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													logisticRegression.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}

										// The inflection point has its own colour keys,
										// "pointColor" and "pointTransparency", with the same
										// alpha rules as the curve.
										if (lineIn.Value.ContainsKey("pointColor") &&
											lineIn.Value.ContainsKey("pointTransparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["pointTransparency"]) && int.TryParse(lineIn.Value["pointTransparency"], out int transparency))
											{
												if (lineIn.Value["pointColor"].StartsWith("#"))
												{
													logisticRegression.InflectionPoint.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["pointColor"]));
												}
												else
												{
													logisticRegression.InflectionPoint.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["pointColor"]));
												}
											}
											else
											{
												if (lineIn.Value["pointColor"].StartsWith("#"))
												{
													logisticRegression.InflectionPoint.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["pointColor"]));
												}
												else
												{
													logisticRegression.InflectionPoint.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["pointColor"]));
												}
											}
										}

										// The integer shape code is converted by
										// getMarkerShapeFromInt before assignment.
										if (
											lineIn.Value.ContainsKey("pointShape") &&
											!string.IsNullOrEmpty(lineIn.Value["pointShape"]) &&
											int.TryParse(lineIn.Value["pointShape"], out val))
										{
											logisticRegression.InflectionPoint.MarkerShape = getMarkerShapeFromInt(val);
										}

										// Point size is parsed as a float under the current
										// culture.
										if (
											lineIn.Value.ContainsKey("pointSize") &&
											!string.IsNullOrEmpty(lineIn.Value["pointSize"]) &&
											float.TryParse(lineIn.Value["pointSize"], out float fltVal))
										{
											logisticRegression.InflectionPoint.Size = fltVal;
										}

										if (
											lineIn.Value.ContainsKey("pointIsBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["pointIsBackground"]) &&
											bool.TryParse(lineIn.Value["pointIsBackground"], out bVal))
										{
											logisticRegression.InflectionPoint.IsBackground = bVal;
										}

										// pointAffect decides whether the inflection point counts
										// toward the axis ranges.
										if (
											lineIn.Value.ContainsKey("pointAffect") &&
											!string.IsNullOrEmpty(lineIn.Value["pointAffect"]) &&
											bool.TryParse(lineIn.Value["pointAffect"], out bVal))
										{
											logisticRegression.InflectionPoint.AffectAxisRanges = bVal;
										}
										// Visibility applies to the curve only; the inflection
										// point's visibility is not set here.
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											logisticRegression.Curve.Visible = visible;
										}
									}
									break;
								// Power fit: added through AddNew and styled with the shared curve
								// settings.
								case "power":
									Spotfire.Dxp.Application.Visuals.FittingModels.PowerFittingModel power = chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.PowerFittingModel>();
									if (power != null)
									{
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											power.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour applies only when both colour keys exist.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													power.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													power.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													power.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													power.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Line style mapping; unknown codes become Solid.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													power.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													power.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													power.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													power.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													power.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											power.Curve.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											power.Curve.IsBackground = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											power.ManualUpdate = bVal;
										}

										// The forced update happens only when manual update is on.
										if (power.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												power.Update();
											}
										}

										// Fitting-mode mapping, default Individual.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													power.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											power.Curve.Visible = visible;
										}

									}
									break;
								// Logarithmic fit: same generic creation and styling as the power
								// fit.
								case "logarithmic":
									Spotfire.Dxp.Application.Visuals.FittingModels.LogarithmicFittingModel logarithmic =
										chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.LogarithmicFittingModel>();
									if (logarithmic != null)
									{
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											logarithmic.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour and transparency follow the shared alpha rule.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													logarithmic.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													logarithmic.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													logarithmic.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													logarithmic.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Line style mapping as before.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													logarithmic.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													logarithmic.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													logarithmic.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													logarithmic.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													logarithmic.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											logarithmic.Curve.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											logarithmic.Curve.IsBackground = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											logarithmic.ManualUpdate = bVal;
										}

										// Update is skipped unless the model is manually updated.
										if (logarithmic.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												logarithmic.Update();
											}
										}

										// Fitting-mode mapping, default Individual.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													logarithmic.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											logarithmic.Curve.Visible = visible;
										}

									}
									break;
								// Exponential fit: created through AddNew, styled like the other
								// curves.
								case "exponential":
									Spotfire.Dxp.Application.Visuals.FittingModels.ExponentialFittingModel exponential =
										chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.ExponentialFittingModel>();
									if (exponential != null)
									{
										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											exponential.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Opaque unless a numeric transparency is provided.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													exponential.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													exponential.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													exponential.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													exponential.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Line style codes as for all the other models.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int val))
										{
											switch (val)
											{
												case 0:
													exponential.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													exponential.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													exponential.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													exponential.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													exponential.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out val))
										{
											exponential.Curve.Width = val;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											exponential.Curve.IsBackground = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											exponential.ManualUpdate = bVal;
										}

										// A forced update requires manual update and "update"
										// true.
										if (exponential.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												exponential.Update();
											}
										}

										// Fitting-mode codes 0 to 2 are recognised; others become
										// Individual.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out val))
										{
											switch (val)
											{
												case 0:
													exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													exponential.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											exponential.Curve.Visible = visible;
										}

									}
									break;
								// Gaussian fit: amplitude, position and width can each be fixed
								// before styling.
								case "gaussian":
									Spotfire.Dxp.Application.Visuals.FittingModels.GaussianFittingModel gaussian =
										chart.FittingModels.AddNew<Spotfire.Dxp.Application.Visuals.FittingModels.GaussianFittingModel>();
									if (gaussian != null)
									{
										// Commas become dots and the text is parsed with the
										// invariant culture, so "1,5" and "1.5" both give 1.5. A
										// parsed value is applied and its parameter is marked
										// fixed, while a missing or bad value leaves that
										// parameter free.
										if (
											lineIn.Value.ContainsKey("amplitude") &&
											!string.IsNullOrEmpty(lineIn.Value["amplitude"]) &&
											double.TryParse(lineIn.Value["amplitude"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double parsedValue))
										{
											gaussian.Amplitude = parsedValue;
											gaussian.AmplitudeIsFixed = true;
										}
										if (
											lineIn.Value.ContainsKey("position") &&
											!string.IsNullOrEmpty(lineIn.Value["position"]) &&
											double.TryParse(lineIn.Value["position"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue))
										{
											gaussian.Position = parsedValue;
											gaussian.PositionIsFixed = true;
										}
										// The curve parameter uses the "gaussianWidth" key,
										// separate from "width", which sets the line thickness
										// below.
										if (
											lineIn.Value.ContainsKey("gaussianWidth") &&
											!string.IsNullOrEmpty(lineIn.Value["gaussianWidth"]) &&
											double.TryParse(lineIn.Value["gaussianWidth"].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue))
										{
											gaussian.Width = parsedValue;
											gaussian.WidthIsFixed = true;
										}

										if (lineIn.Value.ContainsKey("customName") && !string.IsNullOrEmpty(lineIn.Value["customName"]))
										{
											gaussian.Curve.CustomDisplayName = lineIn.Value["customName"];
										}

										// Colour follows the shared rule for the curve.
										if (
											lineIn.Value.ContainsKey("color") &&
											lineIn.Value.ContainsKey("transparency"))
										{
											if (!string.IsNullOrEmpty(lineIn.Value["transparency"]) && int.TryParse(lineIn.Value["transparency"], out int transparency))
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													gaussian.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													gaussian.Curve.Color =
														System.Drawing.Color.FromArgb(transparency,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
											else
											{
												if (lineIn.Value["color"].StartsWith("#"))
												{
													gaussian.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															ColorTranslator.FromHtml(lineIn.Value["color"]));
												}
												else
												{
													gaussian.Curve.Color =
														System.Drawing.Color.FromArgb(255,
															System.Drawing.Color.FromName(lineIn.Value["color"]));
												}
											}
										}

										// Integer settings use iVal here, and the line style
										// mapping is unchanged.
										if (
											lineIn.Value.ContainsKey("lineStyle") &&
											!string.IsNullOrEmpty(lineIn.Value["lineStyle"]) &&
											int.TryParse(lineIn.Value["lineStyle"], out int iVal))
										{
											switch (iVal)
											{
												case 0:
													gaussian.Curve.LineStyle = LineStyle.Dotted;
													break;
												case 1:
													gaussian.Curve.LineStyle = LineStyle.Dashed;
													break;
												case 2:
													gaussian.Curve.LineStyle = LineStyle.Solid;
													break;
												case 3:
													gaussian.Curve.LineStyle = LineStyle.DashDot;
													break;
												default:
													gaussian.Curve.LineStyle = LineStyle.Solid;
													break;
											}
										}

										if (
											lineIn.Value.ContainsKey("width") &&
											!string.IsNullOrEmpty(lineIn.Value["width"]) &&
											int.TryParse(lineIn.Value["width"], out iVal))
										{
											gaussian.Curve.Width = iVal;
										}

										if (
											lineIn.Value.ContainsKey("isBackground") &&
											!string.IsNullOrEmpty(lineIn.Value["isBackground"]) &&
											bool.TryParse(lineIn.Value["isBackground"], out bool bVal))
										{
											gaussian.Curve.IsBackground = bVal;
										}

										if (
											lineIn.Value.ContainsKey("updateManually") &&
											!string.IsNullOrEmpty(lineIn.Value["updateManually"]) &&
											bool.TryParse(lineIn.Value["updateManually"], out bVal))
										{
											gaussian.ManualUpdate = bVal;
										}

										// Update is forced only when manual update is on and
										// requested.
										if (gaussian.ManualUpdate &&
											lineIn.Value.ContainsKey("update") &&
											!string.IsNullOrEmpty(lineIn.Value["update"]) &&
											bool.TryParse(lineIn.Value["update"], out bVal))
										{
											if (bVal)
											{
												gaussian.Update();
											}
										}

										// Fitting-mode mapping with Individual as the fallback.
										if (
											lineIn.Value.ContainsKey("fittingMode") &&
											!string.IsNullOrEmpty(lineIn.Value["fittingMode"]) &&
											int.TryParse(lineIn.Value["fittingMode"], out iVal))
										{
											switch (iVal)
											{
												case 0:
													gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.AxisWide;
													break;
												case 1:
													gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Localized;
													break;
												case 2:
													gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.LocalizedOnPage;
													break;
												default:
													gaussian.IndividualFittingModes = Spotfire.Dxp.Application.Visuals.FittingModels.IndividualFittingModes.Individual;
													break;
											}
										}
										if (lineIn.Value.ContainsKey("visible") &&
											  !string.IsNullOrEmpty(lineIn.Value["visible"]) &&
											  bool.TryParse(lineIn.Value["visible"], out bool visible))
										{
											gaussian.Curve.Visible = visible;
										}
									}
									break;
							}
						}
					}

				}

			}
			catch (Exception ex)
			{
				// Failures that reach the outer catch are separated by a blank line and prefixed
				// with the scatter-plot error label; all steps after the failure are skipped.
				tmpresult += "\n\nError adding Scatter Plot: " + ex.Message;
			}

			// Returns the collected messages, empty when nothing threw, so callers can tell
			// whether any step failed without catching exceptions.
			return tmpresult;
			#endregion 	

		}
	}
}
