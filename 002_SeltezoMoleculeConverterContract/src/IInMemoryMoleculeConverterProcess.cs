using System;
using System.Threading.Tasks;
using Seltezo.MoleculeConverter.Common;
using Seltezo.MoleculeConverter.Contracts.Streaming;

namespace Seltezo.MoleculeConverter.Contracts.Streaming
{
    /// <summary>
    /// Extends <see cref="IMoleculeConverterProcess"/> with an in-memory serialization path.
    /// </summary>
    public interface IInMemoryMoleculeConverterProcess : IMoleculeConverterProcess, IDisposable
    {
        /// <summary>
        /// Serialize outputs from in-memory properties and return bytes.
        /// </summary>
        Task<WriteMoleculesBytesResult> WriteMoleculesToBytes(int timeout = 360000);

        /// <summary>Sync variant.</summary>
        WriteMoleculesBytesResult WriteMoleculesToBytesSync(
            int timeout = 360000,
            EventHandler<NotificationEventArg> notificationHandler = null,
            EventHandler<ProgressEventArg> progressHandler = null);
    }
}
