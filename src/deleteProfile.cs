/*
 * Erases one saved profile from Unity's PlayerPrefs store by deleting a fixed set of keys, each
 * built by putting the `player` string in front of a literal suffix. The coroutine deletePlayer
 * drives everything: it logs, runs the helpers miscStuff, highscores, miscStuff, paperclips and
 * buttons in that order, then waits one second. The helpers never read a value or branch; each one
 * deletes a hard-coded list of keys. Most lists repeat one set of 37 three-digit codes: 101–105,
 * 201–205, 301–304, 401–404, 501–506, 601–605, 701–705 and 801–803. Deleting a key that was never
 * stored has no effect, so running this on a partly filled or already cleared profile is harmless.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class deleteProfile : MonoBehaviour
{
    /// <summary>
    /// This is the key prefix shared by every delete in this class, and it must be set before
    /// deletePlayer starts. With "P1", the lives key becomes "P1lives" and the first high score key
    /// becomes "P1pointscore101". If the field is null, C# concatenation treats it as empty, so the
    /// bare suffixes such as "lives" are deleted instead.
    /// </summary>
    public string player;
    // Use this for initialization
    public virtual void Start()
    {
	}
	
	public virtual void deletePlayer1 () {
        
    }
	
	/// <summary>
	/// All the deletes run synchronously on the first step of the coroutine, within one frame. Only
	/// the one-second wait comes after them. A caller that yields on this coroutine therefore
	/// resumes about a second after the keys are already gone. This class never calls
	/// PlayerPrefs.Save, so when the removals reach disk depends on when Unity next writes
	/// PlayerPrefs.
	/// </summary>
	public virtual IEnumerator deletePlayer(){
		// The log shows the prefix actually in use, which helps confirm which profile's keys are
		// being targeted.
		Debug.Log("calling delete for "+player);
		miscStuff();
		highscores ();
		miscStuff();
		paperclips();
		buttons();
		// WaitForSeconds runs on scaled game time, so if Time.timeScale is zero, this wait and the
		// coroutine never finish. The deletions above are not affected, because they are already
		// done by then.
		yield return new WaitForSeconds (1);
	}
	
	/// <summary>
	/// Deletes 18 keys that are not tied to a level code: beginning, currentWorld, justBeat and
	/// lives, the three owPos axis keys, worldUnlocked1 through worldUnlocked8, and
	/// worldUnlocked801 through worldUnlocked803. The last three reuse the 801–803 codes that
	/// appear in the other helpers.
	/// </summary>
	public virtual void miscStuff () {
    	PlayerPrefs.DeleteKey(""+player+"beginning");
		PlayerPrefs.DeleteKey(""+player+"currentWorld");
		PlayerPrefs.DeleteKey(""+player+"justBeat");
		PlayerPrefs.DeleteKey(""+player+"lives");
		PlayerPrefs.DeleteKey(""+player+"owPosX");
		PlayerPrefs.DeleteKey(""+player+"owPosY");
		PlayerPrefs.DeleteKey(""+player+"owPosZ");
		// The unlock flags use a plain number suffix with no separator. For a player named "P1",
		// world 3's key is "P1worldUnlocked3".
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked1");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked2");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked3");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked4");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked5");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked6");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked7");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked8");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked801");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked802");
		PlayerPrefs.DeleteKey(""+player+"worldUnlocked803");
       
    }
	
	/// <summary>
	/// Deletes one "pointscore" key for each of the 37 level codes. Each key is the prefix, then
	/// "pointscore", then the code, so the two literals join into one suffix such as
	/// "pointscore503". For player "P1" that gives "P1pointscore503". A new level code has to be
	/// added here and in each list in paperclips and buttons, or its data will survive a profile
	/// delete.
	/// </summary>
	public virtual void highscores () {
    	PlayerPrefs.DeleteKey(""+player+"pointscore"+"101");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"102");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"103");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"104");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"105");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"201");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"202");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"203");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"204");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"205");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"301");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"302");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"303");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"304");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"401");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"402");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"403");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"404");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"501");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"502");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"503");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"504");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"505");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"506");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"601");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"602");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"603");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"604");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"605");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"701");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"702");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"703");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"704");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"705");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"801");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"802");
		PlayerPrefs.DeleteKey(""+player+"pointscore"+"803");
    }
	
	/// <summary>
	/// Deletes 149 keys: the single totalClips counter, then four families (clip1, clip2, clip3 and
	/// clipsLevel), each covering the same 37 level codes as highscores. For player "P1" and code
	/// 503, the keys are "P1clip1503", "P1clip2503", "P1clip3503" and "P1clipsLevel503".
	/// </summary>
	public virtual void paperclips () {
    	PlayerPrefs.DeleteKey(""+player+"totalClips");
		// Each family name and code join with no separator, so "clip1" plus "101" gives the suffix
		// "clip1101".
		PlayerPrefs.DeleteKey(""+player+"clip1"+"101");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"102");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"103");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"104");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"105");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"201");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"202");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"203");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"204");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"205");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"301");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"302");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"303");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"304");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"401");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"402");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"403");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"404");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"501");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"502");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"503");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"504");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"505");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"506");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"601");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"602");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"603");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"604");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"605");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"701");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"702");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"703");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"704");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"705");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"801");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"802");
		PlayerPrefs.DeleteKey(""+player+"clip1"+"803");
		// The second family repeats the same 37 codes, from 101 through 803.
		PlayerPrefs.DeleteKey(""+player+"clip2"+"101");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"102");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"103");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"104");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"105");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"201");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"202");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"203");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"204");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"205");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"301");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"302");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"303");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"304");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"401");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"402");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"403");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"404");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"501");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"502");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"503");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"504");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"505");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"506");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"601");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"602");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"603");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"604");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"605");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"701");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"702");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"703");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"704");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"705");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"801");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"802");
		PlayerPrefs.DeleteKey(""+player+"clip2"+"803");
		// The third family repeats the same 37 codes.
		PlayerPrefs.DeleteKey(""+player+"clip3"+"101");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"102");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"103");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"104");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"105");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"201");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"202");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"203");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"204");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"205");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"301");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"302");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"303");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"304");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"401");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"402");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"403");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"404");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"501");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"502");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"503");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"504");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"505");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"506");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"601");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"602");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"603");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"604");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"605");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"701");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"702");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"703");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"704");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"705");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"801");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"802");
		PlayerPrefs.DeleteKey(""+player+"clip3"+"803");
		// The clipsLevel family repeats the same 37 codes. It is kept apart from the clip1–clip3
		// keys and from totalClips.
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"101");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"102");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"103");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"104");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"105");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"201");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"202");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"203");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"204");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"205");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"301");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"302");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"303");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"304");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"401");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"402");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"403");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"404");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"501");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"502");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"503");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"504");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"505");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"506");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"601");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"602");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"603");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"604");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"605");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"701");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"702");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"703");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"704");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"705");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"801");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"802");
		PlayerPrefs.DeleteKey(""+player+"clipsLevel"+"803");
    }
	
	/// <summary>
	/// Deletes the buttonTotal counter, then one "BN" key for each of the 37 level codes, plus
	/// three more codes. That makes 41 coded keys and 42 keys in total. For player "P1" and code
	/// 205, the key is "P1BN205".
	/// </summary>
	public virtual void buttons () {
		PlayerPrefs.DeleteKey(""+player+"buttonTotal");
		PlayerPrefs.DeleteKey(""+player+"BN"+"101");
		PlayerPrefs.DeleteKey(""+player+"BN"+"102");
		PlayerPrefs.DeleteKey(""+player+"BN"+"103");
		PlayerPrefs.DeleteKey(""+player+"BN"+"104");
		PlayerPrefs.DeleteKey(""+player+"BN"+"105");
		PlayerPrefs.DeleteKey(""+player+"BN"+"201");
		PlayerPrefs.DeleteKey(""+player+"BN"+"202");
		PlayerPrefs.DeleteKey(""+player+"BN"+"203");
		PlayerPrefs.DeleteKey(""+player+"BN"+"204");
		PlayerPrefs.DeleteKey(""+player+"BN"+"205");
		PlayerPrefs.DeleteKey(""+player+"BN"+"301");
		PlayerPrefs.DeleteKey(""+player+"BN"+"302");
		PlayerPrefs.DeleteKey(""+player+"BN"+"303");
		PlayerPrefs.DeleteKey(""+player+"BN"+"304");
		PlayerPrefs.DeleteKey(""+player+"BN"+"401");
		PlayerPrefs.DeleteKey(""+player+"BN"+"402");
		PlayerPrefs.DeleteKey(""+player+"BN"+"403");
		PlayerPrefs.DeleteKey(""+player+"BN"+"404");
		PlayerPrefs.DeleteKey(""+player+"BN"+"501");
		PlayerPrefs.DeleteKey(""+player+"BN"+"502");
		PlayerPrefs.DeleteKey(""+player+"BN"+"503");
		PlayerPrefs.DeleteKey(""+player+"BN"+"504");
		PlayerPrefs.DeleteKey(""+player+"BN"+"505");
		PlayerPrefs.DeleteKey(""+player+"BN"+"506");
		PlayerPrefs.DeleteKey(""+player+"BN"+"601");
		PlayerPrefs.DeleteKey(""+player+"BN"+"602");
		PlayerPrefs.DeleteKey(""+player+"BN"+"603");
		PlayerPrefs.DeleteKey(""+player+"BN"+"604");
		PlayerPrefs.DeleteKey(""+player+"BN"+"605");
		PlayerPrefs.DeleteKey(""+player+"BN"+"701");
		PlayerPrefs.DeleteKey(""+player+"BN"+"702");
		PlayerPrefs.DeleteKey(""+player+"BN"+"703");
		PlayerPrefs.DeleteKey(""+player+"BN"+"704");
		PlayerPrefs.DeleteKey(""+player+"BN"+"705");
		PlayerPrefs.DeleteKey(""+player+"BN"+"801");
		PlayerPrefs.DeleteKey(""+player+"BN"+"802");
		PlayerPrefs.DeleteKey(""+player+"BN"+"803");
		// Codes 1001–1003 appear only in this list. The high score, clip and world unlock lists
		// stop at 803, so no key with these codes is deleted anywhere else in this class.
		PlayerPrefs.DeleteKey(""+player+"BN"+"1001");
		PlayerPrefs.DeleteKey(""+player+"BN"+"1002");
		PlayerPrefs.DeleteKey(""+player+"BN"+"1003");
    }
	
	public virtual void Main()
    {
	}
}
