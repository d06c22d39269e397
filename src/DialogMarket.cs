using UnityEngine;

public class DialogMarket : Dialog {
	/// <summary>
	/// The counts of store items 1 to 7.
	/// </summary>
	public tk2dTextMesh[] counts;

	public void Prepare() {
		for (int i = 0; i < counts.Length; i++) {
			counts[i].text = "" + PlayerPrefs.GetInt("store_count_" + (i + 1), 0);
			counts[i].Commit();
		}
	}
}
