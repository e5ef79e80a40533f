/*
 * Stores every UI label, menu entry and story line in two languages and returns the one for the
 * current language. Each public constant is a lookup key whose value is the same text as its own
 * identifier. transl maps each key to a two-element array, with the English wording at index 0 and
 * the Icelandic wording at index 1. Callers set the static CurrLanguage and then pass a constant
 * to Get, which finds the key and takes the array element at (int)CurrLanguage. After transl is
 * built, only CurrLanguage changes, so a language switch shows up on the next Get call but not in
 * strings that were already fetched.
 */
using System.Collections.Generic;

/// <summary>
/// Every member is static or const, so the class is reached through its type name; an instance
/// would carry no state of its own.
/// </summary>
public class Text {
    /// <summary>
    /// Chooses the column that Get reads. (int)CurrLanguage must come out as 0 for the English
    /// strings or 1 for the Icelandic ones, because every array in transl has exactly two elements;
    /// any other value makes Get throw IndexOutOfRangeException. Nothing in this class assigns it,
    /// so it holds its type's default value until other code sets it. Changing it rebuilds nothing:
    /// the next Get simply indexes the other column.
    /// </summary>
    public static Language CurrLanguage;
    /// <summary>
    /// Each key's value is spelled exactly like its identifier, and transl uses the default string
    /// comparer, which is ordinal and case-sensitive. A hand-typed "Ok" or "ok" therefore misses
    /// this entry and makes Get throw, while passing the constant always matches. Because these are
    /// const, the compiler copies the values into the calling code instead of reading them from
    /// this class at run time.
    /// </summary>
    public const string OK = "OK";
    public const string YES = "YES";
    /// <summary>
    /// Short button labels like this one map to one or two words per language, for example "Play"
    /// at index 0 and "Spila" at index 1.
    /// </summary>
    public const string PLAY = "PLAY";
    public const string CANCEL = "CANCEL";
    public const string LOADING = "LOADING";
    public const string CREDITS = "CREDITS";
    public const string INSTRUCTIONS = "INSTRUCTIONS";
    /// <summary>
    /// The stored wording for this key differs between the two columns only in language; neither
    /// string carries placeholders, so Get's result can be shown as returned.
    /// </summary>
    public const string MAIN_MENU = "MAIN_MENU";
    public const string RETRY = "RETRY";
    /// <summary>
    /// This key's text is a menu choice ("Play With Intro"), not part of the story; the story lines
    /// themselves live under the numbered INTRO_01 to INTRO_16 keys further down.
    /// </summary>
    public const string INTRO = "INTRO";
    /// <summary>
    /// Holds the short exclamation label; the shield menu title with a value slot is a separate
    /// key, SHIELDS_MENU.
    /// </summary>
    public const string SHIELDS = "SHIELDS";
    /// <summary>
    /// PICK_LANG, ENGLISH and ICELANDIC store the same string in both columns. The language picker
    /// therefore reads identically whatever CurrLanguage currently is, and each language name
    /// always appears in its own language.
    /// </summary>
    public const string PICK_LANG = "PICK_LANG";
    public const string ENGLISH = "ENGLISH";
    public const string ICELANDIC = "ICELANDIC";
    public const string UPGRADE = "UPGRADE";
    public const string SETTINGS = "SETTINGS";
    /// <summary>
    /// Both wordings contain the marker "%%%". Get returns the text with the marker untouched, so
    /// any value that should appear there has to be substituted by the caller after the lookup.
    /// </summary>
    public const string SHIELDS_MENU = "SHIELDS_MENU";
    public const string WEAPONS = "WEAPONS";
    /// <summary>
    /// The stored text is "Resume" in English and "Spila" in Icelandic, the same Icelandic word
    /// used for PLAY. It is not a quit prompt; the question asked before quitting is CONFIRM_QUIT.
    /// </summary>
    public const string EXIT = "EXIT";
    public const string MUSIC = "MUSIC";
    public const string EFFECTS = "EFFECTS";
    public const string ON = "ON";
    public const string OFF = "OFF";
    public const string BACK = "BACK";
    public const string LANGUAGE = "LANGUAGE";
    /// <summary>
    /// ACTIVE, AVAILABLE, INACTIVE and NOT_NEXT_IN_LINE are separate status strings. Get does not
    /// choose between them; the caller decides which state applies and asks for that key.
    /// </summary>
    public const string ACTIVE = "ACTIVE";
    public const string AVAILABLE = "AVAILABLE";
    /// <summary>
    /// Both wordings end in the marker "%%", which differs from the three-character marker in
    /// SHIELDS_MENU. Any substitution code must look for the right marker for each key, since Get
    /// leaves both untouched.
    /// </summary>
    public const string ACTIVATION_PROGRESS = "ACTIVATION_PROGRESS";
    public const string NOT_NEXT_IN_LINE = "NOT_NEXT_IN_LINE";
    public const string INACTIVE = "INACTIVE";
    public const string ACTIVATE = "ACTIVATE";
    /// <summary>
    /// Maps to "Purchase"/"Kaupa".
    /// </summary>
    public const string WEAPON_BUY = "WEAPON_BUY";
    /// <summary>
    /// A full sentence shown after a purchase; unlike the button labels it carries punctuation and
    /// needs no further formatting.
    /// </summary>
    public const string THANKS_FOR_BUYING = "THANKS_FOR_BUYING";
    /// <summary>
    /// The key is spelled YIPPIE while its English text is "Yippee!", so searching the strings by
    /// their text will not find this identifier.
    /// </summary>
    public const string YIPPIE = "YIPPIE";
    public const string NO = "NO";
    /// <summary>
    /// Paired in the text table with NO and YES. This one is a separate, more playful affirmative
    /// ("Uh, Yes!"), so callers pick it deliberately rather than getting it as a variant of YES.
    /// </summary>
    public const string UH_YES = "UH_YES";
    public const string UPGRADE_NOW = "UPGRADE_NOW";
    /// <summary>
    /// NEXT_GT and BACK_LT already contain the "&gt;" and "&lt;" characters in both languages, so
    /// the arrow is part of the returned string.
    /// </summary>
    public const string NEXT_GT = "NEXT_GT";
    public const string BACK_LT = "BACK_LT";
    /// <summary>
    /// Both wordings are a single string of fields separated by "|". Fields that start with "*" are
    /// followed by the plain fields listed under them until the next "*" field. Get returns the
    /// string whole, so splitting it on "|" and handling the "*" prefix happens outside this class.
    /// Keeping the same field structure in both columns lets one splitting routine serve both
    /// languages.
    /// </summary>
    public const string CREDITS_CONTENT = "CREDITS_CONTENT";
    /// <summary>
    /// A paragraph-length explanation shown with UPGRADE_NOW. The English and Icelandic texts both
    /// state the weapon counts inside the string, so those numbers change only by editing the text
    /// here.
    /// </summary>
    public const string UPGRADE_NOW_ELABORATION = "UPGRADE_NOW_ELABORATION";

    /// <summary>
    /// This message refers to the primary weapon and reactor cores; the key below holds the
    /// matching message for the secondary weapon and dynamo units.
    /// </summary>
    public const string PROGRESSION_BLOCKED_1 = "PROGRESSION_BLOCKED_1";

    // Same as above, just refering to the other weapon type:
    public const string PROGRESSION_BLOCKED_2 = "PROGRESSION_BLOCKED_2";
    /// <summary>
    /// The question text only; the answer buttons come from other keys such as YES, NO or CANCEL.
    /// </summary>
    public const string CONFIRM_QUIT = "CONFIRM_QUIT";
    /// <summary>
    /// NO_INTERNET and WAITING_FOR_APP_STORE are status sentences. Get returns them like any other
    /// entry, and showing or hiding them is left to the caller.
    /// </summary>
    public const string NO_INTERNET = "NO_INTERNET";
    public const string WAITING_FOR_APP_STORE = "WAITING_FOR_APP_STORE";

    // The instructions:
    public const string INSTRUCTIONS_1 = "INSTRUCTIONS_1";
    /// <summary>
    /// The three instruction pages share the numbered callouts between them: INSTRUCTIONS_1
    /// explains (1) to (3), this page (4) to (7) and INSTRUCTIONS_3 (8) to (10). Paragraphs inside
    /// each page are separated by "\n\n" escape sequences, which become real newline characters in
    /// the returned string.
    /// </summary>
    public const string INSTRUCTIONS_2 = "INSTRUCTIONS_2";
    /// <summary>
    /// Last of the instruction pages. It must stay consistent with the numbering on the other two
    /// pages, because the callout numbers are written into the text itself.
    /// </summary>
    public const string INSTRUCTIONS_3 = "INSTRUCTIONS_3";

