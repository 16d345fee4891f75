/*
 * Copies the game's progress between static fields on loadText, conditions and items and Unity's
 * PlayerPrefs store, and resets that progress for a fresh start. saveGame writes each flag as the
 * integer 1 or 0 under a string key, and writes the current page under "pageNum". loadGame reads
 * the same keys back through loadValues, then lets resetPage clear the visited flag of the page
 * being resumed. newGame changes only the in-memory fields, so its state reaches storage only when
 * saveGame runs afterwards. The key strings in saveGame and loadValues must stay paired one to
 * one, because a key written under one spelling and read under another always loads as false.
 */
using UnityEngine;

/// <summary>
/// All members are static, so callers use the class directly and need no instance of it in a scene.
/// </summary>
public class saveLoadGame : MonoBehaviour
{
	/// <summary>
	/// Saved and loaded with the rest of the state, but newGame never touches it, so the setting
	/// carries over into a new game.
	/// </summary>
	public static bool fullscreenOn;

	/// <summary>
	/// Restores the saved game into the static fields, then clears the visited flag of the page
	/// being resumed.
	/// </summary>
	public static void loadGame()
	{
		// Seeds pageNum with "0000" so that it becomes the default GetString returns in loadValues
		// when no "pageNum" key exists; int.Parse("0000") gives 0, which matches no page in
		// resetPage, so a missing save leaves every loaded flag as read.
		loadText.pageNum = "0000";
		loadValues();
		// Must run after loadValues; in the other order the stored 1 would overwrite the false set
		// here. Example: a stored pageNum of "0104" with visited0104 = 1 loads as true, then
		// resetPage parses 104 and sets it to false.
		resetPage();
	}

	/// <summary>
	/// Marks the current page as not yet visited when it is one of the pages with a visited flag in
	/// conditions. pageNum is parsed as an integer, so leading zeros drop out and "0101" compares
	/// as 101. At most one flag changes because the tests form an else-if chain, and a page with no
	/// branch, such as the starting "1401", changes nothing.
	/// </summary>
	public static void resetPage()
	{
		// "END." is skipped because int.Parse would throw a FormatException on it; any other
		// pageNum that is not a number, including an empty string, still throws in the tests
		// below.
		if (loadText.pageNum != "END.")
		{
			// pageNum is parsed again in each test, and the first match ends the chain; since each
			// number appears once, the order of the tests does not change the result.
			if (int.Parse(loadText.pageNum) == 101)
				conditions.visited0101 = false;
			else if (int.Parse(loadText.pageNum) == 104) 
				conditions.visited0104 = false;
			else if (int.Parse(loadText.pageNum) == 105) 
				conditions.visited0105 = false;
			else if (int.Parse(loadText.pageNum) == 107) 
				conditions.visited0107 = false;
			else if (int.Parse(loadText.pageNum) == 201) 
				conditions.visited0201 = false;
			else if (int.Parse(loadText.pageNum) == 202) 
				conditions.visited0202 = false;
			else if (int.Parse(loadText.pageNum) == 301) 
				conditions.visited0301 = false;
			else if (int.Parse(loadText.pageNum) == 402) 
				conditions.visited0402 = false;
			else if (int.Parse(loadText.pageNum) == 501) 
				conditions.visited0501 = false; 
			else if (int.Parse(loadText.pageNum) == 807) 
				conditions.visited0807 = false;
			else if (int.Parse(loadText.pageNum) == 803) 
				conditions.visited0803 = false;
			else if (int.Parse(loadText.pageNum) == 1101) 
				conditions.visited1101 = false;
			else if (int.Parse(loadText.pageNum) == 2001) 
				conditions.visited2001 = false;
			else if (int.Parse(loadText.pageNum) == 2301) 
				conditions.visited2301 = false;
			else if (int.Parse(loadText.pageNum) == 804) 
				conditions.visited0804 = false;
			else if (int.Parse(loadText.pageNum) == 810) 
				conditions.visited0810 = false;
			else if (int.Parse(loadText.pageNum) == 904) 
				conditions.visited0904 = false;
			else if (int.Parse(loadText.pageNum) == 1011) 
				conditions.visited1011 = false;
			else if (int.Parse(loadText.pageNum) == 1017) 
				conditions.visited1017 = false;
			else if (int.Parse(loadText.pageNum) == 1803) 
				conditions.visited1803 = false;
			else if (int.Parse(loadText.pageNum) == 1025) 
				conditions.visited1025 = false;
			else if (int.Parse(loadText.pageNum) == 1024) 
				conditions.visited1024 = false;
			else if (int.Parse(loadText.pageNum) == 1604) 
				conditions.visited1604 = false;
			else if (int.Parse(loadText.pageNum) == 1204) 
				conditions.visited1204 = false;
			else if (int.Parse(loadText.pageNum) == 1701) 
				conditions.visited1701 = false;
			else if (int.Parse(loadText.pageNum) == 1601) 
				conditions.visited1601 = false;
			else if (int.Parse(loadText.pageNum) == 1906) 
				conditions.visited1906 = false;
			else if (int.Parse(loadText.pageNum) == 1710) 
				conditions.visited1710 = false;
			else if (int.Parse(loadText.pageNum) == 604) 
				conditions.visited0604 = false;
			else if (int.Parse(loadText.pageNum) == 1026) 
				conditions.visited1026 = false;
			else if (int.Parse(loadText.pageNum) == 702) 
				conditions.visited0702 = false;
			else if (int.Parse(loadText.pageNum) == 1015) 
				conditions.visited1015 = false;
		}
	}

