using Newtonsoft.Json;

namespace VelviLia.Core.Views.Data
{
    /// <summary>
    /// Represents a request to apply a template to data tables.
    /// 
    /// Request properties:
    /// - `DataTables` — array of data table names to apply the template to.
    /// - `Options` — `TemplateApplyOptions` containing the template path, file name, and location.
    /// - `ApplyGuid` — identifier of the template application.
    /// 
    /// This class is serialized/deserialized with Newtonsoft.Json.
    /// </summary>
    public class ApplyTemplateRequest
    {
        [JsonProperty("options")]
        public TemplateApplyOptions Options { get; set; }

        [JsonProperty("dataTables")]
        public string[] DataTables { get; set; }

        [JsonProperty("applyGuid")]
        public string ApplyGuid { get; set; }
    }
}
