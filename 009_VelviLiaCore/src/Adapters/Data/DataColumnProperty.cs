/*
 * Plain data holder describing a column by its name, external id and name, data and content type,
 * description and expression, all kept as settable strings.
 */
namespace VelviLia.Core.Adapters.Data
{
    public class DataColumnProperty
    {
        #region Properties

        public string ContentType { get; set; }

        public string DataType { get; set; }

        public string Description { get; set; }

        public string Expression { get; set; }

        public string ExternalId { get; set; }

        public string ExternalName { get; set; }

        public string Name { get; set; }
        #endregion
    }
}
