/*
 * Turns the object by 90° clockwise or counterclockwise over 1 s at random intervals from
 * RND.Range(5, 25). Each finished turn removes its tween and schedules the next one, so this loops
 * for the object's lifetime.
 */
using UnityEngine;
using System;

public class SixternSprite : MonoBehaviour
{
	private const int FROM = 5;
	private const int TO = 25;
	private const int DURATION = 1;
	
	void Start()
	{
		Invoke("Rotate", RND.Range(FROM, TO));
	}
	
	public void Rotate()
	{
		TweenRotation tween = gameObject.AddComponent<TweenRotation>();
		
		Vector3 angles = transform.eulerAngles;
		angles.z += RND.TrueFalse() ? 90 : -90;
		
		tween.from  = transform.eulerAngles;
		tween.to = angles;
		tween.duration = DURATION;
		tween.Play(true);
		
		// The finish callback goes to this same object's OnRotateFinished, which keeps the loop
		// going.
		tween.callWhenFinished = "OnRotateFinished";
		tween.eventReceiver = gameObject;
	}
	
	public void OnRotateFinished()
	{
		// Removing the spent tween stops TweenRotation components from piling up, since Rotate
		// adds a new one each time.
		Destroy(gameObject.GetComponent<TweenRotation>());
		Invoke("Rotate", RND.Range(FROM, TO));
	}
}
