/*
 * Rewrites the output file with every occurrence of the replace token on every line swapped for
 * the retrieved value, e.g. "msg=@M@" becomes "msg=Hello". Other lines are kept unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RomHoleMsgEditor.Editors
{
    class ReplaceEditor : Editor
    {
        public override void WriteValue()
        {
            var oldLines = File.ReadAllLines(_outputFilename);
            var replaceLines = new List<string>();
            foreach(var l in oldLines)
            {
                if(l.Contains(_replaceStrToken))
                {
                    replaceLines.Add(l.Replace(_replaceStrToken, _value));
                }
                else
                {
                    replaceLines.Add(l);
                }
            }
            File.WriteAllLines(_outputFilename, replaceLines);
        }
    }
}
