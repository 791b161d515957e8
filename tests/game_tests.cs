/*
 * Drives the loaded game scene by sending messages to the "store" object, then checks the world
 * values, the pocket and inventory arrays, the screen text and the saved preferences each action
 * leaves. Every expected number comes from the starting figures in the comment below, which hold
 * at the top of each test. Most actions pair a click_target_* call, which picks an entry, with a
 * buy, use, sell or feed call that acts on it. Refusals are read back from the system text.
 */
using UnityEngine;
using Xunit;

// The game scene of the start starts with 10,000 gold, 20 gems, 500 drug, item i costing 10 * (i + 1),
// source i selling for 10 + i, stacks 9x5, 17x6, 30x12, 31x4, 47x2, 48x1, 49x1, 46x1 and pocket items 11, 0, 5, 9, 5.
public class game_tests : scene_test
{
	public game_tests()
	{
		// Scene 1 is the game, and xUnit builds a new instance per test, so each test gets a
		// freshly loaded scene.
		load(1);
	}

	/// <summary>
	/// A slot counts as filled only when its stats is 1, so -1 means empty here.
	/// </summary>
	private static int pocket_item(int slot)
	{
		return h.script._inven_stats.pocket_arr[slot].stats.Equals(1) ? h.script._inven_stats.pocket_arr[slot].item : -1;
	}

	private static string systemtext { get { return world.text_systemtext.text; } }

	/// <summary>
	/// Entry prices follow 10 * (item + 1): store entry 2 is item 11 at 120, leaving 9,880 gold.
	/// The five starting pocket items fill slots 0 to 4, so slot 5 is the first free one.
	/// </summary>
	[Theory]
	[InlineData("store", 2, 11)]
	[InlineData("store2", 1, 6)]
	[InlineData("stall", 0, 13)]
	public void shop_buys_into_the_first_free_pocket_slot(string shop, int entry, int item)
	{
		send("store", "click_target_" + shop, entry.ToString());
		Assert.Contains(shop + "_" + entry + " [target]", screen);
		Assert.Contains("price_" + shop + " \"" + 10 * (item + 1) + "\"", screen);
		send("store", "buy_" + shop + "_item");
		Assert.Equal(10000 - 10 * (item + 1), world.gold);
		Assert.Equal(item, pocket_item(5));
		Assert.Contains("gold \"" + Currency.currency(world.gold) + "\"", screen);
	}

	[Fact]
	public void magic_store_takes_gems_and_stall_gift_is_free()
	{
		// Entry 1 is item 1, whose price of 20 uses all 20 gems, so the second buy is refused.
		// Stall entry 2 then puts item 15 in slot 6 without spending gold.
		send("store", "click_target_magicstore", "1");
		send("store", "buy_magicstore_item");
		Assert.Equal(0, world.dia);
		Assert.Equal(1, pocket_item(5));
		send("store", "buy_magicstore_item");
		Assert.Equal("Not enough gems.", systemtext);
		send("store", "buy_stall_item", "2");
		Assert.Equal(15, pocket_item(6));
		Assert.Equal(10000, world.gold);
	}

	[Fact]
	public void shops_refuse_short_gold_and_full_pocket()
	{
		// 100 gold is short of the 120 for store entry 2, and the refused buy leaves slot 5 empty.
		world.gold = 100;
		send("store", "click_target_store", "2");
		send("store", "buy_store_item");
		Assert.Equal("Not enough gold.", systemtext);
		Assert.Equal(-1, pocket_item(5));
		world.gold = 10000;
		// Entry 2 stays selected, so these five buys fill slots 5 to 9. The sixth is refused as
		// full and spends nothing, so only 5 * 120 is gone.
		for (int i = 5; i < 10; i++)
		{
			send("store", "buy_store_item");
		}
		send("store", "buy_store_item");
		Assert.Equal("The pocket is full.", systemtext);
		Assert.Equal(10000 - 5 * 120, world.gold);
		Assert.Equal(-1, pocket_item(10));
	}

