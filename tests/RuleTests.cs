/*
 * Checks the story rules that the jobs rely on by jumping between pages with go() and then reading
 * loadText.pageNum, the visible choices, the art, the flash icons and the volumes. The last two
 * facts read src/scenes.txt directly. They use regular expressions to pull page tags and choice
 * targets out of it. They check that every page number quoted in the game's .cs files, and every
 * target, exists as a page. They also load every page reachable from 1401 through the real loader.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules that the jobs rest on: redirects, choice states, the page parser, the save, the art,
/// the flash icons and the sound, and the story script itself.
/// </summary>
public class RuleTests
{
    [Fact]
    public void seenPagesRedirectAndTheAntechamberChains()
    {
        newGame();
        // The redirect from 1011 follows what has been seen: 1029 after 1011 itself, then 1019
        // after 1017, 1023 after 1803 and 1027 after 1025.
        go("1011");
        go("1011");
        Assert.Equal("1029", loadText.pageNum);
        go("1017");
        go("1011");
        Assert.Equal("1019", loadText.pageNum);
        go("1803");
        go("1011");
        Assert.Equal("1023", loadText.pageNum);
        go("1025");
        go("1011");
        Assert.Equal("1027", loadText.pageNum);
    }

    [Fact]
    public void redirectsFollowThePreviousChapterAndTheItems()
    {
        newGame();
        // 0201 redirects to 0202 after 0402. 0601 redirects to 0602 after 1011, or to 0604 after
        // 1101 and 1011.
        go("0402");
        go("0201");
        Assert.Equal("0202", loadText.pageNum);
        go("1011");
        go("0601");
        Assert.Equal("0602", loadText.pageNum);
        go("1101");
        go("1011");
        go("0601");
        Assert.Equal("0604", loadText.pageNum);
        // 0805 after 0804 gives 0807. 0803 after 0807 gives 0810 and the boots, and once the boots
        // are held 0803 gives 0809.
        go("0804");
        go("0805");
        Assert.Equal("0807", loadText.pageNum);
        go("0807");
        go("0803");
        Assert.Equal("0810", loadText.pageNum);
        Assert.True(conditions.boots);
        go("0803");
        Assert.Equal("0809", loadText.pageNum);
    }

    [Fact]
    public void choicesHideUntilTheirPageWasSeen()
    {
        newGame();
        // Choices hide until a page is seen: 1201 first shows 1234, and after 1204 it redirects to
        // 1202 with 1245.
        go("1201");
        Assert.Equal("1234", choices());
        go("1210");
        Assert.Equal("123", choices());
        go("1204");
        go("1201");
        Assert.Equal("1202", loadText.pageNum);
        Assert.Equal("1245", choices());
        go("1901");
        Assert.Equal("123", choices());
        go("1906");
        go("1901");
        Assert.Equal("124", choices());
        go("1604");
        go("1601");
        Assert.Equal("13", choices());
    }

    [Fact]
    public void alternativeTargetsAreTakenOnceTheirPageWasSeen()
    {
        newGame();
        // A choice written with <alt> goes to its first target until that target has been seen,
        // then to the alternative. Choice 1 on 1501 goes to 1803 and then 1502; choice 2 on 0201
        // goes to 0204 and, after 0107, to 1011.
        go("1501");
        run("1");
        Assert.Equal("1803", loadText.pageNum);
        go("1501");
        run("1");
        Assert.Equal("1502", loadText.pageNum);
        go("0201");
        run("2");
        Assert.Equal("0204", loadText.pageNum);
        go("0107");
        go("0201");
        run("2");
        Assert.Equal("1011", loadText.pageNum);
    }

    [Fact]
    public void itemsJumpWhereTheyCanBeUsedAndOpenElsewhere()
    {
        newGame();
        // An item button jumps to its target on pages where it can be used, such as the diary on
        // 1702 after 1604.
        go("1604");
        go("1702");
        run("click fayDiaryBtn");
        Assert.Equal("1704", loadText.pageNum);
        go("2303");
        run("click fayDiaryBtn");
        Assert.Equal("2306", loadText.pageNum);
        go("1024");
        go("2305");
        run("click daisyNoteBtn");
        Assert.Equal("2307", loadText.pageNum);
        go("1803");
        go("2203");
        go("0801");
        run("click meatBtn");
        Assert.Equal("0805", loadText.pageNum);
        // On 0802 the potion leads to 0804, and meat there leads to 0807. On 0807 the potion only
        // opens its panel.
        go("0802");
        run("click sleepingPotionBtn");
        Assert.Equal("0804", loadText.pageNum);
        run("click meatBtn");
        Assert.Equal("0807", loadText.pageNum);
        run("click sleepingPotionBtn");
        Assert.Equal("0807", loadText.pageNum);
        Assert.True(shown("sleepingPotion"));
    }

    [Fact]
    public void sidePagesReuseTheLastChoicesAndAnEmptyLastChoiceIsDropped()
    {
        newGame();
        // 0104 reached from 0101 reuses that page's five choices and maps choice 3 to 0105.
        go("0101");
        go("0104");
        Assert.Equal("12345", choices());
        Assert.Equal("Touch the old fence post", text("sceneChoice3"));
        run("3");
        Assert.Equal("0105", loadText.pageNum);
        loadText loader = Object.FindObjectOfType<loadText>();
        // The private allText is replaced by reflection with a one-page script in the tag format:
        // <pNNNNs>…<pNNNNe> wraps a page, <ts>…<te> its text, and <cNNs>label<cNNe>target each
        // choice. Choice 2 has an empty label, so only 1 shows.
        typeof(loadText).GetField("allText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loader, "<p9999s><ts>x<te><c01s>On<c01e>1401<c02s><c02e>1401<p9999e>");
        go("9999");
        Assert.Equal("1", choices());
    }

    [Fact]
    public void theSaveRoundTripsAndReplaysTheCurrentPage()
    {
        newGame();
        // saveGame, then newGame, then loadGame restores page 0107 and the held flags, while
        // visited0107 reads false.
        go("0107");
        items.phoneElfWoodsUsed = true;
        saveLoadGame.saveGame();
        saveLoadGame.newGame();
        saveLoadGame.loadGame();
        Assert.Equal("0107", loadText.pageNum);
        Assert.True(conditions.bobPhoneNo && items.phoneElfWoodsUsed && conditions.letter);
        Assert.False(conditions.visited0107);
        // resetPage on END. keeps visited1015 set.
        conditions.visited1015 = true;
        loadText.pageNum = "END.";
        saveLoadGame.resetPage();
        Assert.True(conditions.visited1015);
    }

    [Fact]
    public void singlePagesOverrideTheChapterArt()
    {
        newGame();
        // 0502 takes its background from the page before it: hillDown after 0101 or 0601, hillUp
        // after 0301.
        go("0101");
        go("0502");
        Assert.Equal("hillDown", sprite("bg"));
        go("0301");
        go("0502");
        Assert.Equal("hillUp", sprite("bg"));
        go("0601");
        go("0502");
        Assert.Equal("hillDown", sprite("bg"));
        go("0101");
        go("0104");
        Assert.Equal("Fence", text("locationName"));
        go("0106");
        Assert.Equal("Woods", text("locationName"));
    }

    [Fact]
    public void itemsFlashOnThePagesWhereTheyCanBeUsed()
    {
        newGame();
        // Opening the letter stops its flash, but 1012 flashes it again. Meat flashes on 2203 and,
        // after being opened there, again on 0801.
        run("click letterBtn", "click closeLetter");
        Assert.False(obj("letterFlash").activeSelf);
        go("1012");
        Assert.True(shown("letterFlash"));
        go("2203");
        Assert.True(shown("meatFlash"));
        run("click meatBtn", "click closeMeat", "1");
        Assert.False(obj("meatFlash").activeSelf);
        go("0801");
        Assert.True(shown("meatFlash"));
    }

    [Fact]
    public void ambienceFollowsTheAreaAndMusicCrossFades()
    {
        newGame();
        // After 3.5 seconds each area's ambience is at 0.5 and the previous one has faded to 0.
        // Music crossfades between indoor and outdoor the same way.
        go("0101");
        Host.run(3.5f);
        Assert.Equal(0.5f, volume("outsideZombieAmbi"), 3);
        Assert.Equal(0, volume("outsideAmbi"));
        go("1901");
        Host.run(3.5f);
        Assert.Equal(0.5f, volume("cryptAmbi"), 3);
        Assert.Equal(0, volume("outsideZombieAmbi"));
        Assert.Equal(0.5f, volume("indoor"), 3);
        Assert.Equal(0, volume("outdoor"));
        go("1101");
        Host.run(3.5f);
        go("0301");
        Host.run(3.5f);
        Assert.Equal(0.5f, volume("outsideAmbi"), 3);
        Assert.Equal(0, volume("insideAmbi"));
        Assert.Equal(0.5f, volume("outdoor"), 3);
        go("0702");
        Assert.Equal(0.5f, volume("outsideDogsAmbi"), 3);
    }

    /// <summary>
    /// Read once when the class loads. repo() climbs the folders above the test binary until
    /// src/scenes.txt exists.
    /// </summary>
    static readonly string script = File.ReadAllText(repo("src/scenes.txt"));

    static IEnumerable<string> pages()
    {
        // Every page opens with "<p", four characters and "s>", so group 1 is the page number.
        // END. fits because it has four characters.
        return Regex.Matches(script, "<p(.{4})s>").Select(m => m.Groups[1].Value);
    }

    static IEnumerable<string> targets(string text)
    {
        // A choice's close tag is followed by a four-character target and, optionally, <alt> and a
        // second target. Group 3 is empty when there is no alternative, and the filter drops it.
        return Regex.Matches(text, "<c\\d\\de>(.{4})(<alt>(.{4}))?").SelectMany(m => new[] { m.Groups[1].Value, m.Groups[3].Value }).Where(t => t != "");
    }

    [Fact]
    public void everyNamedPageAndEveryTargetIsInTheScript()
    {
        // Collects every quoted four-digit string or "END." in the .cs files beside scenes.txt,
        // minus three excluded values.
        IEnumerable<string> named = Directory.GetFiles(Path.GetDirectoryName(repo("src/scenes.txt")), "*.cs")
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"(\\d{4}|END\\.)\"").Select(m => m.Groups[1].Value))
            .Except(new[] { "0000", "5371", "1001" });
        Assert.Empty(named.Except(pages()));
        Assert.Empty(targets(script).Except(pages()));
    }

    [Fact]
    public void everyPageReachableFrom1401Loads()
    {
        newGame();
        loadText loader = Object.FindObjectOfType<loadText>();
        // Breadth-first walk from 1401. seen.Add returns false for a page already taken, so each
        // page loads once even when many choices lead to it.
        HashSet<string> seen = new HashSet<string>();
        Queue<string> next = new Queue<string>(new[] { "1401" });
        while (next.Count > 0)
        {
            string page = next.Dequeue();
            if (!seen.Add(page))
                continue;
            // The greedy group takes everything between the page's own start and end tags, so
            // targets() reads only that page's choices.
            string body = Regex.Match(script, "<p" + Regex.Escape(page) + "s>(.*)<p" + Regex.Escape(page) + "e>").Groups[1].Value;
            loadText.pageNum = page;
            // loadPage is called directly, not through go(). Each page must yield text and either
            // be END., reuse the last choices, or offer at least one choice. The page number is
            // the failure message.
            loader.loadPage();
            Assert.NotEqual("", text("sceneText"));
            Assert.True(page == "END." || body.Contains("<lastPageChoices>") || loadText.numberOfChoices > 0, page);
            foreach (string target in targets(body))
                next.Enqueue(target);
        }
    }
}
