/*
 * Holds the scene's money, health, zombie, machine and fever values and redraws the UI from them
 * and from the inventory and tables reached through h.script. Start runs every redraw once, and
 * the check_ methods are public so they can be rerun after a value changes. Selling takes two
 * steps that share one test, is_sold: check_sellprice totals the chosen stacks into
 * tmp_all_sellprice and shows the total, and clear_sold empties those same stacks and redraws.
 * drop_inven reaches stacks and pocket slots through one number, and the Save_ methods write
 * values as strings through SecurityPlayerPrefs and then save.
 */
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game world's values and what shows them on screen.
/// </summary>
public class world : MonoBehaviour
{
	/// <summary>
	/// Kept as long so Currency.currency takes it directly; dia and drug are int and widen to long
	/// at the same call.
	/// </summary>
	public long gold;

	public int dia;

	public int drug;

	public float generator;

	public float player_HP;

	public float zombie_food;

	public float zombie_water;

	/// <summary>
	/// The zombie's state is zombie_stats[0]; 7 is dead.
	/// </summary>
	public int[] zombie_stats;

	/// <summary>
	/// Set to 1, with a group in zombie_change_group, by start_zombie_change; nothing in this class
	/// sets it back.
	/// </summary>
	public int zombie_change_ing;

	public int zombie_change_group;

	public int time_stats;

	/// <summary>
	/// Index of the one minimee marker that check_minimee shows.
	/// </summary>
	public int playerGPS;

	/// <summary>
	/// Index of the one cart object that check_cart shows.
	/// </summary>
	public int use_cart;

	public int buy_pocket_sheet_data;

	/// <summary>
	/// One level per machine; Save_machinedata needs h.script._all_stats.machine_arr to have at
	/// least as many entries.
	/// </summary>
	public float[] machine_level;

	/// <summary>
	/// The last total from check_sellprice, reset to 0 at each computation.
	/// </summary>
	public int tmp_all_sellprice;

	public bool isVersionRelease;

	/// <summary>
	/// True from start_fever until that coroutine's fever_time wait has passed.
	/// </summary>
	public bool IsInFever { get; private set; }

	public float fever_time;

	public GameObject npc_buy_food_boy;

	public GameObject npc_coin_to_gems;

	public GameObject frame_drop;

	public Text text_gold;

	public Text text_dia;

	public Text text_drug;

	public Text text_HP;

	public Text text_food;

	public Text text_water;

	public Text text_generator;

	public Text text_weight;

	public Text text_invenprice;

	public Text text_systemtext;

	public Text text_zombie;

	public Text[] text_machine;

	public GameObject obj_success;

	public GameObject obj_yum;

	public GameObject obj_refresh;

	public GameObject[] obj_effect;

	public GameObject[] ui_arr;

	public GameObject[] cart_object;

	public GameObject[] minimee;

	public GameObject[] inven_button;

	public GameObject btn_revive;

	public GameObject btn_feed;

	public Image vaccine_effect;

	public Sprite[] vaccine_color;

	public AudioClip[] sound;

	/// <summary>
	/// h.script must already be set; in Unity every Awake of the scene runs before any Start, so
	/// h's Awake has run. check_inven goes before check_weight and check_invenprice because it sets
	/// emptied stacks to stats 0, which both of them test.
	/// </summary>
	void Start()
	{
		this.check_moneyData();
		this.check_PlayerhelthData();
		this.check_inven();
		this.check_pocket();
		this.check_weight();
		this.check_invenprice();
		this.check_cart();
		this.check_minimee();
		this.check_machine();
		this.check_zombie_stats();
		this.check_inven_button(0);
	}

	public void check_moneyData()
	{
		// Example: gold 10000 is shown as "10,000".
		this.text_gold.text = Currency.currency(this.gold);
		this.text_dia.text = Currency.currency(this.dia);
		this.text_drug.text = Currency.currency(this.drug);
	}

	public void check_PlayerhelthData()
	{
		this.text_HP.text = this.player_HP.ToString();
		this.text_food.text = this.zombie_food.ToString();
		this.text_water.text = this.zombie_water.ToString();
		this.text_generator.text = this.generator.ToString();
	}

