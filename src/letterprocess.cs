/*
 * Builds each round's word cross: a vertical word whose bottom tile holds the previous letter, a
 * word running right from one of its tiles, and a word running left into another.
 * gameplay.ins.correctword picks which one gets an extra random letter: 0 is the right word, 1 the
 * left word and 2 the vertical word. createnewword picks the words with findword, randomprevword
 * and processwrong, runs the three placing coroutines at once, and waits on upperword, which
 * placeitup2 fills. Results are shared through gameplay.ins and through lastletters, whose slots
 * are right, left and vertical.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class letterprocess : MonoBehaviour
{
	/// <summary>
	/// Unit steps by direction index: 0 is right, 1 is left and 2 is up; tiles are laid 1.16 units
	/// apart along them.
	/// </summary>
	[HideInInspector]
	public Vector2[] directions = new Vector2[]{new Vector2(1f,0f), new Vector2(-1, 0f), new Vector2(0f, 1f)};
	private static letterprocess _ins;
	public GameObject letterobj;
	public List<letter> upperword = new List<letter>();
	public letter[] lastletters;
	public letter curlastletter;
	public handmove hand;
	public helpbox[] helpboxes;
	
	/// <summary>
	/// Returns the instance set in Awake, or searches the scene when it is asked for before then.
	/// </summary>
	public static letterprocess ins
	{
		get {
			if (_ins == null) {
				_ins = FindObjectOfType<letterprocess> ();
			}
			return _ins;
		}
	}

	void Awake()
	{
		if (_ins == null) {
			_ins = this;
		}
	}
	
	public IEnumerator createnewword (string prevletter, bool createfirstletter)
	{
		// Integer range, so the value is 0, 1 or 2; the word placed in that direction gets the
		// inserted letter.
		gameplay.ins.correctword = Random.Range (0, 3);
		int correct = gameplay.ins.correctword;
		
		List<string> startwords = new List<string> ();
		List<Vector2> startplaces = new List<Vector2> ();
		
		List<int> startplace = new List<int>();
		
		// Only the words picked this round are kept out of findword's results.
		gameplay.ins.usedwords.Clear ();
		
		string tempword = findword (prevletter [0], false);
		tempword = processwrong (tempword, 2, correct);
		startwords.Add (tempword);
		startplaces.Add (gameplay.ins.startpl);
		// Index in the vertical word where the right word crosses; it is taken after processwrong,
		// so it counts any inserted letter.
		startplace.Add(randomprevword(startwords[0], true));
		
		tempword = findword (startwords[0].Substring(startplace[0],1)[0], true);
		tempword = processwrong (tempword, 0, correct);
		startwords.Add (tempword);
		// The vertical word is laid out reversed, so character index k sits at row length - k - 1
		// above startpl. Example: a 5-letter word crossed at index 1 puts the right word 3 rows
		// up, 3.48 units.
		startplaces.Add (gameplay.ins.startpl + new Vector2(0f,1.16f*((startwords[0].Length-startplace[0]-1))));
		// Row of the right word's crossing, passed on so placeitup2 tints that tile.
		int startunit = startwords [0].Length - startplace [0] - 1;
		
		startplace.Add(randomprevword(startwords[0], false));
		
		tempword = findword (startwords[0].Substring(startplace[1],1)[0], false);
		tempword = processwrong (tempword, 1, correct);
		startwords.Add (tempword);
		startplaces.Add (gameplay.ins.startpl + new Vector2(0f,1.16f*((startwords[0].Length-startplace[1]-1))));
		
		StartCoroutine (placeitup2 (startplaces [0], startwords [0], correct, createfirstletter,startunit));
		StartCoroutine (placeitright0 (startplaces [1], startwords [1], correct));
		// The left word gets unitplace -1, so only its far end is tinted.
		StartCoroutine (placeitleft1 (startplaces [2], startwords [2], correct, false,-1));
		
		timer.ins.showtime ();
		// Gives the letter-placing coroutines a head start before the hand, the timer and touch
		// input are enabled, and waits until every tile of the vertical word is placed.
		yield return new WaitForSeconds (0.4f);
		while (upperword.Count < startwords [0].Length)
			yield return null;
		hand.start(correct);
		
		// An upperword index equals the row, so this is the vertical tile shared with the altered
		// word; the shared crossing tile also gets the wrong flag.
		if (correct == 0) {
			upperword[upperword.Count - startplace[0]-1].wrong = true;
		} else if (correct == 1) {
			upperword[upperword.Count - startplace[1]-1].wrong = true;
		}
		
		timer.ins.starttime ();
		gameplay.ins.cantouch = true;
	}
	
	public IEnumerator placeitup2 (Vector2 start, string val, int wronganswer, bool firstletter,int unitplace)
	{
		int dir = 2;
		bool wrong = false;
		
		if (dir == wronganswer) {
			wrong = true;
		}
		// Rebuilt each round; createnewword waits on its count, and each index matches a row above
		// the bottom tile.
		upperword.Clear ();
		processhelpboxes (0, val.Length, start);
		
		for (int i = 0; i < val.Length; i++) {
			// Without a new first letter, the previous round's tile in curlastletter becomes the
			// bottom tile and is reused, not spawned.
			if (i == 0 && !firstletter) {
				upperword.Add (curlastletter);
				curlastletter.wrong = wrong;
			} else {
				// Spawned one unit above its cell; appear then tweens it down into place.
				GameObject tempobj = Instantiate (letterobj, new Vector3 (start.x + directions [dir].x * i * 1.16f, start.y + 1.00f + directions [dir].y * i * 1.16f, 0f), letterobj.transform.rotation);
				// Tints the top tile and the tile where the right word crosses.
				if(i == val.Length-1||i==unitplace)
					colorletter(tempobj);
				letter templetter = tempobj.GetComponent<letter> ();
				// Reads the word from its end, so i = 0 is the last character, at the bottom.
				templetter.appear (start + directions [dir] * i * 1.16f, findandattachletters(dir,wronganswer, i,val.Length-1,val.Substring (val.Length - i - 1, 1), templetter));
				templetter.wrong = wrong;
				
				upperword.Add (templetter);
				if (i == val.Length - 1) {
					lastletters[2] = templetter;
				}
				// The pause staggers the tiles, while the three placing coroutines run at the same
				// time.
				yield return new WaitForSeconds (0.05f);
			}
		}
	}
	
	public IEnumerator placeitright0 (Vector2 start, string val, int wronganswer)
	{
		int dir = 0;
		bool wrong = false;
		if (dir == wronganswer) {
			wrong = true;
		}
		processhelpboxes (1, val.Length, start);		
		// Starts at 1 because index 0 is the crossing tile already placed by the vertical word;
		// these tiles are not added to upperword.
		for (int i = 1; i < val.Length; i++) {
			GameObject tempobj = Instantiate (letterobj, new Vector3 (start.x + directions [dir].x * i * 1.16f, start.y + 1.00f + directions [dir].y * i * 1.16f, 0f), letterobj.transform.rotation);
			letter templetter = tempobj.GetComponent<letter> ();
			templetter.appear (start + directions [dir] * i * 1.16f, findandattachletters(dir,wronganswer, i,val.Length-1,val.Substring (i, 1), templetter));
			templetter.wrong = wrong;
			
			if (i == val.Length - 1) {
				lastletters[0] = templetter;
			}
			yield return new WaitForSeconds (0.05f);
		}
	}
	
	public IEnumerator placeitleft1 (Vector2 start, string val, int wronganswer, bool firstletter,int unitplace)
	{
		int dir = 1;
		bool wrong = false;
		if (dir == wronganswer) {
			wrong = true;
		}
		processhelpboxes (2, val.Length, start);
		
		for (int i = 0; i < val.Length; i++) {
			
			// dir is fixed at 1, so index 0, the crossing tile, is always skipped.
			if (i == 0 && dir == 1)
				continue;
			
			GameObject tempobj = Instantiate (letterobj, new Vector3 (start.x + directions [dir].x * i * 1.16f, start.y + 1.00f + directions [dir].y * i * 1.16f, 0f), letterobj.transform.rotation);
			if(i==val.Length-1||i==unitplace)
				colorletter(tempobj);
			letter templetter = tempobj.GetComponent<letter> ();
			// Reversed like the vertical word, so the word reads left to right and ends at the
			// crossing.
			templetter.appear (start + directions [dir] * i * 1.16f, findandattachletters(dir,wronganswer, i,val.Length-1,val.Substring (val.Length - i - 1, 1), templetter));
			templetter.wrong = wrong;
			
			if (i == val.Length - 1) {
				lastletters[1] = templetter;
			}
			yield return new WaitForSeconds (0.05f);
		}
	}
	
	
	public void processhelpboxes (int placement, int length, Vector2 place)
	{
		// Once the saved insshow count exceeds 15, the help boxes are no longer placed or shown.
		if (PlayerPrefs.GetInt ("insshow") > 15)
			return;
		
		if (placement == 0) {
			// Box 0 goes to the vertical word's top tile, box 1 to the right word's crossing tile
			// and box 2 to the left word's far tile. Each long side is 1.14 per letter plus 0.245,
			// so 4 letters give 4.805.
			helpboxes [0].transform.position = new Vector3 (place.x, place.y + ((length - 1) * 1.16f), 0f);
			helpboxes [0].img.sizeDelta = new Vector2 (1.28f, 1.14f * length + 0.245f);
		} else if (placement == 1) {
			helpboxes [1].transform.position = new Vector3 (place.x, place.y, 0f);
			helpboxes [1].img.sizeDelta = new Vector2 (1.14f * length + 0.245f, 1.28f);
		} else if (placement == 2) {
			helpboxes [2].transform.position = new Vector3 (place.x - ((length - 1) * 1.16f), place.y, 0f);
			helpboxes [2].img.sizeDelta = new Vector2 (1.14f * length + 0.245f, 1.28f);
		}
		// Started by name so that resetboxes can stop it; each of the three calls starts another
		// copy.
		StartCoroutine ("showboxes");
	}
	
	IEnumerator showboxes ()
	{
		helpboxes [0].gameObject.SetActive (true);
		helpboxes [1].gameObject.SetActive (true);
		helpboxes [2].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		helpboxes [0].image.DOFade (0.95f, 0.5f);
		helpboxes [1].image.DOFade (0.95f, 0.5f);
		helpboxes [2].image.DOFade (0.95f, 0.5f);
	}

	/// <summary>
	/// Stops pending fades and returns the boxes to transparent white, green and yellow before
	/// hiding them, so the next showboxes fades in from zero.
	/// </summary>
	public void resetboxes ()
	{
		StopCoroutine ("showboxes");
		helpboxes [0].image.DOKill (false);
		helpboxes [1].image.DOKill (false);
		helpboxes [2].image.DOKill (false);
		helpboxes [0].image.color = new Color (1f, 1f, 1f, 0f);
		helpboxes [1].image.color = new Color (0f, 1f,0f,0f);
		helpboxes [2].image.color = new Color (1f, 1f, 0f, 0f);
		
		helpboxes [0].gameObject.SetActive (false);
		helpboxes [1].gameObject.SetActive (false);
		helpboxes [2].gameObject.SetActive (false);
	}

	public void colorletter (GameObject tempobj)
	{
		SpriteRenderer spr = tempobj.GetComponent<SpriteRenderer>();
		spr.color = new Color (1f, 0.5f, 0f, 1f);
	}
	
	private string findandattachletters(int dir, int wronganswer, int i, int length, string val, letter curletter)
	{
		// length is the last index, so this stores the altered word's far-end tile and its letter
		// in gameplay.ins.
		if(dir == wronganswer && i == length)
		{
			gameplay.ins.lastletter = val;
			gameplay.ins.lastletterobj = curletter;
		}
		
		return val;
	}
	
	/// <summary>
	/// Picks a word ending with curletter, or starting with it when starts is true. The scan begins
	/// at a random index and wraps around, so choices vary but every word is checked once. The far
	/// end must be a letter that words end with, as a next vertical word may end with it, and the
	/// word must not be in usedwords. If nothing fits, "XXXX" is returned.
	/// </summary>
	string findword (char curletter, bool starts)
	{
		// Random start index for the wrap-around scan.
		int num = Random.Range (0, lang.ins.curwords.Length);
		char checkchar = 'A';
		
		// Each alphabet entry and each exclude entry is cut to its first character for matching.
		char[] chars = new char[lang.ins.lng [lang.ins.language].letters.Length];
		
		List<char> excludedstart = new List<char> ();
		List<char> excludedend = new List<char> ();
		
		List<char> allowedstart = new List<char> ();
		List<char> allowedend = new List<char> ();
		
		for (int i = 0; i<lang.ins.lng[lang.ins.language].excludestartletters.Length; i++) {
			excludedstart.Add (lang.ins.lng [lang.ins.language].excludestartletters [i] [0]);
		}
		for (int i = 0; i<lang.ins.lng[lang.ins.language].excludeendletters.Length; i++) {
			excludedend.Add (lang.ins.lng [lang.ins.language].excludeendletters [i] [0]);
		}
		
		for (int x = 0; x < chars.Length; x++) {
			chars [x] = lang.ins.lng [lang.ins.language].letters [x] [0];
		}
		
		// Inverts the exclude lists into allowed letter sets: allowedstart ends up as the letters
		// not listed in excludestartletters.
		for (int x = 0; x < chars.Length; x++) {
			if (!excludedstart.Contains (chars [x])) {
				allowedstart.Add (chars [x]);
			}
		}
		for (int x = 0; x < chars.Length; x++) {
			if (!excludedend.Contains (chars [x])) {
				allowedend.Add (chars [x]);
			}
		}
		
		char[] startc = allowedstart.ToArray ();
		char[] endc = allowedend.ToArray ();
		
		// Snapshot of this round's picks; usedwords grows only when findword returns a word.
		string[] used = gameplay.ins.usedwords.ToArray ();
		
		char checkend = 'A';
		string temp;
		// Both branches test the word's other end against endc, the letters not listed in
		// excludeendletters.
		for (int i = num; i < lang.ins.curwords.Length; i++) {
			temp = lang.ins.curwords [i];
			if (starts) {
				checkchar = temp.Substring (0, 1) [0];
				if (checkchar != curletter)
					continue;
				checkend = temp.Substring (temp.Length - 1, 1) [0];
				
				if (!containchar (endc, checkend))
					continue;
				
				if (contain (used, temp))
					continue;
			} else {
				checkchar = temp.Substring (temp.Length - 1, 1) [0];
				
				if (checkchar != curletter)
					continue;
				
				checkend = temp.Substring (0, 1) [0];
				
				if (!containchar (endc, checkend))
					continue;
				
				if (contain (used, temp))
					continue;
			}
			// Recorded in allwords, and in usedwords so the same word is not picked again this
			// round.
			gameplay.ins.allwords.Add (temp);
			gameplay.ins.usedwords.Add (temp);
			return temp;
		}
		
		for (int i = 0; i < num; i++) {
			temp = lang.ins.curwords [i];
			if (starts) {
				checkchar = temp.Substring (0, 1) [0];
				if (checkchar != curletter)
					continue;
				checkend = temp.Substring (temp.Length - 1, 1) [0];
				
				if (!containchar (endc, checkend))
					continue;
				
				if (contain (used, temp))
					continue;
			} else {
				checkchar = temp.Substring (temp.Length - 1, 1) [0];
				
				if (checkchar != curletter)
					continue;
				
				checkend = temp.Substring (0, 1) [0];
				
				if (!containchar (endc, checkend))
					continue;
				
				if (contain (used, temp))
					continue;
			}
			
			gameplay.ins.allwords.Add (temp);
			gameplay.ins.usedwords.Add (temp);
			return temp;
		}
		return "XXXX";
	}
	
	/// <summary>
	/// Linear scan with ordinal string equality.
	/// </summary>
	bool contain (string[] array, string val)
	{
		for (int len = array.Length, i = 0; i < len; i++) {
			if (array [i] == val)
				return true;
		}
		return false;
	}
	
	bool containchar (char[] array, char val)
	{
		for (int len = array.Length, i = 0; i < len; i++) {
			if (array [i] == val)
				return true;
		}
		return false;
	}
	
	string processwrong (string val, int dir, int wrong)
	{
		if (dir == wrong) {
			string altletter = lang.ins.lng [lang.ins.language].letters [Random.Range (0, lang.ins.lng [lang.ins.language].letters.Length)];
			// The integer range gives an index from 1 to length - 2, so the inserted letter never
			// becomes the first character and the old last character stays last. Example: CAT can
			// only become C + letter + AT.
			int changeplace = Random.Range (1, val.Length - 1);
			val = val.Substring (0, changeplace) + altletter + val.Substring (changeplace, val.Length - changeplace);
			return val;
		} else {
			return val;
		}
	}
	
	int randomprevword (string curword, bool start)
	{
		// The upper bound excludes the last index. From there the loop steps through each place
		// once until the letter is in the language alphabet and not in the exclude list; if no
		// place is, it ends on the last one tried.
		int randomplacement = Random.Range (0, curword.Length - 1);
		List<string> excludeletters = new List<string> ();
		List<string> letters = new List<string> (lang.ins.lng [lang.ins.language].letters);
		
		if (start) {
			excludeletters = new List<string> (lang.ins.lng [lang.ins.language].excludestartletters);
		} else {
			excludeletters = new List<string> (lang.ins.lng [lang.ins.language].excludeendletters);
		}
		
		string templetter = curword.Substring (randomplacement, 1);
		int tries = 0;
		while((excludeletters.Contains(templetter)||!letters.Contains(templetter)) && ++tries < curword.Length - 1)
		{
			randomplacement = (randomplacement + 1) % (curword.Length - 1);
			templetter = curword.Substring (randomplacement,1);
		}
		return randomplacement;
	}

	/// <summary>
	/// Draws random alphabet letters until one is not in excludeendletters; the loop has no cap, so
	/// at least one letter must be allowed.
	/// </summary>
	string choosestartletter ()
	{
		List<string> excludeletters = new List<string> (lang.ins.lng [lang.ins.language].excludeendletters);
		List<string> letters = new List<string> (lang.ins.lng [lang.ins.language].letters);

		string temp = letters [Random.Range (0, letters.Count)];
		while (excludeletters.Contains(temp)) {
			temp = letters [Random.Range (0, letters.Count)];
		}
		return temp;
	}
}
