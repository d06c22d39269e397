using UnityEngine;

/// <summary>
/// Keeps the last values in a fixed window and averages them; once the window is full, the oldest
/// value is shifted out.
/// </summary>
public class VelocityTracker {
	private const int SIZE = 10;

	private float[] velocityX;
	private float[] velocityY;
	
	private int index;
	private int size;
	
	public VelocityTracker () {
		init(SIZE);
	}
	
	public VelocityTracker (int count) {
		init(count);
	}
	
	private void init (int count) {
		size = count;
		velocityX = new float[size];
		velocityY = new float[size];
	}
	
	public void Reset() {
		for (int i=0; i<size; i++) {
			velocityX[i] = 0f;
			velocityY[i] = 0f;
		}
		index = 0;
	}
	
	public void AddEvent(Vector2 position) {
		AddEvent(position.x, position.y);
	}
	
	public void AddEvent(Vector3 position) {
		AddEvent(position.x, position.y);
	}
	
	/// <summary>
	/// When index reaches size it stops growing: values shift left by one and the newest
	/// overwrites the last slot. With size 10, the eleventh call drops the first value.
	/// </summary>
	public void AddEvent(float x, float y) {
		if (index == size) {
			for (int i=0; i < size-1; i++) {
				velocityX[i] = velocityX[i+1];
				velocityY[i] = velocityY[i+1];
			}
			velocityX[size - 1]	= x;
			velocityY[size - 1]	= y;
		} else {
			velocityX[index]	= x;
			velocityY[index]	= y;
			index++;
		}
	}
	
	/// <summary>
	/// Shares index with AddEventY, so mixing axis-only calls advances one counter for both arrays.
	/// </summary>
	public void AddEventX(float x) {
		if (index == size) {
			for (int i=0; i < size-1; i++) {
				velocityX[i] = velocityX[i+1];
			}
			velocityX[size - 1]	= x;
		} else {
			velocityX[index]	= x;
			index++;
		}
	}
	
	public void AddEventY(float y) {
		if (index == size) {
			for (int i=0; i < size-1; i++) {
				velocityY[i] = velocityY[i+1];
			}
			velocityY[size - 1]	= y;
		} else {
			velocityY[index]	= y;
			index++;
		}
	}
	
	/// <summary>
	/// Returns 0 when nothing was added, else the mean of the index values held.
	/// </summary>
	public float getVelocityX () {
		if (index == 0) {
			return 0f;
		}
		float sum	= 0;
		for(int i=0; i < index; i++) {
			sum += velocityX[i];
		}
		return sum / index;
	}
	
	public float getVelocityY () {
		if (index == 0 ) {
			return 0f;
		}
		float sum	= 0;
		for(int i=0; i < index; i++) {
			sum += velocityY[i];
		}
		return sum / index;
	}
}
