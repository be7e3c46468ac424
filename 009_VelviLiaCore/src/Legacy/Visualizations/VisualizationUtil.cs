using Spotfire.Dxp.Data.Expressions;
using System;
using System.Drawing;
using System.Linq;

namespace VelviLia.Core.Legacy.Visualizations
{
    abstract class VisualizationUtil
    {
        /// <summary>
        /// Try to convert int to font style
        /// </summary>
        /// <param name="p_fontStyle">Font style</param>
        /// <returns>Fonste style if conversion has worked</returns>
        public static FontStyle? ConvertIntToFontStyle(int p_fontStyle)
        {
            switch (p_fontStyle)
            {
                case 0:
                    return FontStyle.Regular;
                case 1:
                    return FontStyle.Italic;
                case 2:
                    return FontStyle.Bold;
                case 3:
                    return FontStyle.Bold | FontStyle.Italic;
            }
            return null;
        }

        /// <summary>
        /// Try to create a font with following parameters
        /// </summary>
        /// <param name="p_fontFamilyName">Name of font family</param>
        /// <param name="p_fontSize">Font size</param>
        /// <param name="p_fontStyle">Style of font</param>
        /// <param name="p_fontAssignement">Font assignement</param>
        public static void GenerateFontWithCheck(String p_fontFamilyName, float? p_fontSize, FontStyle? p_fontStyle, Action<Font> p_fontAssignement)
        {
            if (p_fontFamilyName != null && p_fontSize != null)
            {
                if (p_fontStyle != null)
                {
                    p_fontAssignement(new Font(p_fontFamilyName, (float)p_fontSize, (FontStyle)p_fontStyle));
                    return;
                }
                p_fontAssignement(new Font(p_fontFamilyName, (float)p_fontSize));
                return;
            }
            return;
        }

        /// <summary>
        /// Escape expression
        /// </summary>
        /// <param name="p_expression">Expression to escape</param>
        /// <returns>The escaped expression</returns>
        static public string EscapeExpression(string p_expression)
        {
            if (p_expression.Contains("(") && p_expression.Contains(")"))
            {
                int fctExpStart = p_expression.IndexOf("(");
                return p_expression.Substring(0, fctExpStart) + "(" + ExpressionUtilities.EscapeIdentifier(p_expression.Substring(fctExpStart + 1, p_expression.Length - fctExpStart - 2)) + ")";
            }
            else
            {
                if (p_expression.StartsWith("<") & p_expression.EndsWith(">"))
                {
                    p_expression = p_expression.Replace("<", "").Replace(">", "");
                    return "<" + ExpressionUtilities.EscapeIdentifier(p_expression) + ">";
                }
                else
                {
                    return ExpressionUtilities.EscapeIdentifier(p_expression);
                }
            }
        }
    }
}
