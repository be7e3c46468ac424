using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Seltezo.MoleculeConverter.Common.Inputs;
using Seltezo.MoleculeConverter.Common.Outputs;

namespace Seltezo.MoleculeConverter
{
    /// <summary>A molecule: its MOL block and its data items (name, value; no value: null), in column order.</summary>
    internal sealed class Molecule
    {
        public Molecule(string molBlock, List<KeyValuePair<string, string>> data)
        {
            MolBlock = molBlock;
            Data = data;
        }

        public string MolBlock { get; }
        public List<KeyValuePair<string, string>> Data { get; }
    }

    /// <summary>
    /// Reads the molecules of an SBDF data file as the host's data writer writes it: tab separated, a line of column
    /// names, a line of type names, then one line per row (no value is an empty field; backslash, tab and line breaks in
    /// values escaped as \\, \t, \n, \r). Every row's structure must be a MOL block (V2000 or V3000, ending with M  END).
    /// </summary>
    internal static class SbdfMoleculeReader
    {
        public static List<Molecule> Read(SbdfReaderInputArgDto input, Action<string, string> notify, Action<int, int> progress)
        {
            if (!File.Exists(input.SbdfFilePath))
            {
                throw new FileNotFoundException("The SBDF file " + input.SbdfFilePath + " does not exist.", input.SbdfFilePath);
            }
            var lines = File.ReadAllText(input.SbdfFilePath, Encoding.UTF8).Split('\n');
            if (lines.Length < 2)
            {
                throw new InvalidDataException("The SBDF file " + input.SbdfFilePath + " has no line of column names and types.");
            }
            var names = lines[0].Split('\t').Select(Unescape).ToList();
            var structure = names.IndexOf(input.MoleculeColumnName);
            if (structure < 0)
            {
                throw new InvalidDataException("The structure column \"" + input.MoleculeColumnName + "\" is not in the table (columns: " + string.Join(", ", names) + ").");
            }
            var rows = lines.Skip(2).Take(lines.Length - 3).ToList();
            var molecules = new List<Molecule>();
            for (var row = 0; row < rows.Count; row++)
            {
                var values = rows[row].Split('\t').Select(v => v.Length == 0 ? null : Unescape(v)).ToList();
                if (!IsMolBlock(values[structure]))
                {
                    throw new InvalidDataException("Row " + (row + 1) + ": the structure in column \"" + input.MoleculeColumnName + "\" is not a MOL block.");
                }
                molecules.Add(new Molecule(values[structure], names.Select((name, column) => new KeyValuePair<string, string>(name, values[column])).Where((item, column) => column != structure).ToList()));
                progress(row + 1, rows.Count);
            }
            notify("INFO", molecules.Count + " molecule(s) read from " + input.SbdfFilePath);
            return molecules;
        }

        private static string Unescape(string text) =>
            Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);

        private static bool IsMolBlock(string text)
        {
            var lines = (text ?? "").Replace("\r", "").Split('\n');
            return lines.Length >= 4 && (lines[3].TrimEnd().EndsWith("V2000") || lines[3].TrimEnd().EndsWith("V3000")) && lines.Any(l => l.TrimEnd() == "M  END");
        }
    }

    /// <summary>Writes molecules as an SDF file: each MOL block, its data items as "&gt; &lt;name&gt;" blocks (none for no value), then $$$$.</summary>
    internal static class SdfMoleculeWriter
    {
        public static void Write(List<Molecule> molecules, SdfWriterOutputArgDto output, Action<string, string> notify, Action<int, int> progress)
        {
            using (var writer = new StreamWriter(output.SdfFilePath, false, new UTF8Encoding(false)) { NewLine = "\n" })
            {
                for (var i = 0; i < molecules.Count; i++)
                {
                    writer.WriteLine(molecules[i].MolBlock.Replace("\r", "").TrimEnd('\n'));
                    foreach (var item in molecules[i].Data.Where(d => d.Value != null))
                    {
                        writer.WriteLine("> <" + item.Key + ">");
                        writer.WriteLine(item.Value);
                        writer.WriteLine();
                    }
                    writer.WriteLine("$$$$");
                    progress(i + 1, molecules.Count);
                }
            }
            notify("INFO", molecules.Count + " molecule(s) written to " + output.SdfFilePath);
        }
    }
}