	/// <summary>
	/// Reads every saved value into its static field. GetInt returns 0 for a missing key, so absent
	/// flags load as false; only a stored 1 loads as true, and any other integer also reads as
	/// false.
	/// </summary>
	private static void loadValues() 
	{
		fullscreenOn = PlayerPrefs.GetInt("fullscreenOn") == 1;
		// Falls back to whatever pageNum held before the call, which loadGame sets to "0000".
		loadText.pageNum = PlayerPrefs.GetString("pageNum", loadText.pageNum);
		// The visited flags use one key per field, matching saveGame. A page that gets a new flag
		// here also needs a branch in resetPage to be cleared on resume, and a line in newGame to
		// be cleared on a new game.
		conditions.visited0101 = PlayerPrefs.GetInt("visited0101") == 1;
		conditions.visited0104 = PlayerPrefs.GetInt("visited0104") == 1;
		conditions.visited0105 = PlayerPrefs.GetInt("visited0105") == 1;
		conditions.visited0107 = PlayerPrefs.GetInt("visited0107") == 1;
		conditions.visited0201 = PlayerPrefs.GetInt("visited0201") == 1;
		conditions.visited0202 = PlayerPrefs.GetInt("visited0202") == 1;
		conditions.visited0301 = PlayerPrefs.GetInt("visited0301") == 1;
		conditions.visited0402 = PlayerPrefs.GetInt("visited0402") == 1;
		conditions.visited0501 = PlayerPrefs.GetInt("visited0501") == 1;
		conditions.visited0807 = PlayerPrefs.GetInt("visited0807") == 1;
		conditions.visited0803 = PlayerPrefs.GetInt("visited0803") == 1;
		conditions.visited0904 = PlayerPrefs.GetInt("visited0904") == 1;
		conditions.visited1101 = PlayerPrefs.GetInt("visited1101") == 1;
		conditions.visited2001 = PlayerPrefs.GetInt("visited2001") == 1;
		conditions.visited2301 = PlayerPrefs.GetInt("visited2301") == 1;
		conditions.visited0804 = PlayerPrefs.GetInt("visited0804") == 1;
		conditions.visited0810 = PlayerPrefs.GetInt("visited0810") == 1;
		conditions.visited1011 = PlayerPrefs.GetInt("visited1011") == 1;
		conditions.visited1017 = PlayerPrefs.GetInt("visited1017") == 1;
		conditions.visited1803 = PlayerPrefs.GetInt("visited1803") == 1;
		conditions.visited1025 = PlayerPrefs.GetInt("visited1025") == 1;
		conditions.visited1024 = PlayerPrefs.GetInt("visited1024") == 1;
		conditions.visited1604 = PlayerPrefs.GetInt("visited1604") == 1;
		conditions.visited1204 = PlayerPrefs.GetInt("visited1204") == 1;
		conditions.visited1701 = PlayerPrefs.GetInt("visited1701") == 1;
		conditions.visited1601 = PlayerPrefs.GetInt("visited1601") == 1;
		conditions.visited1906 = PlayerPrefs.GetInt("visited1906") == 1;
		conditions.visited1710 = PlayerPrefs.GetInt("visited1710") == 1;
		conditions.visited0604 = PlayerPrefs.GetInt("visited0604") == 1;
		conditions.visited1026 = PlayerPrefs.GetInt("visited1026") == 1;
		conditions.visited0702 = PlayerPrefs.GetInt("visited0702") == 1;
		conditions.visited1015 = PlayerPrefs.GetInt("visited1015") == 1;
		// c1Enabled to c6Enabled are saved and loaded but not reset by newGame, so their in-memory
		// values carry into a new game.
		conditions.c1Enabled = PlayerPrefs.GetInt("c1Enabled") == 1;
		conditions.c2Enabled = PlayerPrefs.GetInt("c2Enabled") == 1;
		conditions.c3Enabled = PlayerPrefs.GetInt("c3Enabled") == 1;
		conditions.c4Enabled = PlayerPrefs.GetInt("c4Enabled") == 1;
		conditions.c5Enabled = PlayerPrefs.GetInt("c5Enabled") == 1;
		conditions.c6Enabled = PlayerPrefs.GetInt("c6Enabled") == 1;
		conditions.c1Alt = PlayerPrefs.GetInt("c1Alt") == 1;
		conditions.c2Alt = PlayerPrefs.GetInt("c2Alt") == 1;
		conditions.c3Alt = PlayerPrefs.GetInt("c3Alt") == 1;
		// These possession flags follow the same 1-means-true rule; newGame sets merciaPhone,
		// letter and busPass to true and the rest to false.
		conditions.merciaPhone = PlayerPrefs.GetInt("merciaPhone") == 1;
		conditions.dectPhone = PlayerPrefs.GetInt("dectPhone") == 1;
		conditions.bobPhoneNo = PlayerPrefs.GetInt("bobPhoneNo") == 1;
		conditions.elfPhoneNo = PlayerPrefs.GetInt("elfPhoneNo") == 1;
		conditions.boots = PlayerPrefs.GetInt("boots") == 1;
		conditions.daisyNote = PlayerPrefs.GetInt("daisyNote") == 1;
		conditions.fayDiary = PlayerPrefs.GetInt("fayDiary") == 1;
		conditions.sleepingPotion = PlayerPrefs.GetInt("sleepingPotion") == 1;
		conditions.meat = PlayerPrefs.GetInt("meat") == 1;
		conditions.letter = PlayerPrefs.GetInt("letter") == 1;
		conditions.busPass = PlayerPrefs.GetInt("busPass") == 1;
		conditions.jumpScarePlayed = PlayerPrefs.GetInt("jumpScarePlayed") == 1;
		// Usage and info-viewed flags live on items rather than conditions but use the same
		// encoding.
		items.daisyNoteUsed = PlayerPrefs.GetInt("daisyNoteUsed") == 1;
		items.fayDiaryLenUsed = PlayerPrefs.GetInt("fayDiaryLenUsed") == 1;
		items.fayDiaryElfUsed = PlayerPrefs.GetInt("fayDiaryElfUsed") == 1;
		items.sleepingPotionUsed = PlayerPrefs.GetInt("sleepingPotionUsed") == 1;
		items.meatUsed = PlayerPrefs.GetInt("meatUsed") == 1;
		// The stored key "phoneFayWoodsUsed" differs from the field name phoneElfWoodsUsed.
		// saveGame writes the same key, so the value still round-trips, but renaming only one side
		// would make the flag always load as false.
		items.phoneElfWoodsUsed = PlayerPrefs.GetInt("phoneFayWoodsUsed") == 1;
		items.phoneBobUsed = PlayerPrefs.GetInt("phoneBobUsed") == 1;
		items.letterUsed = PlayerPrefs.GetInt("letterUsed") == 1;
		items.merciaPhoneInfoViewed = PlayerPrefs.GetInt("merciaPhoneInfoViewed") == 1;
		items.dectPhoneInfoViewed = PlayerPrefs.GetInt("dectPhoneInfoViewed") == 1;
		items.bootsInfoViewed = PlayerPrefs.GetInt("bootsInfoViewed") == 1;
		items.daisyNoteInfoViewed = PlayerPrefs.GetInt("daisyNoteInfoViewed") == 1;
		items.fayDiaryInfoViewed = PlayerPrefs.GetInt("fayDiaryInfoViewed") == 1;
		items.sleepingPotionInfoViewed = PlayerPrefs.GetInt("sleepingPotionInfoViewed") == 1;
		items.meatInfoViewed = PlayerPrefs.GetInt("meatInfoViewed") == 1;
		items.letterInfoViewed = PlayerPrefs.GetInt("letterInfoViewed") == 1;
		items.busPassInfoViewed = PlayerPrefs.GetInt("busPassInfoViewed") == 1;
	}

