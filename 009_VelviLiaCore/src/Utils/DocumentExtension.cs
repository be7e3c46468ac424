/*
 * Extension methods that read and change document-level data properties and list the markings of a
 * Spotfire document. Every property lookup uses the Document property class, so table or column
 * properties with the same name are not seen.
 */
using Spotfire.Dxp.Application;
using VelviLia.Core.Adapters.Data;
using System.Collections.Generic;
using System.Linq;

namespace VelviLia.Core.Utils
{
    public static class DocumentExtension
    {
        public static bool HasProperty(this Document document, string propertyName)
        {
            // Returns true only when a document-level property with that name exists; the found
            // value is discarded.
            return document.Data.Properties.TryGetProperty(Spotfire.Dxp.Data.DataPropertyClass.Document, propertyName, out _);
        }
        
        public static Spotfire.Dxp.Data.DataProperty GetProperty(this Document document, string propertyName)
        {
            if (document.Data.Properties.TryGetProperty(Spotfire.Dxp.Data.DataPropertyClass.Document, propertyName, out var property)) {
                return property;
            }

            // Returns null rather than throwing when the name is unknown, so callers must check
            // the result.
            return null;
        }

        public static void RemoveProperty(this Document document, string propertyName)
        {
            // Does nothing when the property is absent, so removing the same name twice does
            // nothing the second time.
            if (document.Data.Properties.TryGetProperty(Spotfire.Dxp.Data.DataPropertyClass.Document, propertyName, out var property))
            {
                document.Data.Properties.RemoveProperty(Spotfire.Dxp.Data.DataPropertyClass.Document, property);
            }
        }
        
        public static bool AddProperty(this Document document, string propertyName, object propertyValue, Spotfire.Dxp.Data.DataType dataType, Spotfire.Dxp.Data.DataPropertyAttributes attributes)
        {
            // An existing property is left untouched: a duplicate name returns false, and the new
            // value and type are not applied.
            if (HasProperty(document, propertyName) == false) {
                var prop = Spotfire.Dxp.Data.DataProperty.CreateCustomPrototype(propertyName, propertyValue, dataType, attributes);
                document.Data.Properties.AddProperty(Spotfire.Dxp.Data.DataPropertyClass.Document, prop);
                return true;
            }

            return false;
        }

        public static List<SpotfireDocumentProperty> GetDocumentProperties(this Document document)
        {
            // Wraps each document property in a SpotfireDocumentProperty; the list is empty when
            // there are none.
            return document.Data.Properties.GetProperties(Spotfire.Dxp.Data.DataPropertyClass.Document).Select(dp => {
                return new SpotfireDocumentProperty(dp);
            }).ToList();
        }
        
        public static List<string> GetMarkings(this Document document)
        {
            return document.Data.Markings.Select(m => m.Name).ToList();
        }
    }
}
