/*
 * Runs one xUnit fact for each player-facing job of the game. Each fact starts from Play's title()
 * or newGame(), which clear PlayerPrefs and the static sound flags. The facts then drive the game
 * with console command strings through run(), jump straight to pages with go(), and advance
 * simulated time with Host.run. Afterwards they read scene objects, static state such as
 * conditions and loadText.pageNum, and PlayerPrefs. Because that state is static and shared, the
 * facts depend on the assembly attribute in Play that turns off parallel test runs.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// One test for each job of the game, driven as a player drives the console.
/// </summary>
public class JobTests
{
    [Fact]
    public void continueShowsOnlyWhenASaveExists()
    {
        // title() has just deleted PlayerPrefs, so loadGame must be hidden. After a new game is
        // started, Host.start() brings the title back, and loadGame is shown now that a save
        // exists.
        title();
        Assert.False(shown("loadGame"));
        run("click newGame", "wait 6");
        Host.start();
        Assert.True(shown("loadGame"));
    }

    [Fact]
    public void newGameResetsFadesAndStartsOnTheBus()
    {
        title();
        // The flag is set before starting so that the last assertion can prove a new game clears
        // it.
        conditions.visited0107 = true;
        run("click newGame");
        // Right after the click the scene is still Title and frontPage has started fading. During
        // the fade the console no longer counts aboutBtn as visible and reports that it cannot
        // click it.
        Assert.Equal("Title", Engine.sceneName);
        Assert.True(get<CanvasGroup>("frontPage").alpha < 1);
        Assert.Contains("no visible aboutBtn", run("click aboutBtn"));
        // Six seconds of waiting let the fade finish. The game then opens on page 1401 at the Bus
        // location.
        run("wait 6");
        Assert.Equal("GameScene", Engine.sceneName);
        Assert.Equal("#1401", text("pageNumberUI"));
        Assert.Equal("Bus", text("locationName"));
        Assert.False(conditions.visited0107);
    }

    [Fact]
    public void continueReplaysTheSavedPageWithItsFlags()
    {
        newGame();
        // Choosing 1 on the first page saves the game. The restart then offers loadGame, and
        // loading it plays the saved page's bell.
        run("1");
        Host.start();
        Assert.Contains("sounds: bell", run("click loadGame", "wait 6"));
        Assert.Equal("#0301", text("pageNumberUI"));
        // The replayed page sets visited0301 and refreshes the inventory: the bus pass is gone and
        // the letter is kept.
        Assert.True(conditions.visited0301);
        Assert.False(shown("busPassBtn"));
        Assert.True(shown("letterBtn"));
    }

    [Fact]
    public void aboutCreditsBackAndTheTitleSoundWindow()
    {
        title();
        // Each title panel button plays clickClip. backBtn closes the current panel before the
        // next one is opened.
        Assert.Contains("sounds: clickClip", run("click aboutBtn"));
        Assert.True(shown("about"));
        run("click backBtn", "click creditsBtn");
        Assert.False(shown("about"));
        Assert.True(shown("credits"));
        run("click backBtn", "click soundOpen");
        Assert.False(shown("credits"));
        Assert.True(shown("muteWindow"));
        run("click soundClose");
        Assert.False(shown("muteWindow"));
    }

    [Fact]
    public void titleSoundLevelsAndMuteAllCarryIntoTheGame()
    {
        title();
        // The music bar is set to 0.2 before MuteAll, so unmuting can be seen to restore that
        // level. Ambience returns to 0.5 even though it was never set.
        run("click soundOpen", "set soundBarMusic 0.2", "click MuteAll");
        Assert.Equal(0, volume("musicTitle"));
        Assert.Equal(0, volume("ambiTitle"));
        run("click MuteAll");
        Assert.Equal(0.2f, volume("musicTitle"), 3);
        Assert.Equal(0.5f, volume("ambiTitle"), 3);
        // The game's music bar reads 0.2 and outdoor music plays at 0.2, so title settings carry
        // into GameScene.
        run("click newGame", "wait 6");
        Assert.Equal(0.2f, get<Scrollbar>("soundBarMusic").value, 3);
        Assert.Equal(0.2f, volume("outdoor"), 3);
    }

    [Fact]
    public void hoverFillsTheLinkFieldAndOpenLinkOpensIt()
    {
        title();
        // Console.Out is swapped for a StringWriter so the "open" line written by OpenLinkJSPlugin
        // can be read. It is put back before the assertions.
        StringWriter output = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(output);
        // Hovering a link icon writes its address into LinkInputField. Clicking OpenLinkJSPlugin
        // opens whatever the field holds, here the last hovered address.
        run("hover facebook");
        Assert.Equal("https://www.facebook.com/ExampleStudio/", get<InputField>("LinkInputField").text);
        run("hover twitter", "click OpenLinkJSPlugin");
        System.Console.SetOut(console);
        Assert.Equal("https://twitter.com/ExampleStudio", get<InputField>("LinkInputField").text);
        Assert.Contains("open https://twitter.com/ExampleStudio", output.ToString());
        run("hover itch");
        Assert.Contains("examplestudio.example", get<InputField>("LinkInputField").text);
    }

    [Fact]
    public void aChoiceLoadsItsPageAndSavesIt()
    {
        // The first page offers choices 1 and 2. Choosing 2 loads 1402 and stores "1402" under the
        // pageNum key.
        newGame();
        Assert.Contains("last bus", text("sceneText"));
        Assert.Equal("12", choices());
        run("2");
        Assert.Equal("#1402", text("pageNumberUI"));
        Assert.Contains("End of the line", text("sceneText"));
        Assert.Equal("1402", PlayerPrefs.GetString("pageNum"));
    }

    [Fact]
    public void storyRulesHideChoicesAndRedirectSeenPages()
    {
        newGame();
        // The first visit to 1011 shows four choices. A second go() to the same page is redirected
        // to 1029 because 1011 has been seen.
        go("1011");
        Assert.Equal("1234", choices());
        go("1011");
        Assert.Equal("1029", loadText.pageNum);
    }

    [Fact]
    public void locationArtPaintingsAndTheEndScreen()
    {
        newGame();
        // The chapter sets the location name and the bg and fg sprites. On 1105 a queen painting
        // replaces fg. On END. the fg shows the end art, sceneEnd replaces sceneText, and choice
        // buttons are switched off.
        go("1102");
        Assert.Equal("Parlour", text("locationName"));
        Assert.Equal("parlour", sprite("bg"));
        Assert.Equal("Ozzy", sprite("fg"));
        go("1105");
        Assert.True(shown("queen"));
        Assert.False(shown("fg"));
        go("END.");
        Assert.Equal("Victory!", text("locationName"));
        Assert.Equal("end", sprite("fg"));
        Assert.False(shown("queen"));
        Assert.True(shown("sceneEnd"));
        Assert.False(shown("sceneText"));
        // activeSelf checks the button's own flag, whatever its parents' state.
        Assert.False(obj("choiceBtn1").activeSelf);
    }

    [Fact]
    public void timedScenesSlideScareAndFadeToDeath()
    {
        newGame();
        // After 22 simulated seconds on 0905, the biteDeath source is enabled.
        go("0905");
        Host.run(22);
        Assert.True(get<AudioSource>("biteDeath").enabled);
        // Within one second on 0107, SlideElfIMG has moved right past x = -600.
        go("0107");
        Host.run(1);
        Assert.True(obj("SlideElfIMG").transform.position.x > -600);
        // DeathIMG is shown as soon as 0803 loads and fades in, reaching alpha above 0.3 after
        // five seconds.
        go("0803");
        Assert.True(shown("DeathIMG"));
        Host.run(5);
        Assert.True(get<Image>("DeathIMG").color.a > 0.3f);
        // With visited0107 cleared and boots held, going to 0205 is redirected to 0101. There
        // jumpZombieIMG stays hidden until 3.5 seconds have passed.
        conditions.visited0107 = false;
        conditions.boots = true;
        go("0205");
        Assert.Equal("0101", loadText.pageNum);
        Assert.False(shown("jumpZombieIMG"));
        Host.run(3.5f);
        Assert.True(shown("jumpZombieIMG"));
    }

    [Fact]
    public void inventoryFollowsWhatIsHeldAndItemsOpenAndClose()
    {
        newGame();
        // The first page holds the letter, bus pass and phone, but not the boots.
        Assert.True(shown("letterBtn") && shown("busPassBtn") && shown("merciaPhoneBtn"));
        Assert.False(shown("bootsBtn"));
        run("click busPassBtn");
        Assert.True(shown("busPass"));
        // Opening the bus pass switches its flash icon off.
        Assert.False(obj("busPassFlash").activeSelf);
        // Choosing 1 leaves the first page, after which the bus pass is no longer held and its
        // button hides.
        run("click closeBusPass", "1");
        Assert.False(shown("busPass"));
        Assert.False(shown("busPassBtn"));
    }

    [Fact]
    public void theLetterUsedOnDaisysPageJumpsTo1015()
    {
        newGame();
        go("1011");
        // Using the letter on 1011 jumps straight to 1015 without opening the letter panel. Two
        // more choices later the letter is no longer held.
        run("click letterBtn");
        Assert.Equal("#1015", text("pageNumberUI"));
        Assert.False(shown("letter"));
        run("1", "1");
        Assert.False(shown("letterBtn"));
    }

    [Fact]
    public void merciaPhoneMessagesCallInternetBackAndClose()
    {
        newGame();
        // Opening messages hides menuToHideWhenMessagesOpen. backToPhoneMenu returns to the phone
        // menu between the messages, call and internet screens.
        run("click merciaPhoneBtn", "click phoneCheckMessage");
        Assert.True(shown("messages"));
        Assert.False(shown("menuToHideWhenMessagesOpen"));
        run("click phoneMessageDave");
        Assert.True(shown("messageDave"));
        run("click backToPhoneMenu", "click phoneCall");
        Assert.True(shown("callMenu"));
        // At this point in the game the call menu does not show bobsNumber.
        Assert.False(shown("bobsNumber"));
        run("click backToPhoneMenu", "click phoneInternet");
        Assert.True(shown("internetMenu"));
        run("click closeMerciaPhone");
        Assert.False(shown("merciaPhone"));
    }

    [Fact]
    public void dectPhoneCallsTheElfAndBob()
    {
        newGame();
        // Visiting 1703 and then 0101 sets things up so the elf call works. Closing the phone
        // after elfAnswer jumps to 0107 and sets bobPhoneNo.
        go("1703");
        go("0101");
        run("click dectPhoneBtn", "click dectPhoneElfBtn");
        Assert.True(shown("elfAnswer"));
        run("click closeDectPhone");
        Assert.Equal("0107", loadText.pageNum);
        Assert.True(conditions.bobPhoneNo);
        // From 0901, calling the elf and closing the phone lands on 0904. Bob's button then jumps
        // to 0905 and closes dectPhone by itself.
        go("0901");
        run("click dectPhoneBtn", "click dectPhoneElfBtn", "click closeDectPhone");
        Assert.Equal("0904", loadText.pageNum);
        run("click dectPhoneBtn", "click dectPhoneBobBtn");
        Assert.Equal("0905", loadText.pageNum);
        Assert.False(shown("dectPhone"));
    }

    [Fact]
    public void flashIconsMarkNewAndUsableItems()
    {
        newGame();
        // Page 1703 flashes the phone. Opening it clears the flash on 1702, and 0102 flashes it
        // again.
        go("1703");
        Assert.True(shown("dectPhoneFlash"));
        run("click dectPhoneBtn", "click closeDectPhone");
        go("1702");
        Assert.False(obj("dectPhoneFlash").activeSelf);
        go("0102");
        Assert.True(shown("dectPhoneFlash"));
    }

    [Fact]
    public void keypadOpensOn04128AndAWrongCodeFailsAndResets()
    {
        newGame();
        go("1904");
        // Pressing 1 and then enter on 1904 fails. The page becomes 1905, the code panel is shown,
        // keypad1 resets to "0" and lightRed is not showing.
        run("click pressOne", "click enter");
        Assert.Equal("1905", loadText.pageNum);
        Assert.True(shown("code"));
        Assert.Equal("0", text("keypad1"));
        Assert.False(shown("lightRed"));
        // 04128 opens the keypad: 1906 and the green light. Afterwards enter is no longer
        // clickable, so the page stays 1906.
        run("click pressZero", "click pressFour", "click pressOne", "click pressTwo", "click pressEight", "click enter");
        Assert.Equal("1906", loadText.pageNum);
        Assert.True(shown("lightGreen"));
        Assert.Contains("no visible enter", run("click enter"));
        Assert.Equal("1906", loadText.pageNum);
    }

    [Fact]
    public void doorWheelsTurnAnimateAndOpenOn5371()
    {
        newGame();
        go("2401");
        // One down press turns wheel 1 from 0 to 9, wrapping around, and moves the reel's first
        // child to y = -62.
        run("click Number (1)/down");
        Assert.Equal("9", text("wheel1"));
        Assert.Equal("1026", loadText.pageNum);
        Assert.Equal(-62, obj("number1Reel").transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y, 2);
        // Four more downs bring wheel 1 to 5. If the other wheels also start at 0, three ups give
        // 3, three downs give 7 and one up gives 1. That spells 5371, which plays lockCorrect and
        // loads 1025.
        run("click Number (1)/down", "click Number (1)/down", "click Number (1)/down", "click Number (1)/down");
        run("click Number (2)/up", "click Number (2)/up", "click Number (2)/up");
        run("click Number (3)/down", "click Number (3)/down", "click Number (3)/down");
        Assert.Contains("sounds: lockCorrect", run("click Number (4)/up"));
        Assert.Equal("1025", loadText.pageNum);
    }

    [Fact]
    public void musicAmbienceAndPageSoundsFollowThePage()
    {
        newGame();
        // Two seconds after entering 1101, indoor music and insideAmbi are at 0.5, outdoor music
        // is silent and the clock source is enabled.
        go("1101");
        Host.run(2);
        Assert.Equal(0.5f, volume("indoor"), 3);
        Assert.Equal(0, volume("outdoor"));
        Assert.Equal(0.5f, volume("insideAmbi"), 3);
        Assert.True(get<AudioSource>("clock").enabled);
        // The sound log is cleared first, so the bell found afterwards comes only from the jump to
        // 0301.
        Engine.sounds.Clear();
        go("0301");
        Assert.Contains("bell", Engine.sounds);
        Assert.False(get<AudioSource>("clock").enabled);
        Host.run(1);
        Assert.Equal(0, volume("insideAmbi"));
    }

    [Fact]
    public void inGameSlidersAndMuteAll()
    {
        newGame();
        // Setting the ambience bar to 0.3 sets outsideAmbi to 0.3.
        run("click openMenu", "click openSound", "set soundBarAmbi 0.3");
        Assert.Equal(0.3f, volume("outsideAmbi"), 3);
        // MuteAll zeroes both the bars and the sources. A second click restores music to 0.5,
        // ambience to the 0.3 set before, and the click source to 0.5.
        run("click MuteAll");
        Assert.Equal(0, get<Scrollbar>("soundBarMusic").value);
        Assert.Equal(0, volume("outdoor"));
        run("click MuteAll");
        Assert.Equal(0.5f, get<Scrollbar>("soundBarMusic").value, 3);
        Assert.Equal(0.3f, get<Scrollbar>("soundBarAmbi").value, 3);
        Assert.Equal(0.5f, volume("click"), 3);
    }

    [Fact]
    public void menuSoundPanelAndExitToTheTitle()
    {
        newGame();
        // Opening sound hides the menu. Closing sound and then the menu leaves main hidden.
        run("click openMenu");
        Assert.True(shown("menu"));
        run("click openSound");
        Assert.True(shown("sound"));
        Assert.False(shown("menu"));
        run("click closeSound", "click closeMenu");
        Assert.False(shown("main"));
        // exit returns to Title, where loadGame shows because the game has been saved.
        run("click openMenu", "click exit");
        Assert.Equal("Title", Engine.sceneName);
        Assert.True(shown("loadGame"));
    }

    [Fact]
    public void fullScreenToggleIsSaved()
    {
        newGame();
        // Opening the menu reports FullScreenWindow 1920x1080. Each goFullscreen press switches
        // the mode and stores fullscreenOn: 1 with Windowed, 0 with FullScreenWindow.
        Assert.Contains("screen: FullScreenWindow 1920x1080", run("click openMenu"));
        Assert.Contains("screen: Windowed 1024x576", run("click goFullscreen"));
        Assert.Equal(1, PlayerPrefs.GetInt("fullscreenOn"));
        Assert.Contains("screen: FullScreenWindow 1920x1080", run("click goFullscreen"));
        Assert.Equal(0, PlayerPrefs.GetInt("fullscreenOn"));
        // A third press leaves Windowed with the flag at 1 before the restart.
        run("click goFullscreen");
        // A restart starts in the saved mode, and the saved flag picks the next switch.
        saveLoadGame.fullscreenOn = false;
        Host.start();
        Assert.Contains("screen: Windowed 1024x576", Host.screen());
        Assert.Contains("screen: FullScreenWindow 1920x1080", run("click loadGame", "wait 6", "click openMenu", "click goFullscreen"));
    }

    [Fact]
    public void hoverSoundDeselectPressAndNoDragScrolling()
    {
        newGame();
        // Hovering plays hoverSound. Clicking selects openMenu, and leaving it clears the
        // EventSystem selection.
        Assert.Contains("sounds: hoverSound", run("hover openMenu"));
        run("click openMenu");
        Assert.NotNull(EventSystem.current.currentSelectedGameObject);
        run("leave openMenu");
        Assert.Null(EventSystem.current.currentSelectedGameObject);
        run("click openSound", "click MuteAll");
        // outdoor is muted by hand after MuteAll, so pressing the music bar can be seen to clear
        // both muteAllBool and that source's mute.
        get<AudioSource>("outdoor").mute = true;
        run("press soundBarMusic");
        Assert.False(soundSettings.muteAllBool);
        Assert.False(get<AudioSource>("outdoor").mute);
        // Dragging pageScroll leaves the text panel at y = 0.
        run("drag pageScroll");
        Assert.Equal(0, obj("sceneTextAndChoices").GetComponent<RectTransform>().anchoredPosition.y);
    }

    [Fact]
    public void startUpSetsListenerVolumeAndPointFilteredFonts()
    {
        // The listener volume and Arial's texture filter are first set to other values, so the
        // assertions prove startup set them to 0.8 and Point.
        AudioListener.volume = 1;
        Resources.GetBuiltinResource<Font>("Arial.ttf").material.mainTexture.filterMode = FilterMode.Bilinear;
        title();
        Assert.Equal(0.8f, AudioListener.volume, 3);
        Assert.Equal(FilterMode.Point, Resources.GetBuiltinResource<Font>("Arial.ttf").material.mainTexture.filterMode);
    }
}