	[Theory]
	[InlineData(1, 20)]
	[InlineData(2, 30)]
	[InlineData(3, 5)]
	public void pocket_size_follows_the_pocket_sheets(int sheets, int slots)
	{
		// One sheet gives 20 filled slots and two give 30, counting the five starting items. With
		// three sheets no buy lands, only the starting five remain, and the pocket_data error goes
		// to the captured console.
		world.buy_pocket_sheet_data = sheets;
		for (int i = 0; i < 30; i++)
		{
			send("store", "buy_store_item");
		}
		Assert.Equal(slots, System.Array.FindAll(h.script._inven_stats.pocket_arr, p => p.stats.Equals(1)).Length);
		Assert.Equal(sheets > 2, this.output.ToString().Contains("The pocket_data error."));
	}

	[Fact]
	public void cookie_opens_by_day_only_with_gold()
	{
		// Entry 1 is refused for gold. Entry 0 opens its panel without spending gold, but a
		// time_stats of 3 is refused as night and 1 is accepted.
		send("store", "click_target_cookie", "1");
		send("store", "buy_cookie");
		Assert.Equal("Not enough gold.", systemtext);
		send("store", "click_target_cookie", "0");
		world.time_stats = 3;
		send("store", "buy_cookie");
		Assert.Equal("Not possible at night.", systemtext);
		world.time_stats = 1;
		send("store", "buy_cookie");
		Assert.Contains("ui_0 [panel]", screen);
		Assert.Equal(10000, world.gold);
	}

	[Fact]
	public void status_shows_cost_and_upgrades_to_max()
	{
		// Entry 1 costs 3 skill points, and two upgrades reach level 2. There the price reads MAX,
		// and a further upgrade leaves the 3 points untouched. Entry 0 is not raised with only 2
		// points.
		send("store", "click_target_status", "1");
		Assert.Equal("3 skill points", store.text_price_status.text);
		send("store", "upgrade_status");
		send("store", "upgrade_status");
		Assert.Contains("skill_level_1 \"2\"", screen);
		send("store", "click_target_status", "1");
		Assert.Equal("MAX", store.text_price_status.text);
		h.script._player_stats.skill_point = 3;
		send("store", "upgrade_status");
		Assert.Equal(3, h.script._player_stats.skill_point);
		send("store", "click_target_status", "0");
		h.script._player_stats.skill_point = 2;
		send("store", "upgrade_status");
		Assert.Equal(0, h.script._player_stats.player_arr[0].player_skilllevel);
	}

	[Fact]
	public void pub_heals_ten_for_item_28s_price()
	{
		// The heal of 10 brings HP to 110 for 290 gold, which is 10 * (28 + 1), item 28's price.
		send("store", "buy_pub_item");
		Assert.Equal(110f, world.player_HP);
		Assert.Equal(10000 - 290, world.gold);
	}

	[Fact]
	public void junk_shop_sells_all_counts_quests_and_completes_tutorial_step_6()
	{
		// Selling every stack at 10 + i per unit earns 19*5 + 27*6 + 40*12 + 41*4 + 57*2 + 58 + 59
		// + 56 = 1,188. Starting from tutorial step 6, the sale moves it to 7 and saves it.
		singletone.Instance.On_tutorial = 6;
		send("store", "sellall_junkshop");
		Assert.Equal(10000 + 1188, world.gold);
		Assert.Equal(5, h.script._quest.quest_now[11]);
		Assert.Equal(1, h.script._quest.quest_now[27]);
		Assert.Contains("weight \"5\"", screen);
		Assert.Contains("invenprice \"0\"", screen);
		Assert.Equal(7, singletone.Instance.On_tutorial);
		Assert.Equal("7", PlayerPrefs.GetString("On_tutorial_v2", ""));
		Assert.Contains("tuto_sign_7", screen);
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(5, 2)]
	public void junk_shop_level_multiplier(int level, int multiplier)
	{
		// At level 0 the sale adds nothing, and at level 5 it pays twice the 1,188.
		h.script._player_stats.player_level = level;
		send("store", "sellall_junkshop");
		Assert.Equal(10000 + 1188 * multiplier, world.gold);
	}

	[Fact]
	public void junk_shop_keeps_useful_stacks_and_sells_one_stack()
	{
		// This sale takes stacks 0, 2 and 3 for 95 + 480 + 164 = 739 and keeps stacks 1 and 4 to
		// 7. Selecting entry 1 then sells the 17x6 stack alone for 162.
		send("store", "sellunUseful_junkshop");
		Assert.Equal(10000 + 19 * 5 + 40 * 12 + 41 * 4, world.gold);
		Assert.Equal(5, h.script._quest.quest_now[11]);
		Assert.Equal(new[] { 0, 1, 0, 0, 1, 1, 1, 1 }, System.Array.ConvertAll(h.script._inven_stats.inven_arr[..8], s => s.stats));
		send("store", "click_target_inven", "1");
		send("store", "sell_junkshop");
		Assert.Equal(10000 + 739 + 27 * 6, world.gold);
		Assert.Equal(0, h.script._inven_stats.inven_arr[1].stats);
	}

