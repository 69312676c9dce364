/*
 * Carries the parsed command-line settings to the editors. Replace is the default action, and a
 * null start token leaves the value uncut.
 */
using System;

namespace RomHoleMsgEditor.Editors
{
    class EditorConfig
    {
        internal string InputFilename;
        internal string OutputFilename;
        internal string Keyword;
        internal EditorAction Action = EditorAction.Replace;
        internal string ValueStartStrToken = null;
        internal string ReplaceStrToken = null;
    }
}
