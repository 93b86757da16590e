/*
 * Turns a finger dragged around an on-screen wheel into a steering value between -1 and 1, and
 * rotates the wheel to match. Update tracks one claimed finger in 0..1 screen coordinates and adds
 * up its angular motion around the wheel centre found in Start. When no finger steers, the value
 * springs back to zero, and all of this is skipped while buttonSteering is true.
 */
using UnityEngine;

public class TouchSteering : SingletonBehaviour<TouchSteering> {
	public Transform steeringWheel; //Set this in the Inspector
	public bool buttonSteering;
	public float steerValue = 0.0f;
	public float angle = 0.0f;
	
	public float maxAngle = 540.0f;
	float steeringWheelRotationSpeed = 3.0f;
	int direction = 0;
	
	int activeTouch = -1;
	
	Rect touchZone;
	Vector2 wheelCenter;
	Vector2 startPosition;
	Vector2 lastPosition;
	
	Vector2 touchPosition;
	Vector2 relativePosition;
	Vector2 desiredPosition;
	Vector2 lastRelativePosition;	
	Vector2  tmpPosition;
	
	bool steering;
	
	Ray ray;
	RaycastHit hit;
	
	void Start() {				
		wheelCenter = ((UICamera)GameObject.FindObjectOfType(typeof(UICamera))).GetComponent<Camera>().WorldToViewportPoint(steeringWheel.transform.position);
		
		// Only a stored "steering" value of 2 enables wheel dragging.
		buttonSteering = PlayerPrefs.GetInt("steering", 0)!=2;				
	}
	
	
	void Update() {				
		if (Input.touchCount > 0 && Input.touchCount < 6)	{
			foreach(Touch touch in Input.touches)
			{
				tmpPosition = touch.position;
				
				tmpPosition.x = tmpPosition.x/Camera.main.pixelWidth;
				tmpPosition.y = tmpPosition.y/Camera.main.pixelHeight;				
				
				if(!buttonSteering){
				//First touch time
					if(touch.phase == TouchPhase.Began && activeTouch == -1
						&& tmpPosition.x<0.6 && tmpPosition.y<0.6)
					{            
						// A finger is claimed only if it lands in the lower-left 60% of the screen
						// while no other finger holds the wheel.
						activeTouch = touch.fingerId;
						steering = true;
						startPosition = touch.position;
						
						startPosition.x = startPosition.x/Camera.main.pixelWidth;
						startPosition.y = startPosition.y/Camera.main.pixelHeight;
											
						relativePosition = startPosition;						
						lastRelativePosition = relativePosition;
						
						lastPosition = relativePosition - wheelCenter;
						// Both arguments are the same vector, so direction starts at 0.
						direction = (int)AngleDir(lastPosition, (relativePosition - wheelCenter), Vector3.forward);
		
					}
					
					//Suivi du doigt
					if(touch.fingerId == activeTouch)
					{
						touchPosition = touch.position;
						relativePosition.x = touchPosition.x/Camera.main.pixelWidth;				
						relativePosition.y = touchPosition.y/Camera.main.pixelHeight;						
					}						
					
					//Release
					if(touch.fingerId == activeTouch)
					{
						if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{
							activeTouch = -1;
							steering = false;	
							direction = 0;
						}
					}					
				}
			}//end foreach
		}
		
		if(!buttonSteering)
		{
			if(relativePosition.x<0.6f && relativePosition.y<0.6f && steering)
			{
				desiredPosition = Vector3.Slerp(lastPosition, (relativePosition - wheelCenter), Time.deltaTime*4);			
				
				// The sign is negated, so counter-clockwise finger motion yields -1 and raises
				// angle.
				direction = -(int)AngleDir(lastRelativePosition - wheelCenter, (relativePosition - wheelCenter), Vector3.forward);
	
				if(direction == -1)
				{
					angle += Vector3.Angle(desiredPosition, lastPosition);
				}
				else if(direction == 1)
				{
					angle -= Vector3.Angle(desiredPosition, lastPosition);
				}
				
				angle = Mathf.Clamp(angle, -maxAngle, maxAngle);
				
				// After the clamp this test fails only at exactly ±maxAngle, where steerValue and
				// the wheel keep their previous values.
				if(Mathf.Abs(angle) < maxAngle)
				{
					steeringWheel.transform.localRotation = Quaternion.Euler(0, 0, angle);
					steerValue = angle/maxAngle;
				}
				
				lastPosition = desiredPosition;
				lastRelativePosition = relativePosition;			
			}
			else
			{
				if (Mathf.Abs(steerValue) > 0.1f)
				{				
					// On release the value falls at 3 per second: at 60 fps a value of 0.5 drops
					// 0.05 a frame and reaches the 0.1 snap threshold in about eight frames.
					steerValue -= steeringWheelRotationSpeed * Time.deltaTime * Mathf.Sign(steerValue);
					steeringWheel.transform.localRotation = Quaternion.Euler(0,0,steerValue*maxAngle);
				}
				else
				{
					steeringWheel.transform.localRotation = Quaternion.Euler(0,0,0);
					steerValue = 0;
				}
				angle = steerValue*maxAngle;
			}
		}
	}
		
	void OnDisable()
	{
		if(steeringWheel != null && Application.isPlaying)
		{
			steeringWheel.gameObject.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		if(steeringWheel != null)
		{
			steeringWheel.gameObject.SetActive(true);			
		}
	}
	
	/// <summary>
	/// Returns the sign of the cross product along up; with up = Vector3.forward that is +1 when
	/// targetDir is counter-clockwise of fwd, -1 when clockwise and 0 when parallel.
	/// </summary>
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
	    Vector3 perp = Vector3.Cross(fwd, targetDir);
	    float dir = Vector3.Dot(perp, up);
		
	    if (dir > 0.0) {
	        return 1.0f;
	    } else if (dir < 0.0) {
	        return -1.0f;
	    } else {
	        return 0.0f;
	    }
	}
}
