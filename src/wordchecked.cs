/*
 * Checks the current word list and reports problems to the console. Start runs checkstartend,
 * which also copies the list into usedwords, and then checklength. Both read the letters,
 * excludestartletters and excludeendletters lists of lang.ins.lng[lang.ins.language] and compare
 * single characters to them as strings. countwords sorts alphabet entries by how many words start
 * and end with them.
 */
using System.Collections.Generic;
using UnityEngine;

public class wordchecked : MonoBehaviour {
    public List<string> usedwords = new List<string>();
    public List<string> letterstoadd = new List<string>();
    public List<string> lettersnostart = new List<string>();
    public List<string> lettersnoend = new List<string>();

    void Start()
    {
        checkstartend();
        checklength();
    }

    /// <summary>
    /// Accepts words of 4 to 8 characters that contain no space, hyphen, period, comma or
    /// apostrophe and are not in usedwords.
    /// </summary>
    bool checkstandards(string word)
    {
        if ((word.Length > 8 || word.Length < 4) || (word.Contains(" ") || word.Contains("-") || word.Contains(".") || word.Contains(",") || word.Contains("'")) || (usedwords.Contains(word)))
        {
            return false;
        }
        return true;
    }

    void checklength()
    {
        List<string> letters = new List<string>(lang.ins.lng[lang.ins.language].letters);
        List<string> excludestart = new List<string>(lang.ins.lng[lang.ins.language].excludestartletters);
        List<string> excludeend = new List<string>(lang.ins.lng[lang.ins.language].excludeendletters);
        print(lang.ins.curwords.Length);
        // Each word must be non-empty, since its first and last characters are taken with
        // Substring.
        for (int i = 0; i < lang.ins.curwords.Length; i++)
        {

            if (lang.ins.curwords[i].Length > 8)
            {
                print("long :" + lang.ins.curwords[i]);

            }
            if (lang.ins.curwords[i].Length < 4)
            {
                print("short :" + lang.ins.curwords[i]);

            }
            if (lang.ins.curwords[i].Substring(0, 1) == " " || lang.ins.curwords[i].Substring(lang.ins.curwords[i].Length - 1, 1) == " ")
            {
                print("empty :" + lang.ins.curwords[i]);
            }
            int maxCount = 0;
            int maxNoStartCount = 0;
            // Looks only at inner characters, from the second to the second-last; in a 4-letter
            // word, that means positions 1 and 2.
            for (int j = 1; j < lang.ins.curwords[i].Length - 1; j++)
            {

                // maxCount counts inner letters allowed at a word start and maxNoStartCount counts
                // those allowed at a word end; a word with none of either kind is printed.
                if (letters.Contains(lang.ins.curwords[i].Substring(j, 1)) && !excludestart.Contains(lang.ins.curwords[i].Substring(j, 1)))
                {
                    maxCount++;


                }
                if (letters.Contains(lang.ins.curwords[i].Substring(j, 1)) && !excludeend.Contains(lang.ins.curwords[i].Substring(j, 1)))
                {
                    maxNoStartCount++;

                }
            }
            if (maxNoStartCount < 1 || maxCount < 1)
            {
                print(lang.ins.curwords[i]);
            }

        }

    }

