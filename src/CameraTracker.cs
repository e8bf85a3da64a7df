/*
 * Keeps a camera framing all tracked objects. Each physics step it drops destroyed entries, then
 * eases the orthographic size and its own position toward targets built from the objects' bounding
 * box plus borders. Eclipse mode replaces the box with a fixed map width and height centred at x
 * 0. The component moves its own transform while resizing the Camera on cameraGameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraTracker : MonoBehaviour {

	public List<GameObject> objectsToTrack;

	public GameObject cameraGameObject;
	public BoxCollider2D leftWall;
	public BoxCollider2D rightWall;
	
	public bool eclipseCamera;

	public bool useMaxSize;

	public float border = 5;

	public float verticalBorder = 2;

	public float minWidth = 10;

	public float lerpTime = 0.05f;

	public float yMinus = 2;

	public float eclipseMapSize = 25;
	public float eclipseY = 10;

	private Camera c;

	// Use this for initialization
	void Start () {
		
		c = cameraGameObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// Iterates backwards so RemoveAt does not skip an entry. Unity's == null also catches
		// destroyed objects.
		for(int i = objectsToTrack.Count - 1; i >= 0; i--)
		{
			if(objectsToTrack[i] == null)
			{
				objectsToTrack.RemoveAt(i);
			}
		}
		// The lerp factor is deltaTime / lerpTime; for example, 0.02 / 0.05 closes 0.4 of the
		// remaining gap per step. Mathf.Lerp clamps factors above 1, which snaps straight to the
		// target.
		Resize(Time.deltaTime / lerpTime);
        Relocate(Time.deltaTime / lerpTime);
        
	}

	private float GetMaxOrthoSize()
	{
		// Caps the zoom by the span from the tracked objects to each wall, padded as in Resize,
		// taking the tighter of the two.
		return Mathf.Min((Mathf.Max(rightWall.transform.position.x + rightWall.size.x - 
			GetMinX(), minWidth) + border * 2) / (2 * c.aspect),
				(Mathf.Max(GetMaxX() - leftWall.transform.position.x + leftWall.size.x, 
			minWidth) + border * 2) / (2 * c.aspect));
	}

	private void Resize(float lerpAmount)
	{	
		// Orthographic size is half the view height, so a width W needs W / (2 × aspect). A
		// 30-unit span with border 5 and aspect 2 gives (30 + 10) / 4 = 10.
		float xzoom = (Mathf.Max(GetMaxX() - GetMinX(), minWidth) + border * 2) / (2 * c.aspect);
		// The vertical need adds yMinus times the current size, so it depends on the camera's own
		// zoom.
		float yzoom = (GetMaxY() - GetMinY() + verticalBorder * 2) / 2 + yMinus * c.orthographicSize;

		if(eclipseCamera)
		{
			xzoom = (eclipseMapSize * 2 + border * 2) / (2 * c.aspect);
			yzoom = (eclipseY + verticalBorder * 2) / 2 + yMinus * c.orthographicSize;
		}
		
		float zoom;
		
		if(useMaxSize)
		{
			// Takes the larger need so both axes fit, capped by the walls when useMaxSize is set.
			zoom = Mathf.Min(Mathf.Max(xzoom, yzoom), GetMaxOrthoSize());
		}
		else
		{
			zoom = Mathf.Max(xzoom, yzoom);
		}
		
		
		c.orthographicSize = Mathf.Lerp(c.orthographicSize, zoom, lerpAmount);
	}

	private void Relocate(float lerpAmount)
	{
		Vector3 pos = transform.position;

        float x =  (GetMinX() + GetMaxX()) / 2;
        // Centres between the objects vertically, but never lower than the size plus
        // verticalBorder, then shifts down by yMinus × size.
        float y = Mathf.Max(c.orthographicSize + verticalBorder, (GetMaxY() + GetMinY()) / 2) - yMinus * c.orthographicSize;
				
		if(eclipseCamera)
		{
			x = 0;
			y = eclipseY;
		}
			
		pos.x = Mathf.Lerp(pos.x, x, lerpAmount);
		pos.y = Mathf.Lerp(pos.y, y, lerpAmount);

		transform.position = pos;
	}

	private float GetMinX()
	{
		// An empty list leaves float.MaxValue here, and float.MinValue in GetMaxX and GetMaxY.
		float minX = float.MaxValue;
		foreach(GameObject obj in objectsToTrack)
		{
			if(obj.transform.position.x < minX)
			{
				minX = obj.transform.position.x;
			}
		}
		return minX;
	}

	private float GetMaxX()
	{
		float maxX = float.MinValue;
		foreach(GameObject obj in objectsToTrack)
		{
			if(obj.transform.position.x > maxX)
			{
				maxX = obj.transform.position.x;
			}
		}
		return maxX;
	}

	private float GetMinY()
	{
		float minY = float.MaxValue;
		foreach(GameObject obj in objectsToTrack)
		{
			if(obj.transform.position.y < minY)
			{
				minY = obj.transform.position.y;
			}
		}
		return minY;
	}

	private float GetMaxY()
	{
		float maxY = float.MinValue;
		foreach(GameObject obj in objectsToTrack)
		{
			if(obj.transform.position.y > maxY)
			{
				maxY = obj.transform.position.y;
			}
		}
		return maxY;
	}
}
