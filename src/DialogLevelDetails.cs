public class DialogLevelDetails : Dialog {
	public tk2dTextMesh title;
	public tk2dTextMesh mode;

	/// <summary>
	/// The level's name and its mode, from the GeneratorMode beside the controller.
	/// </summary>
	public void Prepare(GameController controller, LevelSprite level) {
		title.text = Texts.Get(Texts.LevelName[level.levelNo]);
		title.Commit();
		mode.text = "Mode " + controller.GetComponent<GeneratorMode>().GetCurrentMode(level.levelNo);
		mode.Commit();
	}
}
