/*
 * Each late frame, projects two world-space marker transforms through a source camera and sizes
 * this camera's viewport rectangle and orthographic size to the screen box they span.
 */
using UnityEngine;

/// <summary>
/// Attachable script that will link the local camera's viewport rectangle to another camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public UnityEngine.Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = UnityEngine.Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				var p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
				var p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so bottomRight gives the bottom edge. On a 1000×800
				// screen, p0 (100,600) and p1 (500,200) give rect (0.1, 0.25, 0.4, 0.5) and size
				// fullSize × 0.5.
				var r = new Rect(p0.x / Screen.width, p1.y / Screen.height,
					(p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);

				float s = fullSize * r.height;

				if (mCam.rect != r) mCam.rect = r;
				if (mCam.orthographicSize != s) mCam.orthographicSize = s;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
