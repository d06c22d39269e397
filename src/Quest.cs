/// <summary>
/// A plain mutable record of one quest, whose only method, Print, writes every field as name=value
/// on one line through Log.e, so nothing appears unless Log.ENABLED.
/// </summary>
public class Quest {
	public int index;
	public int level;
	public int subject;
	public int face;
	public int mode;
	public int side;
	public int money;
	public int panel;
	public string text_en;
	public string text_ru;
	public float time;
	public bool isMinigame;
	public bool accepted;

	public void Print() {
		Log.e("Quest index=" + index + " level=" + level + " subject=" + subject + " face=" + face + " mode=" + mode + " side=" + side
			+ " money=" + money + " panel=" + panel + " time=" + time + " isMinigame=" + isMinigame + " accepted=" + accepted
			+ " text_en=" + text_en + " text_ru=" + text_ru);
	}
}
