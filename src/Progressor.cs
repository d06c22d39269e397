/*
 * Sizes a tiled or sliced sprite bar to count/maxCount of Max width. In delayMode, Update eases
 * the width toward the target each frame; otherwise SetProgress applies it immediately.
 */
using UnityEngine;

public class Progressor : MonoBehaviour
{
	public tk2dTiledSprite progressor;
	public tk2dSlicedSprite progressor2;
	
	public int Max;
	
	private Vector2 dimens;
	private float x;
	
	private float new_x;
	
	public bool delayMode = true;
	
	void Awake()
	{
		if (progressor != null)
			dimens = progressor.dimensions;
		if (progressor2 != null)
			dimens = progressor2.dimensions;
	}
	
	void Update()
	{
		// Easing stops once within 1 unit of the target, so the bar can settle up to 1 unit short.
		if (delayMode && Mathf.Abs(dimens.x - x) > 1) {
			dimens.x = Mathf.Lerp(dimens.x, x, Time.deltaTime * 2);
			if (progressor != null)
				progressor.dimensions = dimens;
			if (progressor2 != null)
				progressor2.dimensions = dimens;
		}
	}
	
	public void SetProgress(int count, int maxCount)
	{
		// Integer math truncates: count 1, maxCount 3, Max 100 gives 33. A maxCount of 0 throws
		// here, unlike the float overload.
		x = count * Max / maxCount;
		if (!delayMode) {
			dimens.x = x;
			if (progressor != null)
				progressor.dimensions = dimens;
			if (progressor2 != null)
				progressor2.dimensions = dimens;
		}
	}
	
	public void SetProgress(float count, float maxCount)
	{
		x = count * Max / maxCount;
		if (!delayMode) {
			dimens.x = x;
			if (progressor != null)
				progressor.dimensions = dimens;
			if (progressor2 != null)
				progressor2.dimensions = dimens;
		}
	}
}
