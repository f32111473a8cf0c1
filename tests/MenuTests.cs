/*
 * Drives the main menu through the host's commands (click, type, wait) and checks the menu's
 * statics, the widgets read back by object name, the stored preferences and the ad banners. Each
 * test first calls Game.Start, which gives every static collection, PlayerPrefs included, a new
 * empty instance, so a test sees a first launch unless it writes preferences after that call.
 * Colours are compared as exact RGBA bytes, so the values below must match the menu's to the byte.
 */
using System.Linq;
using admob;
using Evvirio;
using Evvirio.Scripts.CommonScripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Green marks the picked character set and white every other icon, as the selection tests
    /// compare them.
    /// </summary>
    static readonly Color32 green = new Color32(21, 221, 39, 255), white = new Color32(255, 255, 255, 255);

    /// <summary>
    /// The menu controller sits on the object named Canvas, the same object the click commands
    /// target.
    /// </summary>
    static MainController Menu()
    {
        return Game.Get<MainController>("Canvas");
    }

    [Fact]
    public void Opening_the_menu_first_time_zeroes_the_totals_and_stores_the_house_ids()
    {
        // Written before Game.Start, this 5 is wiped with the rest of PlayerPrefs, so the menu
        // sees no totals and shows zero.
        PlayerPrefs.SetInt("TotalMatch", 5);
        string screen = Game.Start("offline");

        Assert.Contains("m_totalmat: 0\n", screen);
        Assert.Contains("m_totamount: $0\n", screen);
        Assert.True(MoveController.GetBool("firsttime"));
        // On a first run the house ids are stored in seat order, 0 to 3.
        Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { MainController.p1id, MainController.p2id, MainController.p3id, MainController.p4id });
        // With no saved game the continue button is dimmed to grey 77.
        Assert.Equal(new Color32(77, 77, 77, 255), Game.Get<Image>("continueImg").color);
        Assert.True(Game.Get<AudioSource>("adiomg").isPlaying);
    }

    [Fact]
    public void Opening_the_menu_again_keeps_the_stored_totals_and_lights_continue()
    {
        // Game.Start resets the statics once; the second launch below calls Host.Start directly,
        // so the preferences written here survive it, as they would between two runs on one
        // device.
        Game.Start("offline");
        PlayerPrefs.SetInt("TotalMatch", 5);
        PlayerPrefs.SetString("ResumeHere", "Yes");

        // Dropping the first launch's objects means Find and Game.Get see only what the second
        // launch builds.
        GameObject.all.Clear();
        string screen = Host.Start("offline");

        Assert.Contains("m_totalmat: 5\n", screen);
        Assert.Equal(white, Game.Get<Image>("continueImg").color);
    }

    [Fact]
    public void A_character_set_fills_the_sprites_previews_tokens_and_animators()
    {
        Game.Start("offline");
        MainController menu = Menu();

        // p2select picks set number 1: the avatar lists then begin at PlayerIcon1 and wrap round
        // to PlayerIcon0, and icon 1 turns green.
        Host.Execute("click Canvas p2select");

        Assert.Equal(new[] { "PlayerIcon1", "PlayerIcon2", "PlayerIcon3", "PlayerIcon0" }, Names(Game.Get<XMLDatabase>("Main Camera").avatarImg));
        Assert.Equal(new[] { "PlayerIcon1_1", "PlayerIcon1_2", "PlayerIcon1_3", "PlayerIcon1_0" }, Names(Game.Get<XMLDatabase>("Main Camera").avatarImg1));
        // Images 0 and 2 (UserImg, p2Img) take the entry at the same index from avatarImg1 and
        // images 1 and 3 from avatarImg, e.g. UserImg gets avatarImg1[0], PlayerIcon1_1.
        Assert.Equal(new[] { "PlayerIcon1_1", "PlayerIcon2", "PlayerIcon1_3", "PlayerIcon0" },
            new[] { "UserImg", "p1Img", "p2Img", "p3Img" }.Select(n => Game.Get<Image>(n).sprite.name));
        Assert.Equal(new[] { "PlayerIcon1", "PlayerIcon2", "PlayerIcon3", "PlayerIcon0" },
            new[] { "p1", "p2", "p3", "p4" }.Select(n => Game.Get<SpriteRenderer>(n).sprite.name));
        Assert.Equal(new[] { "character1", "character2", "character3", "character0" },
            new[] { "p1", "p2", "p3", "p4" }.Select(n => Game.Get<Animator>(n).runtimeAnimatorController.name));
        Assert.Equal(green, menu.plyrIcon[1].GetComponent<Image>().color);
        Assert.Equal(1, MainController.player_method_no);
    }

    [Fact]
    public void Picking_another_character_set_leaves_only_its_icon_green()
    {
        Game.Start("offline");
        Host.Execute("click Canvas p6select");
        Host.Execute("click Canvas p1select");

        // Of the eight icons only index 0, from the last pick, stays green; icon 5 from the
        // earlier p6select is back to white.
        Assert.Equal(new[] { green, white, white, white, white, white, white, white }, Menu().plyrIcon.Select(i => i.GetComponent<Image>().color));
    }

    [Fact]
    public void A_set_number_out_of_range_changes_nothing()
    {
        Game.Start("offline");
        // The first pair sets player set 2 and house set 1; the second, 9 and 5, is out of range
        // and must leave both numbers, and the p1 sprite, as they were.
        Host.Execute("click Canvas selectedmethods 2 1");
        Host.Execute("click Canvas selectedmethods 9 5");

        Assert.Equal(2, MainController.player_method_no);
        Assert.Equal(1, MainController.house_method_no);
        Assert.Equal("PlayerIcon2", Game.Get<SpriteRenderer>("p1").sprite.name);
    }

    [Fact]
    public void A_house_set_fills_the_houses_and_stores_the_ids()
    {
        Game.Start("offline");

        // H3select picks house set 2: the houses come out in the order 2, 1, 0, 3, the seat ids
        // follow that order and the set's icon turns grey 96.
        Host.Execute("click Canvas H3select");

        Assert.Equal(new[] { "HouseIcon2", "HouseIcon1", "HouseIcon0", "HouseIcon3" }, Names(Game.Get<XMLDatabase>("Main Camera").house_ID));
        Assert.Equal(new[] { "HouseIcon2", "HouseIcon1", "HouseIcon0", "HouseIcon3" },
            new[] { "ks_h_img", "p1house", "p2house", "p3house" }.Select(n => Game.Get<Image>(n).sprite.name));
        Assert.Equal(new[] { 2, 1, 0, 3 }, new[] { MainController.p1id, MainController.p2id, MainController.p3id, MainController.p4id });
        Assert.Equal(new Color32(96, 96, 96, 255), Menu().H_Icon[2].GetComponent<Image>().color);
        Assert.Equal(2, MainController.house_method_no);
    }

    [Fact]
    public void A_new_game_stops_the_music_hides_the_menu_and_applies_defaults_only_where_nothing_was_picked()
    {
        Game.Start("offline");
        Host.Execute("click Canvas p3select");
        // Stored after the pick; the start does not take it, so p1id is still 0 afterwards.
        PlayerPrefs.SetInt("p1id", 1);

        // The start keeps player set 2 from the p3select click and fills the unpicked house set
        // with set 4, whose first house is HouseIcon0.
        string screen = Host.Execute("click Canvas GameStart");

        Assert.False(Game.Get<AudioSource>("adiomg").isPlaying);
        Assert.DoesNotContain("m_totalmat", screen);
        Assert.True(MoveController.GetBool("gamecontinue"));
        Assert.Equal(2, MainController.player_method_no);
        Assert.Equal(4, MainController.house_method_no);
        Assert.Equal("HouseIcon0", Game.Get<XMLDatabase>("Main Camera").house_ID[0].name);
        Assert.Equal(0, MainController.p1id);
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData("Yes", false)]
    public void Continue_works_only_when_a_game_is_saved(string resume, bool menuStays)
    {
        Game.Start("offline");
        if (resume != null)
        {
            PlayerPrefs.SetString("ResumeHere", resume);
        }

        // With nothing saved the click leaves the menu panel and its music on; with ResumeHere set
        // to Yes both go off.
        Host.Execute("click Canvas GameContinue");

        Assert.Equal(menuStays, Game.Active("Mainpanel"));
        Assert.Equal(menuStays, Game.Get<AudioSource>("adiomg").isPlaying);
    }

    [Fact]
    public void The_name_is_taken_from_the_field_and_an_empty_field_gives_the_default()
    {
        Game.Start("offline");

        // The words after the field name give its text, here Ann Lee with its space.
        Host.Execute("type IfUser Ann Lee");
        Assert.Contains("UserName: Ann Lee\n", Host.Execute("click Canvas UsernameTextEdit"));
        Assert.Equal("Ann Lee", MoveController.username);

        // With no words the field is empty, and the name falls back to Business Man.
        Host.Execute("type IfUser");
        Host.Execute("click Canvas UsernameTextEdit");
        Assert.Equal("Business Man", MoveController.username);

        // UpdatedUsername only shows the stored name: setting the static directly is enough for
        // the label to read Bob.
        MoveController.username = "Bob";
        Assert.Contains("UserName: Bob\n", Host.Execute("click Canvas UpdatedUsername"));
    }

    [Fact]
    public void The_rules_open_and_close_with_the_rules_banner_in_place_of_the_default()
    {
        Game.Start("offline");
        // The default banner is put up by hand so that opening the rules can be seen to replace
        // it.
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");

        Host.Execute("click Canvas Rulesopen");
        Assert.True(Game.Active("Rulespanel"));
        Assert.Equal(new[] { "ca-app-pub-XXXXXXXXXXXXXXXX/RULES_BANNER_ID" }, Admob.Instance().banners);

        Host.Execute("click Canvas Rulesclose");
        Assert.False(Game.Active("Rulespanel"));
        // Closing leaves the rules banner up, and the default one is not shown again.
        Assert.Equal(new[] { "ca-app-pub-XXXXXXXXXXXXXXXX/RULES_BANNER_ID" }, Admob.Instance().banners);
    }

    [Fact]
    public void With_ads_off_no_banner_is_touched()
    {
        Game.Start("offline");
        // With ads set to off, opening and closing the rules and the settings must leave the
        // default banner as the only one shown.
        PlayerPrefs.SetString("ads", "off");
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");

        Host.Execute("click Canvas Rulesopen");
        Host.Execute("click Canvas Rulesclose");
        Host.Execute("click Canvas setting_ani_controll");

        Assert.Equal(new[] { "defaultBanner" }, Admob.Instance().banners);
    }

    [Fact]
    public void The_settings_open_then_close_one_second_after_the_second_click()
    {
        Game.Start("offline");
        Animator panel = Game.Get<Animator>("Settingpanel");

        Host.Execute("click Canvas setting_ani_controll");
        Assert.True(Game.Active("Settingpanel"));
        Assert.Equal("sett_ani_innew", panel.state);
        // Contains is used, so the settings banner need only be among those shown.
        Assert.Contains("ca-app-pub-YYYYYYYYYYYYYYYY/SETTINGS_BANNER_ID", Admob.Instance().banners);

        // The second click starts the out animation; half a second later the panel is still up, a
        // third click neither restarts nor changes the closing, and after another half second, one
        // second after the second click, the panel is gone.
        Host.Execute("click Canvas setting_ani_controll");
        Assert.Equal("SettingPanel_ani_Out", panel.state);
        Host.Execute("wait 0.5");
        Assert.True(Game.Active("Settingpanel"));
        Host.Execute("click Canvas setting_ani_controll");
        Assert.Equal("SettingPanel_ani_Out", panel.state);

        Host.Execute("wait 0.5");
        Assert.False(Game.Active("Settingpanel"));
    }

    [Fact]
    public void The_settings_do_nothing_while_paused()
    {
        Game.Start("offline");
        // Set after Game.Start, which would otherwise put the static back to its first value.
        MenuPauseScript.paused = true;

        Host.Execute("click Canvas setting_ani_controll");

        Assert.False(Game.Active("Settingpanel"));
        // A null state shows that Play was never called on the panel.
        Assert.Null(Game.Get<Animator>("Settingpanel").state);
    }

    /// <summary>
    /// Sprite names in array order, for comparing the XML database's arrays.
    /// </summary>
    static string[] Names(Sprite[] sprites)
    {
        return sprites.Select(s => s.name).ToArray();
    }
}
