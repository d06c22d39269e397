/*
 * Runs the tools and helpers that sit outside the game scenes: the mail and coroutine scripts, the
 * crash-report viewer, the level and text converters, and the helpers Utils, GeneratorExp,
 * VelocityTracker and the generators. File-based tools are started by Host, which points their
 * private path field at a fresh temp folder; the test then writes its input files there and checks
 * the output after a 0.02 s wait.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ToolTests : GameTest
{
	/// <summary>Hosts the tool alone, as the example does, with its private path pointed at a temp folder.</summary>
	private static string Host(string tool)
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		Program.Start(tool);
		MonoBehaviour script = Get<MonoBehaviour>(tool);
		// GetField with NonPublic and Instance finds a private field named path; with no such
		// field it returns null and SetValue throws.
		script.GetType().GetField("path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, folder);
		return folder;
	}

	[Fact]
	public void TestMailOpensSixMailtoAddresses()
	{
		Program.Start("TestMail");
		for (int i = 1; i <= 6; i++)
			Run("send TestMail Test" + i);
		// All six calls open a mailto URL. The subjects are encoded two ways: one uses + for
		// spaces, another %20, with %0A for a newline in the body.
		MatchCollection urls = Regex.Matches(output.ToString(), "OpenURL: mailto:support@studio.example\\?subject=");
		Assert.Equal(6, urls.Count);
		Assert.Contains("+game+issue&body=body", output.ToString());
		Assert.Contains("game%20issue&body=---------------------------------%0APlease%20let%20us", output.ToString());
	}

	[Fact]
	public void TestCoroutineLogsStartsAndFinishesAWaitApart()
	{
		Program.Start("TestCoroutine");
		Run("wait 0.05");
		Assert.Equal("START 0\n", output.ToString());
		// FINISH has no space before its number; within 1.05 s, five full cycles finish and a
		// sixth has started.
		Run("wait 1");
		Assert.Equal("START 0\nFINISH0\nSTART 1\nFINISH1\nSTART 2\nFINISH2\nSTART 3\nFINISH3\nSTART 4\nFINISH4\nSTART 5\n", output.ToString());
	}

	[Fact]
	public void CrashesListsReportsLogsAndRemovesThem()
	{
		string folder = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "CrashReports")).FullName;
		File.WriteAllText(Path.Combine(folder, "a.txt"), "first crash");
		File.WriteAllText(Path.Combine(folder, "b.txt"), "second crash");
		Program.Start("Crashes");
		Run("wait 0.02");
		// One header plus one line per report gives 3. Buttons are numbered across the whole GUI:
		// the first report has 1 and 2, the second has 3 and 4.
		Assert.Equal(3, GUILayout.lines.Count);
		Assert.Equal("Crash reports:", GUILayout.lines[0]);
		Assert.EndsWith("[3: Log] [4: Remove]", GUILayout.lines[2]);
		Run("gui 3");
		Assert.Contains("second crash", output.ToString());
		// Button 2 removes a.txt, and the list drops to 2 lines.
		Run("gui 2", "wait 0.02");
		Assert.False(File.Exists(Path.Combine(folder, "a.txt")));
		Assert.Equal(2, GUILayout.lines.Count);
	}

	[Fact]
	public void LevelGeneratorKeepsFiveValuesOfEachLongFieldAndTruncatesItsOutput()
	{
		string folder = Host("LevelGeneratorU");
		File.WriteAllText(Path.Combine(folder, "levels.txt"), "1 a,b,c,d,e,f 1,2 p,q,r,s,t\n2 x\n");
		// The output file is prefilled with 200 characters, so the expected text shows it was
		// rewritten rather than written over in place.
		File.WriteAllText(Path.Combine(folder, "levels_out.txt"), new string('#', 200));
		Run("wait 0.02");
		Assert.Equal("\"a,b,c,d,e p,q,r,s,t\",\n\"\",\n", File.ReadAllText(Path.Combine(folder, "levels_out.txt")));
	}

	[Fact]
	public void TextConverterMergesEnglishAndRussianPairsAndTruncates()
	{
		string folder = Host("TextConverter");
		foreach (string dir in new[] { "TEXTS", "TEXTS_EN", "TEXTS_RU" })
			Directory.CreateDirectory(Path.Combine(folder, dir));
		for (int i = 1; i <= 25; i++) {
			File.WriteAllText(Path.Combine(folder, "TEXTS_EN", i + ".txt"), "7 old brass key\nskipped\n9 lamp\n");
			File.WriteAllText(Path.Combine(folder, "TEXTS_RU", i + ".txt"), "7 X Y\n8 ok\n9 Z\n");
			File.WriteAllText(Path.Combine(folder, "TEXTS", i + ".txt"), new string('#', 200));
		}
		Run("wait 0.02");
		Assert.Equal("1 old brass key;X Y\n2 lamp;Z\n", File.ReadAllText(Path.Combine(folder, "TEXTS", "25.txt")));
		Assert.Contains("Generator 1.txt Complete FAIL", output.ToString());
	}

	[Fact]
	public void UtilsBuildsCentredSpritesOrSaysTheTextureIsMissing()
	{
		GameObject go = new GameObject("Sprite");
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		// Load builds a 160x100 sprite whose texture is set to Clamp; LoadWithNormals adds 4
		// normals to the definition.
		Assert.True(Utils.Load(sprite, "Level_1/Original/2"));
		Assert.Equal(new Vector3(160, 100, 0), sprite.GetUntrimmedBounds().size);
		Assert.Equal(TextureWrapMode.Clamp, sprite.Collection.materials[0].mainTexture.wrapMode);
		Assert.True(Utils.LoadWithNormals(sprite, "Level_1/Original/3"));
		Assert.Equal(4, sprite.Collection.GetSpriteDefinition(0).normals.Length);
		// A missing texture returns false and prints its path, and the sprite keeps the collection
		// it had before.
		Assert.False(Utils.Load(sprite, "Level_2/Original/1"));
		Assert.False(Utils.LoadWithNormals(sprite, "Level_2/Original/1"));
		Assert.Contains("texture not found: Level_2/Original/1", output.ToString());
		Assert.Equal("Level_1/Original/3", sprite.Collection.name);
		Shader shader = new Shader();
		go.AddComponent<Renderer>();
		Utils.SetShader(sprite, shader, Color.yellow);
		Assert.Same(shader, go.renderer.material.shader);
		Assert.Equal(Color.yellow, go.renderer.material.color);
		// Assert.Same needs the very same object from both calls, so these helpers return a stored
		// instance rather than building a new one.
		Assert.Same(Utils.GetRotation(go), Utils.GetRotation(go));
		Assert.Same(Utils.GetScale(go), Utils.GetScale(go));
	}

	[Fact]
	public void GeneratorExpFormulas()
	{
		Assert.Equal(150, GeneratorExp.GetExp(new Quest { level = 2, mode = 1, side = 2 }));
		// These are fixed sample values; GetEnergyCount(1) is 45, the same energy a reset leaves.
		Assert.Equal(80, GeneratorExp.GetBonusExp(3));
		Assert.Equal(7, GeneratorExp.GetRequiredEnergy(7));
		Assert.Equal(0, GeneratorExp.GetNextExpCount(0));
		Assert.Equal(130, GeneratorExp.GetNextExpCount(1));
		Assert.Equal(540, GeneratorExp.GetNextExpCount(4));
		Assert.Equal(45, GeneratorExp.GetEnergyCount(1));
	}

	[Fact]
	public void VelocityTrackerAveragesItsWindow()
	{
		VelocityTracker tracker = new VelocityTracker(3);
		Assert.Equal(0, tracker.getVelocityX());
		tracker.AddEventX(30);
		tracker.AddEventX(60);
		// The velocity is the mean of the last 3 events: 30 and 60 give 45; after 30 to 150, the
		// window holds 90, 120 and 150, giving 120.
		Assert.Equal(45, tracker.getVelocityX());
		tracker.AddEventX(90);
		tracker.AddEventX(120);
		tracker.AddEventX(150);
		Assert.Equal(120, tracker.getVelocityX());
		tracker.Reset();
		tracker.AddEvent(new Vector2(1, 4));
		Assert.Equal(4, tracker.getVelocityY());
	}

	[Fact]
	public void GeneratorsCycleLevelsEveryFifthAMinigameAndFacesAndSubjects()
	{
		PlayerPrefs.SetInt("OPENED_LEVELS_COUNT", 2);
		GameObject go = new GameObject("Generators");
		GeneratorLevel levels = go.AddComponent<GeneratorLevel>();
		int[] got = new int[6];
		for (int i = 0; i < 6; i++)
			got[i] = levels.GetCurrentLevel();
		// With 2 levels open, calls cycle 1, 2, 1, 2; the fifth call gives 100, then the cycle
		// restarts at 1.
		Assert.Equal(new[] { 1, 2, 1, 2, 100, 1 }, got);
		GeneratorFace faces = go.AddComponent<GeneratorFace>();
		for (int i = 0; i < GeneratorText.PHRASES.Length; i++)
			faces.GetCurrentFace();
		Assert.Equal(1, faces.GetCurrentFace());
		PlayerPrefs.SetInt("subject_finded_4_1", 1);
		// Subject 1 of level 4 is already found, so the next one is 2.
		Assert.Equal(2, go.AddComponent<GeneratorSubject>().GetCurrentSubject(4));
		// The name pair is split at the semicolon, and the Russian half, with its trailing space
		// trimmed, goes into the sentence.
		Assert.Equal("Я потерял вещь: свеча. Поможешь?", GeneratorText.GetText(2, "candle ;свеча ", 1));
	}
}
