// Namespaces that files of this part import but that hold nothing they use: they need only exist.
namespace VelviLia.Core.Configuration { internal static class NamespaceDeclaration { } }
namespace VelviLia.Core.MashupConstants { internal static class NamespaceDeclaration { } }
namespace VelviLia.Core.CSharpLogic { internal static class NamespaceDeclaration { } }
namespace VelviLia.Core.Legacy.Custom { internal static class NamespaceDeclaration { } }
namespace NAL { internal static class NamespaceDeclaration { } }
namespace CommonFunctionsLibrary { internal static class NamespaceDeclaration { } }
