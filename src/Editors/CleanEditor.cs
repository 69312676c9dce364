/*
 * Rewrites the output file as its first line, the value, an empty line and its last line, dropping
 * everything between, e.g. A, B, C, D becomes A, value, empty, D.
 */
using System.Collections.Generic;
using System.IO;

namespace RomHoleMsgEditor.Editors
{
    class CleanEditor : Editor
    {
        public override void WriteValue()
        {
            var oldLines = File.ReadAllLines(_outputFilename);

            var newLines = new List<string>()
            {
                oldLines[0]
            };

            newLines.Add(_value);
            newLines.Add("");

            newLines.Add(oldLines[oldLines.Length - 1]);

            File.WriteAllLines(_outputFilename, newLines);
        }
    }
}
