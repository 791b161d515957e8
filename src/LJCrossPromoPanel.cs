using UnityEngine;

/// <summary>
/// The new-version panel: shows itself with the link the version check hands it; its button opens the link.
/// </summary>
public class LJCrossPromoPanel : MonoBehaviour
{
	public static LJCrossPromoPanel instance;

	private string link;

	void Awake()
	{
		LJCrossPromoPanel.instance = this;
	}

	public void SetLink(string url)
	{
		this.link = url;
		this.gameObject.SetActive(true);
	}

	public void btn_open_link()
	{
		Application.OpenURL(this.link);
	}
}
