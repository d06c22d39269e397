/*
 * Scrolls the content transform horizontally with touch or mouse, following one finger at a time.
 * While dragging, the target x follows the finger unclamped. On release, the content flings by the
 * tracked velocity, clamped to [minX, maxX]. When idle and out of range, it eases back at the
 * faster VELOCITY rate. Presses are also hit-tested against the levels, and a LevelSprite is
 * clicked when released over the same level it was pressed on.
 */
using System;
using UnityEngine;

public class WidgetHorizontalScrollView : MonoBehaviour
{
    public float VELOCITY = 10;
    private VelocityTracker tracker = new VelocityTracker();
    public Transform content;
    public float minX;
    public float maxX;

    private Vector3 currentPosition;
    private Vector3 downPosition;
    private Vector3 startPosition;
    private bool touched;
    private float speed = 1.0f;

    private const int NONE = 0;
    private const int MOVE = 1;

    private int mode;

    private bool startMoving;

    void Awake()
    {
        mode = NONE;
        tracker.Reset();
        currentPosition = content.localPosition;
    }

    void Start()
    {

    }

    /// <summary>
    /// Reset runs after the bounds are set, so the content starts at x 0.
    /// </summary>
    public void Init(float min, float max)
    {
        minX = min;
        maxX = max;
        Reset();
    }

    void Update()
    {
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
			var touch = Input.touches[i];
			// The first listed touch is claimed at once, but only a Began phase that hits this
			// collider with nothing in front starts a drag.
			if(finger_id == -1) finger_id = touch.fingerId;
			if(touch.fingerId == finger_id) {
			if (touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				if (collider.Raycast (ray, out hit, 1000)) {
				if(!Physics.Raycast (ray, hit.distance - 0.01f))
				onTouchDown(Camera.main.ScreenToWorldPoint(touch.position));
				}
			} else if (touch.phase == TouchPhase.Moved) {
				onTouchMove(Camera.main.ScreenToWorldPoint(touch.position));
			} else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				onTouchUp(Camera.main.ScreenToWorldPoint(touch.position));
				finger_id = -1;
				mode = NONE;
			}}}
		} else if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (collider.Raycast (ray, out hit, 1000)) {
				if(!Physics.Raycast (ray, hit.distance - 0.01f))
					onTouchDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}
		} else if (Input.GetMouseButtonUp(0)) {
			onTouchUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			mode = NONE;
		} else if (touched) {
			onTouchMove(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}

	    // Outside [minX, maxX] while idle, the easing rate rises to VELOCITY so the content
	    // springs back quickly.
	    if (mode == NONE)
        {
            if (content.localPosition.x > maxX || content.localPosition.x < minX)
            {
                speed = VELOCITY;
            }
            else
            {
                speed = 1;
            }
        }
		
		// While dragging, a rate of deltaTime × 50 keeps the content close to the finger.
		content.localPosition = Vector3.Lerp(content.localPosition, currentPosition, mode == MOVE ? Time.deltaTime * 50 : Time.deltaTime * speed);
    }

    float getX()
    {
        return content.localPosition.x;
    }

    void setX(float x)
    {
        currentPosition.x = x;
    }

    void move(float newX)
    {
        // Clamping is skipped while dragging, so the content can be pulled past the ends and
        // springs back afterwards.
        if (mode != MOVE) newX = Mathf.Min(Mathf.Max(newX, minX), maxX);
        setX(newX);
    }

    private Vector2 touchPos = new Vector2(0, 0);
    LevelSprite touchedLevel = null;
	private int finger_id = -1;
	public LevelSprite[] levels;

    void onTouchDown(Vector3 position)
    {
        touchedLevel = null;
        if (mode == NONE)
        {
            touched = true;
            mode = MOVE;
            downPosition = position;
            // The target is re-synced to where the content actually is, so a drag that catches a
            // moving list does not jump.
            currentPosition = content.localPosition;
            if (tracker != null)
                tracker.Reset();
        }

        // Level hit tests use the world point shifted by (1024, 600), the same shift used on
        // release.
        touchPos.x = position.x - 1024;
        touchPos.y = position.y - 600;

        foreach (LevelSprite level in levels)
        {
            if (level.Contains(touchPos))
            {
                level.OnTouchDown();
                touchedLevel = level;
                break;
            }
        }
    }

    void onTouchMove(Vector3 position)
    {
        if (!touched)
            return;

        if (mode == MOVE)
        {
            move(currentPosition.x + (position.x - downPosition.x));

            // Per-frame speed is stored divided by 100; getVelocityX is multiplied by 100 on
            // release to undo this.
            tracker.AddEventX(((position.x - downPosition.x) / Time.deltaTime) / 100);

            downPosition = position;
        }
    }

    void onTouchUp(Vector3 position)
    {
        if (!touched)
            return;

        if (mode == MOVE)
        {
            // Mode is cleared before move, so the fling target is clamped. With minX -2000, x
            // -1900 and a velocity of -3, the target is -2200, clamped to -2000.
            mode = NONE;
            move(getX() + tracker.getVelocityX() * 100);
        }

        touched = false;


        touchPos.x = position.x - 1024;
        touchPos.y = position.y - 600;

        if (touchedLevel != null)
        {
            touchedLevel.OnTouchUp();

            // A click fires only if the release is still inside the level that got the press.
            if (touchedLevel.Contains(touchPos))
            {
                touchedLevel.OnClick();
            }
        }

        touchedLevel = null;
    }
    
    /// <summary>
    /// Jumps to x and y 0 with no easing, because the target is set to match.
    /// </summary>
    public void Reset()
    {
		Vector3 position = content.localPosition;
        content.localPosition = new Vector3(0,0,position.z);
        currentPosition = content.localPosition;
    }
}
