/*
 * Turns a .txt file into a compiled list of strings for the XNA content pipeline. The importer
 * reads every line of the file into a TextListContent, and the processor can drop blank lines and
 * upper-case each line's first character in place. The type writer then serializes the list as a
 * count followed by each string. The runtime reader named by the writer has to read the data back
 * in that same order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace TextListContentPipelineExtension {
    /// <summary>
    /// Holds the lines in file order, and the same instance passes from the importer through the
    /// processor to the writer.
    /// </summary>
    public class TextListContent {
        public List<string> TextData;

        public TextListContent() {
            TextData = new List<string>();
        }

        /// <summary>
        /// The layout is an int count, then each string in index order, so an empty list writes
        /// only 0.
        /// </summary>
        public void Write(ContentWriter writer) {
            writer.Write(TextData.Count);
            for (int i = 0; i < TextData.Count; i++) {
                writer.Write(TextData[i]);
            }
        }
    }

    [ContentImporter(".txt", DisplayName = "Text List Importer", DefaultProcessor = "TextListContentProcessor")]
    public class TextListContentImporter : ContentImporter<TextListContent> {
        public override TextListContent
            Import(string filename, ContentImporterContext context) {
            TextListContent retInfo = new TextListContent();

            context.Logger.LogMessage("Importing '{0}'.", filename); //logs to Visual Studio

            //next, read the text file...
            using (StreamReader tr = new StreamReader(filename)) {
                // ReadLine strips line terminators, so blank lines arrive as empty strings and are
                // kept here for the processor to filter.
                while (!tr.EndOfStream)
                    retInfo.TextData.Add(tr.ReadLine());
                tr.Close();
            }

            return retInfo;
        }
    }


    [ContentProcessor(DisplayName = "Text List Processor")]
    public class TextListContentProcessor : ContentProcessor<TextListContent, TextListContent> {
        /// <summary>
        /// These initial values match the DefaultValue attributes below.
        /// </summary>
        bool capitalizeFirstLetter = true;
        bool removeEmptyLines = true;

        [DisplayName("Capitalize First Letter")]
        [Description("Capitalizes the first letter of a line of text when true.")]
        [DefaultValue(true)]
        public virtual bool CapitalizeFirstLetter {
            get { return capitalizeFirstLetter; }
            set {
                capitalizeFirstLetter = value;
            }
        }


        [DisplayName("Remove Empty Lines")]
        [Description("Removes lines that are empty or solely composed of whitespace when true.")]
        [DefaultValue(true)]
        public virtual bool RemoveEmptyLines {
            get { return removeEmptyLines; }
            set {
                removeEmptyLines = value;
            }
        }

        //here is a test to ensure we don't see more than we should in Visual Studio.
        public int YouAlsoShouldNotSeeMe = 0;

        int youShouldNotSeeMe = 0;

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property list.
        /// </summary>
        [Browsable(false)]
        public int YouShouldNotSeeMe {
            get { return youShouldNotSeeMe; }
            set { youShouldNotSeeMe = value; }
        }

        public override TextListContent Process(TextListContent input,
                ContentProcessorContext context) {

            // With both options off, the list is returned exactly as imported.
            if ( ! (RemoveEmptyLines || CapitalizeFirstLetter ))
                return input; //nothing to do, so leave the input untouched.

            // Walks from the end so that RemoveAt only shifts entries already visited. For
            // example, ["  ", "apple", ""] with both options on loses index 2, turns index 1 into
            // "Apple", loses index 0, and leaves ["Apple"].
            for (int x = input.TextData.Count - 1; x >= 0; x--) {
                string str = input.TextData[x];
                // Whitespace-only lines are never capitalized, even when RemoveEmptyLines is
                // false.
                if (string.IsNullOrWhiteSpace(str)) {
                    if (RemoveEmptyLines) {
                        context.Logger.LogMessage("Removing blank line.");
                        input.TextData.RemoveAt(x);
                    }
                }
                else if (CapitalizeFirstLetter) {
                    //uppercase the first character,
                    if (str.Length == 1)
                        str = str.ToUpper();
                    else
                        str = str[0].ToString().ToUpper() + str.Substring(1);

                    //replace the string with the uppercase.
                    input.TextData.RemoveAt(x);
                    // Removing and then inserting at x puts the new string back in the same slot,
                    // so the list's length and order stay the same.
                    input.TextData.Insert(x, str);
                }
            }
            return input;
        }
    }
    [ContentTypeWriter]
    public class TextListContentWriter : ContentTypeWriter<TextListContent> {
        protected override void Write(ContentWriter output, TextListContent value) {
            // Delegates so that the binary layout is defined only in TextListContent.Write.
            value.Write(output);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) {
            // This is the assembly-qualified name of the loader used at game runtime, so it must
            // match that type's namespace and assembly.
            return "TextListLib.TextListReader, TextListLib";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform) {
            return "TextListLib.TextList, TextListLib";
        }
    }
}
