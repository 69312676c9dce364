/*
 * Base for the output editors: it holds settings copied from EditorConfig, fetches the value from
 * the input file and leaves writing to subclasses. SetEditorConfig must run before
 * RetrieveDataValue, and that before WriteValue, because each relies on fields the previous one
 * fills.
 */
using System.IO;

namespace RomHoleMsgEditor.Editors
{
    abstract class Editor
    {
        string _inputFilename;
        protected string _outputFilename;
        string _keyword;
        string _valueStartStrToken;
        protected string _replaceStrToken;

        SimpleValueRetrieverFactory _valueRetrieverFactory;

        protected string _value;

        public void SetEditorConfig(EditorConfig editorConfig, SimpleValueRetrieverFactory valueRetrieverFactory)
        {
            _inputFilename = editorConfig.InputFilename;
            _outputFilename = editorConfig.OutputFilename;
            _keyword = editorConfig.Keyword;
            _valueStartStrToken = editorConfig.ValueStartStrToken;
            _replaceStrToken = editorConfig.ReplaceStrToken;

            _valueRetrieverFactory = valueRetrieverFactory;
        }

        public void RetrieveDataValue()
        {
            // Create value retriever
            var valueRetriever = _valueRetrieverFactory.CreateValueRetriever(Path.GetExtension(_inputFilename).ToLower());
            if (valueRetriever == null) throw new System.Exception("Fatal error: Unknown input file type.");

            valueRetriever.Configure(_inputFilename, _keyword);

            _value = valueRetriever.Retrieve();

            // Cut value
            if (!string.IsNullOrEmpty(_valueStartStrToken))
            {
                // Keeps the value from the first occurrence of the start token on, token included,
                // e.g. "ID: Hello" with token "Hello" becomes "Hello". If the token is absent,
                // IndexOf returns -1 and Substring throws.
                _value = _value.Substring(_value.IndexOf(_valueStartStrToken));
            }
        }

        public abstract void WriteValue();
    }

}
