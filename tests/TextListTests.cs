/*
 * Checks the text list pipeline end to end: each test writes a text file to a fresh temporary
 * folder, builds it with the extension's importer, loads the result through a ContentManager and
 * compares the lines. Optional processor parameters toggle blank-line removal and capitalization.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using MonoGame.Framework.Content.Pipeline.Builder;
using TextListContentPipelineExtension;
using TextListLib;
using Xunit;

public class TextListTests
{
    // Builds the text as a game's content build does, then loads it as a game does.
    static List<string> BuildAndLoad(string text, OpaqueDataDictionary parameters = null)
    {
        // A random folder for each call keeps builds from sharing files.
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string output = Path.Combine(dir, "bin");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "words.txt"), text);
        try
        {
            var manager = new PipelineManager(dir, output, Path.Combine(dir, "obj"));
            manager.AddAssembly(typeof(TextListContentImporter).Assembly.Location);
            // Null importer and processor names leave the manager to pick them, and the
            // parameters, when given, go to the processor.
            manager.BuildContent(Path.Combine(dir, "words.txt"), Path.Combine(output, "words.xnb"), null, null, parameters);
            return new ContentManager(new GameServiceContainer(), output).Load<TextList>("words").TextData;
        }
        finally
        {
            // Runs even when the build throws, so no temporary folder is left behind.
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void DefaultSettingsDropBlankLinesAndCapitalizeInFileOrder()
    {
        // The tab-and-space line counts as blank, the trailing newline adds no entry, and only the
        // first letter changes.
        Assert.Equal(new[] { "Apple pie", "B", "Cherry" }, BuildAndLoad("apple pie\n\n  \t\nb\ncherry\n"));
    }

    [Theory]
    [InlineData(false, true, new[] { "Apple", "", "  ", "B" })]
    [InlineData(true, false, new[] { "apple", "b" })]
    [InlineData(false, false, new[] { "apple", "", "  ", "b" })]
    public void ProcessorParametersChooseWhatIsDone(bool removeEmptyLines, bool capitalize, string[] expected)
    {
        var parameters = new OpaqueDataDictionary
        {
            ["RemoveEmptyLines"] = removeEmptyLines.ToString(),
            ["CapitalizeFirstLetter"] = capitalize.ToString(),
        };
        Assert.Equal(expected, BuildAndLoad("apple\n\n  \nb\n", parameters));
    }

    [Fact]
    public void EmptyFileLoadsAsEmptyList()
    {
        Assert.Empty(BuildAndLoad(""));
    }
}
