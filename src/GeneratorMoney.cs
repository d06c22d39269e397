public class GeneratorMoney {
	/// <summary>
	/// Level 2, mode 1, side 2 gives 50+20+20+30 = 120.
	/// </summary>
	public static int GetMoney(int level, int mode, int side) {
		return 50 + level * 10 + mode * 20 + side * 15;
	}
}
