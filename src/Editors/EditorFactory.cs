/*
 * Maps the input file's extension to a value retriever and the chosen action to an editor. Both
 * factories return null for unknown inputs, which Editor.RetrieveDataValue and App.Run turn into
 * fatal exceptions.
 */
namespace RomHoleMsgEditor.Editors
{
    interface IValueRetriever
    {
        void Configure(string inputFilename, string keyword);
        string Retrieve();
    }

    class SimpleValueRetrieverFactory
    {
        public IValueRetriever CreateValueRetriever(string fileExtension)
        {
            // The extension arrives lowercased, so .DSC also matches.
            switch (fileExtension)
            {
                case ".dsc":
                    return new PcdValueRetriever();
            }

            return null;
        }
    }

    class SimpleEditorFactory
    {
        public Editor CreateEditor(EditorAction editorAction)
        {
            switch (editorAction)
            {
                case EditorAction.Append:
                    return new AppendEditor();
                case EditorAction.Clean:
                    return new CleanEditor();
                case EditorAction.Replace:
                    return new ReplaceEditor();
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Replace is the first member, so it is also the enum's default value.
    /// </summary>
    enum EditorAction
    {
        Replace,
        Append,
        Clean,
    }
}
