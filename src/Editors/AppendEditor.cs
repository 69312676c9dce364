/*
 * Adds the retrieved value as a new line just before the output file's last line and rewrites the
 * file, e.g. lines A, B, C become A, B, value, C.
 */
using System.IO;
using System.Linq;

namespace RomHoleMsgEditor.Editors
{
    class AppendEditor : Editor
    {
        public override void WriteValue()
        {
            var oldLines = File.ReadAllLines(_outputFilename);
            var newLines = oldLines.ToList();
            newLines.Insert(oldLines.Length - 1, _value);
            File.WriteAllLines(_outputFilename, newLines);
        }
    }
}