    // MENU:
    public const string MENU_MISSILE = "MENU_MISSILE";
    /// <summary>
    /// Each menu label carries its list number in the text itself, for example "2. Double Missile"
    /// and "2. Tvöföld skotflaug". Reordering the weapon list in a menu therefore means editing
    /// these strings, not just the order of the calls.
    /// </summary>
    public const string MENU_DOUBLEMISSILE = "MENU_DOUBLEMISSILE";
    public const string MENU_TRACKINGMISSILE = "MENU_TRACKINGMISSILE";
    /// <summary>
    /// The matching long description does not reuse this stem: the fourth weapon's preview keys are
    /// PREVIEW_FIRERING and PREVIEW_FIRERING_ALT_SMALL. A preview key cannot be built by replacing
    /// MENU_ with PREVIEW_ for this weapon.
    /// </summary>
    public const string MENU_PLASMARING = "MENU_PLASMARING";
    /// <summary>
    /// Same mismatch as above: the fifth weapon's preview keys use SHATTERDRONE, so swapping the
    /// prefix on MENU_SCATTERDRONE gives a key that transl does not contain.
    /// </summary>
    public const string MENU_SCATTERDRONE = "MENU_SCATTERDRONE";
    public const string MENU_FLAMETHROWER = "MENU_FLAMETHROWER";
    public const string MENU_PLASMATORPEDO = "MENU_PLASMATORPEDO";
    public const string MENU_IONLASER = "MENU_IONLASER";
    public const string MENU_MORNINGSTAR = "MENU_MORNINGSTAR";
    /// <summary>
    /// The only menu label with a two-digit number ("10. "), so it is one character longer than the
    /// other labels at its start.
    /// </summary>
    public const string MENU_NUCLEARMISSILE = "MENU_NUCLEARMISSILE";
    /// <summary>
    /// Every weapon has a long preview and a shorter _ALT_SMALL one, ten pairs in all. Get never
    /// falls back from one to the other, so the caller must choose which key to pass. For example,
    /// Get(PREVIEW_MISSILE_ALT_SMALL) with CurrLanguage at 0 returns the two-sentence English
    /// version.
    /// </summary>
    public const string PREVIEW_MISSILE = "PREVIEW_MISSILE";
    public const string PREVIEW_MISSILE_ALT_SMALL = "PREVIEW_MISSILE_ALT_SMALL";
    public const string PREVIEW_DOUBLEMISSILE = "PREVIEW_DOUBLEMISSILE";
    public const string PREVIEW_DOUBLEMISSILE_ALT_SMALL = "PREVIEW_DOUBLEMISSILE_ALT_SMALL";
    public const string PREVIEW_TRACKINGMISSILE = "PREVIEW_TRACKINGMISSILE";
    public const string PREVIEW_TRACKINGMISSILE_ALT_SMALL = "PREVIEW_TRACKINGMISSILE_ALT_SMALL";
    /// <summary>
    /// Holds the long text for the weapon listed in the menu under MENU_PLASMARING; the key's stem
    /// FIRERING is the one to use when asking for this description.
    /// </summary>
    public const string PREVIEW_FIRERING = "PREVIEW_FIRERING";
    public const string PREVIEW_FIRERING_ALT_SMALL = "PREVIEW_FIRERING_ALT_SMALL";
    /// <summary>
    /// Holds the long text for the weapon listed in the menu under MENU_SCATTERDRONE, under the
    /// stem SHATTERDRONE.
    /// </summary>
    public const string PREVIEW_SHATTERDRONE = "PREVIEW_SHATTERDRONE";
    public const string PREVIEW_SHATTERDRONE_ALT_SMALL = "PREVIEW_SHATTERDRONE_ALT_SMALL";
    public const string PREVIEW_FLAMETHROWER = "PREVIEW_FLAMETHROWER";
    public const string PREVIEW_FLAMETHROWER_ALT_SMALL = "PREVIEW_FLAMETHROWER_ALT_SMALL";
    public const string PREVIEW_PLASMATORPEDO = "PREVIEW_PLASMATORPEDO";
    public const string PREVIEW_PLASMATORPEDO_ALT_SMALL = "PREVIEW_PLASMATORPEDO_ALT_SMALL";
    public const string PREVIEW_IONLASER = "PREVIEW_IONLASER";
    public const string PREVIEW_IONLASER_ALT_SMALL = "PREVIEW_IONLASER_ALT_SMALL";
    public const string PREVIEW_MORNINGSTAR = "PREVIEW_MORNINGSTAR";
    public const string PREVIEW_MORNINGSTAR_ALT_SMALL = "PREVIEW_MORNINGSTAR_ALT_SMALL";
    /// <summary>
    /// Last of the preview pairs; its short form repeats the final sentence of the long form word
    /// for word.
    /// </summary>
    public const string PREVIEW_NUCLEARMISSILE = "PREVIEW_NUCLEARMISSILE";
    public const string PREVIEW_NUCLEARMISSILE_ALT_SMALL = "PREVIEW_NUCLEARMISSILE_ALT_SMALL";
    /// <summary>
    /// The shield purchase labels have their numbers written into the text, including the digit
    /// grouping of each language. For example, SHIELD_2000 returns "Add +2,000%" in English and
    /// "Bæta +2.000%" in Icelandic, so no number formatting or culture setting is applied here.
    /// </summary>
    public const string SHIELD_100 = "SHIELD_100";
    public const string SHIELD_200 = "SHIELD_200";
    public const string SHIELD_500 = "SHIELD_500";
    public const string SHIELD_2000 = "SHIELD_2000";
    public const string SHIELD_10000 = "SHIELD_10000";
    /// <summary>
    /// Largest shield label: "Add +100,000%" in English and "Bæta +100.000%" in Icelandic, grouped
    /// by comma and by period respectively.
    /// </summary>
    public const string SHIELD_100000 = "SHIELD_100000";

    // INTRODUCTION
    public const string INTRO_01 = "INTRO_01";
    /// <summary>
    /// The story keys run in numbered sequence from INTRO_01 to INTRO_16, each holding one dialogue
    /// or narration line. Get knows nothing of the sequence, so stepping through the lines is up to
    /// the caller.
    /// </summary>
    public const string INTRO_02 = "INTRO_02";
    public const string INTRO_03 = "INTRO_03";
    public const string INTRO_04 = "INTRO_04";
    public const string INTRO_05 = "INTRO_05";
    public const string INTRO_06 = "INTRO_06";
    public const string INTRO_07 = "INTRO_07";
    public const string INTRO_08 = "INTRO_08";
    public const string INTRO_09 = "INTRO_09";
    public const string INTRO_10 = "INTRO_10";
    /// <summary>
    /// Only INTRO_10, INTRO_12, INTRO_14 and INTRO_15 have _ALT_SMALL variants among the intro
    /// lines. Asking for a variant of any other number, such as INTRO_11_ALT_SMALL, makes Get throw
    /// KeyNotFoundException, because there is no fallback to the base key.
    /// </summary>
    public const string INTRO_10_ALT_SMALL = "INTRO_10_ALT_SMALL";
    public const string INTRO_11 = "INTRO_11";
    public const string INTRO_12 = "INTRO_12";
    /// <summary>
    /// In this variant only the English text is shortened; the Icelandic string is identical to
    /// INTRO_12's. An _ALT_SMALL key does not promise a shorter text in both languages.
    /// </summary>
    public const string INTRO_12_ALT_SMALL = "INTRO_12_ALT_SMALL";
    public const string INTRO_13 = "INTRO_13";
    public const string INTRO_14 = "INTRO_14";
    /// <summary>
    /// Here both languages are shortened relative to INTRO_14.
    /// </summary>
    public const string INTRO_14_ALT_SMALL = "INTRO_14_ALT_SMALL";
    public const string INTRO_15 = "INTRO_15";
    /// <summary>
    /// Here both languages are shortened relative to INTRO_15.
    /// </summary>
    public const string INTRO_15_ALT_SMALL = "INTRO_15_ALT_SMALL";
    /// <summary>
    /// Last intro line; INTRO_16 has no _ALT_SMALL form.
    /// </summary>
    public const string INTRO_16 = "INTRO_16";

    // PREBOSS1
    public const string PREBOSS1_01 = "PREBOSS1_01";
    /// <summary>
    /// Differs from PREBOSS1_01 only by dropping the leading "-- krr --" radio marker in both
    /// languages; the rest of the text is the same.
    /// </summary>
    public const string PREBOSS1_01_ALT_SMALL = "PREBOSS1_01_ALT_SMALL";
    /// <summary>
    /// Dialogue lines carry their speaker prefix and any radio marker inside the string, so the
    /// returned text is shown as a complete line.
    /// </summary>
    public const string PREBOSS1_02 = "PREBOSS1_02";
    public const string PREBOSS1_03 = "PREBOSS1_03";
    /// <summary>
    /// Shortened in both languages relative to PREBOSS1_03 by cutting part of the middle sentence.
    /// </summary>
    public const string PREBOSS1_03_ALT_SMALL = "PREBOSS1_03_ALT_SMALL";

    // POSTBOSS1
    public const string POSTBOSS1_01 = "POSTBOSS1_01";
    /// <summary>
    /// Shortens POSTBOSS1_01 by dropping the radio marker and trimming the last sentence, in both
    /// languages.
    /// </summary>
    public const string POSTBOSS1_01_ALT_SMALL = "POSTBOSS1_01_ALT_SMALL";
    /// <summary>
    /// POSTBOSS1_02 to POSTBOSS1_04 each describe one kind of dropped item, and POSTBOSS1_05 closes
    /// the exchange; none of them has a shortened variant.
    /// </summary>
    public const string POSTBOSS1_02 = "POSTBOSS1_02";
    public const string POSTBOSS1_03 = "POSTBOSS1_03";
    public const string POSTBOSS1_04 = "POSTBOSS1_04";
    public const string POSTBOSS1_05 = "POSTBOSS1_05";

    // PREBOSS2
    public const string PREBOSS2_01 = "PREBOSS2_01";
    /// <summary>
    /// PREBOSS2 has three lines and no _ALT_SMALL keys.
    /// </summary>
    public const string PREBOSS2_02 = "PREBOSS2_02";
    public const string PREBOSS2_03 = "PREBOSS2_03";

    // POSTBOSS2
    public const string POSTBOSS2_01 = "POSTBOSS2_01";
    /// <summary>
    /// The POSTBOSS2 lines run from 01 to 06, with a shortened variant only for 05.
    /// </summary>
    public const string POSTBOSS2_02 = "POSTBOSS2_02";
    public const string POSTBOSS2_03 = "POSTBOSS2_03";
    public const string POSTBOSS2_04 = "POSTBOSS2_04";
    public const string POSTBOSS2_05 = "POSTBOSS2_05";
    /// <summary>
    /// The English text is identical to POSTBOSS2_05's; only the Icelandic sentence is shortened,
    /// so switching to this key changes the output only while CurrLanguage selects index 1.
    /// </summary>
    public const string POSTBOSS2_05_ALT_SMALL = "POSTBOSS2_05_ALT_SMALL";
    public const string POSTBOSS2_06 = "POSTBOSS2_06";

    // PREBOSS3
    public const string PREBOSS3_01 = "PREBOSS3_01";
    /// <summary>
    /// PREBOSS3 has three lines and no shortened variants.
    /// </summary>
    public const string PREBOSS3_02 = "PREBOSS3_02";
    public const string PREBOSS3_03 = "PREBOSS3_03";

    // POSTBOSS3
    public const string POSTBOSS3_01 = "POSTBOSS3_01";
    /// <summary>
    /// POSTBOSS3 has three lines and no shortened variants.
    /// </summary>
    public const string POSTBOSS3_02 = "POSTBOSS3_02";
    public const string POSTBOSS3_03 = "POSTBOSS3_03";

    // PREBOSS4
    public const string PREBOSS4_01 = "PREBOSS4_01";
    public const string PREBOSS4_02 = "PREBOSS4_02";
    /// <summary>
    /// Stores "..." in both languages, a line that shows no speaker and no words.
    /// </summary>
    public const string PREBOSS4_03 = "PREBOSS4_03";

    // POSTBOSS4
    public const string POSTBOSS4_01 = "POSTBOSS4_01";
    /// <summary>
    /// POSTBOSS4 runs from 01 to 05, with shortened variants for 03 and 04.
    /// </summary>
    public const string POSTBOSS4_02 = "POSTBOSS4_02";
    public const string POSTBOSS4_03 = "POSTBOSS4_03";
    /// <summary>
    /// The English text is identical to POSTBOSS4_03's; only the Icelandic text is shorter.
    /// </summary>
    public const string POSTBOSS4_03_ALT_SMALL = "POSTBOSS4_03_ALT_SMALL";
    public const string POSTBOSS4_04 = "POSTBOSS4_04";
    /// <summary>
    /// Shortened in both languages relative to POSTBOSS4_04.
    /// </summary>
    public const string POSTBOSS4_04_ALT_SMALL = "POSTBOSS4_04_ALT_SMALL";
    public const string POSTBOSS4_05 = "POSTBOSS4_05";

    // PREBOSS5
    public const string PREBOSS5_01 = "PREBOSS5_01";
    /// <summary>
    /// PREBOSS5 has four lines and no shortened variants.
    /// </summary>
    public const string PREBOSS5_02 = "PREBOSS5_02";
    public const string PREBOSS5_03 = "PREBOSS5_03";
    public const string PREBOSS5_04 = "PREBOSS5_04";

    // POSTBOSS5
    public const string POSTBOSS5_01 = "POSTBOSS5_01";
    /// <summary>
    /// POSTBOSS5 has four lines and no shortened variants.
    /// </summary>
    public const string POSTBOSS5_02 = "POSTBOSS5_02";
    public const string POSTBOSS5_03 = "POSTBOSS5_03";
    public const string POSTBOSS5_04 = "POSTBOSS5_04";

