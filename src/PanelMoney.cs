/*
 * Keeps the player's money in PlayerPrefs under "current_money", which defaults to 100 when
 * absent, and mirrors it in the static fields money and moneyTo so any code can change it. Awake
 * registers the live panel as instance. Change saves the new balance and redraws at once.
 * ChangeAnimated saves the target balance right away but leaves money behind, so UpdateCounter can
 * step the shown value toward moneyTo every 0.1 s. Refresh draws money with comma grouping and
 * shrinks the text for long values.
 */
using UnityEngine;

public class PanelMoney : MonoBehaviour
{
	public static int money = 0;
	public tk2dTextMesh text;
	public GameObject animePrefab;
	public GameObject buttonAdd;
	public static int moneyTo = 0;
	
	/// <summary>
	/// Works from the last digit backwards and inserts a comma before every group of three digits:
	/// 1234567 gives "1,234,567", and 999 stays "999".
	/// </summary>
	public static string Format(int value)
	{
		string s = "" + value;
		string res = "";
		
		int wasPoint = 0;
		for(int i = s.Length - 1; i >= 0; i--)
		{
			if (wasPoint == 3) {
				res = "," + res;
				wasPoint = 0;
			}
			
			res = s.Substring(i, 1) + res; 
			wasPoint++;
		}
		
		return res;
	}
	
	private static PanelMoney instance;
	
	void Awake()
	{
		instance = this;
		
		buttonAdd.SetActive(AFServerLib.IS_IAP_ENABLED());
	}
	
	void Start()
	{
		money = PlayerPrefs.GetInt("current_money", 100);
		moneyTo = money;
		Refresh(false);
	}
	
	public void Refresh(bool animated)
	{
		if (text != null) {
			text.text = Format(money);
			text.Commit();
			
			// Shrinks the text to fit the panel: to 0.8 above 99,999,999 (9+ digits) and to 0.9
			// for 8-digit values.
			if (money > 99999999)
				text.scale = new Vector3(0.8f, 0.8f, 1f);
			else if (money > 9999999)
				text.scale = new Vector3(0.9f, 0.9f, 1f);
			else
				text.scale = new Vector3(1,1,1);
			
			if (animated && animePrefab != null) {
				GameObject anime = (GameObject)Instantiate(animePrefab);
				anime.transform.parent = gameObject.transform;
				anime.transform.localPosition = new Vector3(0, 0, -10);
				
				SoundManager.PlayFairyFinish();
			}
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public static void Change(int value)
	{
		// Re-reads the stored balance first, so a value that is still counting up on screen is not
		// taken as the base.
		money = PlayerPrefs.GetInt("current_money", 100);
		money += value;
		moneyTo = money;
		PlayerPrefs.SetInt("current_money", money);
		
		if (instance != null) {
			// Only gains play the effect and sound; spending just redraws.
			instance.Refresh(value>0);
		} 
		
	}
	
	public static void ChangeAnimated(int value)
	{
		int money = PlayerPrefs.GetInt("current_money", 100);
		// Only moneyTo gets the new total here; money stays at the old value so UpdateCounter can
		// count toward the target.
		moneyTo = money + value;
		PlayerPrefs.SetInt("current_money", moneyTo);
		
		if (instance != null) {
			instance.InvokeRepeating("UpdateCounter", 0.1f, 0.1f);
			instance.AnimeUpdate();
		} 
	}
	
	/// <summary>
	/// Each tick moves money by the largest of 10000, 1000, 100, 10 or 1 that is smaller than the
	/// remaining gap (or 1), so it never overshoots. For a gap of 2500 the steps are 1000, 1000,
	/// 100×4, 10×9, then 1×10, after which the repeat is cancelled.
	/// </summary>
	public void UpdateCounter()
	{
		if (moneyTo != money) {
			int abs = Mathf.Abs(moneyTo - money);
			int speed;
			if (abs > 10000)
				speed = 10000;
			else if (abs > 1000)
				speed = 1000;
			else if (abs > 100)
				speed = 100;
			else if (abs > 10)
				speed = 10;
			else
				speed = 1;
			
			if (moneyTo > money)
				money += speed;
			else
				money -= speed;
			
			Refresh(false);
		} else {
			CancelInvoke("UpdateCounter");
		}
	}
	
	public void AnimeUpdate()
	{
		if (animePrefab != null) {
			GameObject anime = (GameObject)Instantiate(animePrefab);
			anime.transform.parent = gameObject.transform;
			anime.transform.localPosition = new Vector3(0, 0, -10);
			
			SoundManager.PlayFairyFinish();
		}
	}
	
}
