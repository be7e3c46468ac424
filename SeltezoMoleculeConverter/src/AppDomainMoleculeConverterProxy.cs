using System;
using Seltezo.MoleculeConverter.Common;
using Seltezo.MoleculeConverter.Common.Inputs;
using Seltezo.MoleculeConverter.Common.Outputs;

namespace Seltezo.MoleculeConverter.Client
{
    /// <summary>
    /// Converts molecules from an input (read) to an output (write). The members are those 009's Connector
    /// panel calls; the conversion itself comes with the Connector web panel's issue.
    /// </summary>
    public class AppDomainMoleculeConverterProxy
    {
        public AppDomainMoleculeConverterProxy(SbdfReaderInputArgDto input, SdfWriterOutputArgDto output, string tempPath)
        {
            Input = input;
            Output = output;
            TempPath = tempPath;
        }

        public SbdfReaderInputArgDto Input { get; }
        public SdfWriterOutputArgDto Output { get; }
        public string TempPath { get; }

        public ReadMoleculesResult ReadMoleculesSync(int timeout, EventHandler<NotificationEventArg> notificationHandler = null, EventHandler<ProgressEventArg> progressHandler = null)
        {
            throw new NotSupportedException("The molecule conversion is not written yet.");
        }

        public WriteMoleculesResult WriteMoleculesSync(int timeout, EventHandler<NotificationEventArg> notificationHandler = null, EventHandler<ProgressEventArg> progressHandler = null)
        {
            throw new NotSupportedException("The molecule conversion is not written yet.");
        }
    }
}
