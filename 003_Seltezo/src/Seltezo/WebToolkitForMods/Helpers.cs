/*
 * Static utilities for the trigger mechanism's document properties: mapping a CLR type to a
 * Spotfire DataType, creating or resetting a document-level property, and reading or updating a
 * property whose string value holds a JSON object. The JSON helpers are used as a
 * read-modify-write pair: GetJsonFromProperty parses the dictionary once, and EditPropertyFromJson
 * sets one key and writes the whole dictionary back.
 */
using System;
using System.Collections.Generic;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Application;
using System.Web.Script.Serialization;


namespace Seltezo.WebToolkitForMods
{
    using System;

    public static class Helpers
    {
        /// <summary>
        /// Only bool, string and int map to a DataType; any other T throws NotSupportedException.
        /// </summary>
        public static DataType GetDataType<T>()
        {
            if (typeof(T) == typeof(bool))
            {
                return DataType.Boolean;
            }
            else if (typeof(T) == typeof(string))
            {
                return DataType.String;
            }
            else if (typeof(T) == typeof(int))
            {
                return DataType.Integer;
            }
            else
            {
                throw new NotSupportedException("DataType for type " + typeof(T).FullName + " is unknown");
            }
        }

        /// <summary>
        /// Returns the existing or newly created document property. A missing name is created with
        /// the default value; an existing one is returned unchanged unless p_forceReplace is true,
        /// which resets its value. The existing property's type is not compared with T.
        /// </summary>
        public static DataProperty CreateMissingProperty<T>(AnalysisApplication p_analysisApplication, string p_propertyName, T p_defaultValue = default(T), bool p_forceReplace = false)
        {
            DataPropertyRegistry registry = p_analysisApplication.Document.Data.Properties;
            if (!registry.TryGetProperty(DataPropertyClass.Document, p_propertyName, out var property))
            {
                // Persistent, so the value is saved with the analysis; editable, so it can be
                // changed later.
                DataPropertyAttributes attributes = DataPropertyAttributes.IsEditable | DataPropertyAttributes.IsPersistent;
                property = DataProperty.CreateCustomPrototype(p_propertyName, GetDataType<T>(), attributes);
                property.Value = p_defaultValue;
                registry.AddProperty(DataPropertyClass.Document, property);
            }
            else if (p_forceReplace)
            {
                property.Value = p_defaultValue;
            }

            return property;
        }
        /// <summary>
        /// Throws when the property is null; a value that deserializes to null becomes an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<string, object> GetJsonFromProperty(DataProperty p_property)
        {

            if (p_property != null)
            {
                // Parse the string as JSON object
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // The value's string form must be a JSON object, otherwise the serializer throws.
                var jsonObject = serializer.Deserialize<Dictionary<string, object>>(p_property.Value.ToString());
                if ((jsonObject == null) || (null == jsonObject)) jsonObject = new Dictionary<string, object>();
                return jsonObject;
            }
            else
            {
                throw new Exception("Property not found");
            }
        }
        /// <summary>
        /// The key is stored under its string form and overwrites any earlier entry. The passed
        /// dictionary is modified in place, so a later call with the same dictionary carries this
        /// edit as well.
        /// </summary>
        public static void EditPropertyFromJson(DataProperty p_property,Dictionary<string, object> p_json, object p_key,int p_value)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Example: {"a":0} with key "a" and value 1 is written back as {"a":1}.
            p_json[p_key.ToString()] = p_value;

            // Serialize the updated JSON object back to a string
            string updatedString = serializer.Serialize(p_json);

            p_property.Value = updatedString;

        }
    }
}
