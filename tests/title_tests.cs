/*
 * Loads the title scene, scene 0, after setting saved preferences and, in some tests, starting a
 * local cross-promotion server. It then checks saved settings, the version check, the language and
 * other-games popups, and the path from the intro pages into the game. Preferences set before
 * load(0) are what the scene reads when it starts.
 */
using UnityEngine;
using Xunit;

public class title_tests : scene_test
{
	[Fact]
	public void title_start_reads_saved_settings_mutes_and_comes_up_without_server()
	{
		// With both sound flags at 1, bgm and intro come up at volume 0. No server listens on the
		// URL port, so the version request prints a WebException, yet the ad network and native
		// bridge still start.
		PlayerPrefs.SetString("BGM_onoff", "1");
		PlayerPrefs.SetString("Effect_sound_onoff", "1");
		PlayerPrefs.SetString("first_time", "1");
		PlayerPrefs.SetString("On_tutorial_v2", "4");
		load(0);
		Assert.Equal(1, singletone.Instance.first_time);
		Assert.Equal(4, singletone.Instance.On_tutorial);
		Assert.Contains("bgm (volume 0)", screen);
		Assert.Contains("intro (volume 0)", screen);
		Assert.Contains("Error: WebException", this.output.ToString());
		Assert.Contains("ad network: initialized", this.output.ToString());
		Assert.Contains("native bridge: authenticateLocalPlayer", this.output.ToString());
		Assert.Contains("btn_start_withintro", screen);
	}

	[Theory]
	[InlineData("2.0", "ShowAppInPurchase", true, "YES")]
	[InlineData("1.0", "other", false, "NO")]
	public void version_check_shows_new_version_and_sets_in_app_purchase(string build, string bundle_id, bool panel, string purchase)
	{
		// Build 2.0 against the current 1.0 shows the new-version panel and clears
		// isLastestVersion. The ShowAppInPurchase bundle id saves YES and "other" saves NO.
		this.start_cross_promo_server(build, bundle_id, "https://example.com/new");
		load(0);
		Assert.Equal(!panel, intro_script.isLastestVersion);
		Assert.Equal(panel, screen.Contains("cross_promo [new_version]"));
		Assert.Equal(purchase, PlayerPrefs.GetString("ShowAppInPurchase", ""));
		if (panel)
		{
			Assert.Contains("newVersion \"2.0\"", screen);
			Assert.Contains("currentVersion \"1.0\"", screen);
			send("cross_promo", "btn_open_link");
			Assert.Contains("OpenURL https://example.com/new", this.output.ToString());
		}
	}

	[Fact]
	public void new_version_message_shows_the_panel()
	{
		load(0);
		// A NewVersion message carrying JSON build and jumpUrl shows the panel without any server,
		// and its link opens that jumpUrl.
		send("intro", "NewVersion", "{\"build\":\"3.1\",\"jumpUrl\":\"https://example.com/3\"}");
		Assert.False(intro_script.isLastestVersion);
		Assert.Contains("newVersion \"3.1\"", screen);
		send("cross_promo", "btn_open_link");
		Assert.Contains("OpenURL https://example.com/3", this.output.ToString());
	}

	[Fact]
	public void language_popup_picks_and_saves_a_language()
	{
		load(0);
		send("intro", "btn_pop_lang_active");
		send("intro", "btn_Language", "2");
		Assert.Contains("btn_lang_2 [lang_on]", screen);
		Assert.Contains("btn_lang_1 [lang_off]", screen);
		Assert.Equal("2", PlayerPrefs.GetString("lang_num", ""));
		send("intro", "btn_pop_lang_unactive");
		Assert.DoesNotContain("pop_lang_selet", screen);
		// After a reload the saved language 2 is still shown as on.
		load(0);
		send("intro", "btn_pop_lang_active");
		Assert.Contains("btn_lang_2 [lang_on]", screen);
		Assert.Equal("2", PlayerPrefs.GetString("lang_num", ""));
	}

	[Fact]
	public void other_games_popup_and_store_link()
	{
		load(0);
		send("intro", "btn_pop_othergames_active");
		Assert.Contains("pop_other_games", screen);
		send("intro", "btn_storelink", "0");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.othergame", this.output.ToString());
		send("intro", "btn_pop_othergames_unactive");
		Assert.DoesNotContain("pop_other_games", screen);
	}

	[Fact]
	public void first_start_plays_the_intro_page_by_page_then_loads_the_game()
	{
		load(0);
		send("intro", "btn_game_start");
		Engine.wait(3f);
		Assert.Contains("intro_0 [page]", screen);
		Assert.Contains("btn_next", screen);
		// Each next, after 2 seconds, shows the following page, up to intro_11.
		for (int page = 1; page <= 11; page++)
		{
			send("intro", "btn_intro_next");
			Engine.wait(2f);
			Assert.Contains("intro_" + page + " [page]", screen);
		}
		// Back from 11 returns to 10, and next reaches 11 again with the game still unloaded. One
		// more next loads it, sets h.script and shows the starting 10,000 gold.
		send("intro", "btn_intro_back");
		Assert.Contains("intro_10 [page]", screen);
		send("intro", "btn_intro_next");
		Engine.wait(2f);
		Assert.Null(h.script);
		send("intro", "btn_intro_next");
		Assert.NotNull(h.script);
		Assert.Contains("gold \"10,000\"", screen);
	}

	[Fact]
	public void started_tutorial_goes_straight_to_the_game()
	{
		// A saved tutorial step of 1 skips the intro and loads the game at once.
		PlayerPrefs.SetString("On_tutorial_v2", "1");
		load(0);
		send("intro", "btn_game_start");
		Assert.NotNull(h.script);
	}

	[Fact]
	public void start_with_intro_hides_the_tips()
	{
		// This button plays the intro even with a tutorial step saved, hides healthTips and leaves
		// the game unloaded.
		PlayerPrefs.SetString("On_tutorial_v2", "1");
		load(0);
		send("intro", "btn_game_start_withintro");
		Engine.wait(3f);
		Assert.DoesNotContain("healthTips", screen);
		Assert.Contains("intro_0 [page]", screen);
		Assert.Null(h.script);
	}

	[Fact]
	public void day_reset_clears_saved_values()
	{
		load(0);
		// After the day reset lang_num is no longer saved and reads back as the default.
		send("intro", "test_day_reset");
		Assert.Equal("none", PlayerPrefs.GetString("lang_num", "none"));
	}
}