	[Fact]
	public void carts_show_their_price_buy_switch_and_save()
	{
		// Cart 0 is in use and shows "-". Cart 2 costs 30 gems against the 20 held, and cart 1
		// costs 5,000 gold. Buying cart 1 saves it under cart_get1. Choosing owned cart 0 then
		// switches use_cart back and saves it. Clearing cart 1's get flag puts it on sale again,
		// so 4,999 gold is refused.
		send("store", "click_target_sot", "0");
		Assert.Contains("button_sot \"-\"", screen);
		send("store", "click_target_sot", "2");
		Assert.Contains("payment [pay_gem]", screen);
		Assert.Contains("price_sot \"30\"", screen);
		send("store", "buy_sot_item");
		Assert.Equal("Not enough gems.", systemtext);
		send("store", "click_target_sot", "1");
		Assert.Contains("payment [pay_gold]", screen);
		Assert.Contains("price_sot \"5,000\"", screen);
		Assert.Contains("button_sot \"Buy\"", screen);
		send("store", "buy_sot_item");
		Assert.Equal(5000, world.gold);
		Assert.Contains("cart_1 [cart]", screen);
		Assert.Equal("1", PlayerPrefs.GetString("cart_get1", ""));
		send("store", "click_target_sot", "0");
		Assert.Contains("button_sot \"Change\"", screen);
		send("store", "buy_sot_item");
		Assert.Equal(0, world.use_cart);
		Assert.Equal("0", PlayerPrefs.GetString("use_cart", ""));
		world.gold = 4999;
		send("store", "click_target_sot", "1");
		h.script._all_stats.cart_arr[1].get = 0;
		send("store", "buy_sot_item");
		Assert.Equal("Not enough gold.", systemtext);
	}

	[Fact]
	public void map_teleports_home_for_gold_and_to_a_map_for_a_gem()
	{
		// Home costs 1,000 gold and moves the player to (77, 0, 0) with marker 22. A map jump
		// costs one gem. Repeating a jump gives the already-here message. Night refuses a jump,
		// and with no gems playerGPS stays at 5. 999 gold is short for home.
		send("store", "home_teleport");
		Assert.Equal(9000, world.gold);
		Assert.Contains("minimee_22 [marker]", screen);
		Assert.Equal(new Vector3(77f, 0f, 0f), h.script._player.transform.position);
		send("store", "home_teleport");
		Assert.Equal("You are already here.", systemtext);
		send("store", "click_target_map", "5");
		send("store", "buy_map_teleport");
		Assert.Equal(19, world.dia);
		Assert.Contains("minimee_5 [marker]", screen);
		send("store", "buy_map_teleport");
		Assert.Equal("You are already here.", systemtext);
		send("store", "click_target_map", "6");
		world.time_stats = 3;
		send("store", "buy_map_teleport");
		Assert.Equal("Not possible at night.", systemtext);
		world.time_stats = 0;
		world.dia = 0;
		send("store", "buy_map_teleport");
		Assert.Equal(5, world.playerGPS);
		world.gold = 999;
		send("store", "home_teleport");
		Assert.Equal("Not enough gold.", systemtext);
	}

	[Fact]
	public void vaccine_brews_and_the_ad_brews_it_again_free()
	{
		h.script._tuto.tutorial_arr[7].tuto_completed = 1;
		send("store", "click_target_vaccine", "1");
		// Vaccine 1 spends 2,000 gold and 200 drug, leaves the generator at 600 and starts a
		// change. The ad button brews again without gold, raises quest 22 to 2 and is removed.
		send("store", "make_vaccine");
		Assert.Equal(8000, world.gold);
		Assert.Equal(300, world.drug);
		Assert.Equal(600f, world.generator);
		Assert.Equal(1, world.zombie_change_ing);
		Assert.Contains("vaccine_effect [vaccine_green]", screen);
		Assert.Contains("btn_vaccine_again [button]", screen);
		send("store", "WatchAndToVaccin");
		Assert.Equal(2, h.script._quest.quest_now[22]);
		Assert.Equal(8000, world.gold);
		Assert.DoesNotContain("btn_vaccine_again", screen);
	}

