public class DialogCollections : Dialog {
	public WidgetCollection[] cards;
	public int step = 600;

	/// <summary>
	/// Card i shows level i+1, i steps along.
	/// </summary>
	public void Prepare() {
		for (int i = 0; i < cards.Length; i++) {
			cards[i].Prepare(i + 1, i * step);
		}
	}
}
