/*
 * Offsets the object by pressOffset while its tk2dButton is held, and restores the position saved
 * at press time on release.
 */
using UnityEngine;

public class TouchableButton : MonoBehaviour
{
	public Vector3 pressOffset;
	private Transform trans;
	
	private Vector3 localPosition;
	
	void Start()
	{
		trans = transform;

		tk2dButton b = GetComponent<tk2dButton>();
		b.ButtonDownEvent += HandleButtonButtonDownEvent;
		b.ButtonUpEvent += HandleButtonButtonUpEvent;
	}

	private void HandleButtonButtonUpEvent (tk2dButton source)
	{
		trans.localPosition = localPosition;
	}

	private void HandleButtonButtonDownEvent (tk2dButton source)
	{
		// The position is re-read on each press, so moving the button between presses is kept.
		localPosition = trans.localPosition;
		trans.localPosition = localPosition + pressOffset;
	}
	
}
