/*
 * JSON shape that carries a marking name, a table name and rows already serialized to a string.
 */
using Newtonsoft.Json;

namespace VelviLia.Core.Events
{
    public class MarkedRowsDto
    {
        [JsonProperty("markingName")] public string MarkingName { get; set; }
        [JsonProperty("tableName")]    public string TableName { get; set; }
        [JsonProperty("serializedRows")]  public string SerializedRows { get; set; }
    }
}
