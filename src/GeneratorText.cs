/// <summary>
/// Quest phrases, one a face in each language: 0 English, 1 Russian.
/// </summary>
public class GeneratorText {
	public static string[][] PHRASES = {
		new string[] { "Please find the {0} for me!", "Пожалуйста, найди для меня: {0}!" },
		new string[] { "I have lost my {0}. Will you help me?", "Я потерял вещь: {0}. Поможешь?" },
		new string[] { "Bring me the {0} and you will be rewarded.", "Принеси мне: {0}, и получишь награду." },
		new string[] { "The {0} is hidden somewhere here. Look for it!", "Здесь спрятано: {0}. Ищи!" }
	};

	/// <summary>
	/// str holds "english words;russian words", as TextConverter writes them; the words of lang go
	/// into the phrase of the face.
	/// </summary>
	public static string GetText(int face, string str, int lang) {
		string[] words = str.Split(';');
		return string.Format(PHRASES[face - 1][lang], words[System.Math.Min(lang, words.Length - 1)].Trim());
	}
}
