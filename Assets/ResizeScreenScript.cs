/*
 * Fits the camera viewport to a centered 16:9 area, with bars top and bottom or at the sides.
 */
using UnityEngine;

public class ResizeScreenScript : MonoBehaviour {

	void Awake () {
		float targetAspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / Screen.height;
		float scaleHeight = windowaspect / targetAspect;
		Camera camera = GetComponent<Camera>();

		if (scaleHeight < 1.0f){  
			Rect rect = camera.rect;
			rect.width = 1.0f;
			rect.height = scaleHeight;
			rect.x = 0;
			// For a 4:3 window scaleHeight is 0.75, so the viewport is 0.75 tall and starts at
			// 0.125.
			rect.y = (1.0f - scaleHeight) / 2.0f;
			
			camera.rect = rect;
		}else{
			float scalewidth = 1.0f / scaleHeight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		}
	}
}
