using System;

namespace Seltezo.MoleculeConverter.Common
{
    /// <summary>A message of the converter: its level (ERROR, WARNING, INFO) and text.</summary>
    [Serializable]
    public class NotificationEventArg : EventArgs
    {
        public string Level { get; set; }
        public string Message { get; set; }
    }

    /// <summary>How many molecules of the total are done.</summary>
    [Serializable]
    public class ProgressEventArg : EventArgs
    {
        public int Done { get; set; }
        public int Total { get; set; }
    }

    /// <summary>The outcome of a step: ok, or the error message.</summary>
    [Serializable]
    public abstract class MoleculesResult
    {
        public bool IsOk { get; set; }
        public string ErrorMessage { get; set; }
    }
}

namespace Seltezo.MoleculeConverter.Common.Inputs
{
    /// <summary>Reads the molecules of an SBDF file: the structure column and the file.</summary>
    [Serializable]
    public class SbdfReaderInputArgDto
    {
        public string MoleculeColumnName { get; set; }
        public string SbdfFilePath { get; set; }
    }
}

namespace Seltezo.MoleculeConverter.Common.Outputs
{
    using Seltezo.MoleculeConverter.Common;

    /// <summary>Writes the molecules to an SDF file.</summary>
    [Serializable]
    public class SdfWriterOutputArgDto
    {
        public string SdfFilePath { get; set; }
    }

    [Serializable]
    public class ReadMoleculesResult : MoleculesResult
    {
    }

    [Serializable]
    public class WriteMoleculesResult : MoleculesResult
    {
    }
}
