/*
 * Holds per-language data and picks the active language and word list. On Awake a saved "lang"
 * preference is reused; otherwise one is chosen from the system language and saved. choosecurwords
 * then points curwords at the matching wordset array, and changelang repeats the save and pick at
 * runtime. text returns a UI string in the active language.
 */
using UnityEngine;

public class lang : MonoBehaviour
{
    static lang _ins;
    /// <summary>
    /// Index into lng; the 4 here is replaced in Awake, either from the preference or from the
    /// system language.
    /// </summary>
    public int language = 4;
    public langdata[] lng;
    [System.Serializable]
    public class langdata
    {
        public string curlang;
        public string[] txt;
        public string[] letters;
        public string[] excludestartletters;
        public string[] excludeendletters;
    }
    public static lang ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = FindObjectOfType<lang>();
            }
            return _ins;
        }
    }
    public string text(int val)
    {
        // Commas act as line breaks, so "Play,again" becomes two lines and a text cannot show a
        // literal comma.
        return lng[language].txt[val].Replace(",", "\n");
    }
    [HideInInspector]
    public string[] curwords;
    public string[] alphabet;
    /// <summary>
    /// The 33 letters of the Russian alphabet, in order.
    /// </summary>
    public string[] alphabetru = new string[]
    {
        "А", "Б", "В", "Г", "Д", "Е", "Ё", "Ж", "З", "И", "Й", "К", "Л", "М", "Н", "О", "П", "Р", "С", "Т", "У", "Ф", "Х", "Ц", "Ч", "Ш",
        "Щ", "Ъ", "Ы", "Ь", "Э", "Ю", "Я"
    };
    private void Awake()
    {
        if (_ins == null)
        {
            _ins = this;
        }
        processlanguagechange();
        choosecurwords();
    }
    public void changelang(int val)
    {
        // Ignored while menus.ins.working is set.
        if (menus.ins.working)
        {
            return;
        }
        savelanguage(val);
        choosecurwords();
    }
    void processlanguagechange()
    {
        if (!PlayerPrefs.HasKey("lang"))
        {
            // Codes: 0 for any other language, 1 Spanish, 2 Russian, 3 Portuguese, 4 French, 5
            // German, 6 Turkish, 7 Italian; choosecurwords uses the same order.
            if(Application.systemLanguage == SystemLanguage.Spanish)
            {
                savelanguage(1);
            }
            else if(Application.systemLanguage == SystemLanguage.Russian)
            {
                savelanguage(2);
            }
            else if(Application.systemLanguage == SystemLanguage.Portuguese)
            {
                savelanguage(3);
            }
            else if(Application.systemLanguage == SystemLanguage.French)
            {
                savelanguage(4);
            }
            else if(Application.systemLanguage == SystemLanguage.German)
            {
                savelanguage(5);
            }
            else if(Application.systemLanguage == SystemLanguage.Turkish)
            {
                savelanguage(6);
            }
            else if(Application.systemLanguage == SystemLanguage.Italian)
            {
                savelanguage(7);
            }
            else
            {
                savelanguage(0);
            }
        }
        else
        {
            language = PlayerPrefs.GetInt("lang");
        }
    }
    void savelanguage(int val)
    {
        language = val;
        PlayerPrefs.SetInt("lang", language);
    }

    /// <summary>
    /// A language value outside 0 to 7 leaves curwords as it was.
    /// </summary>
    private void choosecurwords()
    {
        if (language == 0)
        {
            curwords = wordset.en;
        }
        if (language == 1)
        {
            curwords = wordset.sp;
        }
        if (language == 2)
        {
            curwords = wordset.ru;
        }
        if (language == 3)
        {
            curwords = wordset.po;
        }
        if (language == 4)
        {
            curwords = wordset.fr;
        }
        if (language == 5)
        {
            curwords = wordset.ge;
        }
        if (language == 6)
        {
            curwords = wordset.tu;
        }
        if (language == 7)
        {
            curwords = wordset.it;
        }
    }
}
