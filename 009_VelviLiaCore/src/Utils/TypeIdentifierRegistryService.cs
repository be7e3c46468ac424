/*
 * Keeps a process-wide, thread-safe map from a string name to a CustomTypeIdentifier. Code can
 * register an identifier once and look it up by name elsewhere. Lookups of unknown names return
 * null rather than throwing.
 */
using Spotfire.Dxp.Application.Extension;
using System.Collections.Concurrent;

namespace VelviLia.Core.Utils {
    public static class TypeIdentifierRegistryService {
        private static readonly ConcurrentDictionary<string, CustomTypeIdentifier> TypeIdentifiers = new ConcurrentDictionary<string, CustomTypeIdentifier>();

        /// <summary>
        /// Registers type identifier.
        /// </summary>
        /// <param name="identifier">Identifier name</param>
        /// <param name="typeIdentifier">Custom type identifier object</param>
        public static void RegisterTypeIdentifier(string identifier, CustomTypeIdentifier typeIdentifier) {
            CustomTypeIdentifier id;

            // Re-registering a name replaces its identifier through TryUpdate. That replacement
            // succeeds only if the entry still holds the value read on the line above.
            if (TypeIdentifiers.TryGetValue(identifier, out id)) {
                TypeIdentifiers.TryUpdate(identifier, typeIdentifier, id);
            } else {
                TypeIdentifiers.TryAdd(identifier, typeIdentifier);
            }
        }

        public static CustomTypeIdentifier GetTypeIdentifier(string identifier) {
            CustomTypeIdentifier typeIdentifier;
            if (TypeIdentifiers.TryGetValue(identifier, out typeIdentifier)) {
                return typeIdentifier;
            }
            return null;
        }
    }
}