	[Fact]
	public void vaccine_checks_come_in_order_and_spend_nothing()
	{
		world.zombie_change_ing = 1;
		world.generator = 399f;
		world.drug = 99;
		world.gold = 999;
		world.zombie_stats[0] = 7;
		// All blocks are set at once, and each pass clears only the one just reported, so the
		// messages give the order of the checks. zombie_change_ing is never cleared, so the last
		// check still refuses, and gold and drug stay as set.
		string[] messages = { "The zombie can't take it now.", "Not enough gold.", "Not enough drug.", "The generator needs 400 power.", "A change is already running." };
		foreach (string message in messages)
		{
			send("store", "make_vaccine");
			Assert.Equal(message, systemtext);
			if (world.zombie_stats[0] == 7) world.zombie_stats[0] = 0;
			else if (world.gold == 999) world.gold = 10000;
			else if (world.drug == 99) world.drug = 500;
			else world.generator = 1000f;
		}
		Assert.Equal(10000, world.gold);
		Assert.Equal(500, world.drug);
	}

	[Fact]
	public void machine_takes_what_is_missing_and_levels_up()
	{
		// Machine 0 takes what it lacks: 10 of stack 2's 12, and all 4 of stack 3, which empties
		// that slot. With 3 put back, the next upgrade takes 1, reaches level 1, resets item1_now
		// and saves it. Machine 1 at level 9 takes nothing.
		send("store", "btn_machine_upgrade", "0");
		Assert.Equal(10, h.script._all_stats.machine_arr[0].item0_now);
		Assert.Equal(4, h.script._all_stats.machine_arr[0].item1_now);
		Assert.Equal(2, h.script._inven_stats.inven_arr[2].item_num);
		Assert.Equal(0, h.script._inven_stats.inven_arr[3].stats);
		h.script._inven_stats.inven_arr[3].stats = 1;
		h.script._inven_stats.inven_arr[3].item_num = 3;
		send("store", "btn_machine_upgrade", "0");
		Assert.Contains("machine_level_0 \"1\"", screen);
		Assert.Equal(0, h.script._all_stats.machine_arr[0].item1_now);
		Assert.Equal(2, h.script._inven_stats.inven_arr[3].item_num);
		Assert.Equal("1", PlayerPrefs.GetString("machine_level0", ""));
		world.machine_level[1] = 9f;
		send("store", "btn_machine_upgrade", "1");
		Assert.Equal(9f, world.machine_level[1]);
		Assert.Equal(2, h.script._inven_stats.inven_arr[2].item_num);
	}

	[Fact]
	public void pocket_items_drop_heal_feed_up_to_their_caps()
	{
		// Entries from 30 up are pocket slots: 34 is slot 4 and 30 is slot 0. Item 11 brings HP to
		// 120, and a second use leaves 120 and keeps the item. Slot 1 raises water to 70 and
		// counts quest 1. Slot 2 is refused at zombie state 6 and fed at 5.
		send("store", "click_target_inven", "34");
		send("store", "ask_drop");
		Assert.Contains("frame_drop", screen);
		send("store", "btn_drop_inven");
		Assert.DoesNotContain("frame_drop", screen);
		Assert.Equal(-1, pocket_item(4));
		send("store", "click_target_inven", "30");
		send("store", "btn_use_pocket");
		Assert.Equal(120f, world.player_HP);
		h.script._inven_stats.pocket_arr[0].stats = 1;
		send("store", "btn_use_pocket");
		Assert.Equal(120f, world.player_HP);
		Assert.Equal(11, pocket_item(0));
		send("store", "click_target_inven", "31");
		send("store", "btn_feed_pocket");
		Assert.Equal(70f, world.zombie_water);
		Assert.Equal(1, h.script._quest.quest_now[1]);
		send("store", "click_target_inven", "32");
		world.zombie_stats[0] = 6;
		send("store", "btn_feed_pocket");
		Assert.Equal("The zombie can't take it now.", systemtext);
		world.zombie_stats[0] = 5;
		send("store", "btn_feed_pocket");
		Assert.Equal(70f, world.zombie_food);
		Assert.Equal(-1, pocket_item(2));
	}