    void checkstartend()
    {
        List<string> letters = new List<string>(lang.ins.lng[lang.ins.language].letters);
        List<string> excludestart = new List<string>(lang.ins.lng[lang.ins.language].excludestartletters);
        List<string> excludeend = new List<string>(lang.ins.lng[lang.ins.language].excludeendletters);
        List<string> specificwords = new List<string>();

        usedwords = new List<string>(lang.ins.curwords);

        for (int i = 0; i < lang.ins.curwords.Length; i++)
        {
            // Prints each word whose first or last character is not in letters.
            if (!letters.Contains(lang.ins.curwords[i].Substring(0, 1)) || !letters.Contains(lang.ins.curwords[i].Substring(lang.ins.curwords[i].Length - 1, 1)))
            {
                print(lang.ins.curwords[i]);
            }
        }

        // For each letter allowed at a start, counts the words beginning with it whose last letter
        // is in letters and not in excludeend, and reports the letter if fewer than three are
        // found. Each word matches at most one end letter, so the count is a number of words when
        // letters holds no repeats.
        for (int i = 0; i < letters.Count; i++)
        {
            if (excludestart.Contains(letters[i]))
            {
                continue;
            }
            // Cleared for each letter so that the previous letter's words are not counted.
            specificwords.Clear();
            for (int j = 0; j < lang.ins.curwords.Length; j++)
            {
                if (lang.ins.curwords[j].Substring(0, 1) == letters[i])
                {
                    specificwords.Add(lang.ins.curwords[j]);
                }
            }
            int maxNoStartCount = 0;
            for (int j = 0; j < letters.Count; j++)
            {
                for (int k = 0; k < specificwords.Count; k++)
                {
                    if (specificwords[k].Substring(specificwords[k].Length - 1, 1) == letters[j] && !excludeend.Contains(letters[j]))
                    {

                        maxNoStartCount++;

                    }
                }
            }
            if (maxNoStartCount < 3)
            {
                print("Letter " + letters[i] + "ends without exclude " + maxNoStartCount + " times");
            }
        }

        // The reverse check: for each letter allowed at an end, counts the words ending with it
        // whose first letter is in letters and not in excludeend.
        for (int i = 0; i < letters.Count; i++)
        {
            if (excludeend.Contains(letters[i]))
            {
                continue;
            }
            specificwords.Clear();
            for (int j = 0; j < lang.ins.curwords.Length; j++)
            {
                if (lang.ins.curwords[j].Substring(lang.ins.curwords[j].Length - 1, 1) == letters[i])
                {
                    specificwords.Add(lang.ins.curwords[j]);
                }
            }
            int maxNoEndCount = 0;
            for (int j = 0; j < letters.Count; j++)
            {
                for (int k = 0; k < specificwords.Count; k++)
                {
                    if (specificwords[k].Substring(0, 1) == letters[j] && !excludeend.Contains(letters[j]))
                    {

                        maxNoEndCount++;

                    }
                }
            }
            if (maxNoEndCount < 3)
            {
                print("Letter " + letters[i] + "starts without exclude " + maxNoEndCount + " times");
            }
        }



    }

    /// <summary>
    /// Fills letterstoadd with alphabet entries that start or end at least three words, printing
    /// both counts for each entry. The lists are not cleared, so another call appends again.
    /// </summary>
    void countwords()
    {
        for (int i = 0; i < lang.ins.alphabet.Length; i++)
        {
            int maxStartCount = 0;
            int maxEndCount = 0;
            for (int j = 0; j < lang.ins.curwords.Length; j++)
            {
                if (lang.ins.curwords[j].Substring(0, 1) == lang.ins.alphabet[i])
                {
                    maxStartCount++;
                }
            }
            for (int j = 0; j < lang.ins.curwords.Length; j++)
            {
                if (lang.ins.curwords[j].Substring(lang.ins.curwords[j].Length - 1, 1) == lang.ins.alphabet[i])
                {
                    maxEndCount++;
                }
            }
            if (maxStartCount >= 3 || maxEndCount >= 3)
            {

                letterstoadd.Add("" + lang.ins.alphabet[i]);
            }
            print("" + lang.ins.alphabet[i] + " " + maxStartCount + " " + maxEndCount);
        }

        // Second pass over those letters: too few starts puts a letter in lettersnostart,
        // otherwise too few ends puts it in lettersnoend, so each letter lands in at most one
        // list. For example, 5 starts and 1 end gives lettersnoend, while 1 start and 4 ends gives
        // lettersnostart.
        for (int i = 0; i < lang.ins.alphabet.Length; i++)
        {
            int maxStartCount = 0;
            int maxEndCount = 0;
            if (!letterstoadd.Contains(lang.ins.alphabet[i]))
            {
                continue;
            }
            for (int j = 0; j < lang.ins.curwords.Length; j++)
            {
                if (lang.ins.curwords[j].Substring(0, 1) == lang.ins.alphabet[i])
                {
                    maxStartCount++;
                }
            }
            for (int j = 0; j < lang.ins.curwords.Length; j++)
            {
                if (lang.ins.curwords[j].Substring(lang.ins.curwords[j].Length - 1, 1) == lang.ins.alphabet[i])
                {
                    maxEndCount++;
                }
            }
            if (maxStartCount < 3)
            {
                lettersnostart.Add("" + lang.ins.alphabet[i]);
            }
            else if (maxEndCount < 3)
            {
                lettersnoend.Add("" + lang.ins.alphabet[i]);
            }


        }
    }

    }
