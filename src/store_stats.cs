/*
 * Shop, trade and inventory handlers for UI buttons, each reading and changing shared game state
 * through h.script: gold, dia and drug balances, inventory and pocket slots, quests, tutorial
 * steps and machine levels. Each screen follows the same pattern: a click_target_* method moves a
 * highlight marker and remembers the chosen index in a target_num_* field, and a later buy, sell
 * or use button acts on that stored index. Purchases check the balance, put the item in the first
 * free pocket slot, deduct the price and then call the matching check_* refresh. Inventory indices
 * 0 to 29 point into inven_arr and indices from 30 up point into pocket_arr at index minus 30.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class store_stats : MonoBehaviour
{
	/// <summary>
	/// Hides the marker of the previously selected entry, shows the one at a, and shows that
	/// entry's buy_price from item_arr. The index a is not range-checked, so it must be a valid
	/// index into list_store_arr.
	/// </summary>
	public void click_target_store(int a)
	{
		h.script._world.sound_play(2);
		this.list_store_arr[this.target_num_store].target.SetActive(false);
		this.list_store_arr[a].target.SetActive(true);
		this.target_num_store = a;
		this.text_price_store.text = Currency.currency(h.script._all_stats.item_arr[this.list_store_arr[this.target_num_store].item_num].buy_price);
	}

	public void buy_store_item()
	{
		// The price is compared before any slot is searched, so a player without enough gold gets
		// message 13 even when the pocket is also full.
		if (h.script._world.gold >= h.script._all_stats.item_arr[this.list_store_arr[this.target_num_store].item_num].buy_price)
		{
			// Only the first GetPocketLength() pocket slots are searched. If that returns 0, the
			// loop never runs and the player gets neither the item nor a message.
			for (int i = 0; i < this.GetPocketLength(); i++)
			{
				// A pocket slot whose stats is 0 counts as empty; the item is placed in the
				// lowest-numbered empty slot only, and break stops the search so a single purchase
				// fills exactly one slot.
				if (h.script._inven_stats.pocket_arr[i].stats.Equals(0))
				{
					// Gold is deducted only after a free slot is found, so a full pocket costs
					// nothing.
					h.script._world.gold -= h.script._all_stats.item_arr[this.list_store_arr[this.target_num_store].item_num].buy_price;
					h.script._world.check_moneyData();
					Umeng.GA.Buy("PurchaseInStore", 1, h.script._all_stats.item_arr[this.list_store_arr[this.target_num_store].item_num].buy_price);
					h.script._inven_stats.pocket_arr[i].stats = 1;
					h.script._inven_stats.pocket_arr[i].item = this.list_store_arr[this.target_num_store].item_num;
					h.script._world.check_pocket();
					h.script._world.effect_success();
					h.script._world.sound_play(11);
					break;
				}
				// This message can only appear when the last slot was also occupied, because a
				// free slot would have hit break first. With 10 pocket slots all full, i reaches 9
				// and the message shows once.
				if (i.Equals(this.GetPocketLength() - 1))
				{
					h.script._world.effect_systemtext(2);
				}
			}
			return;
		}
		h.script._world.effect_systemtext(13);
	}

	/// <summary>
	/// Same selection logic as click_target_store, but for the second store list and its own price
	/// label and index field.
	/// </summary>
	public void click_target_store2(int a)
	{
		h.script._world.sound_play(2);
		this.list_store2_arr[this.target_num_store2].target.SetActive(false);
		this.list_store2_arr[a].target.SetActive(true);
		this.target_num_store2 = a;
		this.text_price_store2.text = Currency.currency(h.script._all_stats.item_arr[this.list_store2_arr[this.target_num_store2].item_num].buy_price);
	}

	/// <summary>
	/// Mirrors buy_store_item against list_store2_arr and target_num_store2; the two stores share
	/// the pocket and the gold balance but keep separate selections.
	/// </summary>
	public void buy_store2_item()
	{
		if (h.script._world.gold >= h.script._all_stats.item_arr[this.list_store2_arr[this.target_num_store2].item_num].buy_price)
		{
			for (int i = 0; i < this.GetPocketLength(); i++)
			{
				if (h.script._inven_stats.pocket_arr[i].stats.Equals(0))
				{
					h.script._world.gold -= h.script._all_stats.item_arr[this.list_store2_arr[this.target_num_store2].item_num].buy_price;
					h.script._world.check_moneyData();
					Umeng.GA.Buy("PurchaseInStore", 1, h.script._all_stats.item_arr[this.list_store2_arr[this.target_num_store2].item_num].buy_price);
					h.script._inven_stats.pocket_arr[i].stats = 1;
					h.script._inven_stats.pocket_arr[i].item = this.list_store2_arr[this.target_num_store2].item_num;
					h.script._world.check_pocket();
					h.script._world.effect_success();
					h.script._world.sound_play(11);
					break;
				}
				if (i.Equals(this.GetPocketLength() - 1))
				{
					h.script._world.effect_systemtext(2);
				}
			}
			return;
		}
		h.script._world.effect_systemtext(13);
	}

	private void CheckIfBuyPocketSheet()
	{
	}

	/// <summary>
	/// Maps the pocket upgrade level to the number of usable pocket slots: 0 gives 10, 1 gives 20,
	/// 2 gives 30. Any other value logs an error and returns 0, which makes the slot-search loops
	/// in the buy methods run zero times.
	/// </summary>
	private int GetPocketLength()
	{
		switch (h.script._world.buy_pocket_sheet_data)
		{
		case 0:
			return 10;
		case 1:
			return 20;
		case 2:
			return 30;
		default:
			Debug.LogError("The pocket_data error.");
			return 0;
		}
	}

	/// <summary>
	/// Cookie selection keeps only an index; no price label is updated here.
	/// </summary>
	public void click_target_cookie(int a)
	{
		h.script._world.sound_play(2);
		this.target_cookie[this.target_num_cookie].SetActive(false);
		this.target_cookie[a].SetActive(true);
		this.target_num_cookie = a;
	}

	/// <summary>
	/// This method only checks that gold covers cookie_price_arr at the selected index and that
	/// time_stats is below 3; it deducts nothing itself and hands off to ui_enter(0). With
	/// time_stats of 3 or more, message 17 is shown instead.
	/// </summary>
	public void buy_cookie()
	{
		if (h.script._world.gold >= h.script._all_stats.cookie_price_arr[this.target_num_cookie])
		{
			if (h.script._world.time_stats < 3)
			{
				h.script._world.ui_enter(0);
			}
			else
			{
				h.script._world.effect_systemtext(17);
			}
		}
		else
		{
			h.script._world.effect_systemtext(13);
		}
	}

	/// <summary>
	/// Selection for the stall list; works like click_target_store with its own list, index field
	/// and price label.
	/// </summary>
	public void click_target_stall(int a)
	{
		h.script._world.sound_play(2);
		this.list_stall_arr[this.target_num_stall].target.SetActive(false);
		this.list_stall_arr[a].target.SetActive(true);
		this.target_num_stall = a;
		this.text_price_stall.text = Currency.currency(h.script._all_stats.item_arr[this.list_stall_arr[this.target_num_stall].item_num].buy_price);
	}

	/// <summary>
	/// Same purchase flow as buy_store_item for the stall list, recorded under a different event
	/// name in Umeng.GA.Buy.
	/// </summary>
	public void buy_stall_item()
	{
		if (h.script._world.gold >= h.script._all_stats.item_arr[this.list_stall_arr[this.target_num_stall].item_num].buy_price)
		{
			for (int i = 0; i < this.GetPocketLength(); i++)
			{
				if (h.script._inven_stats.pocket_arr[i].stats.Equals(0))
				{
					h.script._world.gold -= h.script._all_stats.item_arr[this.list_stall_arr[this.target_num_stall].item_num].buy_price;
					h.script._world.check_moneyData();
					Umeng.GA.Buy("ParchaceWeapon", 1, h.script._all_stats.item_arr[this.list_stall_arr[this.target_num_stall].item_num].buy_price);
					h.script._inven_stats.pocket_arr[i].stats = 1;
					h.script._inven_stats.pocket_arr[i].item = this.list_stall_arr[this.target_num_stall].item_num;
					h.script._world.check_pocket();
					h.script._world.effect_success();
					h.script._world.sound_play(11);
					break;
				}
				if (i.Equals(this.GetPocketLength() - 1))
				{
					h.script._world.effect_systemtext(2);
				}
			}
			return;
		}
		h.script._world.effect_systemtext(13);
	}

	/// <summary>
	/// Gives the stall item at id into the first free pocket slot without checking or deducting
	/// gold. Unlike the parameterless overload it uses id directly rather than target_num_stall.
	/// </summary>
	public void buy_stall_item(int id)
	{
		for (int i = 0; i < this.GetPocketLength(); i++)
		{
			if (h.script._inven_stats.pocket_arr[i].stats.Equals(0))
			{
				h.script._inven_stats.pocket_arr[i].stats = 1;
				h.script._inven_stats.pocket_arr[i].item = this.list_stall_arr[id].item_num;
				h.script._world.check_pocket();
				h.script._world.effect_success();
				h.script._world.sound_play(11);
				break;
			}
			if (i.Equals(this.GetPocketLength() - 1))
			{
				h.script._world.effect_systemtext(2);
			}
		}
	}

	/// <summary>
	/// Selection for the magic store list, showing the entry's buy_price in its own label.
	/// </summary>
	public void click_target_magicstore(int a)
	{
		h.script._world.sound_play(2);
		this.list_magicstore_arr[this.target_num_magicstore].target.SetActive(false);
		this.list_magicstore_arr[a].target.SetActive(true);
		this.target_num_magicstore = a;
		this.text_price_magicstore.text = Currency.currency(h.script._all_stats.item_arr[this.list_magicstore_arr[this.target_num_magicstore].item_num].buy_price);
	}

	/// <summary>
	/// Same flow as the gold stores, but the price is paid from dia; a short balance gives message
	/// 10 rather than 13. No Umeng.GA.Buy call is made here.
	/// </summary>
	public void buy_magicstore_item()
	{
		if (h.script._world.dia >= h.script._all_stats.item_arr[this.list_magicstore_arr[this.target_num_magicstore].item_num].buy_price)
		{
			for (int i = 0; i < this.GetPocketLength(); i++)
			{
				if (h.script._inven_stats.pocket_arr[i].stats.Equals(0))
				{
					h.script._world.dia -= h.script._all_stats.item_arr[this.list_magicstore_arr[this.target_num_magicstore].item_num].buy_price;
					h.script._world.check_moneyData();
					h.script._inven_stats.pocket_arr[i].stats = 1;
					h.script._inven_stats.pocket_arr[i].item = this.list_magicstore_arr[this.target_num_magicstore].item_num;
					h.script._world.check_pocket();
					h.script._world.effect_success();
					h.script._world.sound_play(11);
					break;
				}
				if (i.Equals(this.GetPocketLength() - 1))
				{
					h.script._world.effect_systemtext(2);
				}
			}
			return;
		}
		h.script._world.effect_systemtext(10);
	}

	/// <summary>
	/// Also picks the label text: if the selected character's skill level has reached
	/// max_skilllevel, the localized max text is shown, otherwise the upgrade-cost text. The index
	/// a is used both for the marker array and for player_arr, so both must line up.
	/// </summary>
	public void click_target_status(int a)
	{
		h.script._world.sound_play(2);
		this.target_status[this.target_num_status].SetActive(false);
		this.target_status[a].SetActive(true);
		this.target_num_status = a;
		if (h.script._player_stats.player_arr[a].player_skilllevel >= h.script._player_stats.player_arr[a].max_skilllevel)
		{
			this.text_price_status.text = ScriptLocalization.Get("main_status_max");
			return;
		}
		this.text_price_status.text = ScriptLocalization.Get("main_status_3skillpoints");
	}

	/// <summary>
	/// Delegates the upgrade to player_stats for the currently selected status index; any cost
	/// check happens there.
	/// </summary>
	public void upgrade_status()
	{
		h.script._player_stats.btn_stats_up(this.target_num_status);
	}

	/// <summary>
	/// Uses the buy_price of item_arr entry 28 as the pub price and adds a flat 10 to player_HP,
	/// with no cap applied here.
	/// </summary>
	public void buy_pub_item()
	{
		if (h.script._world.gold >= h.script._all_stats.item_arr[28].buy_price)
		{
			h.script._world.gold -= h.script._all_stats.item_arr[28].buy_price;
			h.script._world.check_moneyData();
			h.script._world.player_HP += 10f;
			h.script._world.check_PlayerhelthData();
			h.script._world.effect_yum();
			return;
		}
		h.script._world.effect_systemtext(13);
	}

	/// <summary>
	/// Sells the whole inventory. check_invenprice is called before tmp_all_sellprice is read
	/// below, and once more at the end after the inventory is cleared.
	/// </summary>
	public void sellall_junkshop()
	{
		h.script._world.check_invenprice();
		// Before the slots are cleared, occupied slots of item types 9, 20, 26, 32 and 44 add
		// their stack count (item_num) to quests 11 to 15 respectively; other item types add
		// nothing.
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(9))
				{
					h.script._quest.quest_plus(11, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(20))
				{
					h.script._quest.quest_plus(12, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(26))
				{
					h.script._quest.quest_plus(13, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(32))
				{
					h.script._quest.quest_plus(14, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(44))
				{
					h.script._quest.quest_plus(15, h.script._inven_stats.inven_arr[i].item_num);
				}
			}
		}
		// The payout multiplier depends on level. From level 2 up it is level times 0.5,
		// truncated: level 2 or 3 gives 1, level 4 or 5 gives 2. Below 2 the level itself is used,
		// so level 1 gives 1 and level 0 gives 0. For example, a total of 300 at level 5 adds 600
		// gold.
		if (h.script._player_stats.player_level >= 2)
		{
			h.script._world.gold += h.script._world.tmp_all_sellprice * (int)(h.script._player_stats.player_level * 0.5f);
		}
		else
		{
			h.script._world.gold += h.script._world.tmp_all_sellprice * h.script._player_stats.player_level;
		}
		// Clearing comes after the payout, so tmp_all_sellprice still holds the value computed for
		// the items being sold.
		h.script._world.clear_inven();
		// The success effect, sound and money refresh run only when something was worth more than
		// 0; quest 27 still advances on every press, even with an empty inventory.
		if (h.script._world.tmp_all_sellprice > 0)
		{
			h.script._world.effect_success();
			h.script._world.sound_play(11);
			h.script._world.check_moneyData();
		}
		h.script._world.check_invenprice();
		h.script._quest.quest_plus(27, 1);
		// If the tutorial is on step 6, selling completes that step.
		if (singletone.Instance.On_tutorial.Equals(6))
		{
			h.script._tuto.tutorial_arr[6].tuto_completed = 1;
			h.script._world.effect_success();
			h.script._tuto.check_tutorial();
		}
	}

	/// <summary>
	/// Same flow as sellall_junkshop, but uses the unUseful price check and clear routines, so only
	/// part of the inventory is sold.
	/// </summary>
	public void sellunUseful_junkshop()
	{
		h.script._world.check_inventprice_unUseful();
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			// Slots whose image sprite name is exactly 11 characters long are left out of the
			// quest counting here. This needs inven_object to carry an Image with a sprite, or the
			// lookup fails.
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1) && h.script._inven_stats.inven_arr[i].inven_object.GetComponent<Image>().sprite.name.Length != 11)
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(9))
				{
					h.script._quest.quest_plus(11, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(20))
				{
					h.script._quest.quest_plus(12, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(26))
				{
					h.script._quest.quest_plus(13, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(32))
				{
					h.script._quest.quest_plus(14, h.script._inven_stats.inven_arr[i].item_num);
				}
				else if (h.script._inven_stats.inven_arr[i].item.Equals(44))
				{
					h.script._quest.quest_plus(15, h.script._inven_stats.inven_arr[i].item_num);
				}
			}
		}
		// Same level multiplier as in sellall_junkshop, applied to the total from
		// check_inventprice_unUseful.
		if (h.script._player_stats.player_level >= 2)
		{
			h.script._world.gold += h.script._world.tmp_all_sellprice * (int)(h.script._player_stats.player_level * 0.5f);
		}
		else
		{
			h.script._world.gold += h.script._world.tmp_all_sellprice * h.script._player_stats.player_level;
		}
		h.script._world.clear_inven_unUseful();
		if (h.script._world.tmp_all_sellprice > 0)
		{
			h.script._world.effect_success();
			h.script._world.sound_play(11);
			h.script._world.check_moneyData();
		}
		h.script._world.check_invenprice();
		h.script._quest.quest_plus(27, 1);
		if (singletone.Instance.On_tutorial.Equals(6))
		{
			h.script._tuto.tutorial_arr[6].tuto_completed = 1;
			h.script._world.effect_success();
			h.script._tuto.check_tutorial();
		}
	}

	/// <summary>
	/// Sells only the selected stack, and only when the selection is an inventory index below 30
	/// and that slot is occupied. The payout is sell_price times the stack count times the level
	/// multiplier: for example sell_price 20, 15 items at level 4 gives 20 * 15 * 2 = 600.
	/// </summary>
	public void sell_junkshop()
	{
		if (this.target_num_inven < 30 && h.script._inven_stats.inven_arr[this.target_num_inven].stats.Equals(1))
		{
			if (h.script._player_stats.player_level >= 2)
			{
				// The price comes from source_arr, not item_arr, indexed by the slot's item value.
				h.script._world.gold += h.script._all_stats.source_arr[h.script._inven_stats.inven_arr[this.target_num_inven].item].sell_price * h.script._inven_stats.inven_arr[this.target_num_inven].item_num * (int)(h.script._player_stats.player_level * 0.5f);
			}
			else
			{
				h.script._world.gold += h.script._all_stats.source_arr[h.script._inven_stats.inven_arr[this.target_num_inven].item].sell_price * h.script._inven_stats.inven_arr[this.target_num_inven].item_num * h.script._player_stats.player_level;
			}
			// The slot is emptied by setting stats and item_num to 0; item is left as it was.
			h.script._inven_stats.inven_arr[this.target_num_inven].stats = 0;
			h.script._inven_stats.inven_arr[this.target_num_inven].item_num = 0;
			h.script._world.effect_success();
			h.script._world.sound_play(11);
			h.script._world.check_moneyData();
			h.script._world.check_inven();
			h.script._world.check_weight();
			if (singletone.Instance.On_tutorial.Equals(6))
			{
				h.script._tuto.tutorial_arr[6].tuto_completed = 1;
				h.script._world.effect_success();
				h.script._tuto.check_tutorial();
			}
		}
		// These two calls sit outside the if, so quest 27 advances and the price total is
		// refreshed even when nothing was sold.
		h.script._quest.quest_plus(27, 1);
		h.script._world.check_invenprice();
	}

	/// <summary>
	/// Moves the cart marker and then rebuilds the price and button labels for the new selection
	/// through check_sot_button.
	/// </summary>
	public void click_target_sot(int a)
	{
		h.script._world.sound_play(2);
		this.target_sot[this.target_num_sot].SetActive(false);
		this.target_sot[a].SetActive(true);
		this.target_num_sot = a;
		this.check_sot_button();
	}

	/// <summary>
	/// Sets the payment icon, price and button label from the selected cart's state. A cart not yet
	/// owned (get == 0) with gold_price above 0 is shown as a gold purchase using sprite 0; one
	/// with gold_price 0 is shown as a dia purchase at open_price using sprite 1.
	/// </summary>
	public void check_sot_button()
	{
		if (h.script._all_stats.cart_arr[this.target_num_sot].get.Equals(0))
		{
			if (h.script._all_stats.cart_arr[this.target_num_sot].gold_price > 0)
			{
				this.m_imgPayMent.sprite = this.m_spPayMent[0];
				this.text_price_sot.text = Currency.currency(h.script._all_stats.cart_arr[this.target_num_sot].gold_price);
				this.text_button_sot.text = ScriptLocalization.Get("mian_sot_goumai");
				return;
			}
			this.m_imgPayMent.sprite = this.m_spPayMent[1];
			this.text_price_sot.text = Currency.currency(h.script._all_stats.cart_arr[this.target_num_sot].open_price);
			this.text_button_sot.text = ScriptLocalization.Get("mian_sot_goumai");
			return;
		}
		else
		{
			// An owned cart shows price 0; if it is the cart in use the button reads "-",
			// otherwise it offers a change.
			if (this.target_num_sot.Equals(h.script._world.use_cart))
			{
				this.text_price_sot.text = "0";
				this.text_button_sot.text = "-";
				return;
			}
			this.text_price_sot.text = "0";
			this.text_button_sot.text = ScriptLocalization.Get("mian_sot_change");
			return;
		}
	}

	/// <summary>
	/// Buys or switches to the selected cart, following the same branches as check_sot_button: a
	/// gold price above 0 means a gold purchase, otherwise a dia purchase at open_price. Buying
	/// marks the cart owned, makes it the active cart and advances quest 21.
	/// </summary>
	public void buy_sot_item()
	{
		if (h.script._all_stats.cart_arr[this.target_num_sot].get.Equals(0))
		{
			if (h.script._all_stats.cart_arr[this.target_num_sot].gold_price > 0)
			{
				if (h.script._world.gold >= h.script._all_stats.cart_arr[this.target_num_sot].gold_price)
				{
					h.script._world.gold -= h.script._all_stats.cart_arr[this.target_num_sot].gold_price;
					h.script._world.check_moneyData();
					Umeng.GA.Buy("PurchaseCar_useGlod", 1, h.script._all_stats.cart_arr[this.target_num_sot].gold_price);
					h.script._all_stats.cart_arr[this.target_num_sot].get = 1;
					h.script._world.use_cart = this.target_num_sot;
					h.script._world.check_cart();
					h.script._world.effect_success();
					h.script._quest.quest_plus(21, 1);
					h.script._world.sound_play(11);
				}
				else
				{
					h.script._world.effect_systemtext(13);
				}
			}
			else if (h.script._world.dia >= h.script._all_stats.cart_arr[this.target_num_sot].open_price)
			{
				h.script._world.dia -= h.script._all_stats.cart_arr[this.target_num_sot].open_price;
				h.script._world.check_moneyData();
				Umeng.GA.Buy("PurchaseCar_useDiamond", 1, h.script._all_stats.cart_arr[this.target_num_sot].open_price);
				h.script._all_stats.cart_arr[this.target_num_sot].get = 1;
				h.script._world.use_cart = this.target_num_sot;
				h.script._world.check_cart();
				h.script._world.effect_success();
				h.script._quest.quest_plus(21, 1);
				h.script._world.sound_play(11);
			}
			else
			{
				h.script._world.effect_systemtext(10);
			}
		}
		else if (h.script._all_stats.cart_arr[this.target_num_sot].get.Equals(1) && h.script._world.use_cart != this.target_num_sot)
		{
			h.script._world.use_cart = this.target_num_sot;
			h.script._world.effect_success();
			h.script._world.check_cart();
			h.script._world.sound_play(9);
		}
		// The labels are rebuilt and player data is saved after every press, including failed
		// purchases and no-op presses.
		this.check_sot_button();
		h.script._world.Save_playerdata();
	}

	/// <summary>
	/// Clears every map marker instead of only the previous one, so a stale target_num_map cannot
	/// leave two markers visible.
	/// </summary>
	public void click_target_map(int a)
	{
		h.script._world.sound_play(2);
		for (int i = 0; i < this.target_map.Length; i++)
		{
			this.target_map[i].SetActive(false);
		}
		this.target_map[a].SetActive(true);
		this.target_num_map = a;
	}

	/// <summary>
	/// Teleports home for 1000 gold, unless playerGPS is already 22, which shows message 3.
	/// move_spot(77) is the destination used for GPS 22.
	/// </summary>
	public void home_teleport()
	{
		if (h.script._world.playerGPS != 22)
		{
			if (h.script._world.gold >= 1000L)
			{
				h.script._player.move_spot(77);
				h.script._world.playerGPS = 22;
				h.script._world.check_minimee();
				h.script._world.effect(0);
				h.script._world.gold -= 1000L;
				h.script._world.check_moneyData();
				// Completes tutorial step 7 when the tutorial is on that step; the failure paths
				// do not touch the tutorial.
				if (singletone.Instance.On_tutorial.Equals(7))
				{
					h.script._tuto.tutorial_arr[7].tuto_completed = 1;
					h.script._tuto.check_tutorial();
				}
				return;
			}
			h.script._world.effect_systemtext(13);
			return;
		}
		else
		{
			h.script._world.effect_systemtext(3);
		}
	}

	/// <summary>
	/// Map teleport costing 1 dia. It is refused when time_stats is exactly 3 (message 17), when
	/// the player is already at the chosen map (message 3), or when dia is below 1 (message 10).
	/// </summary>
	public void buy_map_teleport()
	{
		if (h.script._world.time_stats != 3)
		{
			if (h.script._world.playerGPS != this.target_num_map)
			{
				if (h.script._world.dia >= 1)
				{
					// Each map index 0 to 10 has its own move_spot id and sets playerGPS to the
					// same index; teleport_bought charges the dia only inside a matching case, so
					// an index outside 0 to 10 moves nothing and costs nothing, though
					// check_minimee still runs.
					switch (this.target_num_map)
					{
					case 0:
						h.script._player.move_spot(47);
						h.script._world.playerGPS = 0;
						this.teleport_bought();
						break;
					case 1:
						h.script._player.move_spot(46);
						h.script._world.playerGPS = 1;
						this.teleport_bought();
						break;
					case 2:
						h.script._player.move_spot(48);
						h.script._world.playerGPS = 2;
						this.teleport_bought();
						break;
					case 3:
						h.script._player.move_spot(52);
						h.script._world.playerGPS = 3;
						this.teleport_bought();
						break;
					case 4:
						h.script._player.move_spot(70);
						h.script._world.playerGPS = 4;
						this.teleport_bought();
						break;
					case 5:
						h.script._player.move_spot(58);
						h.script._world.playerGPS = 5;
						this.teleport_bought();
						break;
					case 6:
						h.script._player.move_spot(62);
						h.script._world.playerGPS = 6;
						this.teleport_bought();
						break;
					case 7:
						h.script._player.move_spot(60);
						h.script._world.playerGPS = 7;
						this.teleport_bought();
						break;
					case 8:
						h.script._player.move_spot(56);
						h.script._world.playerGPS = 8;
						this.teleport_bought();
						break;
					case 9:
						h.script._player.move_spot(64);
						h.script._world.playerGPS = 9;
						this.teleport_bought();
						break;
					case 10:
						h.script._player.move_spot(68);
						h.script._world.playerGPS = 10;
						this.teleport_bought();
						break;
					}
					h.script._world.check_minimee();
					return;
				}
				h.script._world.effect_systemtext(10);
				return;
			}
			else
			{
				h.script._world.effect_systemtext(3);
			}
		}
		else
		{
			h.script._world.effect_systemtext(17);
		}
	}

	/// <summary>
	/// Shared charge for a map teleport: takes 1 dia, refreshes the money display, advances quest
	/// 10 and plays effect 0. The callers have already checked that dia is at least 1.
	/// </summary>
	private void teleport_bought()
	{
		h.script._world.dia--;
		h.script._world.check_moneyData();
		h.script._quest.quest_plus(10, 1);
		h.script._world.effect(0);
	}

	/// <summary>
	/// Vaccine selection keeps only the index used by make_vaccine.
	/// </summary>
	public void click_target_vaccine(int a)
	{
		h.script._world.sound_play(2);
		this.target_vaccine[this.target_num_vaccine].SetActive(false);
		this.target_vaccine[a].SetActive(true);
		this.target_num_vaccine = a;
	}

	/// <summary>
	/// Hides the tutorial 4 sign at the very start, so the sign disappears even if the checks below
	/// fail. While the tutorial is before step 6, the companion object of that tutorial entry is
	/// shown.
	/// </summary>
	public void make_vaccine()
	{
		h.script._tuto.tutorial_arr[4].sign_object.SetActive(false);
		if (singletone.Instance.On_tutorial < 6)
		{
			h.script._tuto.tutorial_arr[4].otherUseObject.SetActive(true);
		}
		// The checks run in a fixed order, each with its own message: zombie_stats[0] must not be
		// 7 (message 8), then gold (13), then drug (14), then generator at least 400 (20), then no
		// change already running (18). Only when all pass are the costs taken.
		if (h.script._world.zombie_stats[0] != 7)
		{
			if (h.script._world.gold >= h.script._all_stats.vaccine_arr[this.target_num_vaccine].gold)
			{
				if (h.script._world.drug >= h.script._all_stats.vaccine_arr[this.target_num_vaccine].drug)
				{
					if (h.script._world.generator >= 400f)
					{
						if (h.script._world.zombie_change_ing.Equals(0))
						{
							h.script._world.ui_clear();
							// The gold and drug costs come from the selected vaccine_arr entry,
							// while the generator cost is a fixed 400.
							h.script._world.gold -= h.script._all_stats.vaccine_arr[this.target_num_vaccine].gold;
							h.script._world.drug -= h.script._all_stats.vaccine_arr[this.target_num_vaccine].drug;
							h.script._world.generator -= 400f;
							h.script._world.check_moneyData();
							h.script._world.check_PlayerhelthData();
							h.script._world.zombie_change_group = this.target_num_vaccine;
							// The chosen vaccine is remembered in thisTargetVaccinNum so
							// MakeVaccineAgain can repeat it without reselecting.
							this.thisTargetVaccinNum = this.target_num_vaccine;
							h.script._world.start_zombie_change(this.target_num_vaccine);
							h.script._world.vaccine_effect_color(this.target_num_vaccine);
							h.script._quest.quest_plus(22, 1);
							// The close button is shown only when tutorial step 7 is completed and
							// isVersionRelease is set; MakeVaccineAgain hides it again.
							if (h.script._tuto.tutorial_arr[7].tuto_completed == 1 && h.script._world.isVersionRelease)
							{
								this.closeBtn.SetActive(true);
							}
							h.script._world.effect(2);
							return;
						}
						h.script._world.effect_systemtext(18);
						return;
					}
					else
					{
						h.script._world.effect_systemtext(20);
					}
				}
				else
				{
					h.script._world.effect_systemtext(14);
				}
			}
			else
			{
				h.script._world.effect_systemtext(13);
			}
		}
		else
		{
			h.script._world.effect_systemtext(8);
		}
	}

	/// <summary>
	/// reward_num is set to 6 before the ad is shown, so the reward handler knows which reward to
	/// grant.
	/// </summary>
	public void WatchAndToVaccin()
	{
		h.script._AD.reward_num = 6;
		h.script._AD.ShowRewardedAd();
	}

	/// <summary>
	/// Repeats the last vaccine from thisTargetVaccinNum without checking or deducting gold, drug
	/// or generator. It relies on make_vaccine having run first to set that number; otherwise the
	/// field holds its default of 0.
	/// </summary>
	public void MakeVaccineAgain()
	{
		h.script._world.zombie_change_group = this.thisTargetVaccinNum;
		h.script._world.start_zombie_change(this.thisTargetVaccinNum);
		h.script._world.vaccine_effect_color(this.thisTargetVaccinNum);
		h.script._quest.quest_plus(22, 1);
		this.closeBtn.SetActive(false);
		h.script._world.ui_exit_with_sound(31);
	}

	/// <summary>
	/// Scans the inventory for the first occupied slot holding either material needed for the
	/// machine's current level. On a match it calls btn_machine_upgrade_sub once and stops
	/// scanning.
	/// </summary>
	public void btn_machine_upgrade(int a)
	{
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
			{
				// When machine_level indexes past machine_upgrade_arr, the lookup throws
				// IndexOutOfRangeException; it is caught and ignored, so that slot is skipped and
				// the method carries on to the level check, the refreshes and the save.
				try
				{
					if (h.script._inven_stats.inven_arr[i].item.Equals(h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0) || h.script._inven_stats.inven_arr[i].item.Equals(h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1))
					{
						h.script._world.sound_play(4);
						this.btn_machine_upgrade_sub(a);
						break;
					}
				}
				catch (IndexOutOfRangeException)
				{
				}
			}
		}
		// The level-up check, refreshes and save run after the scan whether or not any material
		// was found.
		this.check_machine_levelup(a);
		h.script._world.check_inven();
		h.script._world.check_weight();
		h.script._world.check_machine();
		h.script._world.Save_machinedata();
	}

	/// <summary>
	/// Below level 9, moves the two required materials from every matching inventory slot into the
	/// machine's item0_now and item1_now, topping each up to its max for the current level. A slot
	/// can feed both counters if it matches both item ids.
	/// </summary>
	private void btn_machine_upgrade_sub(int a)
	{
		if (h.script._world.machine_level[a] < 9)
		{
			for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
			{
				if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
				{
					if (h.script._inven_stats.inven_arr[i].item.Equals(h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0) && h.script._all_stats.machine_arr[a].item0_now < h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0_max)
					{
						// Example: item0_max 10 and item0_now 4 leave room for 6. A stack of 5
						// fits, so item0_now becomes 9 and the slot is emptied; a stack of 8 does
						// not fit, so 6 are taken, the slot keeps 2 and item0_now becomes 10.
						if (h.script._inven_stats.inven_arr[i].item_num <= h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0_max - h.script._all_stats.machine_arr[a].item0_now)
						{
							h.script._all_stats.machine_arr[a].item0_now += h.script._inven_stats.inven_arr[i].item_num;
							h.script._inven_stats.inven_arr[i].stats = 0;
							h.script._inven_stats.inven_arr[i].item_num = 0;
						}
						else
						{
							h.script._inven_stats.inven_arr[i].item_num -= h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0_max - h.script._all_stats.machine_arr[a].item0_now;
							h.script._all_stats.machine_arr[a].item0_now = h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0_max;
						}
					}
					if (h.script._inven_stats.inven_arr[i].item.Equals(h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1) && h.script._all_stats.machine_arr[a].item1_now < h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1_max)
					{
						if (h.script._inven_stats.inven_arr[i].item_num <= h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1_max - h.script._all_stats.machine_arr[a].item1_now)
						{
							h.script._all_stats.machine_arr[a].item1_now += h.script._inven_stats.inven_arr[i].item_num;
							h.script._inven_stats.inven_arr[i].stats = 0;
							h.script._inven_stats.inven_arr[i].item_num = 0;
						}
						else
						{
							h.script._inven_stats.inven_arr[i].item_num -= h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1_max - h.script._all_stats.machine_arr[a].item1_now;
							h.script._all_stats.machine_arr[a].item1_now = h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1_max;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Levels the machine up once both counters have reached their max for the current level and
	/// the level is below 9, then resets both counters to 0 for the next level. This caps
	/// machine_level at 9, and one call raises it by at most one level.
	/// </summary>
	private void check_machine_levelup(int a)
	{
		if (h.script._world.machine_level[a] < 9 && h.script._all_stats.machine_arr[a].item0_now >= h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item0_max && h.script._all_stats.machine_arr[a].item1_now >= h.script._all_stats.machine_upgrade_arr[(int)h.script._world.machine_level[a]].item1_max)
		{
			h.script._world.machine_level[a] += 1;
			h.script._all_stats.machine_arr[a].item0_now = 0;
			h.script._all_stats.machine_arr[a].item1_now = 0;
			h.script._world.effect(8);
		}
	}

	/// <summary>
	/// Selection for both inventory and pocket entries; the marker array is indexed the same way,
	/// with 30 and up being pocket slots.
	/// </summary>
	public void click_target_inven(int a)
	{
		h.script._world.sound_play(2);
		this.target_inven[this.target_num_inven].SetActive(false);
		this.target_inven[a].SetActive(true);
		this.target_num_inven = a;
	}

	/// <summary>
	/// Opens the drop confirmation only when the selected slot is occupied, reading inven_arr for
	/// indices below 30 and pocket_arr at index minus 30 otherwise.
	/// </summary>
	public void ask_drop()
	{
		if (this.target_num_inven < 30)
		{
			if (h.script._inven_stats.inven_arr[this.target_num_inven].stats.Equals(1))
			{
				this.frame_drop.SetActive(true);
				return;
			}
		}
		else if (h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats.Equals(1))
		{
			this.frame_drop.SetActive(true);
		}
	}

	public void ask_drop_no()
	{
		this.frame_drop.SetActive(false);
	}

	/// <summary>
	/// Passes the raw selection index to drop_inven, which has to make the same inventory-or-pocket
	/// split.
	/// </summary>
	public void btn_drop_inven()
	{
		h.script._world.drop_inven(this.target_num_inven);
	}

	/// <summary>
	/// Only pocket selections (index 30 and up) with an occupied slot are handled. Items 11 and 12
	/// restore HP; items 13 to 30 except 28 give message 25; any other item gives message 5.
	/// </summary>
	public void btn_use_pocket()
	{
		if (this.target_num_inven >= 30 && h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats.Equals(1))
		{
			if (h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item.Equals(11) || h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item.Equals(12))
			{
				this.btn_use_pocket_HP();
			}
			else if (h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item >= 13 && h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item <= 30 && h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item != 28)
			{
				h.script._world.effect_systemtext(25);
			}
			else
			{
				h.script._world.effect_systemtext(5);
			}
			h.script._world.check_pocket();
			h.script._world.check_weight();
		}
	}

	/// <summary>
	/// Adds a tenth of the item's effect, truncated to an int (effect 55 adds 5), then empties the
	/// slot.
	/// </summary>
	private void btn_use_pocket_food()
	{
		h.script._world.player_HP += (int)(h.script._all_stats.item_arr[h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item].effect / 10f);
		h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats = 0;
		h.script._world.check_PlayerhelthData();
		h.script._world.effect_yum();
	}

	/// <summary>
	/// Heals only while player_HP is below 120 plus skill level times hplevelplus; nothing caps the
	/// result. With a cap of 120, HP 110 and effect 30, HP becomes 140. At or above the cap the
	/// item is not used up.
	/// </summary>
	private void btn_use_pocket_HP()
	{
		if (h.script._world.player_HP < 120f + h.script._player_stats.player_arr[0].player_skilllevel * h.script._player_stats.hplevelplus)
		{
			h.script._world.player_HP += (int)h.script._all_stats.item_arr[h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item].effect;
			h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats = 0;
			h.script._world.check_PlayerhelthData();
			h.script._world.effect_success();
			h.script._world.sound_play(12);
		}
	}

	/// <summary>
	/// Feeding works only while zombie_stats[0] is 5 or below; otherwise message 8 is shown and the
	/// inventory buttons are refreshed.
	/// </summary>
	public void btn_feed_pocket()
	{
		if (h.script._world.zombie_stats[0] <= 5)
		{
			if (this.target_num_inven >= 30 && h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats.Equals(1))
			{
				// Items 0 to 4 are water and items 5 to 10 are food; items 0, 1, 5 and 6 also
				// advance quests 1 to 4. Any other item is not consumed, but the refreshes below
				// still run.
				switch (h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item)
				{
				case 0:
					h.script._quest.quest_plus(1, 1);
					this.btn_feed_pocket_water();
					break;
				case 1:
					h.script._quest.quest_plus(2, 1);
					this.btn_feed_pocket_water();
					break;
				case 2:
					this.btn_feed_pocket_water();
					break;
				case 3:
					this.btn_feed_pocket_water();
					break;
				case 4:
					this.btn_feed_pocket_water();
					break;
				case 5:
					h.script._quest.quest_plus(3, 1);
					this.btn_feed_pocket_food();
					break;
				case 6:
					h.script._quest.quest_plus(4, 1);
					this.btn_feed_pocket_food();
					break;
				case 7:
					this.btn_feed_pocket_food();
					break;
				case 8:
					this.btn_feed_pocket_food();
					break;
				case 9:
					this.btn_feed_pocket_food();
					break;
				case 10:
					this.btn_feed_pocket_food();
					break;
				}
				h.script._world.check_pocket();
				h.script._world.check_weight();
				return;
			}
		}
		else
		{
			h.script._world.effect_systemtext(8);
			h.script._world.check_inven_button(1);
		}
	}

	/// <summary>
	/// Adds the item's effect, truncated to an int, to zombie_water and empties the pocket slot.
	/// </summary>
	private void btn_feed_pocket_water()
	{
		h.script._world.zombie_water += (int)h.script._all_stats.item_arr[h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item].effect;
		h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats = 0;
		h.script._world.check_PlayerhelthData();
		h.script._world.effect_yum();
	}

	/// <summary>
	/// Adds the item's effect, truncated to an int, to zombie_food and empties the pocket slot.
	/// </summary>
	private void btn_feed_pocket_food()
	{
		h.script._world.zombie_food += (int)h.script._all_stats.item_arr[h.script._inven_stats.pocket_arr[this.target_num_inven - 30].item].effect;
		h.script._inven_stats.pocket_arr[this.target_num_inven - 30].stats = 0;
		h.script._world.check_PlayerhelthData();
		h.script._world.effect_yum();
	}

	/// <summary>
	/// Revives only when zombie_stats[0] is 7 and dia is at least 15. The cost is 15 dia plus 5 of
	/// item 17 from a single stack; success resets zombie_stats[0] to 5 and both food and water to
	/// 100.
	/// </summary>
	public void btn_revive_pocket()
	{
		if (h.script._world.zombie_stats[0].Equals(7))
		{
			if (h.script._world.dia >= 15)
			{
				for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
				{
					if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
					{
						if (h.script._inven_stats.inven_arr[i].item.Equals(17))
						{
							// A stack of item 17 with fewer than 5 shows message 12 and the scan
							// goes on, so a later stack with enough can still be used.
							if (h.script._inven_stats.inven_arr[i].item_num >= 5)
							{
								h.script._inven_stats.inven_arr[i].item_num -= 5;
								h.script._world.dia -= 15;
								h.script._world.check_moneyData();
								h.script._world.effect_success();
								h.script._player_stats.effectsound_play(2);
								h.script._world.zombie_stats[0] = 5;
								h.script._world.zombie_food = 100f;
								h.script._world.zombie_water = 100f;
								h.script._world.check_PlayerhelthData();
								h.script._world.check_zombie_stats();
								h.script._world.check_inven_button(1);
								h.script._world.effect_refresh();
								h.script._world.check_inven();
								h.script._world.check_weight();
								break;
							}
							h.script._world.effect_systemtext(12);
						}
						else if (i.Equals(h.script._inven_stats.inven_arr.Length - 1))
						{
							h.script._world.effect_systemtext(12);
						}
					}
					else if (i.Equals(h.script._inven_stats.inven_arr.Length - 1))
					{
						h.script._world.effect_systemtext(12);
					}
				}
				return;
			}
			h.script._world.effect_systemtext(10);
			return;
		}
		else
		{
			h.script._world.check_inven_button(1);
		}
	}

	/// <summary>
	/// Fixed exchange: 500000 gold for 1000 drug. Like the other NPC trades it advances quest 17 on
	/// success.
	/// </summary>
	public void btn_npc_trade0()
	{
		if (h.script._world.gold >= 500000L)
		{
			h.script._world.gold -= 500000L;
			h.script._world.drug += 1000;
			h.script._world.check_moneyData();
			h.script._quest.quest_plus(17, 1);
			h.script._world.effect_success();
			h.script._world.sound_play(14);
			return;
		}
		h.script._world.effect_systemtext(13);
	}

	/// <summary>
	/// Fixed exchange: 1 dia for 50000 gold.
	/// </summary>
	public void btn_npc_trade1()
	{
		if (h.script._world.dia >= 1)
		{
			h.script._world.dia--;
			h.script._world.gold += 50000L;
			h.script._world.check_moneyData();
			h.script._quest.quest_plus(17, 1);
			h.script._world.effect_success();
			h.script._world.sound_play(14);
			return;
		}
		h.script._world.effect_systemtext(10);
	}

	/// <summary>
	/// Fixed exchange: 500 drug for 250000 gold.
	/// </summary>
	public void btn_npc_trade2()
	{
		if (h.script._world.drug >= 500)
		{
			h.script._world.drug -= 500;
			h.script._world.gold += 250000L;
			h.script._world.check_moneyData();
			h.script._quest.quest_plus(17, 1);
			h.script._world.effect_success();
			h.script._world.sound_play(14);
			return;
		}
		h.script._world.effect_systemtext(14);
	}

	/// <summary>
	/// Consumes the first pocket item 9 to start fever mode; it is refused with message 26 while a
	/// fever is already running.
	/// </summary>
	public void btn_npc_trade3()
	{
		if (h.script._world.IsInFever)
		{
			h.script._world.effect_systemtext(26);
			Debug.Log("In fever");
			return;
		}
		for (int i = 0; i < h.script._inven_stats.pocket_arr.Length; i++)
		{
			if (h.script._inven_stats.pocket_arr[i].stats.Equals(1))
			{
				if (h.script._inven_stats.pocket_arr[i].item.Equals(9))
				{
					h.script._inven_stats.pocket_arr[i].stats = 0;
					h.script._world.start_fever(false);
					h.script._world.check_pocket();
					h.script._world.check_weight();
					h.script._quest.quest_plus(17, 1);
					h.script._world.effect_success();
					h.script._world.sound_play(14);
					break;
				}
			}
			else if (i.Equals(h.script._inven_stats.pocket_arr.Length - 1))
			{
				h.script._world.effect_systemtext(12);
			}
		}
	}

	/// <summary>
	/// Consumes one unit of the first inventory stack of item 47 for 1 dia. Only item_num is
	/// lowered here; stats is left unchanged.
	/// </summary>
	public void btn_npc_trade4()
	{
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(47))
				{
					h.script._inven_stats.inven_arr[i].item_num--;
					h.script._world.dia++;
					h.script._world.check_moneyData();
					h.script._world.check_inven();
					h.script._world.check_weight();
					h.script._quest.quest_plus(17, 1);
					h.script._world.effect_success();
					h.script._world.sound_play(14);
					break;
				}
			}
			else if (i.Equals(h.script._inven_stats.inven_arr.Length - 1))
			{
				h.script._world.effect_systemtext(12);
			}
		}
	}

	/// <summary>
	/// Consumes one unit of the first inventory stack of item 48 for 2000 drug, in the same way as
	/// btn_npc_trade4.
	/// </summary>
	public void btn_npc_trade5()
	{
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(48))
				{
					h.script._inven_stats.inven_arr[i].item_num--;
					h.script._world.drug += 2000;
					h.script._world.check_moneyData();
					h.script._world.check_inven();
					h.script._world.check_weight();
					h.script._quest.quest_plus(17, 1);
					h.script._world.effect_success();
					h.script._world.sound_play(14);
					break;
				}
			}
			else if (i.Equals(h.script._inven_stats.inven_arr.Length - 1))
			{
				h.script._world.effect_systemtext(12);
			}
		}
	}

	/// <summary>
	/// Fixed exchange: 5 dia for 1000 drug.
	/// </summary>
	public void btn_npc_exchange_1()
	{
		if (h.script._world.dia >= 5)
		{
			h.script._world.dia -= 5;
			h.script._world.drug += 1000;
			h.script._world.check_moneyData();
			h.script._quest.quest_plus(17, 1);
			h.script._world.effect_success();
			h.script._world.sound_play(14);
			return;
		}
		h.script._world.effect_systemtext(10);
	}

	/// <summary>
	/// Sells one pocket item 5 for 10000 gold, and only while the buying NPC object is active
	/// (otherwise message 23).
	/// </summary>
	public void btn_npc_purchasefood()
	{
		if (!h.script._world.npc_buy_food_boy.activeSelf)
		{
			h.script._world.effect_systemtext(23);
			return;
		}
		for (int i = 0; i < h.script._inven_stats.pocket_arr.Length; i++)
		{
			if (h.script._inven_stats.pocket_arr[i].stats.Equals(1) && h.script._inven_stats.pocket_arr[i].item.Equals(5))
			{
				h.script._inven_stats.pocket_arr[i].stats = 0;
				h.script._world.gold += 10000L;
				h.script._world.check_pocket();
				h.script._world.check_weight();
				h.script._world.effect_success();
				h.script._world.sound_play(14);
				// sell_food_time counts sales for the lifetime of this component; on every fifth
				// sale (5, 10, 15 and so on) the NPC is turned off, after the current sale has
				// already been paid.
				this.sell_food_time++;
				if (this.sell_food_time % 5 == 0)
				{
					h.script._world.SetBuyFoodBoyState(false);
				}
				break;
			}
			if (i.Equals(h.script._inven_stats.pocket_arr.Length - 1))
			{
				h.script._world.effect_systemtext(12);
			}
		}
	}

	/// <summary>
	/// Converts 100000 gold into 1 dia while the NPC object is active. The gold check comes first,
	/// so a short balance shows message 30 even when the NPC is away.
	/// </summary>
	public void btn_npc_goldtodia()
	{
		if (h.script._world.gold >= 100000L)
		{
			if (!h.script._world.npc_coin_to_gems.activeSelf)
			{
				h.script._world.effect_systemtext(23);
				return;
			}
			// The counter is raised and the NPC may be turned off before the gold is taken, but
			// the trade still finishes on that fifth press.
			this.sell_gold_time++;
			if (this.sell_gold_time % 5 == 0)
			{
				h.script._world.SetCoinsNpcState(false);
			}
			h.script._world.gold -= 100000L;
			h.script._world.dia++;
			h.script._world.check_moneyData();
			h.script._world.effect_success();
			h.script._world.sound_play(14);
			return;
		}
		else
		{
			h.script._world.effect_systemtext(30);
		}
	}

	/// <summary>
	/// Buys one item 17 for 1 dia. An existing stack of item 17 gets one more and the method
	/// returns; only when there is none is a new stack of 1 placed in the first empty inventory
	/// slot.
	/// </summary>
	public void btn_npc_buysavedrug()
	{
		if (h.script._world.dia >= 1)
		{
			for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(17) && h.script._inven_stats.inven_arr[i].stats.Equals(1))
				{
					h.script._world.dia--;
					h.script._world.check_moneyData();
					h.script._inven_stats.inven_arr[i].item_num++;
					h.script._world.check_inven();
					h.script._world.check_weight();
					h.script._world.effect_success();
					h.script._world.sound_play(11);
					Debug.Log("bug drug");
					return;
				}
			}
			for (int j = 0; j < h.script._inven_stats.inven_arr.Length; j++)
			{
				if (h.script._inven_stats.inven_arr[j].stats.Equals(0))
				{
					h.script._world.dia--;
					h.script._world.check_moneyData();
					h.script._inven_stats.inven_arr[j].stats = 1;
					h.script._inven_stats.inven_arr[j].item = 17;
					h.script._inven_stats.inven_arr[j].item_num = 1;
					h.script._world.check_inven();
					h.script._world.check_weight();
					h.script._world.effect_success();
					h.script._world.sound_play(11);
					Debug.Log("bug drug new");
					break;
				}
				// Message 1 appears only if the last slot was also occupied; the dia is not taken
				// in that case.
				if (j.Equals(h.script._inven_stats.inven_arr.Length - 1))
				{
					h.script._world.effect_systemtext(1);
				}
			}
			return;
		}
		h.script._world.effect_systemtext(10);
	}

	/// <summary>
	/// Consumes one unit of the first inventory stack of item 49 for 5000000 gold.
	/// </summary>
	public void btn_npc_buyfeiji()
	{
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(49))
				{
					h.script._inven_stats.inven_arr[i].item_num--;
					h.script._world.gold += 5000000L;
					h.script._world.check_moneyData();
					h.script._world.check_inven();
					h.script._world.check_weight();
					h.script._world.effect_success();
					h.script._world.sound_play(14);
					break;
				}
			}
			else if (i.Equals(h.script._inven_stats.inven_arr.Length - 1))
			{
				h.script._world.effect_systemtext(12);
			}
		}
	}

	/// <summary>
	/// Same as btn_npc_buyfeiji but consumes item 46.
	/// </summary>
	public void btn_npc_buyfeiji01()
	{
		for (int i = 0; i < h.script._inven_stats.inven_arr.Length; i++)
		{
			if (h.script._inven_stats.inven_arr[i].stats.Equals(1))
			{
				if (h.script._inven_stats.inven_arr[i].item.Equals(46))
				{
					h.script._inven_stats.inven_arr[i].item_num--;
					h.script._world.gold += 5000000L;
					h.script._world.check_moneyData();
					h.script._world.check_inven();
					h.script._world.check_weight();
					h.script._world.effect_success();
					h.script._world.sound_play(14);
					break;
				}
			}
			else if (i.Equals(h.script._inven_stats.inven_arr.Length - 1))
			{
				h.script._world.effect_systemtext(12);
			}
		}
	}

	/// <summary>
	/// Adds fixed amounts to all three balances with no checks and refreshes the money display.
	/// </summary>
	public void TestAddDiaAndGoldAnddrug()
	{
		h.script._world.dia += 1000;
		h.script._world.gold += 1000000L;
		h.script._world.drug += 50000;
		h.script._world.check_moneyData();
	}

	/// <summary>
	/// Selection markers for inventory and pocket entries, indexed like target_num_inven.
	/// </summary>
	public GameObject[] target_inven;

	public GameObject[] target_status;

	public GameObject[] target_sot;

	public GameObject[] target_bank;

	public GameObject[] target_map;

	public GameObject[] target_cookie;

	public int target_num_cookie;

	public GameObject[] target_vaccine;

	public int target_num_vaccine;

	/// <summary>
	/// Selection index shared by the inventory and the pocket: 0 to 29 are inven_arr slots, 30 and
	/// up are pocket_arr slots at index minus 30.
	/// </summary>
	public int target_num_inven;

	public int target_num_pocket;

	public int target_num_status;

	public Text text_price_status;

	/// <summary>
	/// Index into cart_arr for the selected cart; check_sot_button and buy_sot_item both read it.
	/// </summary>
	public int target_num_sot;

	public Text text_price_sot;

	public Text text_button_sot;

	public int target_num_bank;

	public int target_num_store;

	public Text text_price_store;

	public int target_num_store2;

	public Text text_price_store2;

	public int target_num_stall;

	public Text text_price_stall;

	public int target_num_magicstore;

	public Text text_price_magicstore;

	public int target_num_map;

	public GameObject frame_drop;

	[SerializeField]
	public list_store[] list_store_arr;

	/// <summary>
	/// Entries for the second store; each pairs a marker with an item_arr index, like
	/// list_store_arr.
	/// </summary>
	public list_store[] list_store2_arr;

	public list_store[] list_stall_arr;

	public list_store[] list_magicstore_arr;

	/// <summary>
	/// Payment icons used by check_sot_button: index 0 for gold prices, index 1 for open_price paid
	/// in dia.
	/// </summary>
	[SerializeField]
	private Sprite[] m_spPayMent;

	[SerializeField]
	private Image m_imgPayMent;

	/// <summary>
	/// Last vaccine started by make_vaccine, replayed by MakeVaccineAgain.
	/// </summary>
	private int thisTargetVaccinNum;

	[SerializeField]
	private GameObject closeBtn;

	/// <summary>
	/// Running sale counts used to turn the food and coin NPCs off every fifth trade; they are
	/// never reset in this class.
	/// </summary>
	private int sell_food_time;

	private int sell_gold_time;

	/// <summary>
	/// One selectable shop entry: the marker shown when it is selected and the index into item_arr
	/// that supplies its price and the item put into the pocket.
	/// </summary>
	[Serializable]
	public class list_store
	{
		public GameObject target;

		public int item_num;
	}
}