	[Fact]
	public void dead_zombie_revives_for_gems_and_five_of_item_17()
	{
		// State 7 is dead. Reviving needs five of item 17 in stack 1, so a count of 4 is refused
		// and 6 leaves 1. It also takes 15 of the 20 gems, sets the state to 5 and food to 100,
		// and swaps the revive button for feed.
		world.zombie_stats[0] = 7;
		h.script._inven_stats.inven_arr[1].item_num = 4;
		send("store", "btn_revive_pocket");
		Assert.Equal("You don't have the item needed.", systemtext);
		h.script._inven_stats.inven_arr[1].item_num = 6;
		send("store", "btn_revive_pocket");
		Assert.Equal(5, world.zombie_stats[0]);
		Assert.Equal(5, world.dia);
		Assert.Equal(100f, world.zombie_food);
		Assert.Equal(1, h.script._inven_stats.inven_arr[1].item_num);
		Assert.Contains("btn_feed", screen);
		Assert.DoesNotContain("btn_revive", screen);
	}

	[Fact]
	public void npc_fixed_trades()
	{
		send("store", "TestAddDiaAndGoldAnddrug");
		Assert.Equal(1010000, world.gold);
		Assert.Equal(1020, world.dia);
		Assert.Equal(50500, world.drug);
		// Together these nine trades change gold by -500,000 + 50,000 + 250,000 + 2 * 5,000,000,
		// gems by -6 and drug by +3,500. They add one to stack 1, empty stacks 5 to 7 and bring
		// quest 17 to 6.
		foreach (string trade in new[] { "btn_npc_trade0", "btn_npc_trade1", "btn_npc_trade2", "btn_npc_trade4", "btn_npc_trade5", "btn_npc_exchange_1", "btn_npc_buysavedrug", "btn_npc_buyfeiji", "btn_npc_buyfeiji01" })
		{
			send("store", trade);
		}
		Assert.Equal(1010000 - 500000 + 50000 + 250000 + 2 * 5000000, world.gold);
		Assert.Equal(1020 - 1 + 1 - 5 - 1, world.dia);
		Assert.Equal(50500 + 1000 - 500 + 2000 + 1000, world.drug);
		Assert.Equal(7, h.script._inven_stats.inven_arr[1].item_num);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 0, 0, 0 }, System.Array.ConvertAll(h.script._inven_stats.inven_arr[..8], s => s.stats));
		Assert.DoesNotContain("inven_5 ", screen);
		Assert.Equal(6, h.script._quest.quest_now[17]);
	}

	[Fact]
	public void fever_trade_takes_item_9_and_is_refused_during_the_fever()
	{
		// Trade 3 takes item 9 from pocket slot 3. A repeat is refused while the fever runs, and
		// the fever is over within 6 seconds.
		send("store", "btn_npc_trade3");
		Assert.True(world.IsInFever);
		Assert.Equal(-1, pocket_item(3));
		send("store", "btn_npc_trade3");
		Assert.Equal("The fever is already on.", systemtext);
		Engine.wait(6f);
		Assert.False(world.IsInFever);
	}

	[Fact]
	public void npc_buyers_leave_after_every_fifth_trade()
	{
		world.gold = 1000000;
		for (int i = 5; i < 8; i++)
		{
			h.script._inven_stats.pocket_arr[i].stats = 1;
			h.script._inven_stats.pocket_arr[i].item = 5;
		}
		// Five rounds net +50,000 from food and -500,000 for 5 gems, 100,000 per gem, and then
		// both buyers leave. At zero gold the requirement message is shown instead of the gone
		// message.
		for (int i = 0; i < 5; i++)
		{
			send("store", "btn_npc_purchasefood");
			send("store", "btn_npc_goldtodia");
		}
		Assert.Equal(1000000 + 50000 - 500000, world.gold);
		Assert.Equal(25, world.dia);
		Assert.DoesNotContain("npc_buy_food_boy", screen);
		Assert.DoesNotContain("npc_coin_to_gems", screen);
		send("store", "btn_npc_goldtodia");
		Assert.Equal("The trader has gone.", systemtext);
		world.gold = 0;
		send("store", "btn_npc_goldtodia");
		Assert.Equal("You need 100,000 gold.", systemtext);
	}
}
