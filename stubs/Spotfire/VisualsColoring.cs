// Stand-in for the host SDK's conditional colouring (Spotfire.Dxp.Application.Visuals.ConditionalColoring):
// the colouring of a colour axis as the list of rules added to it, rule values, colour schemes (templates)
// read from a stream or a library item. Plain holders of the values set on them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.Library;

namespace Spotfire.Dxp.Application.Visuals.ConditionalColoring
{
    public enum RuleComparisonOperator { Equal, NotEqual, Less, LessOrEqual, Greater, GreaterOrEqual }

    public enum StringComparisonOperator { Equals, NotEquals, Contains, StartsWith, EndsWith }

    public enum IntervalMode { Gradient, Interval }

    /// <summary>A value a rule compares with: a statistic of the coloured values, a literal or an expression.</summary>
    public sealed partial class ConditionValue
    {
        private ConditionValue(string kind, object value, DataType dataType = null)
        {
            Kind = kind;
            Value = value;
            DataType = dataType;
        }

        public static readonly ConditionValue MinValue = new ConditionValue("Min", null);
        public static readonly ConditionValue MaxValue = new ConditionValue("Max", null);
        public static readonly ConditionValue AverageValue = new ConditionValue("Average", null);
        public static readonly ConditionValue MedianValue = new ConditionValue("Median", null);

        public static ConditionValue CreatePercentileValue(double percentile) => new ConditionValue("Percentile", percentile);
        public static ConditionValue CreatePercentValue(double percent) => new ConditionValue("Percent", percent);
        public static ConditionValue CreateExpression(string expression) => new ConditionValue("Expression", expression);
        public static ConditionValue CreateLiteral(object value, DataType dataType) => new ConditionValue("Literal", value, dataType);

        /// <summary>Min, Max, Average, Median, Percentile, Percent, Expression or Literal.</summary>
        public string Kind { get; }
        public object Value { get; }
        public DataType DataType { get; }

        public override string ToString() => Value == null ? Kind : $"{Kind}({Value})";
    }

    /// <summary>A colouring rule: its kind, comparison, values and colour.</summary>
    public partial class ColorRule
    {
        internal ColorRule(string kind, object comparison, Color color, params ConditionValue[] values)
        {
            Kind = kind;
            Comparison = comparison;
            Color = color;
            Values = values;
        }

        public string Kind { get; }
        public object Comparison { get; }
        public Color Color { get; }
        public IList<ConditionValue> Values { get; }
    }

    /// <summary>Colour breakpoints of a continuous rule, in the order added.</summary>
    public partial class ColorBreakpointCollection : List<KeyValuePair<ConditionValue, Color>>
    {
        public void Add(ConditionValue value, Color color) => Add(new KeyValuePair<ConditionValue, Color>(value, color));
    }

    public partial class ContinuousColorRule : ColorRule
    {
        internal ContinuousColorRule() : base("Continuous", null, Color.Empty) { }

        public IntervalMode IntervalMode { get; set; }
        public ColorBreakpointCollection Breakpoints { get; } = new ColorBreakpointCollection();
    }

    /// <summary>A saved colour scheme: the text read from a stream, or the library item it is kept in.</summary>
    public partial class ColoringTemplate
    {
        internal ColoringTemplate(string content, LibraryItem libraryItem)
        {
            Content = content;
            LibraryItem = libraryItem;
        }

        public string Content { get; }
        public LibraryItem LibraryItem { get; }
    }

    /// <summary>Colour schemes read for applying to a colouring.</summary>
    public partial class ColoringTemplateCollection : List<ColoringTemplate>
    {
        internal ColoringTemplateCollection() { }

        public ColoringTemplate AddFromStream(Stream stream)
        {
            var template = new ColoringTemplate(new StreamReader(stream).ReadToEnd(), null);
            Add(template);
            return template;
        }

        public ColoringTemplate AddFromLibrary(LibraryItem item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            var template = new ColoringTemplate(null, item);
            Add(template);
            return template;
        }
    }

    /// <summary>The colouring of a colour axis: the rules added to it, or the scheme applied.</summary>
    public partial class Coloring : List<ColorRule>
    {
        private ColorRule AddRule(ColorRule rule)
        {
            Add(rule);
            return rule;
        }

        public ColoringTemplate Template { get; private set; }

        public void Apply(ColoringTemplate template)
        {
            Clear();
            Template = template;
        }

        public ColorRule AddThresholdColorRule(RuleComparisonOperator comparison, ConditionValue value, Color color) => AddRule(new ColorRule("Threshold", comparison, color, value));
        public ColorRule AddStringColorRule(StringComparisonOperator comparison, ConditionValue value, Color color) => AddRule(new ColorRule("String", comparison, color, value));
        public ColorRule AddRangeRule(ConditionValue low, ConditionValue high, Color color) => AddRule(new ColorRule("Range", null, color, low, high));
        public ColorRule AddTopNRule(ConditionValue count, Color color) => AddRule(new ColorRule("TopN", null, color, count));
        public ColorRule AddTopNRule(int count, Color color) => AddTopNRule(ConditionValue.CreateLiteral(count, DataType.Integer), color);
        public ColorRule AddBottomNRule(ConditionValue count, Color color) => AddRule(new ColorRule("BottomN", null, color, count));
        public ColorRule AddBottomNRule(int count, Color color) => AddBottomNRule(ConditionValue.CreateLiteral(count, DataType.Integer), color);
        public ColorRule AddExpressionRule(string expression, Color color) => AddRule(new ColorRule("Expression", null, color, ConditionValue.CreateExpression(expression)));
        public ColorRule AddCategoricalColorRule() => AddRule(new ColorRule("Categorical", null, Color.Empty));
        public ContinuousColorRule AddContinuousColorRule() => (ContinuousColorRule)AddRule(new ContinuousColorRule());
    }
}
