/// <summary>
/// Values that live across scenes: the title screen reads them from the saved settings.
/// </summary>
public class singletone
{
	public static singletone Instance = new singletone();

	public int lang_num;

	public int first_time;

	public int ending_complete;

	public int BGM_onoff;

	public int effect_sound_onoff;

	public int On_tutorial;
}
