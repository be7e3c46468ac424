/*
 * JSON shape pairing a table name with the list of its column names, as tableName and
 * dataColumnsName.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelviLia.Core.Events.Data
{
    public class DataColumnsChangedData
    {
        [JsonProperty("tableName")]
        public string TableName { get; set; }
        [JsonProperty("dataColumnsName")]
        public List<string> DataColumnsName { get; set; }
    }
}