	/// <summary>
	/// Empties the stacks that ran out, then shows each occupied stack and hides the empty ones.
	/// </summary>
	public void check_inven()
	{
		foreach (inven_stats.inven inven in h.script._inven_stats.inven_arr)
		{
			// A count of 0 or below frees the stack, so a count pushed to -2 is reset to 0 and the
			// stack hides instead of showing a negative number.
			if (inven.item_num <= 0)
			{
				inven.stats = 0;
				inven.item_num = 0;
			}
			// Only stats 1 shows a stack; any other value hides it.
			inven.inven_object.SetActive(inven.stats.Equals(1));
			if (inven.stats.Equals(1))
			{
				// inven.item is a source id and must be below source_sprite's length.
				inven.inven_object.GetComponent<Image>().sprite = h.script._inven_stats.source_sprite[inven.item];
				inven.text_num.text = inven.item_num.ToString();
			}
		}
	}

	public void check_pocket()
	{
		foreach (inven_stats.pocket pocket in h.script._inven_stats.pocket_arr)
		{
			pocket.pocket_object.SetActive(pocket.stats.Equals(1));
			if (pocket.stats.Equals(1))
			{
				pocket.pocket_object.GetComponent<Image>().sprite = h.script._inven_stats.item_sprite[pocket.item];
			}
		}
	}

	/// <summary>
	/// The load carried: the counts of the occupied stacks, plus one per occupied pocket slot.
	/// </summary>
	public void check_weight()
	{
		// Example: stacks of 5 and 6 plus 3 occupied pocket slots give 5 + 6 + 3 = 14, whatever
		// the pocket items are.
		int weight = 0;
		foreach (inven_stats.inven inven in h.script._inven_stats.inven_arr)
		{
			if (inven.stats.Equals(1))
			{
				weight += inven.item_num;
			}
		}
		foreach (inven_stats.pocket pocket in h.script._inven_stats.pocket_arr)
		{
			if (pocket.stats.Equals(1))
			{
				weight++;
			}
		}
		this.text_weight.text = weight.ToString();
	}

	public void check_invenprice()
	{
		this.check_sellprice(false);
	}

	public void check_inventprice_unUseful()
	{
		this.check_sellprice(true);
	}

	public void clear_inven()
	{
		this.clear_sold(false);
	}

	public void clear_inven_unUseful()
	{
		this.clear_sold(true);
	}

	/// <summary>
	/// A stack is sold when it is occupied; with unUseful only, when its sprite name is not 11 characters long.
	/// </summary>
	private bool is_sold(inven_stats.inven inven, bool unUseful)
	{
		// Without unUseful the && short-circuits, so no Image is needed; with it, the stack's
		// Image must have a sprite. A 9-character name is sold, an 11-character one kept.
		return inven.stats.Equals(1) && (!unUseful || inven.inven_object.GetComponent<Image>().sprite.name.Length != 11);
	}

	private void check_sellprice(bool unUseful)
	{
		// Reset first so repeated calls don't add up.
		this.tmp_all_sellprice = 0;
		foreach (inven_stats.inven inven in h.script._inven_stats.inven_arr)
		{
			if (this.is_sold(inven, unUseful))
			{
				// Example: a stack of 5 of a source that sells for 19 adds 95.
				this.tmp_all_sellprice += h.script._all_stats.source_arr[inven.item].sell_price * inven.item_num;
			}
		}
		this.text_invenprice.text = Currency.currency(this.tmp_all_sellprice);
	}

	private void clear_sold(bool unUseful)
	{
		// Uses the same test as check_sellprice, so the stacks emptied are the ones the last
		// matching price check totalled.
		foreach (inven_stats.inven inven in h.script._inven_stats.inven_arr)
		{
			if (this.is_sold(inven, unUseful))
			{
				inven.stats = 0;
				inven.item_num = 0;
			}
		}
		this.check_inven();
		this.check_weight();
	}

	/// <summary>
	/// Empties stack n, or pocket slot n - 30 from 30 on, and closes the drop dialog.
	/// </summary>
	public void drop_inven(int n)
	{
		// 0 to 29 are stacks and 30 and up pocket slots: n 33 empties pocket slot 3. A pocket
		// keeps its item id; stats 0 alone hides it.
		if (n < 30)
		{
			h.script._inven_stats.inven_arr[n].stats = 0;
			h.script._inven_stats.inven_arr[n].item_num = 0;
		}
		else
		{
			h.script._inven_stats.pocket_arr[n - 30].stats = 0;
		}
		// The redraws after this show the slot gone and the lower weight.
		this.frame_drop.SetActive(false);
		this.check_inven();
		this.check_pocket();
		this.check_weight();
	}

	public void effect_systemtext(int n)
	{
		// The term is built from n: n 4 looks up "systemtext_4".
		this.text_systemtext.text = ScriptLocalization.Get("systemtext_" + n);
	}

	public void effect_success()
	{
		this.obj_success.SetActive(true);
	}

