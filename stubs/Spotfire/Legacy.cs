// Stand-in for the host SDK namespaces that only the legacy page adapter of 009 uses.
namespace Spotfire.Dxp.Data.Views { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.TablePartitioning { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.Aggregation { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.Calculations { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.Exceptions { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.Nlp.Visuals { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Html { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Framework.PersistentModel { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Framework.Installation { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Framework.Library.File { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Application.Scripting.Debugging { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Desktop { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Desktop.Documents { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Desktop.Documents.Templates { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Desktop.Library { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Desktop.Visuals { internal static class NamespacePlaceholder { } }
