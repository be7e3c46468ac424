/*
 * Carries a document property's name and value as strings, written to JSON under the lowercase
 * keys name and value.
 */
using Newtonsoft.Json;

using Spotfire.Dxp.Data;

namespace VelviLia.Core.Adapters.Data
{
    public class SpotfireDocumentProperty
    {
        #region Constructors

        public SpotfireDocumentProperty()
        {

        }

        public SpotfireDocumentProperty(DataProperty dp)
        {
            Name = dp.Name;
            // Value holds JSON text rather than the raw value: a string abc is stored as "abc"
            // with its quotes, and the number 5 as 5.
            Value = JsonConvert.SerializeObject(dp.Value);
        }
        #endregion

        #region Properties

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
        #endregion
    }
}