	public void effect_yum()
	{
		this.obj_yum.SetActive(true);
	}

	public void effect_refresh()
	{
		this.obj_refresh.SetActive(true);
	}

	public void effect(int n)
	{
		this.obj_effect[n].SetActive(true);
	}

	public void sound_play(int n)
	{
		// Needs an AudioSource on this same object.
		GetComponent<AudioSource>().PlayOneShot(this.sound[n], 1f);
	}

	public void ui_enter(int n)
	{
		this.ui_arr[n].SetActive(true);
	}

	public void ui_clear()
	{
		// Hides every panel; ui_enter only shows one and leaves the others as they were.
		foreach (GameObject ui in this.ui_arr)
		{
			ui.SetActive(false);
		}
	}

	public void ui_exit_with_sound(int n)
	{
		this.ui_clear();
		this.sound_play(n);
	}

	public void check_cart()
	{
		for (int i = 0; i < this.cart_object.Length; i++)
		{
			// Only the cart at index use_cart shows; a use_cart outside the array hides them all.
			this.cart_object[i].SetActive(i.Equals(this.use_cart));
		}
	}

	public void check_minimee()
	{
		for (int i = 0; i < this.minimee.Length; i++)
		{
			this.minimee[i].SetActive(i.Equals(this.playerGPS));
		}
	}

	public void check_machine()
	{
		for (int i = 0; i < this.text_machine.Length; i++)
		{
			// Walks text_machine, so machine_level must be at least as long.
			this.text_machine[i].text = this.machine_level[i].ToString();
		}
	}

	public void check_zombie_stats()
	{
		this.text_zombie.text = this.zombie_stats[0].ToString();
	}

	/// <summary>
	/// Shows button row n; the revive button only while the zombie is dead, the feed button otherwise.
	/// </summary>
	public void check_inven_button(int n)
	{
		for (int i = 0; i < this.inven_button.Length; i++)
		{
			this.inven_button[i].SetActive(i.Equals(n));
		}
		// 7 means dead: exactly one of revive and feed is shown.
		this.btn_revive.SetActive(this.zombie_stats[0].Equals(7));
		this.btn_feed.SetActive(!this.zombie_stats[0].Equals(7));
	}

	public void start_zombie_change(int n)
	{
		// Only marks the change as pending.
		this.zombie_change_group = n;
		this.zombie_change_ing = 1;
	}

	public void vaccine_effect_color(int n)
	{
		this.vaccine_effect.sprite = this.vaccine_color[n];
	}

	public void start_fever(bool b)
	{
		// Each call starts its own coroutine; calls overlap rather than extend, since the first to
		// finish sets IsInFever false.
		StartCoroutine(this.IE_fever());
	}

	private IEnumerator IE_fever()
	{
		this.IsInFever = true;
		// fever_time is read here, when the fever starts.
		yield return new WaitForSeconds(this.fever_time);
		this.IsInFever = false;
	}

	public void SetBuyFoodBoyState(bool b)
	{
		this.npc_buy_food_boy.SetActive(b);
	}

	public void SetCoinsNpcState(bool b)
	{
		this.npc_coin_to_gems.SetActive(b);
	}

	public void Save_playerdata()
	{
		// Each value is written as its decimal text under a fixed key.
		SecurityPlayerPrefs.SetString("gold", this.gold.ToString());
		SecurityPlayerPrefs.SetString("dia", this.dia.ToString());
		SecurityPlayerPrefs.SetString("drug", this.drug.ToString());
		SecurityPlayerPrefs.SetString("use_cart", this.use_cart.ToString());
		for (int i = 0; i < h.script._all_stats.cart_arr.Length; i++)
		{
			// One key per cart, "cart_get0", "cart_get1" and so on, holding 1 for an owned cart.
			SecurityPlayerPrefs.SetString("cart_get" + i, h.script._all_stats.cart_arr[i].get.ToString());
		}
		SecurityPlayerPrefs.Save();
	}

	public void Save_machinedata()
	{
		for (int i = 0; i < this.machine_level.Length; i++)
		{
			// Keys end in the machine index, as "machine_level1" or "machine_item0_now1".
			SecurityPlayerPrefs.SetString("machine_level" + i, this.machine_level[i].ToString());
			SecurityPlayerPrefs.SetString("machine_item0_now" + i, h.script._all_stats.machine_arr[i].item0_now.ToString());
			SecurityPlayerPrefs.SetString("machine_item1_now" + i, h.script._all_stats.machine_arr[i].item1_now.ToString());
		}
		SecurityPlayerPrefs.Save();
	}
}
