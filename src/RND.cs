using UnityEngine;

public class RND {
	/// <summary>
	/// Both ends are included, so Range(0, 2) gives 0, 1 or 2.
	/// </summary>
	public static int Range(int from, int to) {
		return Random.Range(from, to + 1);
	}

	public static bool TrueFalse() {
		return Random.Range(0, 2) == 1;
	}
}
