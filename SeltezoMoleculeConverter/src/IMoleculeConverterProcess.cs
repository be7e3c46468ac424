using System;
using Seltezo.MoleculeConverter.Common;
using Seltezo.MoleculeConverter.Common.Outputs;

namespace Seltezo.MoleculeConverter.Contracts.Streaming
{
    /// <summary>
    /// A conversion of molecules: read them from its input, then write them to its output, within the time given
    /// (milliseconds), telling the handlers its messages and how many molecules are done.
    /// </summary>
    public interface IMoleculeConverterProcess
    {
        ReadMoleculesResult ReadMoleculesSync(int timeout, EventHandler<NotificationEventArg> notificationHandler = null, EventHandler<ProgressEventArg> progressHandler = null);

        WriteMoleculesResult WriteMoleculesSync(int timeout, EventHandler<NotificationEventArg> notificationHandler = null, EventHandler<ProgressEventArg> progressHandler = null);
    }
}
