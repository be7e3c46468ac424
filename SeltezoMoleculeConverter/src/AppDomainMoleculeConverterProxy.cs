using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Seltezo.MoleculeConverter.Common;
using Seltezo.MoleculeConverter.Common.Inputs;
using Seltezo.MoleculeConverter.Common.Outputs;
using Seltezo.MoleculeConverter.Contracts.Streaming;

namespace Seltezo.MoleculeConverter.Client
{
    /// <summary>
    /// Converts the molecules of an SBDF file (its structure column of MOL blocks and the other columns) to an SDF file:
    /// read, then write. Each step runs on a worker within its time; a failure gives a result that is not ok, with its
    /// message, also told to the notification handler at level ERROR.
    /// </summary>
    public class AppDomainMoleculeConverterProxy : IMoleculeConverterProcess
    {
        private List<Molecule> molecules;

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
            return Run(new ReadMoleculesResult(), timeout, notificationHandler, progressHandler,
                (notify, progress) => molecules = SbdfMoleculeReader.Read(Input, notify, progress));
        }

        public WriteMoleculesResult WriteMoleculesSync(int timeout, EventHandler<NotificationEventArg> notificationHandler = null, EventHandler<ProgressEventArg> progressHandler = null)
        {
            return Run(new WriteMoleculesResult(), timeout, notificationHandler, progressHandler,
                (notify, progress) => SdfMoleculeWriter.Write(molecules ?? throw new InvalidOperationException("No molecules were read: read them before writing."), Output, notify, progress));
        }

        private T Run<T>(T result, int timeout, EventHandler<NotificationEventArg> notificationHandler, EventHandler<ProgressEventArg> progressHandler,
            Action<Action<string, string>, Action<int, int>> step) where T : MoleculesResult
        {
            Action<string, string> notify = (level, message) => notificationHandler?.Invoke(this, new NotificationEventArg { Level = level, Message = message });
            Action<int, int> progress = (done, total) => progressHandler?.Invoke(this, new ProgressEventArg { Done = done, Total = total });
            try
            {
                if (!Task.Run(() => step(notify, progress)).Wait(timeout))
                {
                    throw new TimeoutException("The molecule conversion did not end within " + timeout + " ms.");
                }
                result.IsOk = true;
            }
            catch (Exception e)
            {
                var error = e is AggregateException aggregate ? aggregate.InnerException : e;
                result.ErrorMessage = error.Message;
                notify("ERROR", error.Message);
            }
            return result;
        }
    }
}
