/*
 * Each frame, projects two transforms through a source camera and fits this camera's viewport and
 * orthographic size to the screen area between them.
 */
using UnityEngine;

/// <summary>
/// Fits this camera's viewport to the screen area spanned by the two given transforms,
/// as seen by the source camera.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1.0f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 pTL = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 pBR = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so bottomRight sets the lower edge; on an 800x600 screen,
			// points (200,450) and (600,150) give x 0.25, y 0.25, width 0.5, height 0.5.
			Rect rect = new Rect(pTL.x / Screen.width, pBR.y / Screen.height,
				(pBR.x - pTL.x) / Screen.width, (pTL.y - pBR.y) / Screen.height);

			// With fullSize 1 and a rect height of 0.5, the orthographic size becomes 0.5.
			float targetSize = fullSize * rect.height;

			// Adjust the camera's viewport and size to the area between the two transforms
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != targetSize) mCam.orthographicSize = targetSize;
		}
	}
}
