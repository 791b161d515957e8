using UnityEngine;

/// <summary>
/// The game scene's hub: every script reaches the others through h.script.
/// </summary>
public class h : MonoBehaviour
{
	public static h script;

	public world _world;

	public all_stats _all_stats;

	public inven_stats _inven_stats;

	public player_stats _player_stats;

	public quest _quest;

	public tuto _tuto;

	public AdsManager _AD;

	public player _player;

	void Awake()
	{
		h.script = this;
	}
}
