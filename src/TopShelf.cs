/*
 * Drives a shelf that slides vertically between CLOSED_Y (1099) and OPENED_Y (931). Update feeds
 * touch or mouse input into onTouchDown, onTouchMove and onTouchUp, which change the target y in
 * currentPosition. Each frame, the transform then eases toward that target. A short tap toggles
 * the shelf; a drag moves it, and on release it snaps to open or closed.
 */
using UnityEngine;

public class TopShelf : MonoBehaviour
{
	public const float CLOSED_Y = 1099;
	public const float OPENED_Y = 931;
	private bool is_opened;
	
	private Vector3 currentPosition;
	private bool touched;
	private Vector3 startPosition;
	private Vector3 downPosition;
	public const float CENTER = 1015;
	
	void Start()
	{
		currentPosition = transform.localPosition;
		Close();
	}
	
	private int finger_id = -1;

    void Update()
    {
		if (Input.touchCount > 0) {
			// finger_id marks the touch that began on the shelf, and only that touch drives it. It
			// resets to -1 when that touch ends.
			for (int i = 0; i < Input.touchCount; i++) {
			var touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit;
			// A press counts only if the ray hits this collider within 100 units and nothing else
			// is hit before it, checked by casting to just short of the hit point.
			if (touch.phase == TouchPhase.Began && collider.Raycast (ray, out hit, 100)) {
				if(!Physics.Raycast (ray, hit.distance - 0.01f))
					finger_id = touch.fingerId;
			}
			if(touch.fingerId == finger_id) {
			if (touch.phase == TouchPhase.Began) {
				onTouchDown(Camera.main.ScreenToWorldPoint(touch.position));
			} else if (touch.phase == TouchPhase.Moved) {
				onTouchMove(Camera.main.ScreenToWorldPoint(touch.position));
			} else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				onTouchUp(Camera.main.ScreenToWorldPoint(touch.position));
				finger_id = -1;
			}}}
		} else if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if(collider.Raycast (ray, out hit, 100)) {
				if(!Physics.Raycast (ray, hit.distance - 0.01f))
					onTouchDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}
		} else if (Input.GetMouseButtonUp(0)) {
			onTouchUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		} else if (touched) {
			onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
		
		// Eases toward the target at a rate of deltaTime × 10, so drags and snaps look smooth
		// instead of jumping.
		transform.localPosition = Vector3.Lerp(transform.localPosition, currentPosition, Time.deltaTime * 10);
    }
	
	public void Close()
	{
		currentPosition.y = CLOSED_Y;
		is_opened = false;
	}
	
	public void Open()
	{
		currentPosition.y = OPENED_Y;
		is_opened = true;
	}
	
	public bool IsOpened()
	{
		return is_opened;
	}
	
	private void onTouchDown(Vector3 position)
	{
		startPosition = position;
		downPosition = position;
		touched = true;
	}
	
	private void onTouchMove(Vector3 position)
	{
		// Adds the finger's world-space y change since the last event, clamped to [931, 1099]: at
		// 1000, a 50-unit upward move gives 1050, and 150 would stop at 1099.
		currentPosition.y = Mathf.Max(OPENED_Y, Mathf.Min(currentPosition.y + (position.y - downPosition.y), CLOSED_Y));
		downPosition = position;
	}
	
	private void onTouchUp(Vector3 position)
	{
		if (!touched)
			return;
		
		// A release within 50 units of the press counts as a tap and toggles the shelf.
		if (Vector3.Distance(position, startPosition) < 50) {
			if (IsOpened())
				Close();
			else 
				Open();
		} else {
			if ( IsOpened()) {
				// After a drag, a start-to-target distance over 5 flips the state; otherwise the
				// shelf snaps back to its current state.
				if (Vector3.Distance(startPosition, currentPosition) > 5) {
					Close();
				} else {
					Open();
				}
			} else {
				if (Vector3.Distance(startPosition, currentPosition) > 5) {
					Open();
				} else {
					Close();
				}
			}
		}
		
		touched = false;
	}
}