    // PREBOSS6
    public const string PREBOSS6_01 = "PREBOSS6_01";
    /// <summary>
    /// PREBOSS6 has five lines and no shortened variants.
    /// </summary>
    public const string PREBOSS6_02 = "PREBOSS6_02";
    public const string PREBOSS6_03 = "PREBOSS6_03";
    public const string PREBOSS6_04 = "PREBOSS6_04";
    public const string PREBOSS6_05 = "PREBOSS6_05";

    // GAMEWON
    public const string GAMEWON_02 = "GAMEWON_02";
    /// <summary>
    /// GAMEWON numbering has gaps: there are no keys for 01, 04 or 12. Code that builds GAMEWON key
    /// names from a counter and passes them to Get would get KeyNotFoundException at those numbers.
    /// </summary>
    public const string GAMEWON_03 = "GAMEWON_03";
    public const string GAMEWON_05 = "GAMEWON_05";
    public const string GAMEWON_06 = "GAMEWON_06";
    /// <summary>
    /// Drops the final repeated sentence of GAMEWON_06 in both languages.
    /// </summary>
    public const string GAMEWON_06_ALT_SMALL = "GAMEWON_06_ALT_SMALL";
    public const string GAMEWON_07 = "GAMEWON_07";
    public const string GAMEWON_08 = "GAMEWON_08";
    /// <summary>
    /// GAMEWON_09 and GAMEWON_14 store "..." in both languages, like PREBOSS4_03.
    /// </summary>
    public const string GAMEWON_09 = "GAMEWON_09";
    public const string GAMEWON_10 = "GAMEWON_10";
    public const string GAMEWON_11 = "GAMEWON_11";
    public const string GAMEWON_13 = "GAMEWON_13";
    public const string GAMEWON_14 = "GAMEWON_14";
    /// <summary>
    /// Final line of the closing sequence; it has no speaker prefix.
    /// </summary>
    public const string GAMEWON_15 = "GAMEWON_15";

