/*
 * Scrolls a content transform vertically by a drag with one finger or the mouse. Input handlers
 * move a target, `currentPosition`. Each frame, Update eases `content` toward that target with
 * `Vector3.Lerp`: fast while dragging, slower afterwards. On release, a velocity from the tracker
 * flings the target, clamped to `minY`..`maxY`.
 */
using UnityEngine;

public class WidgetVerticalScrollView : MonoBehaviour
{
		private const int NONE = 0;
		private const int MOVE = 1;

		public GameObject target;
		public Transform content;
		public float minY;
		public float maxY;
		
		private Vector3 downPosition;
		private Vector3 startPosition;
		private Vector3 currentPosition = new Vector3 ();
		
		private int mode;
		private bool startMoving;
		private bool touched;

		/// <summary>
		/// -1 means no finger is tracked; the first touch seen claims the id, and touches with
		/// other ids are ignored until that one ends.
		/// </summary>
		private int finger_id = -1;

		public float VELOCITY = 10.0f;

		private float speed;

		private VelocityTracker tracker = new VelocityTracker ();

		void Awake ()
		{
				mode = NONE;
				tracker.Reset ();

				currentPosition = content.localPosition;
		}

		// Use this for initialization
		void Start ()
		{
		
		}
		
		public void Init (float min, float max)
		{
				minY = min;
				maxY = max;
				Reset ();
		}	
		public void ScrollToMax ()
		{
				currentPosition.y = maxY;
				content.localPosition = currentPosition;
		}
		public void ScrollToMin ()
		{
				currentPosition.y = minY;
				content.localPosition = currentPosition;
		}
		// Update is called once per frame
		void Update ()
		{
				
				if (Input.touchCount > 0) {
						for (int i = 0; i < Input.touchCount; i++) {
								Touch t = Input.touches [i];
								
								if (finger_id == -1)
										finger_id = t.fingerId;
								
								if (t.fingerId == finger_id) {
										if (t.phase == TouchPhase.Began) {
												Vector3 pos = Camera.main.ScreenToWorldPoint (t.position);
												// A press above world y 924 and outside x 100 to 500
												// starts no drag, and the early return also skips
												// this frame's easing.
												if (pos.y > 924) {
														if (pos.x < 100 || pos.x > 500)
																return;
												}
												onTouchDown (pos);
										} else if (t.phase == TouchPhase.Moved) {
												onTouchMove (Camera.main.ScreenToWorldPoint (t.position));
										} else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
												onTouchUp (Camera.main.ScreenToWorldPoint (t.position));
												finger_id = -1;
												mode = NONE;
										}
								}
						}
				} else if (Input.GetMouseButtonDown (0)) {
						Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						if (pos.y > 924) {
								if (pos.x < 100 || pos.x > 500)
										return;
						}
						onTouchDown (pos);
				} else if (Input.GetMouseButtonUp (0)) {
						onTouchUp (Camera.main.ScreenToWorldPoint (Input.mousePosition));
						mode = NONE;

				} else if (touched) {
						onTouchMove (Camera.main.ScreenToWorldPoint (Input.mousePosition));
				}

				if (mode == NONE) {
						if (content.localPosition.y > maxY || content.localPosition.y < minY)
								speed = 10.0f;
						else 
								speed = 1.0f;
				}

				// At 60 fps the factor is about 0.83 per frame while dragging (50/60) and about
				// 0.017 at speed 1, or 0.17 at speed 10.
				content.localPosition = Vector3.Lerp (content.localPosition, currentPosition, mode == MOVE ? Time.deltaTime * 50 : Time.deltaTime * speed);

		}
		
		private float getY ()

		{
				return content.localPosition.y;
		}

		private void setY (float y)
		{
				currentPosition.y = y;
		}

		private void move (float newY)
		{
				if (mode != MOVE) {
						// Clamping applies only outside a drag, so a drag can pull the target past
						// the bounds.
						newY = Mathf.Min (Mathf.Max (newY, minY), maxY);
				}
		
				setY (newY);
		}

		private void onTouchDown (Vector3 position)
		{

				if (mode == NONE) {
						touched = true;
						mode = MOVE;
						downPosition = position;
						currentPosition = content.localPosition;

						if (tracker != null) {
								tracker.Reset ();
						}
				}
		}
		
		private void onTouchMove (Vector3 position)
		{
				if (!touched)
						return;

				if (mode == MOVE) {
						move (currentPosition.y + (position.y - downPosition.y));
						// Example: a 5-unit move in a 1/60 s frame records 3. If the tracker
						// returns 3 on release, the target lands 300 units beyond the current y
						// before clamping.
						tracker.AddEventY ((position.y - downPosition.y) / Time.deltaTime / 100);
						downPosition = position;
				}
		}
		
		private void onTouchUp (Vector3 position)
		{
				if (!touched)
						return;
						
				if (mode == MOVE) {
						mode = NONE;
						// Mode is set to NONE first so that `move` clamps the fling target. The
						// fling starts from the actual position, not the target.
						move (getY () + tracker.getVelocityY () * 100);
				}

				touched = false;
		}

		public void Reset ()
		{
				Vector3 position = content.localPosition;
				// The target is moved to the reset position too, so Update does not ease the
				// content back.
				content.localPosition = new Vector3 (0.0f, 0.0f, position.z);
				currentPosition = content.localPosition;
		}
}
