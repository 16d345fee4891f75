/*
 * Redraws the game screen for the current story page. changeLocations reads the four-character
 * page code from loadText.pageNum and passes it to the music and ambience scripts. It then sets
 * the background and location label, the foreground character and the four painting overlays. The
 * first two characters of a code pick the location, and exact-page checks override that default.
 * Some choices also read loadText.lastpageNum or visit flags in conditions, so those must be
 * current before the call.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class loadLocation : MonoBehaviour
{
    //Change backgrounds
    public GameObject sceneText;
    public GameObject sceneEnd;
    public TextMeshProUGUI locationName;
    public Image bg;
    public Sprite antechamber;
    public Sprite bridge;
    public Sprite bus;
    public Sprite cell;
    public Sprite cemetery;
    public Sprite corridor;
    public Sprite crypt;
    public Sprite daisyRoom;
    public Sprite elfRoom;
    public Sprite fayRoom;
    public Sprite fence;
    public Sprite hillDown;
    public Sprite hilltopDown;
    public Sprite hilltopUp;
    public Sprite hillUp;
    public Sprite lab;
    public Sprite library;
    public Sprite parlour;
    public Sprite woods;
    public Sprite pitch;
    public Sprite landing;
    public GameObject queen;
    public GameObject angels;
    public GameObject demons;
    public GameObject nymphs;

    //Change foregrounds
    public Image fg;
    public Sprite fgBob;
    public Sprite BobShirtless;
    public Sprite DaisyAngry;
    public Sprite DaisyChair;
    public Sprite Direwolves;
    public Sprite ElfShirt;
    public Sprite ElfYoga;
    public Sprite ElfYogaTop;
    public Sprite FayZombie;
    public Sprite Len;
    public Sprite Ozzy;
    public Sprite FayPhoto;
    public Sprite Karen;
    public Sprite daveClaire;
    public Sprite end;

    //Ambi
    soundAmbi soundAmbi;
    soundFX soundFX;
    soundMusic soundMusic;

    private void Awake()
    {
        soundAmbi = FindObjectOfType<soundAmbi>();
        soundFX = FindObjectOfType<soundFX>();
        soundMusic = FindObjectOfType<soundMusic>();
    }

    /// <summary>
    /// Every step receives the same page string. checkBG swaps in the previous page only in its own
    /// local copy, so checkFG and paintings still see the current page.
    /// </summary>
    public void changeLocations()
    {
            string page = loadText.pageNum;

            soundMusic.checkMusic(page);
            soundAmbi.checkAmbi(page);

            checkBG(page);
            checkFG(page);
            paintings(page);
    }

    void checkBG(string page)
    {
        // Every page code must be at least two characters long, or Substring throws. The prefix is
        // the location number; for example, "1203" gives "12", the Library.
        string check = page.Substring(0, 2);
        string location = null;

        

        // Pages 0104 to 0106 take the previous page instead. With lastpageNum "0103" and page
        // "0106", check becomes "01" and the woods show. The substituted page also feeds the
        // exact-page overrides below.
        if (page == "0104" || page == "0105" || page == "0106")
        {
            check = loadText.lastpageNum.Substring(0, 2);
            page = loadText.lastpageNum;
        }

        // A prefix with no branch, including "EN" from "END.", leaves bg.sprite unchanged and
        // location null, which blanks the label unless a later check sets it.
        if (check == "01")
        {
            bg.sprite = woods;
            location = "Woods";
        }
        else if (check == "02")
        {
            bg.sprite = pitch;
            location = "Football Pitch";
        }
        else if (check == "03")
        {
            bg.sprite = bridge;
            location = "Bridge";
        }
        else if (check == "04")
        {
            bg.sprite = fence;
            location = "Fence";
        }
        else if (check == "05")
        {
            bg.sprite = hillUp;
            location = "Hill";
        }
        else if (check == "06")
        {
            bg.sprite = hilltopUp;
            location = "Hill Top";
        }
        else if (check == "07")
        {
            bg.sprite = cemetery;
            location = "Cemetery";
        }
        else if (check == "08")
        {
            bg.sprite = cemetery;
            location = "Cemetery";
        }
        else if (check == "09")
        {
            bg.sprite = bridge;
            location = "Bridge";
        }
        else if (check == "10")
        {
            bg.sprite = antechamber;
            location = "Antechamber";
        }
        else if (check == "11")
        {
            bg.sprite = parlour;
            location = "Parlour";
        }
        else if (check == "12")
        {
            bg.sprite = library;
            location = "Library";
        }
        else if (check == "13")
        {
            bg.sprite = corridor;
            location = "Corridor";
        }
        else if (check == "14")
        {
            bg.sprite = bus;
            location = "Bus";
        }
        else if (check == "15")
        {
            bg.sprite = landing;
            location = "Landing";
        }
        else if (check == "16")
        {
            bg.sprite = fayRoom;
            location = "Fay's Room";
        }
        else if (check == "17")
        {
            bg.sprite = elfRoom;
            location = "Elf's Room";
        }
        else if (check == "18")
        {
            bg.sprite = daisyRoom;
            location = "Daisy's Room";
        }
        else if (check == "19")
        {
            bg.sprite = crypt;
            location = "Crypt";
        }
        else if (check == "20")
        {
            bg.sprite = lab;
            location = "Laboratory";
        }
        else if (check == "21")
        {
            bg.sprite = cell;
            location = "Cell A";
        }
        else if (check == "22")
        {
            bg.sprite = cell;
            location = "Cell B";
        }
        else if (check == "23")
        {
            bg.sprite = cemetery;
            location = "Cemetery";
        }
        else if (check == "24")
        {
            bg.sprite = cemetery;
            location = "Antechamber";
        }

        // This test reads the real page, not the substituted one, so 0104 and 0105 end on the
        // fence and only 0106 keeps the previous page's background.
        if (loadText.pageNum == "0104" || loadText.pageNum == "0105")
        {
            bg.sprite = fence;
            location = "Fence";
        }

        if (page == "0601" || page == "0603")
        {
            bg.sprite = hilltopUp;
            location = "Hill Top";
        }
        if (page == "0602" || page == "0604" || page == "0605")
        {
            bg.sprite = hilltopDown;
            location = "Hill Top";
        }

        // lastpageNum must also be at least two characters, because this line runs for every page.
        string checkLastpageNum = loadText.lastpageNum.Substring(0, 2);
        // Page 0502 faces down the hill when the previous page began with 01 or 06, and up
        // otherwise. Coming from "0603", the second test sets hillUp and the third turns it into
        // hillDown, so their order matters.
        if (page == "0502" && checkLastpageNum == "01")
        {
            bg.sprite = hillDown;
            location = "Hill";
        }
        if (page == "0502" && checkLastpageNum != "01")
        {
            bg.sprite = hillUp;
            location = "Hill";
        }

        if (page == "0502" && checkLastpageNum == "06")
        {
            bg.sprite = hillDown;
            location = "Hill";
        }
        if (page == "END.")
        {
            bg.sprite = hillUp;
            location = "Victory!";
        }


        locationName.text = location;
    }

    void checkFG(string page)
    {
        // The foreground is reset to active with no sprite. The first matching test in the chain
        // then wins, and any unmatched page hides the foreground.
        string check = page.Substring(0, 2);
        fg.gameObject.SetActive(true);
        fg.sprite = null;

        if (page == "0108" || page == "0301" || page == "0312" || page == "0701" || page == "0808" || page == "0809" || page == "0810" || page == "1401" || page == "1023" || page == "1024" || page == "1025" || page == "1026" || page == "1027" || page == "1028" || page == "1106" || page == "1111")
        {
            fg.gameObject.SetActive(false);
        }
        else if (page == "0102" || page == "0103")
        {
            fg.sprite = FayZombie;
        }
        else if (page == "0901" || page == "0902" || page == "0903" || page == "0904")
        {
            fg.sprite = FayZombie;
        }
        else if(page == "0802" && !conditions.visited0807){
            fg.sprite = Direwolves;
        }
        else if (page == "1011" || page == "1012" || page == "1013" || page == "1014" || page == "1015" || page == "1016" || page == "1017" || page == "1018" || page == "1019" || page == "1020" || page == "1021" || page == "1022" || page == "1029" || page == "1030")
        {
            fg.sprite = DaisyChair;
        }
        else if (check == "05")
        {
            fg.gameObject.SetActive(false);
        }
        else if (check == "23")
        {
            fg.sprite = Len;
        }
        else if (page == "0302" || page == "0303" || page == "0304" || page == "0305" || page == "0306" || page == "0307" || page == "0308" || page == "0309" || page == "0310" || page == "0311")
        {
            fg.sprite = fgBob;
        }
        else if (page == "0702" || page == "0801" || page == "0804" || page == "0805" || page == "0803" || page == "0806")
        {
            fg.sprite = Direwolves;
        }
        else if (page == "1101" || page == "1102" || page == "1103" || page == "1104" || page == "1107" || page == "1108" || page == "1109" || page == "1110")
        {
            fg.sprite = Ozzy;
        }
        else if (page == "1701" || page == "1702" || page == "1703" || page == "1704" || page == "1705" || page == "1706" || page == "1707")
        {
            fg.sprite = ElfYoga;
        }
        else if (page == "1708" || page == "1709")
        {
            fg.sprite = ElfShirt;
        }
        else if (page == "1602")
        {
            fg.sprite = FayPhoto;
        }
        else if (page == "0906")
        {
            fg.sprite = daveClaire;
        }
        else if (check == "21")
        {
            fg.sprite = Karen;
        }

        else fg.gameObject.SetActive(false);

        // "END." matches none of the tests above, so the foreground was just hidden. It is shown
        // again here with the end sprite, and sceneText gives way to sceneEnd.
        if (page== "END.")
        {
            fg.gameObject.SetActive(true);
            fg.sprite = end;
            sceneText.SetActive(false);
            sceneEnd.SetActive(true);
        }
    }

    /// <summary>
    /// All four overlays are hidden first, then at most one is shown, because each test matches a
    /// different page code.
    /// </summary>
    void paintings (string page)
    {
        queen.SetActive(false);
        angels.SetActive(false);
        demons.SetActive(false);
        nymphs.SetActive(false);

        if (page == "1105")
        {
            queen.SetActive(true);
        }
        if (page == "1303")
        {
            angels.SetActive(true);
        }
        if (page == "1502")
        {
            demons.SetActive(true);
        }
        if (page == "1210")
        {
            nymphs.SetActive(true);
        }
    }
}
