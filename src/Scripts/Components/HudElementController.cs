/*
 * Runs in LateUpdate, also in edit mode, so it follows camera and parent moves made earlier in the
 * frame. Depth comes from the main camera's near plane plus ZdistanceOffset. Screen alignment
 * takes priority over the parent; with neither set, the position is left unchanged.
 */
using UnityEngine;

/// <summary>
/// Positions an element either at a screen border of the main camera
/// or relative to the bounds of a parent object.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Utilities/HudElementController")]
public class HudElementController : MonoBehaviour
{	
	public Transform ParentObject;
	
	public bool IsHeightRelative;
	public bool IsWidthRelative;
	
	public bool IsScreenAligned;
	public BorderPart AlignPosition;
	
	public float ZdistanceOffset;

	public Vector3 ObjectRelativeOffset = Vector3.zero;
	public Vector3 ScreenPositionOffset = Vector3.zero;	
	
	public float WidthScale = 1f;
	public float HeightScale = 1f;
	public float Zdistance = 0.8f;
	
	
	public bool Updated;
	
	
	public enum BorderPart
	{
		LeftBottom,
		LeftMiddle,
		LeftTop,
		TopMiddle,
		RightTop,
		RightMiddle,
		RightBottom,
		BottomMiddle
	}
	
	void Start()
	{
		
	}

	void Update()
	{
	}
	
	void LateUpdate()
	{
		UpdateElement();
	}
	
	
	
	public void UpdateElement()
	{		
		Zdistance = Camera.main.nearClipPlane + ZdistanceOffset;
		
		
		if(IsScreenAligned)
		{
			transform.position = AlignToScreen();				
		}
		else if(ParentObject != null)
		{		
			transform.position = PinToObject();
		}
	
		
	}
	

	
	
	
	/// <summary>
	/// Returns the position corresponding to the alignment.
	/// </summary>
	/// <returns>
	/// A <see cref="Vector3"/>
	/// </returns>
	
	Vector3 AlignToScreen()
	{
		Vector3 position = Vector3.zero;
		
		switch(AlignPosition)
		{
			case BorderPart.LeftBottom:
				position = new Vector3(0f,0f, Zdistance);
				break;
			case BorderPart.LeftMiddle:
				position = new Vector3(0f,0.5f, Zdistance);
				break;
			case BorderPart.LeftTop:
				position = new Vector3(0f,1f, Zdistance);
				break;
			case BorderPart.TopMiddle:
				position = new Vector3(0.5f,1f, Zdistance);
				break;
			case BorderPart.RightTop:
				position = new Vector3(1f,1f, Zdistance);
				break;
			case BorderPart.RightMiddle:
				position = new Vector3(1f,0.5f, Zdistance);
				break;
			case BorderPart.RightBottom:
				position = new Vector3(1f,0f, Zdistance);
				break;
			case BorderPart.BottomMiddle:
				position = new Vector3(0.5f,0f, Zdistance);
				break;		
		}
		
		// Viewport x and y run from 0 to 1 starting at the bottom-left, and z is the distance from
		// the camera; RightMiddle with offset (0,0.1,0), near plane 0.3 and ZdistanceOffset 0.5
		// maps viewport (1,0.6,0.8) to a world point.
		return Camera.main.ViewportToWorldPoint((position + ScreenPositionOffset));
	}
	
	
	
	
	Vector3 PinToObject()
	{			
		Vector3 offset = Vector3.zero;
	
		// Without a renderer the offset stays zero, so the position comes from
		// ObjectRelativeOffset alone.
		if(ParentObject.renderer != null)
		{
			Bounds bounds = ParentObject.renderer.bounds;
		
			float width = bounds.size.x;
			float height = bounds.size.y;
			
			offset = ParentObject.position;

			if(IsWidthRelative)
			{
				// Moves along the parent's local right by its world bounds width times WidthScale;
				// a width of 2 with scale 0.5 moves one unit.
				offset += ParentObject.transform.right * width * WidthScale;
			}
			
			if(IsHeightRelative)
			{
				offset += ParentObject.transform.up * height * HeightScale;
			}	
	
		}
		
		// MultiplyVector rotates and scales ObjectRelativeOffset by this object's transform but
		// does not translate it.
		return (offset + transform.localToWorldMatrix.MultiplyVector(ObjectRelativeOffset));
	}		
	
	
	
}
