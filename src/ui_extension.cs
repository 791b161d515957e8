using UnityEngine;

public static class ui_extension
{
	/// <summary>
	/// The size of the root canvas that this transform sits in.
	/// </summary>
	public static Vector2 GetUIRootCanvasSize(this Transform transform)
	{
		return transform.root.GetComponent<RectTransform>().sizeDelta;
	}
}
