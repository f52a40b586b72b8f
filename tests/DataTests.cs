/*
 * Checks that the gear table survives a save and load through GestionData, that a file holding
 * another type is refused, and that every text key the sources ask for is translated in French,
 * English and Spanish.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void CraftedGearQuantitiesSurviveSaveAndLoad()
    {
        // Columns 3 and 5 of row 0 are set as text; column 0 already holds the name "First GX",
        // which the load must bring back too.
        GestionData.data.array_Object[0, 3] = "2";
        GestionData.data.array_Object[0, 5] = "1";
        GestionData.SaveFile();
        // Replacing the data before loading means the asserted values can only come from the file.
        GestionData.data = new ObjectData();

        GestionData.LoadFile();

        Assert.Equal("2", GestionData.objects[0, 3]);
        Assert.Equal("1", GestionData.objects[0, 5]);
        Assert.Equal("First GX", GestionData.objects[0, 0]);

        // Un fichier qui tient un autre type est refusé sans le construire
        using (var file = File.Create(Path.Combine(dataPath, "objects.dat")))
            new BinaryFormatter().Serialize(file, new System.Collections.Generic.List<string> { "First GX" });
        Assert.Throws<SerializationException>(GestionData.LoadFile);
    }

    [Fact]
    public void EveryKeyTheScriptsAskForIsTranslatedInTheThreeLanguages()
    {
        // Walks up from the test binaries until a folder containing src is found, then scans every
        // .cs file under it.
        var root = new DirectoryInfo(System.AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "src"))) root = root.Parent;
        var keys = Directory.GetFiles(Path.Combine(root.FullName, "src"), "*.cs", SearchOption.AllDirectories)
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "GetStringResource\\(\"(\\w+)\"\\)").Select(m => m.Groups[1].Value))
            .Concat(new[] { "BlackYellow", "Blue", "BlackPink", "Red", "Halloween", "Noel", "BlackWhite" }.Select(s => "Txt_LockSkin_" + s))
            .Distinct().ToList();
        // Guards against a regex that finds nothing, which would let the loop below pass without
        // checking anything.
        Assert.True(keys.Count > 70);

        foreach (var language in new[] { "french", "english", "spanish" })
        {
            var selector = new LangSelector(language);
            foreach (var key in keys) Assert.False(string.IsNullOrWhiteSpace(selector.GetStringResource(key)), language + " " + key);
        }
        Assert.Equal("Jouer", new LangSelector("french").GetStringResource("Btn_Play"));
        Assert.Equal("Play", new LangSelector("english").GetStringResource("Btn_Play"));
        Assert.Equal("Jugar", new LangSelector("spanish").GetStringResource("Btn_Play"));
    }
}