    /// <summary>
    /// Built once by a collection initializer that calls Add for each entry. A key listed twice
    /// makes Add throw ArgumentException during type initialization, which surfaces as
    /// TypeInitializationException and leaves Text's static fields unusable. Entry order has no
    /// effect on lookups. Every array holds the English wording first and the Icelandic second. A
    /// third language needs a third element in every entry, or Get throws IndexOutOfRangeException
    /// for keys missing it.
    /// </summary>
    public static Dictionary<string, string[]> transl = new Dictionary<string, string[]>() {
        { OK, new string[]    { "OK",         "Í lagi" } },
        { YES, new string[]    { "Yes",         "Já" } },
        { PLAY, new string[] { "Play",     "Spila" } },
        { CANCEL, new string[] { "Cancel", "Hætta við" } },
        { LOADING, new string[]    { "Loading...",         "Hleð..." } },
        { INSTRUCTIONS, new string[] { "Instructions", "Leiðbeiningar" } },
        { RETRY, new string[] { "Retry", "Reyna aftur" } },
        { MAIN_MENU, new string[] { "Main Menu", "Aðalvalmynd" } },
        { CREDITS, new string[] { "Credits", "Höfundar" } },
        { INTRO, new string[] { "Play With Intro", "Spila með forsögu" } },
        { UH_YES, new string[] { "Uh, Yes!", "Eh, já!" } },
        { NO, new string[] { "No", "Nei" } },
        { SHIELDS, new string[] { "Shields!", "Skjöldur!" } },
        { PICK_LANG, new string[] { "Select your language", "Select your language" } },
        { ENGLISH, new string[] { "English", "English" } },
        { ICELANDIC, new string[] { "Íslenska", "Íslenska" } },
        { UPGRADE, new string[] { "Upgrade!", "Uppfæra!" } },
        { SETTINGS, new string[] { "Settings", "Stillingar" } },
        {
            SHIELDS_MENU, new string[] {
                "Shields (%%%)",
                "Skjöldur (%%%)"
            }
        },
        { WEAPONS, new string[] { "Weapons", "Vopn" } },
        { EXIT, new string[] { "Resume", "Spila" } },
        { MUSIC, new string[] { "Music", "Tónlist" } },
        { EFFECTS, new string[] { "Effects", "Leikhljóð" } },
        { ON, new string[] { "On", "Á" } },
        { OFF, new string[] { "Off", "Af" } },
        { BACK, new string[] { "Back", "Til baka" } },
        { LANGUAGE, new string[] { "Language", "Tungumál" } },
        { ACTIVE, new string[] { "Active", "Í notkun" } },
        { AVAILABLE, new string[] { "Available", "Til reiðu" } },
        { ACTIVATION_PROGRESS,
            new string[] {
                "Activation Progress: %%",
                "Virkjunarstaða: %%"
            }
        },
        { NOT_NEXT_IN_LINE, new string[] { "Not next in line.", "Ekki næst í röðinni." } },
        { INACTIVE, new string[] { "Inactive", "Óvirkt" } },
        { ACTIVATE, new string[] { "Activate", "Virkja" } },
        { WEAPON_BUY, new string[] { "Purchase", "Kaupa" } },
        {
            THANKS_FOR_BUYING,
            new string[] {
                "Fantastic! Your version of Rotor has been unlocked, have fun playing!",
                "Frábært! Þessi útgáfa af Rótor hefur verið aflæst. Skemmtu þér!"
            }
        },
        { YIPPIE, new string[] { "Yippee!", "Jibbí!" } },
        { UPGRADE_NOW, new string[] { "Upgrade Now", "Uppfæra núna" } },
        { NEXT_GT, new string[] { "Next >", "Næsta >" } },
        { BACK_LT, new string[] { "< Previous", "< Fyrri" } },
        {
            CREDITS_CONTENT,
            new string[] {
                "*Programming|Alex Rivera|*Design|Alex Rivera|Sam Porter|*Graphics|Sam Porter|*Illustrations|Chris Lowell|*Music|Dana Whitfield|Robin Hale|KVX (music.example)|*Sound Effects|Lee Brandt|*Special Thanks|Morgan Ashby",
                "*Forritun|Alex Rivera|*Hönnun|Alex Rivera|Sam Porter|*Grafík|Sam Porter|*Teikningar|Chris Lowell|*Tónlist|Dana Whitfield|Robin Hale|KVX (music.example)|*Hljóð|Lee Brandt|*Sérstakar þakkir|Morgan Ashby"
            }
        },
        {
            UPGRADE_NOW_ELABORATION,
            new string[] {
                "Upgrade Rotor to the full version and help save the colonists of Djeseru, fight the battle for survival and find out what happens next. Upgrading lets you collect more resources to activate the rest of Rotor's weapons - there are 10 special weapons and 8 primary weapons to activate in the full version. The game will resume as if nothing happened once done upgrading.",
                "Uppfærðu Rotor útgáfuna þína og bjargaðu landnemunum á Djeserú. Uppfærsla gerir þér kleyft að halda áfram að safna orku og uppfæra vopnin á Rótor - það eru 10 aukavopn og 8 aðalvopn sem þú getur virkjað í fullu útgáfunni. Leikurinn mun halda áfram eins og ekkert hafi í skorist eftir uppfærsluna."
            }
        },
        {
            PROGRESSION_BLOCKED_1,
            new string[] {
                "Congratulations! You collected enough reactor cores to upgrade your primary weapon to level 3! However... only in the full version of Rotor are further weapon upgrades enabled. Do you want to upgrade to the full version and unlock some amazing new weapons? The game will resume as if nothing happened once done.",
                "Til hamingju! Þú hefur safnað nógu mörgum kjarnakljúfum til að uppfæra aðalvopnið þitt á 3. stig! Hins vegar... það er ekki hægt að uppfæra fram yfir 2. stig í ókeypis útgáfunni af Rótor. Viltu uppfæra útgáfuna þína og aflæsa þar með fullt af spennandi nýjum vopnum? þetta mun ekki trufla núverandi leik."
            }
        },
        {
            PROGRESSION_BLOCKED_2,
            new string[] {
                "Congratulations! You collected enough dynamo units to upgrade your secondary weapon to level 3! However... only in the full version of Rotor are further weapon upgrades enabled. Do you want to upgrade to the full version and unlock some amazing new weapons? The game will resume as if nothing happened once done.",
                "Til hamingju! Þú hefur safnað nógu mörgum hleðslukjörnum til að uppfæra aukavopnið þitt á 3. stig! Hins vegar... það er ekki hægt að uppfæra fram yfir 2. stig í ókeypis útgáfunni af Rótor. Viltu uppfæra útgáfuna þína og aflæsa þar með fullt af spennandi nýjum vopnum? þetta mun ekki trufla núverandi leik."
            }
        },
        {
            CONFIRM_QUIT,
            new string[] {
                "Are you sure you want to exit Rotor?",
                "Ertu viss um að þú viljir hætta í Rótor?"
            }
        },
        {
            NO_INTERNET,
            new string[] {
                "Your device does not seem to be connected to the internet. Please make sure you are connected and then try again.",
                "Tækið þitt virðist ekki vera tengt internetinu. Sjáðu til þess að tengingin sé í lagi og reyndu svo aftur."
            }
        },
        {
            WAITING_FOR_APP_STORE,
            new string[] {
                "Waiting for app store response...",
                "Bíð eftir svari frá app markaðnum..."
            }
        },
        { INSTRUCTIONS_1,
            new string[] {
                "Rotor is a fast paced action adventure game in which you control a space ship battling against other enemy space ships. Rotor (the name of your ship - and game) is controlled by moving your finger across the screen. The ship will follow your finger position.\n\nRotor will fire its primary weapon as long as you touch the screen with one finger, you do not have to tap to fire the primary weapon.\n\nRotor also has special weapons, these can be fired by touching the screen with a second finger.\n\nNumber (1) indicates the current main weapon level and (2) the currently selected secondary weapon. You can press the pause button (3) to select another unlocked secondary weapon.",
                "Rótor er spennandi ævintýraleikur þar sem maður stjórnar geimskipi sem berst við önnur óvinageimskip. Rótor (nafn skipsins - og leiksins) er stjórnað með því að snerta skjáinn með einum fingri og hreyfa. Skipið fylgir fingrahreyfingunni.\n\nRótor skýtur aðalvopnunum sínum á meðan þú snertir skjáinn, þú þarft ekki að tvísmella til að það gerist.\n\nRótor býr líka yfir sérstökum aukavopnum sem þú getur skotið með því að snerta skjáinn með öðrum fingri þannig að tveir fingur snerti skjáinn í einu.\n\nNúmer (1) gefur til kynna í hvaða þrepi aðalvopnið þitt er og (2) sýnir hvaða aukavopn er valið. Þú getur ýtt á pásutakkann (3) til að velja annað aukavopn sem hefur verið aflæst."
            }
        },
        { INSTRUCTIONS_2,
            new string[] {
                "The HUD (heads up display) is there to assist you on your perilous voyage. Let's have a look at the most important part of it; the shield and hull: (4) this is your shield indicator, it can regenerate after taking a hit, once it's down to zero, your hull (5) starts taking a beating. If your hull goes below zero, your ship explodes and you loose a life.\n\nNumber (6) is your primary weapon upgrade status. Once you have collected enough reactor cores your primary weapon is upgraded, it gets more powerful and shoots more rapidly.\n\nNumber (7) is your secondary weapon upgrade status. You need to collect dynamo units to upgrade it. Upgrading it unlocks special weapons like lasers, nuclear missiles, tracking missiles and much more.",
                "Yfirsýnin var hönnuð til að aðstoða þig í gegnum hættuförina. Mikilvægasti hluti hennar sýnir þér ástand skipsins þíns: (4) er skjöldurinn þinn. Skjöldurinn getur endurhlaðið sig eftir skot en þegar hann fer niður fyrir núll byrjar búkurinn (5) að verða fyrir tjóni. Ef búkurinn fer undir núll þá springur skipið þitt og þú missir líf.\n\nNúmer (6) sýnir uppfærslustöðu aðalvopnsins þíns. Þegar þú hefur safnað nógu mörgum kjarnakljúfum uppfærist aðalvopnið þitt.\n\nNúmer (7) sýnir uppfærslustöðu aukavopnsins þíns. Þú þarft að safna hleðslukjörnum til að uppfæra það. Uppfærslur aflæsa fullt af spennandi vopnum eins og laserum, kjarnaoddum, eldvörpum o.s.fr."
            }
        },
        {
            INSTRUCTIONS_3,
            new string[] {
                "Number (8) shows you how many lives you have left. If only one of the spheres looks solid, it means that the next time you explode the game will be over. Don't worry though, you can start at the beginning of the same level.\n\nNumber (9) is your secondary weapon recharge indicator. If it is red and moving, it means that you have to wait a little to shoot your secondary weapon.\n\nFinally we have number (10). The little disk moves from bottom to top and indicates how far you have progressed into the current level.\n\nWe hope you enjoy Rotor, tell us if you have any more questions!",
                "Númer (8) sýnir hversu mörg líf þú átt eftir. Ef aðeins ein kúla er fyllt þá þýðir það að leiknum sé lokið þegar þú springur næst. Hafðu samt engar áhyggjur, þú getur byrjað aftur á sama borði strax aftur. Númer (9) gefur endurhleðslustöðu aukavopnsins þíns til kynna. Ef kúlan er rauð og á hreyfingu þá þýðir það að þú verður að bíða aðeins þangað til þú getur skotið aukavopninu þínu aftur.\n\nAð lokum er svo númer (10). Kúlan færist upp skjáinn og gefur til kynna hversu langt þú hefur náð inní núverandi borð.\n\nVið vonum að þú hafir gaman af Rótor, láttu okkur vita ef þú hefur einhverjar spurningar!"
            }
        },
        {
            MENU_MISSILE,
            new string[] {
                "1. Missile",
                "1. Skotflaug"
            }
        },
        {
            MENU_DOUBLEMISSILE,
            new string[] {
                "2. Double Missile",
                "2. Tvöföld skotflaug"
            }
        },
        {
            MENU_TRACKINGMISSILE,
            new string[] {
                "3. Tracking Missile",
                "3. Eltiskotflaug"
            }
        },
        {
            MENU_PLASMARING,
            new string[] {
                "4. Plasma Ring",
                "4. Rafgashringur"
            }
        },
        {
            MENU_SCATTERDRONE,
            new string[] {
                "5. Scatter Drone",
                "5. Dreifidreki"
            }
        },
        {
            MENU_FLAMETHROWER,
            new string[] {
                "6. Flame Thrower",
                "6. Eldvarpa"
            }
        },
        {
            MENU_PLASMATORPEDO,
            new string[] {
                "7. Plasma Torpedo",
                "7. Rafgastundurskeyti"
            }
        },
        {
            MENU_IONLASER,
            new string[] {
                "8. Ion Laser",
                "8. Jónalasergeisli"
            }
        },
        {
            MENU_MORNINGSTAR,
            new string[] {
                "9. Morning Star",
                "9. Morgunstjarnan"
            }
        },
        {
            MENU_NUCLEARMISSILE,
            new string[] {
                "10. Nuclear Missile",
                "10. Kjarnorkuskeyti"
            }
        },
        {
            PREVIEW_MISSILE,
            new string[] {
                "Missiles are primitive and ancient weapons that are easy to produce and deploy. Requiring practically no energy to fire and a moderate amount to fabricate, they can be used from the start.",
                "Skotflaugar eru frumstæð og forn vopn sem er einfalt að framleiða og nota. Þau þarfnast nánast engrar orku til að skjóta og aðeins miðlungs mikillar til að fjölfalda og er því hægt að nota þær frá upphafi."
            }
        },
        {
            PREVIEW_MISSILE_ALT_SMALL,
            new string[] {
                "Missiles are primitive and ancient weapons that are easy to produce and deploy. They can be used from the start.",
                "Skotflaugar eru frumstæð og forn vopn sem er einfalt að framleiða og nota. Hægt er að nota þær frá upphafi."
            }
        },
        {
            PREVIEW_DOUBLEMISSILE,
            new string[] {
                "The double missile is a numerical improvement of the basic missile weapon. Given enough reserve power the secondary missile chute can be activated and more missile objects can be fabricated at a time. The missiles themselves are the same as for the single missile variant.",
                "Tvöfaldar skotflugar eru eins og venjulegar skotflaugar nema hægt er að skjóta tveimur í einu. Þegar nógu miklum orkuforða hefur verið safnað er hægt að virkja skotbás- og fjölfaldara númer 2. Skaðinn sem hver flaug veldur er sá sami og venjuleg skotflaug veldur."
            }
        },
        {
            PREVIEW_DOUBLEMISSILE_ALT_SMALL,
            new string[] {
                "The double missile is an improvement of the basic missile weapon. The missiles themselves are the same as single missile.",
                "Tvöfaldar skotflugar eru eins og venjulegar skotflaugar en hægt er að skjóta tveimur í einu. Tjónið er eins og venjuleg skotflaug."
            }
        },
        {
            PREVIEW_TRACKINGMISSILE,
            new string[] {
                "The tracking missile is an improvement on the basic missile. Still a rather primitive weapon, it is bigger and more damaging than a normal missile. It is armored with xyllium and is sometimes able to cleave an enemy vessel in half and then continue to the next target. Fitted with an old copy of a generation 2 AI, it cannot be fooled by anti-missile measures and will always be able to hit its target.",
                "Leitarskotflaugar eru framför miðað við hefðbundnar skotflaugar. Þær eru samt fremur frumstæð vopn en eru þó stærri og skaðmeiri en venjulegar flaugar. Leitarskotflaugar eru brynvarðar með exillíum og geta stundum klufið óvinaskip í tvennt og svo haldið áfram að næsta skotmarki. Þær eru búnar gamalli útgáfu af 2. stigs gervigreind og er því ekki hægt að villa um fyrir þeim með skotflaugaruglurum, þær munu ávallt ná að leita uppi skotmark sitt."
            }
        },
        {
            PREVIEW_TRACKINGMISSILE_ALT_SMALL,
            new string[] {
                "The tracking missile is an improvement on the basic missile. It is bigger and more damaging than a normal missile.",
                "Leitarskotflaugar eru framför miðað við hefðbundnar skotflaugar. Þær eru stærri og skaðmeiri en venjulegar flaugar."
            }
        },
        {
            PREVIEW_FIRERING,
            new string[] {
                "Contained plasma was first used in the second colonial war over 3 centuries ago. The fire ring weapon is an unmodified version of the first generation plasma weapons. Small containment vessels are released radially from the ship. The containment vessels quickly disintegrate, releasing intensely hot plasma. The plasma cools down quickly and is most effective at close range.",
                "Vopn sem nota hamið rafgas voru fyrst notuð í seinna nýlendustríðinu fyrir meira en 3 öldum. Eldhringsvopnið er óbreytt útgáfa af fyrstu-kynslóða rafgasvopnunum sem notuð voru þá. Litlum hýsihólkum er skotið í hring út frá skipinu. Hýsihólkarnir leysast fljótt upp og sleppa út hinu ofsaheitu rafgasi. Rafgasið kólnar og dreifir sér fljótt þannig að vopnið er áhrifamest á stuttu færi."
            }
        },
        {
            PREVIEW_FIRERING_ALT_SMALL,
            new string[] {
                "Small containment vessels are released radially from the ship which quickly disintegrate, releasing plasma. Most effective at close range.",
                "Litlum hýsihólkum er skotið í hring út frá skipinu. Hýsihólkarnir leysast fljótt upp og sleppa út rafgasi. Áhrifamest á stuttu færi."
            }
        },
        {
            PREVIEW_SHATTERDRONE,
            new string[] {
                "The scatter drone dates back to the early era of planetary exploration and colonization. Their normal use is in cartography to scan large geographical areas. In the weapon version the scanning equipment has been replaced by quantum loop fissures which cause a large amount of damage. This weapon has two stages, once fired; hold down the firing trigger, release the trigger and the drone will scatter, damaging enemy vessels in a 360 degree radius around it.",
                "Dreifidrekar voru fyrst hannaðir í daga upphaflegu plánetukannana og nýlendna. Þeir eru venjulega notaðir til landakortagerða og til að skrásetja yfirborð pláneta. Í vopnaútgáfunni hefur skynjurunum hefur verið skipt út fyrir skammtalykkjurifur sem geta valdið miklu tjóni. Þetta vopn hefur tvö stig, eftir að því hefur verið skotið skaltu halda skottakkanum niðri, þegar honum er sleppt þá splundrast dreifidrekinn og drefir minni útgáfum af sér sem valda skaða allt í kring."
            }
        },
        {
            PREVIEW_SHATTERDRONE_ALT_SMALL,
            new string[] {
                "This weapon has two stages, once fired; hold down the firing trigger, release the trigger and the drone will scatter, damaging enemy vessels in a 360 degree radius.",
                "Þetta vopn hefur tvö stig, eftir að því hefur verið skotið haltu skottakkanum niðri, þegar honum er sleppt þá splundrast dreifidrekinn og dreifir minni útgáfum af sér."
            }
        },
        {
            PREVIEW_FLAMETHROWER,
            new string[] {
                "Plasma spewing weapons were first used on Nubt during the Secession War. Rather than using physical containment vessels, the plasma is fed through a spigot and held in place for a longer period of time by using semi self-assembling magnetic bubbles. The plasma can be kept hotter and dissipates slower, doing more damage at a larger range.",
                "Rafgasvörpunarvopn voru fyrst notuð á Núbt í aðskilnaðarstríðinu. Rafgasið er leitt í gegnum vörpunarstúta í staðinn fyrir að nota efnislega hýsihólka. Rafgasinu er haldið saman með hálf-sjálfsamsetjandi segulkúlum. Rafgasið helst lengur heitt og dreifist ekki eins fljótt og veldur því meiri skaða á lengra færi."
            }
        },
        {
            PREVIEW_FLAMETHROWER_ALT_SMALL,
            new string[] {
                "The plasma is fed through a spigot and held in place for a longer period of time, doing more damage at a larger range.",
                "Rafgasið er leitt í gegnum vörpunarstúta og helst lengur heitt og dreifist ekki eins fljótt og veldur því meiri skaða á lengra færi."
            }
        },
        {
            PREVIEW_PLASMATORPEDO,
            new string[] {
                "The plasma torpedo was state of the art when the original colonists departed for Djeseru. How they got their hands on it is a mystery. Using self-assembling magnetic bubbles, it dissipates energy slower than any other plasma weapon. It has two stages, once fired, hold down the firing trigger, release the trigger and the torpedo will shatter, and after a short while, shatter again. Each time smaller magnetic bubbles will form to contain the plasma.",
                "Rafgastundurskeyti voru nýjasta tækni þegar Djeserú var numin. Það er ráðgáta hvernig landnemarnir komust yfir það. Skeytin byggjast á sjálfsamsetjandi segulkúlum sem leka minni orku en önnur rafgasvopn. Vopnið hefur tvö stig, eftir að því hefur verið skotið skaltu halda skottakkanum niðri, þegar honum er sleppt splundrast tundurskeytið í minni útgáfur, og svo aftur eftir smá stund í enn minni útgáfur. Segulkúlur myndast í hvert sinn sem halda rafgasinu."
            }
        },
        {
            PREVIEW_PLASMATORPEDO_ALT_SMALL,
            new string[] {
                "Has two stages, once fired, hold down the firing trigger, release the trigger and the torpedo will shatter two times",
                "Hefur tvö stig, eftir að því hefur verið skotið haltu skottakkanum niðri, þegar honum er sleppt splundrast tundurskeytið tvisvar."
            }
        },
        {
            PREVIEW_IONLASER,
            new string[] {
                "Normally used to vaporize ore for iron processing, the ion laser can be used as a powerful weapon. Due to the lack of adequate cooling equipment, it can only be fired for a relatively short amount of time but it should be enough to punch through a heavy line of enemies.",
                "Jónalasergeislar eru venjulega notaðir til að leysa upp járngrýti í námuvinnslu en það er einnig hægt að nota þá sem öflugt vopn. Þar sem ekki er hægt að kæla vopnið nægjanlega er aðeins hægt að skjóta geislanum í stutta stund en það ætti að vera nóg til að skera í gegnum þykkar raðir af óvinaflaugum."
            }
        },
        {
            PREVIEW_IONLASER_ALT_SMALL,
            new string[] {
                "It can only be fired for a relatively short amount of time but it should be enough to punch through a heavy line of enemies.",
                "Aðeins er hægt að skjóta geislanum í stutta stund en það ætti að vera nóg til að skera í gegnum þykkar raðir af óvinaflaugum."
            }
        },
        {
            PREVIEW_MORNINGSTAR,
            new string[] {
                "Morning star drones are standard issue weapons in full blown space battles. Equipped with an extremely fast shooting Emeroy mass driver, they normally expire not due to enemy fire but from their internals melting away due to insufficient cooling. Equipped with second generation tracking AI, they cannot be fooled by anti-missile measures and will always point and shoot at a target.",
                "Morgunstjörnufleyin eru mikið notuð vopn í stjörnuflotaorustum. Þau eru búin hríðskota Emeró segulhraðara og skemmast venjulega ekki vegna óvinaskota heldur vegna þess að innviði þeirra bráðna vegna kælivandamála. Þau eru búin 2. kynslóðar gervigreindar og er því ekki hægt að trufla þau með skotflaugaruglurum, morgunstjörnurnar munu alltaf miða og skjóta á skotmark sitt."
            }
        },
        {
            PREVIEW_MORNINGSTAR_ALT_SMALL,
            new string[] {
                "Equipped with second generation tracking AI, they cannot be fooled by anti-missile measures and will always point and shoot at a target.",
                "Búin 2. kynslóðar gervigreindar og er því ekki hægt að trufla þau með skotflaugaruglurum, morgunstjörnurnar munu alltaf miða og skjóta á skotmark sitt."
            }
        },
        {
            PREVIEW_NUCLEARMISSILE,
            new string[] {
                "Nuclear missiles are very old weapons, invented around the same time as rockets. Their use had always been a last resort measure until a breakthrough in quantum physics enabled the use of non-radioactive materials in nuclear weapons. The fissile material actually measures only 3 milliquams but it is enough to obliterate most vessels in close vicinity of the blast.",
                "Kjarnorkuflaugar eru forn vopn sem voru sennilega fundin upp á sama tíma og eldflaugar. Notkun þeirra hafði ávallt verið neyðarúrræði þangað til uppgötvanir í skammtafræði ollu því að hægt var að nota ógeislavirk efni í kjarnorkuvopn. Hið kljúfanlega efni í kjarnorkuflauginni er aðeins 3 millikvam en það ætti að vera nóg til að rústa öllum óvinum sem eru nálægt sprengimiðjunni."
            }
        },
        {
            PREVIEW_NUCLEARMISSILE_ALT_SMALL,
            new string[] {
                "The fissile material actually measures only 3 milliquams but it is enough to obliterate most vessels in close vicinity of the blast.",
                "Hið kljúfanlega efni í kjarnorkuflauginni er aðeins 3 millikvam en það ætti að vera nóg til að rústa öllum óvinum sem eru nálægt sprengimiðjunni."
            }
        },
        { SHIELD_100, new string[] { "Add +100%", "Bæta +100%" } },
        { SHIELD_200, new string[] { "Add +200%", "Bæta +200%" } },
        { SHIELD_500, new string[] { "Add +500%", "Bæta +500%" } },
        { SHIELD_2000, new string[] { "Add +2,000%", "Bæta +2.000%" } },
        { SHIELD_10000, new string[] { "Add +10,000%", "Bæta +10.000%" } },
        { SHIELD_100000, new string[] { "Add +100,000%", "Bæta +100.000%" } },
        {
            INTRO_01,
            new string[] {
                "In a star cluster not so far away, not so far in the future there existed a large, bureaucratic federation simply called the Union. The Union consisted of 42 solar systems, each inhabited by a sentient reptile-amphibian species who called themselves the Sobek.",
                "Í stjörnuklasa sem er ekki svo langt í burtu, í ekki svo fjarri framtíð var til stórt, skriffinnskulegt sambandsveldi sem var einfaldlega kallað Sambandið. Í Sambandinu voru 42 sólkerfi, í hverju þeirra bjuggu viti borin skrið-froskdýr sem kölluðu sig Sóbek."
            }
        },
        {
            INTRO_02,
            new string[] {
                "Not everyone enjoyed being a part of the Union so one day, the inhabitants of a small continent on one of the smaller member world decided to form their own, independent colony.",
                "Það voru ekki allir ánægðir með að tilheyra Sambandinu þannig að dag einn ákvað hópur á einni af smærri plánetunum að stofna sína eigin, óháðu nýlendu fjarri Sambandinu."
            }
        },
        {
            INTRO_03,
            new string[] {
                "They settled on the remote and isolated planet 3-2-96482 in solar system 96482 which they quickly renamed Djeseru.",
                "Þau settust að á hinni fjarlægu og einöngruðu plánetu 3-2-96482 í sólkerfinu 96482 sem þau endurskýrðu fljótt Djeserú."
            }
        },
        {
            INTRO_04,
            new string[] {
                "Decades went by and a city formed near the initial colonization ship which lay neglected and rusting at the base of the beautiful valley it originally landed in.",
                "Áratugirnir liðu og borg tók að rísa hjá nýlenduskipinu sem lá óafskipt og niðurnýtt við mynni hins fallega dals þar sem það lenti fyrst."
            }
        },
        {
            INTRO_05,
            new string[] {
                "Until one day, 84 years after touch down, the morning silence was droned out by the engines of hundreds and hundreds of unknown alien vessels flying at high and low altitudes.",
                "Þar til dag einn, 84 árum eftir fyrstu lendingu að morgunkyrrðinni var splundrað af háværu vélahljóði hundruða óþekkra geimskipa sem flugu hátt og lágt allt í kringum plánetuna."
            }
        },
        {
            INTRO_06,
            new string[] {
                "Some of the vessels started eradicating jungles on the opposite site of Djeseru, others began leveling mountains and diverting river systems. It was only a question of time before the city would fall victim to the terrifying behavior of these aliens.",
                "Sum geimskipanna byrjuðu að eyða frumskógum á hinni hlið Djeserús á meðan önnur sprengdu heilu fjöllin og jöfnuðu við jörðu. Það var aðeins tímaspursmál hvenær borgin yrði þessum óskiljanlegu og hræðilegu geimverum að bráð."
            }
        },
        {
            INTRO_07,
            new string[] {
                "The only hope now was to send a message to the mother world and hope for help from the Union. There remained only one intact space worthy craft inside the wreck of the colonization ship, a Rotor class reconnaissance aero-ship.",
                "Eina vonin sem landnemarnir gátu hugsað sér var að senda skilaboð til gömlu heimaplánetunnar og biðja Sambandið um hjálp. Því miður var aðeins ein flaug eftir í gamla nýlenduskipinu sem var fær um geimferðir; könnunar geim-flaug af Rótor gerð."
            }
        },
        {
            INTRO_08,
            new string[] {
                "Krodila: -- krr -- This is Djeseru flight control calling Rotor-X01, come in Rotor.",
                "Kródíla: -- krr -- Þetta er Djeserú-Flugstjórnin, kalla Rótor-X01, svaraðu Rótor."
            }
        },
        {
            INTRO_09,
            new string[] {
                "Commander Korathan: -- klk -- Rotor here, standing by for flight instructions, please advise on mission flight plan.",
                "Kóraðan ofursti: -- klk -- Rótor hérna, bíð eftir flugskipunum, vinsamlegast upplýsið um flugleið fararinnar."
            }
        },
        {
            INTRO_10,
            new string[] {
                "Krodila: Your ship is the only space worthy vessel here on Djeseru but in its current condition you will have to slowly climb the atmosphere until igniting your gravity engine to make it into orbit. The best way to do this is to follow the Haa Desert jet stream as it is forced upwards on the Tatenen mountain range.",
                "Kródíla: Flaugin þín er eina vélin sem er fær um að komast út í geim sem við eigum hérna á Djeserú en í sínu núverandi ástandi verður þú að hækka flugið hægt og bítandi þangað til þú getur gangsett þyngdarsviðsvélina og náð á sporbraut útí geim. Besta leiðin til að ná þessu er að fylgja Haa-eyðimerkurloftstraumnum þar sem hann þrýstist upp Tatenen fjallshrygginn."
            }
        },
        {
            INTRO_10_ALT_SMALL,
            new string[] {
                "Krodila: Your ship is the only space worthy vessel here on Djeseru but you will have to slowly climb until igniting your gravity engine to make it into orbit. The best way to do this is to follow the Haa jet stream as it is forced on the Tatenen mountains.",
                "Kródíla: Þú ert á einu flauginni sem getur náð út í geim en þú verður að hækka flugið hægt þangað til þú getur gangsett þyngdarsviðsvélina og náð á sporbraut. Besta leiðin til þess er að fylgja Haa-loftstraumnum sem þrýstist upp Tatenen fjöllin."
            }
        },
        {
            INTRO_11,
            new string[] {
                "Commander Korathan: Understood, what is my goal while in orbit.",
                "Kóraðan ofursti: Skilið, hvert er verkefni mitt á meðan ég er á sporbraut?"
            }
        },
        {
            INTRO_12,
            new string[] {
                "Krodila: Before landing, the original colony mission left a deep space communication satellite in orbit to communicate with Bubastis, the mother world. Unfortunately the satellite broke down 32 years ago. Your mission is to repair it so that we can beg the Union for help.",
                "Kródíla: Áður en hinir upprunalegu landnemar lentu skildu þeir eftir samskiptagervitungl til að getað haft samband við gömlu heimaplánetuna. Því miður bilaði gervitunglið fyrir 32 árum. Verkefni þitt er að laga gervitunglið þannig að við getum beðið Sambandið um hjálp."
            }
        },
        {
            INTRO_12_ALT_SMALL,
            new string[] {
                "Krodila: Before landing, the original colony mission left a deep space communication satellite in orbit to communicate with the mother world. Unfortunately the satellite broke down 32 years ago. Your mission is to repair it so that we can beg the Union for help.",
                "Kródíla: Áður en hinir upprunalegu landnemar lentu skildu þeir eftir samskiptagervitungl til að getað haft samband við gömlu heimaplánetuna. Því miður bilaði gervitunglið fyrir 32 árum. Verkefni þitt er að laga gervitunglið þannig að við getum beðið Sambandið um hjálp."
            }
        },
        {
            INTRO_13,
            new string[] {
                "Commander Korathan: We can only hope they will listen to our cry for help. What can you tell me about the current behavior of the alien invaders?",
                "Kóraðan ofursti: Við skulum vona að þau verði við beiðni okkar. Hvað getur þú sagt mér um hegðan innrásargeimveranna?"
            }
        },
        {
            INTRO_14,
            new string[] {
                "Krodila: So far they have left us alone, maybe they don't even notice that we are here. However, one of our agricultural drones was shot down from the sky this morning so be very careful. Your Rotor class ship was designed to withstand extreme planetary conditions which should provide you with some protection.",
                "Kródíla: Þau hafa látið okkur í friði hingað til, kanski fatta þau ekki að við séum til. Hins vegar var ein af landbúnaðarflaugunum okkar skotin niður fyrr í dag þannig að þú skalt vera mjög varkár. Rótor gerðin af flaugum var hönnuð til að standast mjög erfiðar plánetuaðstæður, það ætti að veita þér einhverja vörn."
            }
        },
        {
            INTRO_14_ALT_SMALL,
            new string[] {
                "Krodila: So far they've left us alone. However, one of our agricultural drones was shot down from the sky this morning so be very careful. Your Rotor class ship was designed to withstand extreme planetary conditions which should provide you with protection.",
                "Kródíla: Þau hafa látið okkur í friði hingað til. Hins vegar var ein af landbúnaðarflaugunum okkar skotin niður fyrr í dag þannig að þú skalt vera mjög varkár. Rótor gerðin af flaugum var hönnuð til að standast mjög erfiðar plánetuaðstæður, það ætti að veita þér vörn."
            }
        },
        {
            INTRO_15,
            new string[] {
                "Krodila: It was also retrofitted with the weapon modules from various other craft from the old colonization mother ship. Sadly, most of them need more energy than we have here to become active. Your vessel is equipped with a cannibalizer module which allows it to consume any type of energy it encounters.",
                "Kródíla: Við náðum einnig að setja upp nokkur aukavopn á flaugina þína sem við tókum úr öðrum, mestmegnis ónýtum skipum í nýlenduskipinu. Því miður er ekki næg orka hérna til að gangsetja flest þeirra. Flaugin þín er hins vegar búin orkusugueiningu sem getur notað nánast allar gerðir af orku sem þú getur náð í."
            }
        },
        {
            INTRO_15_ALT_SMALL,
            new string[] {
                "Krodila: It was also retrofitted with the weapon modules from other craft from the old colonization mother ship. Most of them need more energy than we have here to become active. Your vessel is equipped with a cannibalizer module which allows it to consume all energy.",
                "Kródíla: Við náðum einnig að setja upp nokkur aukavopn á flaugina þína sem við tókum úr öðrum skipum í nýlenduskipinu. Það er ekki næg orka hérna til að gangsetja flest þeirra. Flaugin þín er hins vegar búin orkusugueiningu sem getur notað nánast allar gerðir af orku."
            }
        },
        {
            INTRO_16,
            new string[] {
                "Krodila: Your first part of the mission is the Heqet Canyon, it seems to be the safest and fastest route to get to the Haa desert. We all send you our deepest thoughts of success and luck. Flight control out.",
                "Kródíla: Fyrsti leggur farar þinnar er Hegget gljúfrið, það virðist vera öruggasta leiðin að Haa eyðimörkinni. Við sendum þér öll okkar dýpstu árangursóskir! Flugstjórnin yfir og út."
            }
        },
        {
            PREBOSS1_01,
            new string[] {
                "Krodila: -- krr -- Flight control calling Rotor! We are picking up a large disturbing signal moving towards you! The signature of the craft is the same as the one that was spotted capping Mount Tatenen. I suggest commencing evasive actions!",
                "Kródíla: -- krr -- Flugstjórn kallar Rótor! Við greindum rétt í þessu stórt og ógnandi merki á miklum hraða í þína átt á fjarsjánni! Einkenni þess eru þau sömu og geimskipsins sem sást eyða tindum á Tatenen fjöllum. Ég mæli með að þú hefjir undankomuaðgerðir!"
            }
        },
        {
            PREBOSS1_01_ALT_SMALL,
            new string[] {
                "Krodila: Flight control calling Rotor! We are picking up a large disturbing signal moving towards you! The signature of the craft is the same as the one that was spotted capping Mount Tatenen. I suggest commencing evasive actions!",
                "Kródíla: Flugstjórn kallar Rótor! Við greindum rétt í þessu stórt og ógnandi merki á miklum hraða í þína átt á fjarsjánni! Einkenni þess eru þau sömu og geimskipsins sem sást eyða tindum á Tatenen fjöllum. Ég mæli með að þú hefjir undankomuaðgerðir!"
            }
        },
        {
            PREBOSS1_02,
            new string[] {
                "Korathan: -- klk -– I think I can detect it through the swarm of enemy activity. Do you know if the vessel heading my way has any vulnerabilities that I can exploit?",
                "Kóraðan: -- klk -- Ég held ég nái að greina það í gegnum öll hin óvinamerkin. Vitið þið hvort skipið sem stefnir á mig hafi einhverja veikleika sem ég get notfært mér?"
            }
        },
        {
            PREBOSS1_03,
            new string[] {
                "Krodila: We only know that this craft does not have a shield, but appears to be heavily armored, as far as our old scanning devices can tell. There also seem to be life forms aboard it unlike most of the other vessels. The aliens appear to be amphibians like us from what we can make out... watch out Commander! The vessel is accelerating towards you!",
                "Kródíla: það eina sem við vitum er að þetta ákveðna skip hefur engan skjöld, það er hins vegar vel brynvarið samkvæmt gömlu fjarsjánum okkar. Það virðast líka vera lífverur um borð, ólíkt flestum hinum skipunum. Geimverurnar eru að því okkur virðist froskdýr eins og við... passaðu þig Kóraðan! Geimskipið hefur aukið hraða sinn í þína átt!"
            }
        },
        {
            PREBOSS1_03_ALT_SMALL,
            new string[] {
                "Krodila: We only know that this craft does not have a shield, but appears to be heavily armored, as far as our old scanning devices can tell. There also seem to be life forms aboard it... watch out Commander! The vessel is accelerating towards you!",
                "Kródíla: það eina sem við vitum er að þetta ákveðna skip hefur engan skjöld, það er hins vegar vel brynvarið samkvæmt gömlu fjarsjánum okkar. Það virðast líka vera lífverur um borð... passaðu þig Kóraðan! Geimskipið hefur aukið hraða sinn í þína átt!"
            }
        },
        {
            POSTBOSS1_01,
            new string[] {
                "Krodila: -- krr -- Great Labyrinthodont! You made it! We've finished a preliminary analysis of the enemy crafts. You may have noticed that the enemy vessels sometimes jettison various parts before exploding. All craft types can jettison three different engine parts.",
                "Kródíka: -- krr -- Völundartanni minn góður! Þér tókst það! Við höfum lokið við fyrstu greiningu á óvinageimskipunum. Þú hefur kanski tekið eftir því að skipin skilja stundum eftir sig einingar þegar þau springa. Öll skip virðast geta skilið eftir sig 3 mismunandi vélarparta."
            }
        },
        {
            POSTBOSS1_01_ALT_SMALL,
            new string[] {
                "Krodila: Great Labyrinthodont! You made it! We've finished a preliminary analysis of the enemy crafts. You may have noticed that the enemy vessels sometimes jettison various parts before exploding. All craft types can jettison three engine parts.",
                "Kródíka: Völundartanni minn góður! Þér tókst það! Við höfum lokið við fyrstu greiningu á óvinageimskipunum. Þú hefur kanski tekið eftir því að skipin skilja stundum eftir sig einingar þegar þau springa. Öll skip virðast geta skilið eftir 3 vélarparta."
            }
        },
        {
            POSTBOSS1_02,
            new string[] {
                "Krodila: The first engine part is the enemy craft's dynamo unit. It has a green casing. The jettisoned dynamos can be used by your ship's cannibalizer unit to help power your currently dormant secondary weapons.",
                "Kródíla: Fyrsti vélarparturinn er hleðslukjarni óvinaskipanna. Það hefur grænt hulstur. Orkusuga flaugarinnar þinnar getur notað hleðslukjarnana sem geimskipin skilja eftir til að hlaða orku til gangsetningar aukavopnanna þinna sem eru óvirk."
            }
        },
        {
            POSTBOSS1_03,
            new string[] {
                "Krodila: The second engine part is the engine core itself. They have a metallic casing and look vaguely hourglass shaped. Rotor's cannibalizer can use the residual energy left in them to gradually upgrade your primary weapon.",
                "Kródíla: Annar vélarparturinn er sjálfur kjarnakljúfur geimskipanna. Þeir hafa málmkápu og líta svolítið út eins og stundarglas. Orkusuga Rótors getur notað leifarnar af geislavirkum efnum í þeim til að uppfæra aðalvopnið þitt."
            }
        },
        {
            POSTBOSS1_04,
            new string[] {
                "Krodila: Last but not least the enemy vessels occasionally jettison tzo crystals! We don't know what they are used for but Rotor can use them to greatly speed up shield regeneration.",
                "Kródíla: Síðast en ekki síst skilja óvinageimskipin stundum eftir sig tzo kristalla! Við höfum ekki hugmynd um til hvers geimverurnar nota kristallana en Rótor getur notað þá til að flýta mjög fyrir skjaldarendurhleðslu."
            }
        },
        {
            POSTBOSS1_05,
            new string[] {
                "Korathan: -- klk -– Thanks for the info flight control. I'm continuing my vector towards Tatenen mountains, approaching Haa desert now and keeping a low profile. Rotor over and out.",
                "Kóraðan: -- klk -- Takk fyrir upplýsingarnar Flugstjórn. Ég held nú áfram för minni í áttina að Tatenen fjöllunum, nálgast Haa eyðimörkina og læt lítið fyrir mér fara, Rótor yfir og út."
            }
        },
        {
            PREBOSS2_01,
            new string[] {
                "Krodila: -- kr -- Emergency call from flight control! Rotor, we are tracking a massive enemy ship entering the stratosphere, it seems to be heading right for you!",
                "Kródíla: -- krr -- Neyðarkall frá Flugstjórn! Rótor, við greinum gríðarstórt óvinaskip sem hefur lækkað flug sitt inní ytri lofthjúpinn, það virðist beina för beint á þig!"
            }
        },
        {
            PREBOSS2_02,
            new string[] {
                "Korathan: -- klk -– Great Labyrinthodont!! This thing is huge! My whole control panel is lighting up with warning lights!",
                "Kóraðan: -- klk -- Völundartanni minn góður!! Þetta skip er gríðarlegt! Stýriborðið mitt lýsist allt upp af varnarljósum!"
            }
        },
        {
            PREBOSS2_03,
            new string[] {
                "Krodila: Don't panic, all things have weak spots, it's just a matter of finding them, maybe you can get in between its... oh no, watch out! The vessel is almost on top of you!",
                "Kródíla: Ekki örvænta, öll skip hafa einhvern veikleika. Það er bara spurning um að finna hann. Þú getur kanski komist inn á milli... ó nei, passaðu þig! Skipið er nánast beint fyrir ofan þig!"
            }
        },
        {
            POSTBOSS2_01,
            new string[] {
                "Krodila: -- krr -- You are truly an amazing pilot Commander Korathan! We managed to repair old Mother Ship's remote repair projector, it should repair a lot of the damage you have sustained.",
                "Kródíla: -- krr -- Þú ert svo sannarlega frábær flugmaður Kóraðan! Á meðan þú varst að berjast náðum við að lagfæra fjarlagaratæki nýlenduskipsins, það ætti að getað lagað mest af þeim skaða sem flaugin þín hefur orðið fyrir."
            }
        },
        {
            POSTBOSS2_02,
            new string[] {
                "Korathan: -- klk -– Thank you flight control, I sure need all the help I can get.",
                "Kóraðan: -- klk -- Takk Flugstjórn, ég þarf svo sannarlega á allri þeirri hjálp sem ég get fengið að halda."
            }
        },
        {
            POSTBOSS2_03,
            new string[] {
                "Krodila: We have also been analyzing the alien's activities and have come to the disturbing conclusion that their operation in the Tatenen mountain range is intensifying, they are literally tearing the mountains apart!",
                "Kródíla: Við höfum verið að kanna hegðan geimveranna og komumst að þeirri óheillavænlegu niðurstöðu að aðgerðir þeirra í kringum Tatenen fjöllin eru að aukast, geimverurnar eru við það að tæta fjallahrygginn í sundur!"
            }
        },
        {
            POSTBOSS2_04,
            new string[] {
                "Korathan: That's horrible! Tatenen is one of the most beautiful mountain ranges on the planet!",
                "Kóraðan: Það er hræðilegt! Tatenen fjöllin eru ein af fallegustu fjallamyndunum á plánetunni!"
            }
        },
        {
            POSTBOSS2_05,
            new string[] {
                "Krodila: They seem to be concentrated both in space and in the atmosphere around Tatenen's volcanic plume. Be very aware of increased enemy intensity. I'm sorry but this route is the only way for Rotor to achieve escape velocity.",
                "Kródíla: Geimverurnar virðast vera að einbeita sér bæði útí geim og nær plánetunni í kringum eldfjallastólpann undir Tatenen. Hafðu varann á því fjöldi óvina mun aukast eftir því sem nær dregur fjallahryggnum. Mér þykir það leitt en þetta er eina leiðin fyrir þig til að ná útí geim."
            }
        },
        {
            POSTBOSS2_05_ALT_SMALL,
            new string[] {
                "Krodila: They seem to be concentrated both in space and in the atmosphere around Tatenen's volcanic plume. Be very aware of increased enemy intensity. I'm sorry but this route is the only way for Rotor to achieve escape velocity.",
                "Kródíla: Geimverurnar virðast vera að einbeita sér bæði útí geim og nær plánetunni í kringum eldfjallastólpann undir Tatenen. Hafðu varann á því fjöldi óvina mun nú aukast. Þetta er eina leiðin fyrir þig til að ná útí geim."
            }
        },
        {
            POSTBOSS2_06,
            new string[] {
                "Korathan: I've made it this far, I'm sure as glaciers not going to stop now. Bring them on!",
                "Kóraðan: Ég hef komist þetta langt og ég ætla sko aldeilis ekki að hætta núna!"
            }
        },
        {
            PREBOSS3_01,
            new string[] {
                "Krodila: -- krr -- Flight control to Rotor! Another one of those hideous capital ships has detected you and has started heading your way. We strongly recommend taking evasive action.",
                "Kródíla: -- krr -- Flugstjórn til Rótors! Enn eitt af þessum hræðilegu stórskipum hefur skynjað þig og er byrjað að nálgast þig. Við mælum sterklega með að þú reynir að koma þér undan."
            }
        },
        {
            PREBOSS3_02,
            new string[] {
                "Korathan: -- klk -– I see it, I can't get away now, I have to fight my way through. Any chance you can send me some energy using the repair projector?",
                "Kóraðan: -- klk -- Ég sé það, en ég get ekki komist undan því úr þessu. Ég þarf að berjast í gegn. Er einhver von að þið getið notað fjarlagaratækið aftur?"
            }
        },
        {
            PREBOSS3_03,
            new string[] {
                "Krodila: The repair projector exploded last time we used it, but there is a small auxiliary one, we'll send all we have right now!",
                "Kródíla: Fjarlagaratækið sprakk í loft upp síðast þegar við notuðum það. Það er hins vegar til smærri varaútgáfa, við erum að senda þér allt sem við höfum í þessum töluðu orðum."
            }
        },
        {
            POSTBOSS3_01,
            new string[] {
                "Krodila: -- krr -- Well done Commander! You inspire the whole colony! I have some bad news about our situation here in the city. According to our calculations on the enemy's movements we believe that they have become aware of our existence.",
                "Kródíla: -- krr -- Vel gert Kóraðan! Þú blæst von í hjörtu allra í nýlendunni! Ég hef samt slæmar fréttir varðandi stöðu okkar hérna í borginni. Samkvæmt okkar útreikningum á hreyfingum óvinarins þá höldum við að þau séu orðin meðvituð um tilvist okkar hérna."
            }
        },
        {
            POSTBOSS3_02,
            new string[] {
                "Korathan: -- klk - It's possible that they are reacting to my activities, they've suffered some heavy losses because of me.",
                "Kóraðan: -- klk -- Það er mögulegt að þau séu að bregðast við vegna mín, þau hafa mátt þolað mikla eyðileggingu útaf mér."
            }
        },
        {
            POSTBOSS3_03,
            new string[] {
                "Krodila: Perhaps, but there is no other option, your mission must succeed. We'll continue to monitor the situation. Flight Control out.",
                "Kródíla: Má vera, en það er samt enginn annar valmöguleiki, ferð þín verður að takast. Við munum halda áfram að fylgjast með stöðunni, Flugstjórn yfir og út."
            }
        },
        {
            PREBOSS4_01,
            new string[] {
                "Krodila: -- krr -- They've found our forward flight control base! They are attacking the main building, I'm sending you the last of our power reserves over the tight beam, I hope you can ... -- krr --",
                "Kródíla: -- krr -- Kóraðan! Þau hafa fundið framvarðarbækistöðvarnar okkar! Þau hafa gert árás á aðalbygginguna, ég sendi þér síðustu orkuleifarnar okkar í gegnum þrönggeislann, ég vona að þú getir... -- krr --"
            }
        },
        {
            PREBOSS4_02,
            new string[] {
                "Korathan: -- klk -– Flight control! Flight control! Come In...",
                "Kóraðan: -- klk -- Flugstjórn! Flugstjórn! Svaraðu Flugstjórn..."
            }
        },
        {
            PREBOSS4_03,
            new string[] {
                "...",
                "..."
            }
        },
        {
            POSTBOSS4_01,
            new string[] {
                "Krodila: -- krr -- We made it to the bunkers and have established a primitive flight control base there. The city has been destroyed Commander! The tadpoles are gone!",
                "Kródíla: -- krr -- Við náðum að flýja í neðanjarðarbyrgin og setja upp frumstæða Flugstjórn þar. Borgin okkar hefur verið jöfnuð við jörðu Kóraðan! Öllum halakörtunum hefur verið tortímt!"
            }
        },
        {
            POSTBOSS4_02,
            new string[] {
                "Korathan: -- klk - How can all the... that's... I have to finish my mission, there is no other way!",
                "Kóraðan: -- klk -- Hvernig geta allar... það er... Ég verð að ljúka ætlunarverki mínu, það er engin önnur leið opin!"
            }
        },
        {
            POSTBOSS4_03,
            new string[] {
                "Krodila: I wish I had something to give you, but we can barely keep the communication link alive. By now we have nothing but our wishes left. However, right before we got bombed out we managed to retrieve a radioisotopic image from orbit.",
                "Kródíla: Ég vildi að ég hefði eitthvað til að senda þér en ég get varla einu sinni haldið samskiptarásinni opinni. Við höfum ekkert nema óskir okkar og vonir eftir. Hins vegar, rétt áður en flugstjórnarbyggingin var sprengd í loft upp náðum við að taka geislatoppamynd af himinhvolfinu."
            }
        },
        {
            POSTBOSS4_03_ALT_SMALL,
            new string[] {
                "Krodila: I wish I had something to give you, but we can barely keep the communication link alive. By now we have nothing but our wishes left. However, right before we got bombed out we managed to retrieve a radioisotopic image from orbit.",
                "Kródíla: Ég vildi að ég hefði eitthvað að senda þér en ég get varla haldið samskiptarásinni opinni. Við höfum ekkert nema vonir okkar eftir. Hins vegar, áður en flugstjórnarbyggingin var sprengd náðum við að taka geislatoppamynd af himinhvolfinu."
            }
        },
        {
            POSTBOSS4_04,
            new string[] {
                "Krodila: Apparently a humongous alien structure has established orbit around Djeseru, the worst part is that it's very close to the communication satellite, I'm afraid you're going to have to navigate around the structure if you are to get close to the satellite.",
                "Kródíla: Það virðist sem gríðarstór geimstöð hafi komið sér á sporbraut um Djeserú. Það versta er að þessi stöð er mjög nálægt samskiptagervitunglinu. Ég er hrædd um að þú verðir að fljúga í kringum stöðina til að ná til gervitunglsins."
            }
        },
        {
            POSTBOSS4_04_ALT_SMALL,
            new string[] {
                "Krodila: Apparently a large alien structure has established orbit around Djeseru, the worst part is that it's very close to the communication satellite, you will have to go up to the structure if you are to get to the satellite.",
                "Kródíla: Það virðist sem stór geimstöð hafi komið sér á sporbraut um Djeserú. Það versta er að þessi stöð er mjög nálægt samskiptagervitunglinu. Ég er hrædd um að þú verðir að fljúga í kringum stöðina til að ná til gervitunglsins."
            }
        },
        {
            POSTBOSS4_05,
            new string[] {
                "Korathan: I've made it this far, I'm going to make it all the way so help me the Great Labyrinthodont!",
                "Kóraðan: Ég hef náð þetta langt og ég ætla mér að ná alla leið svo hjálpi mér hinn mikli Völundartanni!"
            }
        },
        {
            PREBOSS5_01,
            new string[] {
                "Krodila: -- krr -- We've managed to scavenge parts for a primitive radar just powerful enough to make out your vessel. You are getting very close to the alien structure and there... Uh oh, there's a blob heading your way Commander.",
                "Kródíla: -- krr -- Við náðum að skrapa saman búnaði í frumstæðan radar, rétt nógu sterkan til að greina flaugina þína. Þú nálgast nú óðfluga geimstöð geimveranna og það... ó nei, einhver stór flaug hefur tekið stefnuna á þig Kóraðan."
            }
        },
        {
            PREBOSS5_02,
            new string[] {
                "Korathan: -- klk - The alien structure is interfering with my equipment, I can't see it.",
                "Kóraðan: -- klk -- Geimstöðin truflar skynjarana mína, ég sé hana ekki á búnaðinum mínum."
            }
        },
        {
            PREBOSS5_03,
            new string[] {
                "Krodila: It's bearing 1108-338-1 on you Commander, it has a very powerful tzo signature.",
                "Kródíla: Hún kemur úr átt 1108-338-1 og stefnir beint á þig, þessi flaug gefur frá sér mjög sterkt tzo kristallamerki."
            }
        },
        {
            PREBOSS5_04,
            new string[] {
                "Korathan: A strong tzo signature? That can't be good. I can see it now, here we go again!",
                "Kóraðan: Sterkt tzo kristallamerki? Það getur engan veginn verið gott. Ég sé geimskipið núna, þá byrjar ballið aftur!"
            }
        },
        {
            POSTBOSS5_01,
            new string[] {
                "Krodila: -- krr -- Commander, we've managed to plot a path for you through and around the enemy structure. I'm uploading your flight path now, it'll take a while due to our primitive equipment here in the bunker base.",
                "Kródíla: -- krr -- Kóraðan, við erum búin að reikna út leið fyrir þig í gegnum og kringum óvinageimstöðina. Ég er að senda þér gögnin núna, það tekur smá tíma vegna þess hversu frumstæð tæki við erum með hérna í neðanjarðarbyrginu."
            }
        },
        {
            POSTBOSS5_02,
            new string[] {
                "Korathan: -- klk - Do you have any information about the enemy vessels I'm likely to encounter.",
                "Kóraðan: -- klk -- Geturðu veitt mér einhverjar upplýsingar um þau geimskip sem ég er líklegur til að verða fyrir?"
            }
        },
        {
            POSTBOSS5_03,
            new string[] {
                "Krodila: Sorry Commander, our radar equipment does not have enough resolution for us to be able to predict. Some of the radar echoes indicate quite large enemy vessels in and around the superstructure. Be prepared for the worst.",
                "Kródíla: Því miður Kóraðan, radarkerfið okkar hérna hefur ekki nógu mikla upplausn til að geta greint það. Sum radarmerkin benda þó til þess að það séu nokkuð stór skip á og í kringum geimstöðina. Þú mátt eiga von á hinu versta."
            }
        },
        {
            POSTBOSS5_04,
            new string[] {
                "Krodila: There, the flight path data has been uploaded. Most of the colonial population is safe in and around the bunker complex, but we must hurry and get assistance soon before the aliens notice us again.",
                "Kródíla: Svona, flugleiðsgögnin hafa verið send. Flest okkar eru örugg um sinn í neðanjarðarbyrgjunum, en þú verður að hraða för og fá hjálp eins fljótt og hægt er áður en geimverurnar uppgötva staðsetningu okkar aftur."
            }
        },
        {
            PREBOSS6_01,
            new string[] {
                "Krodila: -- krr -- You are very close to the satellite, it's a matter of kiloklamps now. It should only take the Union a couple of days to reach Djeseru, I don't think we can last any longer than that.",
                "Kródíla: -- krr -- Þú ert mjög nálægt gervitunglinu, þetta er bara spurning um kílóklömp núna. Það ætti aðeins að taka nokkra daga fyrir Sambandið að senda hjálp til okkar á Djeserú, ég held við getum ekki haldið út mikið lengur en það hvort eð er."
            }
        },
        {
            PREBOSS6_02,
            new string[] {
                "Krodila: The enemy vessels have started sterilizing the valleys, we're evacuating and outmaneuvering their ships as we can but there won't be anywhere left to go soon!",
                "Kródíla: Geimveruskipin eru byrjuð að gjöreyða öllu lífi í dölunum hérna í nálægð, þeir sem hafast þar við hafa þurft að flýja til okkar en hver veit hvenær er komið að dalnum sem við erum í!"
            }
        },
        {
            PREBOSS6_03,
            new string[] {
                "Korathan: -- klk - I'm certain the Union will dispatch assistance immediately once they realize the seriousness of our situation.",
                "Kóraðan: -- klk -- Ég er viss um að Sambandið mun senda hjálp um leið og það gerir sér grein fyrir hversu alvarleg staða okkar er."
            }
        },
        {
            PREBOSS6_04,
            new string[] {
                "Krodila: We are going to need an evacuation. There will not be much left of our beautiful planet by the time help arrives... Commander, the radar team is telling me there is yet another one of those capital ships heading your way.",
                "Kródíla: Við munum þurfa allsherjar rýmingu. Það mun ekki mikið verða eftir af okkar fallegu plánetu þegar hjálpin loksins berst... Kóraðan, radarhópurinn segir mér að enn eitt af þessum hræðilegu stórskipum sé á leiðinni í áttina til þín!"
            }
        },
        {
            PREBOSS6_05,
            new string[] {
                "Korathan: Let the fish-brains come! Nothing can stop me this close to our goal!",
                "Kóraðan: Láttu þessa fiskiheila bara koma! Ekkert getur stöðvað mig þegar ég er svona nálægt takmarkinu!"
            }
        },
        {
            GAMEWON_02,
            new string[] {
                "Base: *Ecstatic cheering* You made it! You really made it through! The communication satellite is right in front of you bearing 23-31-551. It's still there, the aliens have not destroyed it. They probably mistook it for space junk.",
                "Stöðin: *Hávær fagnaðarhróp* þér tókst það! Þér tókst virkilega að berjast í gegn! Samskiptagervitunglið er beint fyrir framan þig í áttina 23-31-551. Það er ennþá þarna, geimverurnar hljóta að hafa haldið að það væri geimrusl."
            }
        },
        {
            GAMEWON_03,
            new string[] {
                "Korathan: -- klk -- I see it on my on board telemetry instruments, accelerating towards it now. I should be able to work on it in peace for a while until trouble starts again.",
                "Kóraðan: -- klk -- Ég sé það á fjarskynjunarbúnaðinum mínum, flýti för í áttina að því núna. Ég ætti að getað unnið að viðgerðum áður en geimverurnar valda vandræðum aftur."
            }
        },
        {
            GAMEWON_05,
            new string[] {
                "Korathan: I'm establishing a data link now. There seem to be enough quantum entanglement elements left for a few hours worth of interstellar communication. Contacting the Imperial Navy headquarters on Bubastis, our old home world!",
                "Kóraðan: Kem á gagnahlekk núna. Það virðist vera nóg af skammtaflækjuendum eftir til að duga í nokkurra klukkustunda samskipti. Hef samband við Flotastöðina á Búbastis, gömlu móðurplánetuna okkar!"
            }
        },
        {
            GAMEWON_06,
            new string[] {
                "Bubastis Navy: To all ships, this is an emergency broadcast! Bubastis is under attack, repeat, Bubastis along with the 8 spiral end colonies are under attack by an unknown enemy! All ships are instructed to retreat to Amarna! I repeat, a general retreat to Amarna is in effect!",
                "Flotastöð Búbastis: Til allra skipa, þetta er neyðarsending! Ráðist hefur verið á Búbastis, ég endurtek, ráðist hefur verið á Búbastis ásamt 8 endanýlendunum af óþekktum geimverum! Öllum skipum er hér með skipað að hörfa til Amarna! Ég endurtek; almenn flotahörfun til Amarna hefur tekið gildi!"
            }
        },
        {
            GAMEWON_06_ALT_SMALL,
            new string[] {
                "Bubastis Navy: To all ships, this is an emergency broadcast! Bubastis is under attack, repeat, Bubastis along with the 8 spiral end colonies are under attack by an unknown enemy! All ships are instructed to retreat to Amarna!",
                "Flotastöð Búbastis: Til allra skipa, þetta er neyðarsending! Ráðist hefur verið á Búbastis, ég endurtek, ráðist hefur verið á Búbastis ásamt 8 endanýlendunum af óþekktum geimverum! Öllum skipum er hér með skipað að hörfa til Amarna!"
            }
        },
        {
            GAMEWON_07,
            new string[] {
                "Korathan: Bubastis Navy Headquarters, this is Commander Korathan communicating from Djeseru colony, do you hear me?",
                "Kóraðan: Búbastis Flotastöð, þetta er Kóraðan ofursti á nýlendunni Djeserú, heyrið þið í mér?"
            }
        },
        {
            GAMEWON_08,
            new string[] {
                "Bubastis Navy: Commander Korathan, you are instructed to retreat to Amarna, I repeat, retreat to... *loud roaring thunder*",
                "Flotastöð Búbastis: Kóraðan ofursti, þér er hér með skipað að hörfa til Amarna, ég endurtek, þú átt að hörfa til... *hávær dynur*"
            }
        },
        {
            GAMEWON_09,
            new string[] {
                "...",
                "..."
            }
        },
        {
            GAMEWON_10,
            new string[] {
                "Korathan: Bubastis? Are you still there!? Bubastis!?",
                "Kóraðan: Búbastis? Ertu ennþá þarna!? Búbastis!?"
            }
        },
        {
            GAMEWON_11,
            new string[] {
                "Krodila: Captain! There's a big hyperspace tunnel terminal vortex opening up right on top of you! You must take evasive action! There's a whole fleet of something coming through!",
                "Kródíla: Kóraðan! Það er stór vörpunarendahola að opnast beint fyrir ofan þig! Þú verður að koma þér í burtu! Það er heill floti af einhverjum skipum að varpa sér inní sólkerfið!"
            }
        },
        {
            GAMEWON_13,
            new string[] {
                "Krodila: The first ships are starting to enter the terminal vortex, scanning.... scanning... I don't believe it, it's a whole...",
                "Kródíla: Fyrstu skipin eru byrjuð að koma útúr vörpuendaholunni, skanna þau núna... skanna... ég trúi þessu ekki! Þetta er heil..."
            }
        },
        {
            GAMEWON_14,
            new string[] {
                "...",
                "..."
            }
        },
        {
            GAMEWON_15,
            new string[] {
                "TO BE CONTINUED",
                "FRAMHALD FYLGIR"
            }
        }
    };

    /// <summary>
    /// Does the lookup in two steps: the dictionary indexer finds the array for the key, then
    /// (int)CurrLanguage picks the element. For example, with CurrLanguage cast to 1,
    /// Get(Text.WEAPONS) returns "Vopn", and with it cast to 0, Get(Text.EXIT) returns "Resume". It
    /// adds no formatting and no fallback.
    /// </summary>
    public static string Get(string which) {
        // A key missing from transl throws KeyNotFoundException and a null key throws
        // ArgumentNullException. A language index outside 0 to 1 throws IndexOutOfRangeException.
        // Markers such as "%%" and "%%%" come back unchanged.
        return transl[which][(int)CurrLanguage];
    }
}