	/// <summary>
	/// Writes every field that loadValues reads, plus a "Save" entry that is 1 on every call. Each
	/// bool is stored as 1 or 0 so it passes the == 1 test on load.
	/// </summary>
	public static void saveGame() 
	{
        PlayerPrefs.SetInt("fullscreenOn", fullscreenOn == true ? 1 : 0);
        PlayerPrefs.SetInt("Save", 1);
		// Stored as text, which keeps leading zeros such as "0104" and non-numeric values like
		// "END." that resetPage must not parse.
		PlayerPrefs.SetString("pageNum", loadText.pageNum);
		// These keys must match loadValues exactly. The write order here has no effect because
		// each key is independent.
		PlayerPrefs.SetInt("visited0101", conditions.visited0101 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0104", conditions.visited0104 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0105", conditions.visited0105 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0107", conditions.visited0107 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0201", conditions.visited0201 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0202", conditions.visited0202 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0301", conditions.visited0301 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0402", conditions.visited0402 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0501", conditions.visited0501 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0807", conditions.visited0807 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0803", conditions.visited0803 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0904", conditions.visited0904 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1101", conditions.visited1101 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited2001", conditions.visited2001 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited2301", conditions.visited2301 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0804", conditions.visited0804 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0810", conditions.visited0810 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1011", conditions.visited1011 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1017", conditions.visited1017 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1803", conditions.visited1803 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1025", conditions.visited1025 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1024", conditions.visited1024 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1604", conditions.visited1604 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1204", conditions.visited1204 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1701", conditions.visited1701 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1601", conditions.visited1601 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1906", conditions.visited1906 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1710", conditions.visited1710 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0604", conditions.visited0604 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1026", conditions.visited1026 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited0702", conditions.visited0702 == true ? 1 : 0);
		PlayerPrefs.SetInt("visited1015", conditions.visited1015 == true ? 1 : 0);
		// The c1Enabled to c6Enabled and Alt flags are stored like the visited flags, so a saved
		// game restores them exactly as they were.
		PlayerPrefs.SetInt("c1Enabled", conditions.c1Enabled == true ? 1 : 0);
		PlayerPrefs.SetInt("c2Enabled", conditions.c2Enabled == true ? 1 : 0);
		PlayerPrefs.SetInt("c3Enabled", conditions.c3Enabled == true ? 1 : 0);
		PlayerPrefs.SetInt("c4Enabled", conditions.c4Enabled == true ? 1 : 0);
		PlayerPrefs.SetInt("c5Enabled", conditions.c5Enabled == true ? 1 : 0);
		PlayerPrefs.SetInt("c6Enabled", conditions.c6Enabled == true ? 1 : 0);
		PlayerPrefs.SetInt("c1Alt", conditions.c1Alt == true ? 1 : 0);
		PlayerPrefs.SetInt("c2Alt", conditions.c2Alt == true ? 1 : 0);
		PlayerPrefs.SetInt("c3Alt", conditions.c3Alt == true ? 1 : 0);
		PlayerPrefs.SetInt("merciaPhone", conditions.merciaPhone == true ? 1 : 0);
		PlayerPrefs.SetInt("dectPhone", conditions.dectPhone == true ? 1 : 0);
		PlayerPrefs.SetInt("bobPhoneNo", conditions.bobPhoneNo == true ? 1 : 0);
		PlayerPrefs.SetInt("elfPhoneNo", conditions.elfPhoneNo == true ? 1 : 0);
		PlayerPrefs.SetInt("boots", conditions.boots == true ? 1 : 0);
		PlayerPrefs.SetInt("daisyNote", conditions.daisyNote == true ? 1 : 0);
		PlayerPrefs.SetInt("fayDiary", conditions.fayDiary == true ? 1 : 0);
		PlayerPrefs.SetInt("sleepingPotion", conditions.sleepingPotion == true ? 1 : 0);
		PlayerPrefs.SetInt("meat", conditions.meat == true ? 1 : 0);
		PlayerPrefs.SetInt("letter", conditions.letter == true ? 1 : 0);
		PlayerPrefs.SetInt("busPass", conditions.busPass == true ? 1 : 0);
		PlayerPrefs.SetInt("jumpScarePlayed", conditions.jumpScarePlayed == true ? 1 : 0);
		// Each item's used and info-viewed state is written separately from its possession flag
		// above, so a held item and a used item round-trip as two keys.
		PlayerPrefs.SetInt("daisyNoteUsed", items.daisyNoteUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("fayDiaryLenUsed", items.fayDiaryLenUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("fayDiaryElfUsed", items.fayDiaryElfUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("sleepingPotionUsed", items.sleepingPotionUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("meatUsed", items.meatUsed == true ? 1 : 0);
		// Written under "phoneFayWoodsUsed" to match the key loadValues reads for this field.
		PlayerPrefs.SetInt("phoneFayWoodsUsed", items.phoneElfWoodsUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("phoneBobUsed", items.phoneBobUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("letterUsed", items.letterUsed == true ? 1 : 0);
		PlayerPrefs.SetInt("merciaPhoneInfoViewed", items.merciaPhoneInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("dectPhoneInfoViewed", items.dectPhoneInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("bootsInfoViewed", items.bootsInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("daisyNoteInfoViewed", items.daisyNoteInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("fayDiaryInfoViewed", items.fayDiaryInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("sleepingPotionInfoViewed", items.sleepingPotionInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("meatInfoViewed", items.meatInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("letterInfoViewed", items.letterInfoViewed == true ? 1 : 0);
		PlayerPrefs.SetInt("busPassInfoViewed", items.busPassInfoViewed == true ? 1 : 0);
	}

	/// <summary>
	/// Resets story progress in memory only. Nothing is written to PlayerPrefs until saveGame runs,
	/// so an existing save can still be loaded until then.
	/// </summary>
	public static void newGame()
	{
		// The opening page. resetPage has no branch for 1401, so loading a save made on this page
		// keeps every flag as stored.
		loadText.pageNum = "1401";
		
		// Clears every visited flag that loadValues restores, so none survives from a game loaded
		// or played earlier in the session.
		conditions.visited0101 = false;
		conditions.visited0104 = false;
		conditions.visited0105 = false;
		conditions.visited0107 = false;
		conditions.visited0201 = false;
		conditions.visited0202 = false;
		conditions.visited0301 = false;
		conditions.visited0402 = false;
		conditions.visited0501 = false;
		conditions.visited0807 = false;
		conditions.visited0803 = false;
		conditions.visited0904 = false;
		conditions.visited1101 = false;
		conditions.visited2001 = false;
		conditions.visited2301 = false;
		conditions.visited0804 = false;
		conditions.visited0810 = false;
		conditions.visited1011 = false;
		conditions.visited1017 = false;
		conditions.visited1803 = false;
		conditions.visited1025 = false;
		conditions.visited1024 = false;
		conditions.visited1604 = false;
		conditions.visited1204 = false;
		conditions.visited1701 = false;
		conditions.visited1601 = false;
		conditions.visited1906 = false;
		conditions.visited1710 = false;
		conditions.visited0604 = false;
		conditions.visited1026 = false;
		conditions.visited0702 = false;
		conditions.visited1015 = false;

		// Only the three Alt flags are reset here; c1Enabled to c6Enabled and fullscreenOn keep
		// their current values.
		conditions.c1Alt = false;
		conditions.c2Alt = false;
		conditions.c3Alt = false;

		// merciaPhone, letter and busPass are the only flags that start true; every other flag
		// below starts false.
		conditions.merciaPhone = true;
		conditions.letter = true;
		conditions.busPass = true;
		conditions.dectPhone = false;
		conditions.bobPhoneNo = false;
		conditions.elfPhoneNo = false;
		conditions.boots = false;
		conditions.daisyNote = false;
		conditions.fayDiary = false;
		conditions.sleepingPotion = false;
		conditions.meat = false;
		conditions.jumpScarePlayed = false;

		// Clears every items flag that saveGame stores, so a new game starts with no item used and
		// no info viewed.
		items.daisyNoteUsed = false;
		items.fayDiaryLenUsed = false;
		items.fayDiaryElfUsed = false;
		items.sleepingPotionUsed = false;
		items.meatUsed = false;
		items.phoneElfWoodsUsed = false;
		items.phoneBobUsed = false;
		items.letterUsed = false;
		items.merciaPhoneInfoViewed = false;
		items.dectPhoneInfoViewed = false;
		items.bootsInfoViewed = false;
		items.daisyNoteInfoViewed = false;
		items.fayDiaryInfoViewed = false;
		items.sleepingPotionInfoViewed = false;
		items.meatInfoViewed = false;
		items.letterInfoViewed = false;
		items.busPassInfoViewed = false;
	}
}
