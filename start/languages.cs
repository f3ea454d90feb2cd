/// <summary>
/// The scene's settings of lang.lng: for each language its texts, its letters and the letters that
/// wordset's lists cannot start or end a chain with.
/// </summary>
public static class languages
{
    /// <summary>
    /// Every read of all builds a new array of new langdata objects, so separate reads never share
    /// entries. scene.build reads it twice (once for lng.lng and once for alphabet), and an edit
    /// made through one copy is not seen in the other. Entries are indexed in the order listed,
    /// English 0 to Italiano 7. program.key cycles languages with (language + 1) % 8, so adding or
    /// removing an entry means changing that 8; from Italiano, 7 + 1 = 8 wraps to 0, English.
    /// </summary>
    public static lang.langdata[] all => new[]
    {
        new lang.langdata
        {
            // curlang is printed in brackets at the top of program.view. Each position in txt is a
            // langnumber that scene.build gives its langchanger texts: 0 the play buttons, 1 the
            // statistics buttons, 2 the play hint, 3 the language button, 4 the rate button and 5
            // the rate hint, so every entry must keep six texts in this order. The letters lists
            // differ in size, from 23 in Português to 33 in Русский. Each exclude list here names
            // only letters from its own entry's letters.
            curlang = "English",
            txt = new[] { "PLAY", "STATISTICS", "PICK THE WORD,WITH THE EXTRA LETTER", "ENGLISH", "RATE", "LIKE IT?,RATE IT!" },
            letters = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" },
            excludestartletters = new[] { "J", "Q", "X" },
            excludeendletters = new[] { "J", "Q", "V", "X" },
        },
        new lang.langdata
        {
            curlang = "Español",
            txt = new[] { "JUGAR", "ESTADÍSTICAS", "ELIGE LA PALABRA,CON LA LETRA DE MÁS", "ESPAÑOL", "VALORAR", "¿TE GUSTA?,¡VALÓRALO!" },
            letters = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "Ñ", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" },
            excludestartletters = new[] { "K", "Ñ", "Q", "U", "W", "X" },
            excludeendletters = new[] { "B", "C", "F", "G", "H", "I", "J", "K", "M", "Ñ", "P", "Q", "T", "U", "V", "W", "X", "Y" },
        },
        new lang.langdata
        {
            curlang = "Русский",
            txt = new[] { "ИГРАТЬ", "СТАТИСТИКА", "ВЫБЕРИ СЛОВО,С ЛИШНЕЙ БУКВОЙ", "РУССКИЙ", "ОЦЕНИТЬ", "НРАВИТСЯ?,ОЦЕНИ!" },
            letters = new[] { "А", "Б", "В", "Г", "Д", "Е", "Ё", "Ж", "З", "И", "Й", "К", "Л", "М", "Н", "О", "П", "Р", "С", "Т", "У", "Ф", "Х", "Ц", "Ч", "Ш", "Щ", "Ъ", "Ы", "Ь", "Э", "Ю", "Я" },
            excludestartletters = new[] { "Е", "Ё", "Й", "Х", "Щ", "Ъ", "Ы", "Ь", "Э", "Ю" },
            excludeendletters = new[] { "Б", "В", "Е", "Ё", "Ж", "Й", "М", "П", "У", "Ф", "Х", "Ч", "Ш", "Щ", "Ъ", "Ы", "Э", "Ю" },
        },
        new lang.langdata
        {
            curlang = "Português",
            txt = new[] { "JOGAR", "ESTATÍSTICAS", "ESCOLHA A PALAVRA,COM A LETRA A MAIS", "PORTUGUÊS", "AVALIAR", "GOSTOU?,AVALIE!" },
            letters = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "X", "Z" },
            excludestartletters = new[] { "Q", "X", "Z" },
            excludeendletters = new[] { "B", "C", "D", "F", "G", "H", "I", "J", "M", "N", "P", "Q", "T", "U", "V", "X" },
        },
        new lang.langdata
        {
            curlang = "Français",
            txt = new[] { "JOUER", "STATISTIQUES", "CHOISIS LE MOT,AVEC LA LETTRE EN TROP", "FRANÇAIS", "NOTER", "TU AIMES ?,NOTE-LE !" },
            letters = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" },
            excludestartletters = new[] { "K", "U", "W", "X", "Y", "Z" },
            excludeendletters = new[] { "B", "G", "H", "J", "K", "M", "Q", "V", "W", "Y", "Z" },
        },
        new lang.langdata
        {
            curlang = "Deutsch",
            txt = new[] { "SPIELEN", "STATISTIK", "WÄHLE DAS WORT,MIT DEM EXTRA-BUCHSTABEN", "DEUTSCH", "BEWERTEN", "GEFÄLLT ES DIR?,BEWERTE ES!" },
            letters = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "Ä", "Ö", "Ü", "ß" },
            excludestartletters = new[] { "C", "I", "J", "Q", "U", "X", "Y", "Ä", "Ö", "Ü", "ß" },
            excludeendletters = new[] { "C", "J", "P", "Q", "V", "W", "X", "Y", "Ä", "Ö", "Ü", "ß" },
        },
        new lang.langdata
        {
            curlang = "Türkçe",
            txt = new[] { "OYNA", "İSTATİSTİK", "FAZLA HARFLİ,KELİMEYİ SEÇ", "TÜRKÇE", "PUANLA", "BEĞENDİN Mİ?,PUAN VER!" },
            letters = new[] { "A", "B", "C", "Ç", "D", "E", "F", "G", "Ğ", "H", "I", "İ", "J", "K", "L", "M", "N", "O", "Ö", "P", "R", "S", "Ş", "T", "U", "Ü", "V", "Y", "Z" },
            excludestartletters = new[] { "Ğ", "J", "U", "Ü", "V" },
            excludeendletters = new[] { "B", "C", "D", "F", "G", "Ğ", "H", "J", "Ö", "Ü", "V" },
        },
        new lang.langdata
        {
            curlang = "Italiano",
            txt = new[] { "GIOCA", "STATISTICHE", "SCEGLI LA PAROLA,CON LA LETTERA IN PIÙ", "ITALIANO", "VOTA", "TI PIACE?,VOTALO!" },
            letters = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" },
            excludestartletters = new[] { "H", "J", "K", "Q", "W", "X", "Y" },
            excludeendletters = new[] { "B", "C", "D", "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" },
        },
    };
}
