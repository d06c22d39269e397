/*
 * Fills a level card: the localized title, one fitted image per subject, and tints showing
 * progress. Found subjects, or all subjects of a solved level, are drawn at full colour; others
 * are dark. The button turns green when solved, cyan when some subjects are found, and red when
 * none are. Copy and SetCopy read and write image positions.
 */
using UnityEngine;

public class WidgetCollection : MonoBehaviour
{
	public tk2dSprite button;
	public tk2dSprite[] images;
	public tk2dTextMesh title;
	
	private static Color colorEnabled = new Color(1, 1, 1, 1);
	private static Color colorDisabled = new Color(0, 0, 0, 0.74509805f);
	private static Color colorSolved = new Color(0, 1, 0, 1);
	private static Color colorProcess = new Color(0, 1, 1, 1);
	private static Color colorUnsolved = new Color(1, 0, 0, 1);
	
	public Vector3 Copy(int i)
	{
		Vector3 vec = images[i].transform.localPosition;
		return new Vector3(vec.x, vec.y, vec.z);
	}
	
	/// <summary>
	/// Writes exactly the first nine positions, so both images and copy need at least nine entries.
	/// </summary>
	public void SetCopy(Vector3[] copy)
	{
		for (int i = 0; i < 9; i++) {
			GameObject obj = images[i].gameObject;
			Vector3 pos = obj.transform.localPosition;
			Vector3 fromcoord = copy[i];
			
			pos.x = fromcoord.x;
			pos.y = fromcoord.y;
			pos.z = fromcoord.z;
			
			obj.transform.localPosition = pos;
		}
	}
	
	public void Prepare(int levelNo, int offset)
	{
		title.text = Texts.Get(Texts.LevelName[levelNo]);
		title.Commit();
		
		bool isSolved = PlayerPrefs.GetInt("level_solved_" + (levelNo), 0) == 1;
		// This colour is provisional; it is set again below after the found subjects are counted.
		button.color = isSolved ? colorSolved : colorUnsolved;
		
		int c = 0;
		for (int i = 0; i < images.Length; i++) {
			int subjectNo = GeneratorSubject.GetSubject(levelNo, i);
			Utils.Load(images[i], "Level_" + levelNo + "/Original/" + subjectNo );
			images[i].scale = new Vector3(1, 1, 1);
			Bounds bnds = images[i].GetUntrimmedBounds();
			// Fits each image into a 200×200 box without enlarging it: 400×100 gives min(0.5, 2,
			// 1) = 0.5.
			float scale = Mathf.Min(Mathf.Min(200 / bnds.size.x, 200 / bnds.size.y), 1);
			images[i].scale = new Vector3(scale, scale, scale);
			
			if (isSolved) {
				images[i].color = colorEnabled;
			} else {
				// Found flags are stored per level and subject number as 1; a missing key counts
				// as not found.
				bool wasFinded = PlayerPrefs.GetInt("subject_finded_" + levelNo + "_" + subjectNo, 0) == 1;
				if (wasFinded)
					images[i].color = colorEnabled;
				else
					images[i].color =colorDisabled;
					
				if (wasFinded)
					c++;
			}
		}
		
		if (isSolved)
			button.color = colorSolved;
		else if (c == 0)
			button.color = colorUnsolved;
		else
			button.color = colorProcess;
			
		Vector3 r = transform.localPosition;
		// Places the card horizontally at the given offset, keeping its y and z.
		r.x = offset;
		transform.localPosition = r;
	}
}
