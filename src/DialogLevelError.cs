/// <summary>
/// Puts the level's name from Texts.LevelName[levelNo] into a locked message.
/// </summary>
public class DialogLevelError : Dialog {
	public tk2dTextMesh text;

	public void Prepare(int levelNo) {
		text.text = Texts.Get(Texts.LevelName[levelNo]) + " is locked";
		text.Commit();
	}
}
