public class Constants {
	/// <summary>
	/// The store's licence key for this app is not part of the sources; none is made here.
	/// </summary>
	public const string ANDROID_API_KEY = "";

	public static string[] SKUS = { "item_1", "item_2", "item_3", "item_4" };
}
