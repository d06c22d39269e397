using UnityEngine;

public class DialogBonus : Dialog {
	public tk2dTextMesh title;
	public tk2dTextMesh text;

	/// <summary>
	/// Grants count money, as a free bonus or as a purchase.
	/// </summary>
	public void PrepareIAP(int count, bool free) {
		PanelMoney.ChangeAnimated(count);
		Set(free ? "Free bonus" : "Purchase", "+" + PanelMoney.Format(count));
	}

	/// <summary>
	/// Adds count to the store item.
	/// </summary>
	public void Prepare(int item, int count) {
		PlayerPrefs.SetInt("store_count_" + item, PlayerPrefs.GetInt("store_count_" + item, 0) + count);
		Set("Store item " + item, "+" + count);
	}

	private void Set(string titleText, string countText) {
		title.text = titleText;
		title.Commit();
		text.text = countText;
		text.Commit();
	}
}
