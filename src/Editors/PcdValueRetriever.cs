/*
 * Finds the single line of the input file that contains the key and returns its second
 * '|'-separated field with the surrounding double quotes removed.
 */
using System;
using System.IO;
using System.Linq;

namespace RomHoleMsgEditor.Editors
{
    class PcdValueRetriever : IValueRetriever
    {
        string _inputFilename;
        string _keyword;

        public void Configure(string inputFilename, string keyword)
        {
            _inputFilename = inputFilename;
            _keyword = keyword;
        }

        public string Retrieve()
        {
            var possLines = File.ReadAllLines(_inputFilename).Where((l) => l.Contains(_keyword));

            // Zero or several matching lines both throw, so the key must be a substring of exactly
            // one line.
            if(possLines.Count() != 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            // E.g. gKey|"Hello"|VOID*|0x10 yields Hello.
            return possLines.First().Split("|".ToArray())[1].Trim('"');
        }
    }
}
