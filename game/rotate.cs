/*
 * Orbits this object around target. Update turns the first touch's drag into yaw x and pitch y.
 * LateUpdate then adds one degree of yaw per frame, positive only when the last touch ended right
 * of where it began. It also applies scroll-wheel and pinch zoom clamped to distanceMin and
 * distanceMax, limits pitch, and places the object behind target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
[System.Serializable]
public class rotate : MonoBehaviour 
{
	public Transform target;
	public float distanceMin = 10.0f;
	public float distanceMax = 15.0f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1.0f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public int yMinLimit = -40;
	public int yMaxLimit = 40;
	
	private float x = 0.0f;
	private float y = 0.0f;
	private float prevX = 0;
	private float newX = 0;
	

	public float startTime = 0f;
	public Vector2 startPos = new Vector2(0f, 0f);
	
	public Matrix4x4 calibrationMatrix;
	
	// Distance
	private float distanceCurrent;
	
	public virtual void Start () 
	{
		calibrateAccelerometer();
		
		Vector3 angles = transform.eulerAngles;
		// Yaw comes from euler y and pitch from euler x, so orbiting starts from the object's
		// current facing.
		x = angles.y;
		y = angles.x;
		
		distanceCurrent = distanceInitial;
		
        // Make the rigid body not change rotation
    	if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	public virtual void Update () 
	{
		if (Input.touchCount > 0) 
		{
			// Only the first touch steers. A 10-pixel drag adds 5 degrees.
			Touch touch = Input.touches[0];
			x += touch.deltaPosition.x/2;
			y -= touch.deltaPosition.y/2;

			switch (touch.phase) {
				case TouchPhase.Began:
					prevX = touch.position.x;
					break;
				case TouchPhase.Ended:
					newX = touch.position.x;
					break;
			}

		}
    	
	}
	
	public virtual void LateUpdate () 
	{    
		if (target) 
		{
			

			//camera will move left and right according to considering the screen
			if(prevX < newX)
				x += 1;
			else x-= 1;

			// Zoom in and out
            
            
			// Mouse Scroll Wheel
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;

			// Pinch
			if (Input.touchCount > 1)
			{
				Touch touch1 = Input.GetTouch( 0 );
				Touch touch2 = Input.GetTouch( 1 );
				
				Vector2 currentDelta = touch1.position - touch2.position;
				// The previous finger positions are rebuilt by subtracting each deltaPosition.
				// Fingers spreading from 100 to 120 pixels apart give zoomAmount 10, so the
				// distance drops by 10 before clamping.
				Vector2 lastDelta = (touch1.position - touch1.deltaPosition) - (touch2.position - touch2.deltaPosition);
				
				float zoomAmount = (currentDelta.magnitude - lastDelta.magnitude)/2;
				
				distanceCurrent -= zoomAmount;
			}
			
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);

			// Control yAxis bounds
            
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// Rotating the offset (0, 0.5, -distance) puts the object distance units back from
			// target along its view direction, and half a unit up in its local frame.
			Vector3 position = rotation * new Vector3(0.0f, 0.5f, -distanceCurrent) + target.position;
				
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	



//  below statements are used to control angle

	public static float ClampAngle (float angle, float min, float max) {
		// Wraps by 360 only once before clamping. Example: 370 becomes 10, which lies inside ±40.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	public virtual void calibrateAccelerometer () 
	{
		
	}
	
	/// <summary>
	/// MultiplyVector applies only the matrix's rotation and scale, with no translation.
	/// </summary>
	public virtual Vector3 getAccelerometer (Vector3 accelerator) 
	{
		Vector3 accel = calibrationMatrix.MultiplyVector(accelerator);
		return accel;
	}
}
