/*
 * Parses the command line into an EditorConfig, then lets App pick an editor for the chosen
 * action, read one value from the input file and write it into the output file. Both files must
 * already exist. Every failure, including bad arguments, ends as a console message printed by the
 * catch in Main.
 */
using RomHoleMsgEditor.Editors;
using System;
using System.IO;

namespace RomHoleMsgEditor
{
    /// <summary>
    /// Runs the editor steps in a fixed order. Configuration must come first because
    /// RetrieveDataValue uses the file names and retriever factory it sets, and WriteValue uses the
    /// value that retrieval stores.
    /// </summary>
    class App
    {
        private EditorConfig _editorConfig;
        private SimpleEditorFactory _editorFactory;

        public App(EditorConfig editorConfig, SimpleEditorFactory simpleEditorFactory)
        {
            _editorConfig = editorConfig;
            _editorFactory = simpleEditorFactory;
        }

        public void Run()
        {
            // Create editor
            var editor = _editorFactory.CreateEditor(_editorConfig.Action);
            if (editor == null) throw new Exception("Fatal error: Unknown action type.");

            // Configure editor
            editor.SetEditorConfig(_editorConfig, new SimpleValueRetrieverFactory());

            // Retrieve data
            editor.RetrieveDataValue();

            // Write value
            editor.WriteValue();

        }
    }


    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Four arguments are the minimum: two file names, the key, and an option, e.g.
                // in.dsc out.h gKey -a; -r and -s also take a parameter.
                if (args.Length >= 4)
                {
                    var inputFilename = args[0];
                    var outputFilename = args[1];

                    if (!File.Exists(inputFilename))
                    {
                        throw new FileNotFoundException($"{inputFilename} is not found.");
                    }

                    if (!File.Exists(outputFilename))
                    {
                        throw new FileNotFoundException($"{outputFilename} is not found.");
                    }

                    var editorConfig = new EditorConfig()
                    {
                        InputFilename = inputFilename,
                        OutputFilename = outputFilename,
                        Keyword = args[2],
                    };

                    // Scanning starts at the key's position. Unknown arguments are skipped, and if
                    // actions repeat, the last one wins. -s and -r consume the following argument,
                    // so either one given last throws IndexOutOfRangeException.
                    for (int i = 2; i < args.Length; i++)
                    {
                        switch (args[i])
                        {
                            case "-s":
                                // Starting token
                                editorConfig.ValueStartStrToken = args[++i];
                                break;
                            case "-a":
                                // Append option
                                editorConfig.Action = EditorAction.Append;
                                break;
                            case "-c":
                                // Clean option
                                editorConfig.Action = EditorAction.Clean;
                                break;
                            case "-r":
                                // Replace option
                                editorConfig.Action = EditorAction.Replace;
                                editorConfig.ReplaceStrToken = args[++i];
                                break;
                        }
                    }

                    // Create and run app
                    var app = new App(editorConfig, new SimpleEditorFactory());
                    app.Run();
                }
                else
                {
                    Console.WriteLine("Format: RomHoleMsgEditor.exe [InputFilename] [OutputFilename] [Key] [Option] <Parameters>");
                    // Thrown without a message, so the catch prints the framework's default text
                    // after the usage line.
                    throw new ArgumentException();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
