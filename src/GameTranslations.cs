/*
 * Keeps the game's menu, category and question-type labels in one language at a time, from a
 * component that sits on the same GameObject as GameController. ChangeGameLanguage is the entry
 * point: it records the chosen language, saves its name to PlayerPrefs and fills the public string
 * fields through ChangeLanguageStrings. It then refreshes the preview graphics, font sizes,
 * background elements and input field, and copies the strings into the TextMeshPro labels and
 * GameController's static game-format objects. ChangeQuestionTypeOptions later rewrites the
 * question-type labels for the chosen game format. Arabic takes its own path: mirrored graphics,
 * right alignment, ArabicFixer-shaped text and a caret pinned every frame.
 */
using UnityEngine;
using TMPro;
using ArabicSupport;

/// <summary>
/// Reads and writes many members of GameController, so it needs one on the same GameObject. The
/// public label fields are never assigned in this class, so they must be set from outside, for
/// example in the Unity Inspector. The public string fields are overwritten by
/// ChangeLanguageStrings, so any Inspector value in them lasts only until a language branch runs.
/// Because they are public, other scripts can read the current language's text from them.
/// </summary>
public class GameTranslations : MonoBehaviour
{

    /// <summary>
    /// Assigned only in Start and never reassigned. Every method here dereferences it, so calling
    /// ChangeGameLanguage, ChangeQuestionTypeOptions or any other public method before Start has
    /// run throws a NullReferenceException.
    /// </summary>
    private GameController gameController;

    /// <summary>
    /// Category and top-level button labels. ChangeGameLanguage writes each of them once per
    /// language change. The three category labels, language_Text and start_Text are also in the
    /// list that AdjustSizeAndBoldText resets to a font size of 75.
    /// </summary>
    public TextMeshProUGUI multipleChoiceCategory_Text;
    public TextMeshProUGUI findElementsCategory_Text;
    public TextMeshProUGUI textInputCategory_Text;
    public TextMeshProUGUI language_Text;
    public TextMeshProUGUI restart_Text;
    public TextMeshProUGUI start_Text;
    public TextMeshProUGUI newHighScoreWithoutAds_Text;
    public TextMeshProUGUI buy_Text;
    public TextMeshProUGUI restore_Text;

    /// <summary>
    /// Labels named by menu prefix, used as they stand. Several of them share one source string:
    /// the four select labels all receive select, and start_Text, m4_start_Text and m10_start_Text
    /// all receive start. Changing one translation therefore changes every button that shows it.
    /// </summary>
    public TextMeshProUGUI q_submit_Text;
    public TextMeshProUGUI m1_rateTheApp_Text;
    public TextMeshProUGUI m2_select_Text;
    public TextMeshProUGUI m3_select_Text;
    public TextMeshProUGUI m4_select_Text;
    public TextMeshProUGUI m4_start_Text;
    public TextMeshProUGUI m7_select_Text;
    public TextMeshProUGUI m10_start_Text;
    public TextMeshProUGUI m2_selectGame_title;
    public TextMeshProUGUI m3_selectQuestions_title;
    public TextMeshProUGUI m4_custom;
    public TextMeshProUGUI m4_selectElements_title;
    public TextMeshProUGUI m10_selectElements_title;
    /// <summary>
    /// m11_atomicNumber and m11_atomicWeight get the bare atomicNumber and atomicWeight words, not
    /// the composite question-type strings. In Arabic those words have already been through
    /// ArabicFixer when they are copied here.
    /// </summary>
    public TextMeshProUGUI m11_atomicNumber;
    public TextMeshProUGUI m11_atomicWeight;
    public TextMeshProUGUI m11_noPreviousScores;
    public TextMeshProUGUI previousScores_Button;
    /// <summary>
    /// Settings screen labels. For Arabic their strings are shaped but get no blackRichTextTag
    /// prefix, so they keep the material and color set on the label itself.
    /// </summary>
    public TextMeshProUGUI m8_settings_title;
    public TextMeshProUGUI m8_settings_privacy_title;
    public TextMeshProUGUI m8_changeLanguage;
    public TextMeshProUGUI m8_removeAds;
    public TextMeshProUGUI m8_adPersonalization;
    public TextMeshProUGUI m8_sound;

    /// <summary>
    /// A second rate-the-app label; both this one and m1_rateTheApp_Text are filled from
    /// rateTheApp, whose Arabic value carries blackRichTextTag.
    /// </summary>
    public TextMeshProUGUI e_rateTheApp_Text;
    /// <summary>
    /// Element-set labels. All of them are in the list that AdjustSizeAndBoldText resets to 75 on
    /// every language change. For German and Russian the five period labels then drop to 45,
    /// because those branches use whole phrases for the period sets.
    /// </summary>
    public TextMeshProUGUI elements10_Text;
    public TextMeshProUGUI elements18_Text;
    public TextMeshProUGUI elements26_Text;
    public TextMeshProUGUI elements34_Text;
    public TextMeshProUGUI elements54_Text;
    public TextMeshProUGUI elements72_Text;
    public TextMeshProUGUI elements90_Text;
    public TextMeshProUGUI elements118_Text;
    public TextMeshProUGUI period3Elements_Text;
    public TextMeshProUGUI period4Elements_Text;
    public TextMeshProUGUI period5Elements_Text;
    public TextMeshProUGUI period6Elements_Text;
    public TextMeshProUGUI period7Elements_Text;
    public TextMeshProUGUI group1Elements_Text;
    public TextMeshProUGUI group2Elements_Text;
    public TextMeshProUGUI group13Elements_Text;
    public TextMeshProUGUI group14Elements_Text;
    public TextMeshProUGUI group15Elements_Text;
    public TextMeshProUGUI group16Elements_Text;
    public TextMeshProUGUI group17Elements_Text;
    public TextMeshProUGUI group18Elements_Text;
    public TextMeshProUGUI sBlockElements_Text;
    public TextMeshProUGUI pBlockElements_Text;
    public TextMeshProUGUI dBlockElements_Text;
    public TextMeshProUGUI fBlockElements_Text;
    public TextMeshProUGUI random20Elements_Text;

    /// <summary>
    /// Question-type button labels. Two methods write them: ChangeGameLanguage always sets the
    /// plain name-to-X and X-to-name strings, and ChangeQuestionTypeOptions may replace two of them
    /// for the selected game format. Whichever of the two ran last decides what the buttons show.
    /// </summary>
    public TextMeshProUGUI nameToAtomicNumber_Text;
    public TextMeshProUGUI nameToAtomicSymbol_Text;
    public TextMeshProUGUI nameToAtomicWeight_Text;
    public TextMeshProUGUI atomicNumberToName_Text;
    public TextMeshProUGUI atomicSymbolToName_Text;
    public TextMeshProUGUI atomicWeightToName_Text;
    /// <summary>
    /// Text objects inside the menu three preview graphics. UpdateMenuThreeGraphics fills them from
    /// one sample element, and ChangeGraphicsTextDirection sets their horizontal scale. Both
    /// methods handle the same sixteen labels, so adding a preview text means adding it to both.
    /// </summary>
    public TextMeshProUGUI nameToAtomicNumber_AtomicSymbol_Text;
    public TextMeshProUGUI nameToAtomicNumber_AtomicName_Text;
    public TextMeshProUGUI nameToAtomicNumber_AtomicNumber_Text;
    public TextMeshProUGUI nameToAtomicSymbol_AtomicName_Text;
    public TextMeshProUGUI nameToAtomicSymbol_AtomicSymbol_Text;
    public TextMeshProUGUI nameToAtomicWeight_AtomicSymbol_Text;
    public TextMeshProUGUI nameToAtomicWeight_AtomicName_Text;
    public TextMeshProUGUI nameToAtomicWeight_AtomicWeight_Text;
    public TextMeshProUGUI atomicNumberToName_AtomicNumber_Text;
    public TextMeshProUGUI atomicNumberToName_AtomicSymbol_Text;
    public TextMeshProUGUI atomicNumberToName_AtomicName_Text;
    public TextMeshProUGUI atomicSymbolToName_AtomicSymbol_Text;
    public TextMeshProUGUI atomicSymbolToName_AtomicName_Text;
    public TextMeshProUGUI atomicWeightToName_AtomicWeight_Text;
    public TextMeshProUGUI atomicWeightToName_AtomicSymbol_Text;
    public TextMeshProUGUI atomicWeightToName_AtomicName_Text;
    /// <summary>
    /// Example text in the text-input help. The submit example gets submit, and ChangeGameLanguage
    /// builds the name example from the localized name of atomic number 1 and sprite 0.
    /// </summary>
    public TextMeshProUGUI m2_textInput_submitExample_Text;
    public TextMeshProUGUI m2_textInput_nameExample_Text;

    /// <summary>
    /// Images of menu three, each of which needs a RectTransform. UpdateMenuThreeGraphics sets
    /// their x scale to -1 for Arabic and 1 otherwise. The two-argument Vector3 leaves their z
    /// scale at 0 in both cases.
    /// </summary>
    public GameObject[] menu3ImgObjs;

    /// <summary>
    /// The language being applied, set only at the start of ChangeGameLanguage.
    /// ChangeLanguageStrings, UpdateMenuThreeGraphics, AdjustSizeAndBoldText and
    /// ChangeBackgroundElementsLanguage branch on it. Update, the input handlers,
    /// ChangeQuestionTypeOptions, GetLocalizedAtomicNumberForGraphic and the Arabic checks at the
    /// end of ChangeGameLanguage read gameController.currentLanguage instead, and this class never
    /// sets that.
    /// </summary>
    private GameController.GameLanguage newGameLanguage;
    /// <summary>
    /// The word placed between elementName and atomicSymbol to build nameOrSymbol. The Latin,
    /// Cyrillic and Korean values carry their own surrounding spaces, and the Japanese and Chinese
    /// ones have none. The Arabic branch sets it but builds nameOrSymbol from its own literal.
    /// </summary>
    public string orConjunction;
    /// <summary>
    /// Strings for the current language. ChangeGameLanguage copies most of them into labels. The
    /// purchase, store-connection, upgrade and none strings are filled by ChangeLanguageStrings but
    /// written to no label in this class, so only code that reads these public fields can put them
    /// on screen.
    /// </summary>
    public string multipleChoiceCategory;
    public string findElementsCategory;
    public string textInputCategory;
    public string language;
    public string restart;
    public string select;
    public string start;
    public string submit;
    public string selectGame;
    public string selectQuestions;
    public string selectElements;
    public string noPreviousScores;
    public string previousScores;
    public string gameSettings;
    public string privacySettings;
    public string changeLanguage;
    public string removeAds;
    public string adPersonalization;
    public string sound;
    public string custom;
    public string newHighScore;
    public string upgradeToUnlock;
    public string buy;
    public string restore;
    public string purchaseSuccessful;
    public string purchaseUnsuccessful;
    public string elementName;
    public string atomicSymbol;
    public string atomicNumber;
    public string atomicWeight;
    public string elements10;
    public string elements18;
    public string elements26;
    public string elements34;
    public string elements54;
    public string elements72;
    public string elements90;
    public string elements118;
    public string period3Elements;
    public string period4Elements;
    public string period5Elements;
    public string period6Elements;
    public string period7Elements;
    public string group1Elements;
    public string group2Elements;
    public string group13Elements;
    public string group14Elements;
    public string group15Elements;
    public string group16Elements;
    public string group17Elements;
    public string group18Elements;
    public string sBlockElements;
    public string pBlockElements;
    public string dBlockElements;
    public string fBlockElements;
    public string random20Elements;
    public string nameToAtomicNumber;
    public string nameToAtomicSymbol;
    public string nameToAtomicWeight;
    public string atomicNumberToName;
    public string atomicSymbolToName;
    public string atomicWeightToName;
    /// <summary>
    /// Find-elements wording for the number and weight question types. Only the periodic-table
    /// branch of ChangeQuestionTypeOptions uses these two fields.
    /// </summary>
    public string atomicWeightToAtomicSymbol;
    public string atomicNumberToAtomicSymbol;
    public string none;
    public string failedToConnectToAppStore;
    public string productNotCurrentlyAvailable;
    public string connectingToAppStore;
    public string restoreSuccessful;
    public string rateTheApp;
    /// <summary>
    /// Composite strings built at the end of each language branch. For English, nameOrSymbol is
    /// "Name" + " or " + "Symbol" = "Name or Symbol". nameSlashSymbol is "Name" + slashTag +
    /// "Symbol", which draws the slash in the black material between the outlined white words.
    /// Japanese, both Chinese branches and Korean set nameSlashSymbol equal to nameOrSymbol, so
    /// those languages show the conjunction instead of a slash.
    /// </summary>
    public string nameOrSymbol;
    public string nameSlashSymbol;
    /// <summary>
    /// TextMeshPro rich-text opening tags for a material preset and a color. They are never closed,
    /// so everything after the tag in a string uses that material and black. The Arabic branch
    /// prepends the tag to text that has already been shaped, so the tag itself never passes
    /// through ArabicFixer.
    /// </summary>
    private static string blackRichTextTag = "<material=\"Cambay Bold TMP\"><color=\"black\">";
    /// <summary>
    /// Used only inside slashTag, where it switches back to the outlined material and white after
    /// the black slash.
    /// </summary>
    private static string whiteRichTextTag = "<material=\"Cambay Bold TMP - Outline 2\"><color=\"white\">";
    /// <summary>
    /// Sprite tags with a space on each side. rightArrowTag, sprite 0, joins the parts of the
    /// composite question-type strings in ChangeQuestionTypeOptions and matches the
    /// &lt;sprite=0&gt; in the non-Arabic literals. The Arabic strings write " &lt;sprite=1&gt; ",
    /// the same text as leftArrowTag, inline.
    /// </summary>
    private static string rightArrowTag = " <sprite=0> ";
    private static string leftArrowTag = " <sprite=1> ";
    /// <summary>
    /// Static field initializers run in textual order, so both tags above already hold their values
    /// when this one is built. If slashTag were declared above them, it would be concatenated from
    /// two nulls and hold only "/".
    /// </summary>
    private static string slashTag = blackRichTextTag + "/" + whiteRichTextTag;


    // Use this for initialization
    void Start()
    {
        // GameController must be on this same GameObject. If it is missing, this returns null and
        // the next statement throws.
        gameController = gameObject.GetComponent<GameController>();
        // Registers once per Start. The anonymous delegate drops the new value that onValueChanged
        // passes, and the handler reads the field's text itself. The listener fires for every
        // language, but the handler does nothing unless the current language is Arabic.
        gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().onValueChanged.AddListener(delegate { TextInputArabicOnValueChanged(); });
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but only on menu 0 with Arabic as GameController's current language.
        if (gameController.currentMenu == 0 && gameController.currentLanguage == gameController.arabic)
        {
            // Sets the caret to the length of the display text that TextInputArabicOnValueChanged
            // writes, not to the length of the input field's own text. The caret is moved back to
            // that position every frame, wherever the player last placed it.
            gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().caretPosition = gameController.q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>().text.Length;
        }
    }

    /// <summary>
    /// Relabels every background element. It branches on newGameLanguage, so a call from outside
    /// ChangeGameLanguage uses the language last passed there, or the field's default before any
    /// call. Both branches set the secondary text to the same localized name; only the atomic
    /// number text differs.
    /// </summary>
    public void ChangeBackgroundElementsLanguage()
    {
        foreach (GameController.BackgroundElement backgroundElement in gameController.backgroundElements)
        {
            // Fetched once per element before the branch, with false as the second argument. Both
            // branches use it unchanged.
            string localizedName = gameController.GetLocalizedElementName(backgroundElement.Element.AtomicNumber, false);
            if (newGameLanguage == gameController.arabic)
            {
                // For Arabic the number goes through ArabicFixer.Fix with both optional flags set
                // to true. GetLocalizedAtomicNumberForGraphic calls the one-argument form for the
                // preview numbers instead.
                backgroundElement.AtomicNumberText.text = ArabicFixer.Fix(backgroundElement.Element.AtomicNumber.ToString(), true, true);
                backgroundElement.SecondaryText.text = localizedName;
            }
            else
            {
                // Other languages show the plain integer, for example an AtomicNumber of 26
                // becomes "26".
                backgroundElement.AtomicNumberText.text = backgroundElement.Element.AtomicNumber.ToString();
                backgroundElement.SecondaryText.text = localizedName;
            }
        }
    }

    /// <summary>
    /// Entry point for a language change. newGameLanguage is assigned first because the helpers
    /// called next branch on it. ChangeLanguageStrings must run before the label assignments below,
    /// which only copy the fields it fills. Nothing here sets gameController.currentLanguage, so
    /// the Arabic checks at the end follow whatever GameController holds when this runs.
    /// </summary>
    public void ChangeGameLanguage(GameController.GameLanguage lang)
    {
        newGameLanguage = lang;
        // Stores the language's name under the key "currentLanguage". Whatever restores the
        // language at startup must map that same name back to a GameLanguage.
        PlayerPrefs.SetString("currentLanguage", newGameLanguage.name);

        gameController.ChangeTitleImage();
        // Fills the string fields. If newGameLanguage matches none of its branches, every field
        // keeps the previous language's text and the assignments below show it again.
        ChangeLanguageStrings();
        UpdateMenuThreeGraphics();
        // Resets the font sizes of the listed labels and restore_Text, so the German and Russian
        // reductions do not carry over to another language.
        AdjustSizeAndBoldText();
        ChangeBackgroundElementsLanguage();
        // Shows exactly one of the two input field objects, chosen by the current language's
        // usesTMProInputField flag.
        AdjustTextInputForLanguage();
        // ConsentTranslations must sit on GameController's GameObject. It receives the language
        // name, the same value saved to PlayerPrefs above.
        gameController.gameObject.GetComponent<ConsentTranslations>().SetConsentTranslations(newGameLanguage.name);

        // From here on, each label gets a field that ChangeLanguageStrings has just filled. In
        // English, for example, multipleChoiceCategory_Text shows "Multiple Choice", and the four
        // select labels all show "Select".
        multipleChoiceCategory_Text.text = multipleChoiceCategory;
        findElementsCategory_Text.text = findElementsCategory;
        textInputCategory_Text.text = textInputCategory;
        language_Text.text = language;
        restart_Text.text = restart;
        start_Text.text = start;
        buy_Text.text = buy;
        m2_select_Text.text = select;
        m3_select_Text.text = select;
        m4_select_Text.text = select;
        m4_start_Text.text = start;
        m7_select_Text.text = select;
        m10_start_Text.text = start;
        q_submit_Text.text = submit;
        m1_rateTheApp_Text.text = rateTheApp;
        e_rateTheApp_Text.text = rateTheApp;
        // newHighScore contains a line break in English and French, for example "High \nScore!",
        // so this label wraps onto two lines in those languages.
        newHighScoreWithoutAds_Text.text = newHighScore;
        restore_Text.text = restore;
        elements10_Text.text = elements10;
        elements18_Text.text = elements18;
        elements26_Text.text = elements26;
        elements34_Text.text = elements34;
        elements54_Text.text = elements54;
        elements72_Text.text = elements72;
        elements90_Text.text = elements90;
        elements118_Text.text = elements118;
        period3Elements_Text.text = period3Elements;
        period4Elements_Text.text = period4Elements;
        period5Elements_Text.text = period5Elements;
        period6Elements_Text.text = period6Elements;
        period7Elements_Text.text = period7Elements;
        group1Elements_Text.text = group1Elements;
        group2Elements_Text.text = group2Elements;
        group13Elements_Text.text = group13Elements;
        group14Elements_Text.text = group14Elements;
        group15Elements_Text.text = group15Elements;
        group16Elements_Text.text = group16Elements;
        group17Elements_Text.text = group17Elements;
        group18Elements_Text.text = group18Elements;
        sBlockElements_Text.text = sBlockElements;
        pBlockElements_Text.text = pBlockElements;
        dBlockElements_Text.text = dBlockElements;
        fBlockElements_Text.text = fBlockElements;
        random20Elements_Text.text = random20Elements;
        // These six values are the same as the multiple-choice branch of
        // ChangeQuestionTypeOptions. The enabled flags and positions that method changes are left
        // as they were, so while find-elements is selected, ChangeQuestionTypeOptions has to run
        // again to bring the labels back in line.
        nameToAtomicNumber_Text.text = nameToAtomicNumber;
        nameToAtomicSymbol_Text.text = nameToAtomicSymbol;
        nameToAtomicWeight_Text.text = nameToAtomicWeight;
        atomicNumberToName_Text.text = atomicNumberToName;
        atomicSymbolToName_Text.text = atomicSymbolToName;
        atomicWeightToName_Text.text = atomicWeightToName;
        m2_selectGame_title.text = selectGame;
        m3_selectQuestions_title.text = selectQuestions;
        m4_custom.text = custom;
        m4_selectElements_title.text = selectElements;
        m10_selectElements_title.text = selectElements;
        m11_atomicNumber.text = atomicNumber;
        m11_atomicWeight.text = atomicWeight;
        m11_noPreviousScores.text = noPreviousScores;
        previousScores_Button.text = previousScores;
        m8_settings_title.text = gameSettings;
        m8_settings_privacy_title.text = privacySettings;
        m8_changeLanguage.text = changeLanguage;
        m8_removeAds.text = removeAds;
        m8_adPersonalization.text = adPersonalization;
        m8_sound.text = sound;
        m2_textInput_submitExample_Text.text = submit;
        // Arabic puts "<sprite=0>" before the name with no space and aligns the label right. Other
        // languages put " <sprite=0>" after the name and align left. In English this gives the
        // localized name of atomic number 1 followed by the sprite.
        if (gameController.currentLanguage == gameController.arabic)
        {
            m2_textInput_nameExample_Text.text = "<sprite=0>" + gameController.GetLocalizedElementName(1, false);
            m2_textInput_nameExample_Text.alignment = TextAlignmentOptions.MidlineRight;
        }
        else
        {
            m2_textInput_nameExample_Text.text = gameController.GetLocalizedElementName(1, false) + " <sprite=0>";
            m2_textInput_nameExample_Text.alignment = TextAlignmentOptions.MidlineLeft;
        }
        // The game-format and question-type objects are static on GameController, so these
        // localized strings are shared by everything that reads them. ChangeQuestionTypeOptions
        // later overwrites the atomicNumberToName and atomicWeightToName entries for the
        // find-elements and other formats.
        GameController.periodicTableGameFormat.localizedString = findElementsCategory;
        GameController.multipleChoiceGameFormat.localizedString = multipleChoiceCategory;
        GameController.textInputGameFormat.localizedString = textInputCategory;
        GameController.nameToAtomicNumber.localizedString = nameToAtomicNumber;
        GameController.nameToAtomicSymbol.localizedString = nameToAtomicSymbol;
        GameController.nameToAtomicWeight.localizedString = nameToAtomicWeight;
        GameController.atomicNumberToName.localizedString = atomicNumberToName;
        GameController.atomicSymbolToName.localizedString = atomicSymbolToName;
        GameController.atomicWeightToName.localizedString = atomicWeightToName;

        // For Arabic, the TMP input field renders into the separate Arabic text component, while
        // TextInputArabicOnValueChanged writes the shaped copy into q_TextInput_Text_TMPro. That
        // text and the placeholder are aligned right.
        if (gameController.currentLanguage == gameController.arabic)
        {
            gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().textComponent = gameController.q_TextInput_Text_TMPro_Arabic.GetComponent<TextMeshProUGUI>();
            gameController.q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>().alignment = TextAlignmentOptions.Right;
            gameController.q_TextInput_Placeholder_TMPro.GetComponent<TextMeshProUGUI>().alignment = TextAlignmentOptions.Right;
            // The result mark moves to x -320, the mirror of the +320 used for left-to-right
            // languages. The two-argument Vector3 sets z to 0.
            gameController.q_TextInput_ResultMark.GetComponent<RectTransform>().localPosition = new Vector3(-320, 0);
        }
        else
        {
            // Points the TMP input field back at q_TextInput_Text_TMPro, undoing the Arabic
            // switch, and restores left alignment and the result mark at x 320.
            gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().textComponent = gameController.q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>();
            gameController.q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
            gameController.q_TextInput_Placeholder_TMPro.GetComponent<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
            gameController.q_TextInput_ResultMark.GetComponent<RectTransform>().localPosition = new Vector3(320, 0);
        }
    }

    /// <summary>
    /// Activates exactly one of the two input objects: the TMP field when usesTMProInputField is
    /// true, the basic one otherwise. It reads currentLanguage, not newGameLanguage.
    /// </summary>
    void AdjustTextInputForLanguage()
    {
        gameController.q_TextInput_InputField_TMPro.SetActive(gameController.currentLanguage.usesTMProInputField);
        gameController.q_TextInput_InputField_Basic.SetActive(!gameController.currentLanguage.usesTMProInputField);
    }
    /// <summary>
    /// On every edit while Arabic is current, copies the TMP field's text into
    /// q_TextInput_Text_TMPro. For any other language it does nothing.
    /// </summary>
    void TextInputArabicOnValueChanged()
    {
        if (gameController.currentLanguage == gameController.arabic)
        {
            //  set the text component to the tmp so you can see the answer before submitting
            if (gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text.Contains("<"))
            {
                //  The input contains a rich text tag, don't fix the text with Arabic support's ArabicFixer
                gameController.q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>().text = gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text;
            }
            else
            {
                // Any "<" anywhere in the input skips shaping for the whole string, so typing
                // "a<b" shows the raw text. Otherwise the whole text goes through ArabicFixer.Fix.
                // The unshaped text stays in the input field itself.
                gameController.q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>().text = ArabicFixer.Fix(gameController.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text);
            }

        }
    }

    /// <summary>
    /// Resets the font size of the 37 labels listed below, then applies the German and Russian
    /// reductions. Every branch of the loop assigns 75, so each listed label ends at 75 whatever
    /// the language. restore_Text is not in the list and is sized separately below.
    /// </summary>
    void AdjustSizeAndBoldText()
    {
        TextMeshProUGUI[] textMeshProArray = {
            multipleChoiceCategory_Text,
            findElementsCategory_Text,
            textInputCategory_Text,
            language_Text,
            start_Text,
            elements10_Text,
            elements18_Text,
            elements26_Text,
            elements34_Text,
            elements54_Text,
            elements72_Text,
            elements90_Text,
            elements118_Text,
            period3Elements_Text,
            period4Elements_Text,
            period5Elements_Text,
            period6Elements_Text,
            period7Elements_Text,
            group1Elements_Text,
            group2Elements_Text,
            group13Elements_Text,
            group14Elements_Text,
            group15Elements_Text,
            group16Elements_Text,
            group17Elements_Text,
            group18Elements_Text,
            sBlockElements_Text,
            pBlockElements_Text,
            dBlockElements_Text,
            fBlockElements_Text,
            random20Elements_Text,
            nameToAtomicNumber_Text,
            nameToAtomicSymbol_Text,
            nameToAtomicWeight_Text,
            atomicNumberToName_Text,
            atomicSymbolToName_Text,
            atomicWeightToName_Text,
        };
        // The reset must come before the German and Russian step; running it afterwards would put
        // the period labels straight back to 75. For example, going from German to English, the
        // loop returns the period labels from 45 to 75 and the else branch sets restore_Text from
        // 37 to 55.
        foreach (TextMeshProUGUI textMeshPro in textMeshProArray)
        {
            //  Reset the size of the text
            if (newGameLanguage == gameController.chineseSimplified || newGameLanguage == gameController.chineseTraditional || newGameLanguage == gameController.japanese || newGameLanguage == gameController.korean)
            {
                textMeshPro.fontSize = 75f;
            }
            else if (newGameLanguage == gameController.arabic)
            {
                textMeshPro.fontSize = 75f;
            }
            else
            {
                textMeshPro.fontSize = 75f;
            }
        }

        //  Adjust extra long words down a little bit
        if (newGameLanguage == gameController.german || newGameLanguage == gameController.russian)
        {
            // Only German and Russian get the smaller sizes: 37 for the restore label and 45 for
            // the five period labels. Every other language leaves the period labels at the 75 set
            // by the loop.
            restore_Text.fontSize = 37f;
            //    Adjust period names down
            period3Elements_Text.fontSize = 45f;
            period4Elements_Text.fontSize = 45f;
            period5Elements_Text.fontSize = 45f;
            period6Elements_Text.fontSize = 45f;
            period7Elements_Text.fontSize = 45f;
        }
        else
        {
            restore_Text.fontSize = 55f;
        }
    }
    /// <summary>
    /// Mirrors the menu three images and sample texts for Arabic and undoes that for other
    /// languages, then fills the sixteen sample labels. The mirroring decision uses
    /// newGameLanguage, but GetLocalizedAtomicNumberForGraphic checks currentLanguage.
    /// </summary>
    void UpdateMenuThreeGraphics()
    {
        //  fix menu 3 graphics direction from earlier language select (arabic vs not arabic)
        if (newGameLanguage == gameController.arabic)
        {
            // The sample texts get the same x scale as the images, -1 for Arabic.
            // ChangeGraphicsTextDirection uses Vector3.one when not mirroring, while the image
            // loops below always use a two-argument Vector3 whose z is 0.
            ChangeGraphicsTextDirection(true);
            foreach (GameObject img in menu3ImgObjs)
            {
                // Each entry of menu3ImgObjs must be non-null and have a RectTransform, or the
                // loop throws partway through and leaves the remaining images unchanged.
                img.GetComponent<RectTransform>().localScale = new Vector3(-1, 1);
            }
        }
        else
        {
            ChangeGraphicsTextDirection(false);
            foreach (GameObject img in menu3ImgObjs)
            {
                img.GetComponent<RectTransform>().localScale = new Vector3(1, 1);
            }
        }

        // The sample is whatever element sits at index 78 of PeriodicTable.Elements; the array
        // needs at least 79 entries or this throws. Every value shown comes from that element's
        // own fields, so its AtomicNumber, not the index, drives the localized lookups.
        PeriodicTable.Element sampleElement = PeriodicTable.Elements[78];

        // Symbols are shown as stored, in every language. Names, weights and numbers go through
        // the localizing helpers, which are all called with false as the second argument.
        nameToAtomicNumber_AtomicSymbol_Text.text = sampleElement.AtomicSymbol;
        nameToAtomicNumber_AtomicName_Text.text = gameController.GetLocalizedElementName(sampleElement.AtomicNumber, false);
        // For Arabic the number is shaped by the one-argument ArabicFixer.Fix; other languages get
        // the plain integer text.
        nameToAtomicNumber_AtomicNumber_Text.text = GetLocalizedAtomicNumberForGraphic(sampleElement);

        nameToAtomicSymbol_AtomicName_Text.text = gameController.GetLocalizedElementName(sampleElement.AtomicNumber, false);
        nameToAtomicSymbol_AtomicSymbol_Text.text = sampleElement.AtomicSymbol;

        nameToAtomicWeight_AtomicSymbol_Text.text = sampleElement.AtomicSymbol;
        nameToAtomicWeight_AtomicName_Text.text = gameController.GetLocalizedElementName(sampleElement.AtomicNumber, false);
        // The weight text comes from GameController.GetLocalizedAtomicWeightString; the same value
        // is used again for the weight-to-name preview below.
        nameToAtomicWeight_AtomicWeight_Text.text = gameController.GetLocalizedAtomicWeightString(sampleElement, false);

        atomicNumberToName_AtomicNumber_Text.text = GetLocalizedAtomicNumberForGraphic(sampleElement);
        atomicNumberToName_AtomicSymbol_Text.text = sampleElement.AtomicSymbol;
        atomicNumberToName_AtomicName_Text.text = gameController.GetLocalizedElementName(sampleElement.AtomicNumber, false);

        atomicSymbolToName_AtomicSymbol_Text.text = sampleElement.AtomicSymbol;
        atomicSymbolToName_AtomicName_Text.text = gameController.GetLocalizedElementName(sampleElement.AtomicNumber, false);

        atomicWeightToName_AtomicWeight_Text.text = gameController.GetLocalizedAtomicWeightString(sampleElement, false);
        atomicWeightToName_AtomicSymbol_Text.text = sampleElement.AtomicSymbol;
        atomicWeightToName_AtomicName_Text.text = gameController.GetLocalizedElementName(sampleElement.AtomicNumber, false);
    }

    /// <summary>
    /// Sets the horizontal scale of all sixteen preview texts: -1 when isRTL is true, 1 otherwise.
    /// The mirrored vector is built with two arguments, so its z is 0, while Vector3.one keeps z at
    /// 1.
    /// </summary>
    void ChangeGraphicsTextDirection(bool isRTL)
    {
        Vector3 vecScaler = Vector3.one;
        if (isRTL)
        {
            vecScaler = new Vector3(-1, 1);
        }
        nameToAtomicNumber_AtomicSymbol_Text.GetComponent<RectTransform>().localScale = vecScaler;
        nameToAtomicNumber_AtomicName_Text.GetComponent<RectTransform>().localScale = vecScaler;
        nameToAtomicNumber_AtomicNumber_Text.GetComponent<RectTransform>().localScale = vecScaler;

        nameToAtomicSymbol_AtomicName_Text.GetComponent<RectTransform>().localScale = vecScaler;
        nameToAtomicSymbol_AtomicSymbol_Text.GetComponent<RectTransform>().localScale = vecScaler;

        nameToAtomicWeight_AtomicSymbol_Text.GetComponent<RectTransform>().localScale = vecScaler;
        nameToAtomicWeight_AtomicName_Text.GetComponent<RectTransform>().localScale = vecScaler;
        nameToAtomicWeight_AtomicWeight_Text.GetComponent<RectTransform>().localScale = vecScaler;

        atomicNumberToName_AtomicNumber_Text.GetComponent<RectTransform>().localScale = vecScaler;
        atomicNumberToName_AtomicSymbol_Text.GetComponent<RectTransform>().localScale = vecScaler;
        atomicNumberToName_AtomicName_Text.GetComponent<RectTransform>().localScale = vecScaler;

        atomicSymbolToName_AtomicSymbol_Text.GetComponent<RectTransform>().localScale = vecScaler;
        atomicSymbolToName_AtomicName_Text.GetComponent<RectTransform>().localScale = vecScaler;

        atomicWeightToName_AtomicWeight_Text.GetComponent<RectTransform>().localScale = vecScaler;
        atomicWeightToName_AtomicSymbol_Text.GetComponent<RectTransform>().localScale = vecScaler;
        atomicWeightToName_AtomicName_Text.GetComponent<RectTransform>().localScale = vecScaler;

    }
    /// <summary>
    /// Returns the atomic number as text for the previews. For Arabic it goes through the
    /// one-argument ArabicFixer.Fix. It reads currentLanguage, unlike its caller, which branches on
    /// newGameLanguage.
    /// </summary>
    string GetLocalizedAtomicNumberForGraphic(PeriodicTable.Element thisElement)
    {
        if (gameController.currentLanguage == gameController.arabic)
        {
            return ArabicFixer.Fix(thisElement.AtomicNumber.ToString());
        }
        else
        {
            return thisElement.AtomicNumber.ToString();
        }
    }
    /// <summary>
    /// Retitles the question-type buttons for the chosen game format, arranges their previews and
    /// updates the shared localized strings to match. Formats are compared by reference with
    /// GameController's static objects. Any format other than find-elements, multiple choice or
    /// text input takes the last branch. It reads the string fields, so it shows the language that
    /// ChangeLanguageStrings last filled.
    /// </summary>
    public void ChangeQuestionTypeOptions(GameController.GameFormat gameFormat)
    {
        // Two local positions for the symbol text in the number-to-X and weight-to-X previews: y
        // 17 when the name text beside it is hidden, y 35.7 when the name is shown.
        Vector3 atomicToNameSymbolPosition = new Vector3(214f, 17f);
        Vector3 atomicToNameNamePosition = new Vector3(214f, 35.7f);

        if (gameFormat == GameController.periodicTableGameFormat)
        {
            // Find-elements format: the name texts in those two previews are hidden, and the two
            // buttons switch to their number-to-symbol and weight-to-symbol wording.
            atomicWeightToName_AtomicName_Text.enabled = false;
            atomicNumberToName_AtomicName_Text.enabled = false;

            nameToAtomicNumber_Text.text = nameToAtomicNumber;
            nameToAtomicSymbol_Text.text = nameToAtomicSymbol;
            nameToAtomicWeight_Text.text = nameToAtomicWeight;
            atomicNumberToName_Text.text = atomicNumberToAtomicSymbol;
            atomicSymbolToName_Text.text = atomicSymbolToName;
            atomicWeightToName_Text.text = atomicWeightToAtomicSymbol;

            atomicNumberToName_AtomicSymbol_Text.GetComponent<RectTransform>().localPosition = atomicToNameSymbolPosition;
            atomicWeightToName_AtomicSymbol_Text.GetComponent<RectTransform>().localPosition = atomicToNameSymbolPosition;

            // The static question-type objects get the symbol wording too, so after a
            // find-elements selection, anything reading localizedString sees number-to-symbol and
            // weight-to-symbol.
            GameController.atomicNumberToName.localizedString = atomicNumberToAtomicSymbol;
            GameController.atomicWeightToName.localizedString = atomicWeightToAtomicSymbol;
        }
        else if (gameFormat == GameController.multipleChoiceGameFormat || gameFormat == GameController.textInputGameFormat)
        {
            // Multiple choice and text input: the name texts are shown again and all six buttons
            // get the plain language strings, which is also what ChangeGameLanguage writes.
            atomicWeightToName_AtomicName_Text.enabled = true;
            atomicNumberToName_AtomicName_Text.enabled = true;

            nameToAtomicNumber_Text.text = nameToAtomicNumber;
            nameToAtomicSymbol_Text.text = nameToAtomicSymbol;
            nameToAtomicWeight_Text.text = nameToAtomicWeight;
            atomicNumberToName_Text.text = atomicNumberToName;
            atomicSymbolToName_Text.text = atomicSymbolToName;
            atomicWeightToName_Text.text = atomicWeightToName;

            atomicNumberToName_AtomicSymbol_Text.GetComponent<RectTransform>().localPosition = atomicToNameNamePosition;
            atomicWeightToName_AtomicSymbol_Text.GetComponent<RectTransform>().localPosition = atomicToNameNamePosition;

            GameController.atomicNumberToName.localizedString = atomicNumberToName;
            GameController.atomicWeightToName.localizedString = atomicWeightToName;
        }
        else
        {
            // Other formats get composite labels. In English, atomicNumberToNameString is "Atomic
            // Number" + " <sprite=0> " + nameSlashSymbol, giving "Atomic Number <sprite=0> Name",
            // a black slash, then "Symbol" in outlined white. In Japanese nameSlashSymbol equals
            // nameOrSymbol, so the label ends in 元素名または記号.
            string atomicNumberToNameString = atomicNumber + rightArrowTag + nameSlashSymbol;
            string atomicWeightToNameString = atomicWeight + rightArrowTag + nameSlashSymbol;

            // For Arabic the parts swap sides: nameOrSymbol comes first, then " <sprite=1> ", then
            // the number or weight word, all after blackRichTextTag. nameSlashSymbol is not used
            // in this case. The check reads currentLanguage, so it follows GameController's
            // language at call time.
            if (gameController.currentLanguage == gameController.arabic)
            {
                //  The arabic font naturally does this, but the arabic fixer doesn't, so we are doing it by hand
                atomicNumberToNameString = blackRichTextTag + nameOrSymbol + " <sprite=1> " + atomicNumber;
                // Each part was shaped when it was set, and the raw sprite tag between them is
                // never passed to ArabicFixer.
                atomicWeightToNameString = blackRichTextTag + nameOrSymbol + " <sprite=1> " + atomicWeight;
            }
            // The name texts are shown here as in the multiple-choice case, and the symbol texts
            // take the y 35.7 slot below.
            atomicWeightToName_AtomicName_Text.enabled = true;
            atomicNumberToName_AtomicName_Text.enabled = true;

            nameToAtomicNumber_Text.text = nameToAtomicNumber;
            nameToAtomicSymbol_Text.text = nameToAtomicSymbol;
            nameToAtomicWeight_Text.text = nameToAtomicWeight;
            // Only the number and weight buttons get composites; the other four keep their plain
            // strings.
            atomicNumberToName_Text.text = atomicNumberToNameString;
            atomicSymbolToName_Text.text = atomicSymbolToName;
            atomicWeightToName_Text.text = atomicWeightToNameString;
            atomicNumberToName_AtomicSymbol_Text.GetComponent<RectTransform>().localPosition = atomicToNameNamePosition;
            atomicWeightToName_AtomicSymbol_Text.GetComponent<RectTransform>().localPosition = atomicToNameNamePosition;

            // The static question types store the whole composite string, rich-text and sprite
            // tags included, so any reader of localizedString gets the same markup the button
            // shows.
            GameController.atomicNumberToName.localizedString = atomicNumberToNameString;
            GameController.atomicWeightToName.localizedString = atomicWeightToNameString;
        }
    }

    /// <summary>
    /// Overwrites every string field for newGameLanguage, which is matched by reference against
    /// thirteen GameLanguage objects on GameController, from French to English. There is no final
    /// else, so an unmatched language changes nothing. A branch that left a field out would keep
    /// the previous language's text in it, so a new field needs a line in all thirteen branches.
    /// </summary>
    public void ChangeLanguageStrings()
    {
        // In every branch, nameOrSymbol and nameSlashSymbol come last because they are built from
        // elementName, orConjunction and atomicSymbol set earlier in the same branch. Placed
        // first, they would combine the previous language's words.
        if (newGameLanguage == gameController.french)
        {
            orConjunction = " ou ";
            multipleChoiceCategory = "Choix Multiple";
            findElementsCategory = "Trouver L'élément";
            textInputCategory = "Saisie de Texte";
            language = "Langue";
            restart = "Redémarrer";
            select = "Sélectionner";
            start = "Commencer";
            submit = "Envoyer";
            selectGame = "Sélectionner un Jeu";
            selectQuestions = "Sélectionner des Questions";
            selectElements = "Sélectionner des Éléments";
            noPreviousScores = "Pas de scores précédents";
            previousScores = "Résultats Précédents";
            gameSettings = "Paramètres du Jeu";
            privacySettings = "Paramètres de Confidentialité";
            changeLanguage = "Modifier la langue";
            removeAds = "Supprimer les annonces";
            adPersonalization = "Annonces personnalisées";
            sound = "Son";
            custom = "Personnalisé";
            // Like English, French puts a line break in the high-score text; the other languages
            // keep it on one line.
            newHighScore = "Meilleur \nScore !";
            upgradeToUnlock = "Déverrouiller le Jeu";
            buy = "Acheter";
            restore = "Restaurer";
            none = "Rien";
            purchaseSuccessful = "Achat réussi";
            purchaseUnsuccessful = "La transaction a échoué";
            elementName = "Nom";
            atomicSymbol = "Symbole";
            atomicNumber = "Numéro atomique";
            atomicWeight = "Masse atomique";
            // The element-count strings keep two spaces after the number in French, German,
            // Spanish, Portuguese, Russian, Italian and English. Indonesian, Korean and Arabic use
            // one space, and Japanese and both Chinese branches use none.
            elements10 = "10  Éléments";
            elements18 = "18  Éléments";
            elements26 = "26  Éléments";
            elements34 = "34  Éléments";
            elements54 = "54  Éléments";
            elements72 = "72  Éléments";
            elements90 = "90  Éléments";
            elements118 = "118  Éléments";
            period3Elements = "Période 3";
            period4Elements = "Période 4";
            period5Elements = "Période 5";
            period6Elements = "Période 6";
            period7Elements = "Période 7";
            group1Elements = "Métaux alcalins";
            group2Elements = "Métaux alcalino-terreux";
            group13Elements = "Groupe 13";
            group14Elements = "Cristallogène";
            group15Elements = "Pnictogènes";
            group16Elements = "Chalcogènes";
            group17Elements = "Halogènes";
            group18Elements = "Gaz nobles";
            sBlockElements = "Bloc s";
            pBlockElements = "Bloc p";
            dBlockElements = "Bloc d";
            fBlockElements = "Bloc f";
            random20Elements = "20 Éléments Aléatoires";
            nameToAtomicNumber = "Nom <sprite=0> Numéro Atomique";
            nameToAtomicSymbol = "Nom <sprite=0> Symbole";
            nameToAtomicWeight = "Nom <sprite=0> Masse Atomique";
            atomicNumberToName = "Numéro Atomique <sprite=0> Nom";
            atomicSymbolToName = "Symbole <sprite=0> Nom";
            atomicWeightToName = "Masse Atomique <sprite=0> Nom";
            atomicWeightToAtomicSymbol = "Masse Atomique <sprite=0> Symbole";
            atomicNumberToAtomicSymbol = "Numéro Atomique <sprite=0> Symbole";
            failedToConnectToAppStore = "Connexion à l'App Store impossible";
            productNotCurrentlyAvailable = "Produit actuellement indisponible";
            connectingToAppStore = "connexion en cours...";
            restoreSuccessful = "Opération réussie !";
            rateTheApp = "Évaluer l'application !";
            // French example: "Nom" + " ou " + "Symbole" gives "Nom ou Symbole". nameSlashSymbol
            // puts slashTag between "Nom" and "Symbole".
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.german)
        {
            orConjunction = " oder ";
            multipleChoiceCategory = "Multiple Choice";
            findElementsCategory = "Finde die Elemente";
            textInputCategory = "Texteingabe";
            language = "Sprache";
            restart = "Neu starten";
            select = "Auswählen";
            start = "Starten";
            submit = "Absenden";
            selectGame = "Spiel Auswählen";
            selectQuestions = "Fragen Auswählen";
            selectElements = "Elemente Auswählen";
            noPreviousScores = "Keine vorherigen Ergebnisse";
            previousScores = "Vorhergehende Ergebnisse";
            gameSettings = "Einstellungen";
            privacySettings = "Datenschutzeinstellungen";
            changeLanguage = "Sprache ändern";
            removeAds = "Werbung entfernen";
            adPersonalization = "Personalisierte Anzeigen";
            sound = "Sound";
            custom = "Benutzerdefiniert";
            newHighScore = "Höchstpunktzahl!";
            upgradeToUnlock = "Spiel Freischalten";
            buy = "Kaufen";
            restore = "Wiederherstellen";
            none = "Keine";
            purchaseSuccessful = "Transaktion abgeschlossen";
            purchaseUnsuccessful = "Fehler bei Transaktion";
            elementName = "Name";
            atomicSymbol = "Symbol";
            atomicNumber = "Ordnungszahl";
            atomicWeight = "Atommasse";
            elements10 = "10  Elemente";
            elements18 = "18  Elemente";
            elements26 = "26  Elemente";
            elements34 = "34  Elemente";
            elements54 = "54  Elemente";
            elements72 = "72  Elemente";
            elements90 = "90  Elemente";
            elements118 = "118  Elemente";
            // The German period names are whole phrases; AdjustSizeAndBoldText sets these labels
            // to 45 for German and Russian.
            period3Elements = "Chemische Elemente der dritten Periode";
            period4Elements = "Chemische Elemente der vierten Periode";
            period5Elements = "Chemische Elemente der fünften Periode";
            period6Elements = "Chemische Elemente der sechsten Periode";
            period7Elements = "Chemische Elemente der siebten Periode";
            group1Elements = "Gruppe 1";
            group2Elements = "Erdalkalimetalle";
            group13Elements = "Borgruppe";
            group14Elements = "Kohlenstoffgruppe";
            group15Elements = "Stickstoffgruppe";
            group16Elements = "Chalkogene";
            group17Elements = "Fluor";
            group18Elements = "Edelgase";
            sBlockElements = "s-Block";
            pBlockElements = "p-Block";
            dBlockElements = "d-Block";
            fBlockElements = "f-Block";
            random20Elements = "20 Zufällige Elemente";
            nameToAtomicNumber = "Name <sprite=0> Ordnungszahl";
            nameToAtomicSymbol = "Name <sprite=0> Symbol";
            nameToAtomicWeight = "Name <sprite=0> Atommasse";
            atomicNumberToName = "Ordnungszahl <sprite=0> Name";
            atomicSymbolToName = "Symbol <sprite=0> Name";
            atomicWeightToName = "Atommasse <sprite=0> Name";
            atomicWeightToAtomicSymbol = "Atommasse <sprite=0> Symbol";
            atomicNumberToAtomicSymbol = "Ordnungszahl <sprite=0> Symbol";
            failedToConnectToAppStore = "Verbindung mit App Store nicht möglich";
            productNotCurrentlyAvailable = "Produkt nicht verfügbar";
            connectingToAppStore = "Verbindungsherstellung...";
            restoreSuccessful = "Erfolgreich!";
            rateTheApp = "App bewerten!";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.spanish)
        {
            // Spanish example: nameOrSymbol becomes "Nombre o Símbolo". sound and
            // adPersonalization are assigned in the opposite order to other branches, which
            // changes nothing because they are separate fields.
            orConjunction = " o ";
            multipleChoiceCategory = "Opción Múltiple";
            findElementsCategory = "Encuentra el Elemento";
            textInputCategory = "Entrada de Texto";
            language = "Idioma";
            restart = "Reiniciar";
            select = "Seleccionar";
            start = "Inicio";
            submit = "Enviar";
            selectGame = "Seleccionar un Juego";
            selectQuestions = "Seleccionar Preguntas";
            selectElements = "Seleccionar Elementos";
            noPreviousScores = "No hay puntuaciones anteriores";
            previousScores = "Resultados Anteriores";
            gameSettings = "Configuración";
            privacySettings = "Configuración de privacidad";
            changeLanguage = "Cambiar idioma";
            removeAds = "Quitar anuncios";
            sound = "Sonido";
            adPersonalization = "Anuncios personalizados";
            custom = "Personalizado";
            newHighScore = "¡Puntuación máxima!";
            upgradeToUnlock = "Desbloquear juego";
            buy = "Comprar";
            restore = "Restaurar";
            none = "Ninguno";
            purchaseSuccessful = "Transacción exitosa";
            purchaseUnsuccessful = "Error en la transacción";
            elementName = "Nombre";
            atomicSymbol = "Símbolo";
            atomicNumber = "Número atómico";
            atomicWeight = "Masa atómica";
            elements10 = "10  Elementos";
            elements18 = "18  Elementos";
            elements26 = "26  Elementos";
            elements34 = "34  Elementos";
            elements54 = "54  Elementos";
            elements72 = "72  Elementos";
            elements90 = "90  Elementos";
            elements118 = "118  Elementos";
            period3Elements = "Elementos del periodo 3";
            period4Elements = "Elementos del periodo 4";
            period5Elements = "Elementos del periodo 5";
            period6Elements = "Elementos del periodo 6";
            period7Elements = "Elementos del periodo 7";
            group1Elements = "Elementos del grupo 1";
            group2Elements = "Alcalinotérreo";
            group13Elements = "Grupo del boro";
            group14Elements = "Carbonoideos";
            group15Elements = "Grupo del nitrógeno";
            group16Elements = "Anfígeno";
            group17Elements = "Halógeno";
            group18Elements = "Gases nobles";
            sBlockElements = "Elementos del bloque s";
            pBlockElements = "Elementos del bloque p";
            dBlockElements = "Elementos del bloque d";
            fBlockElements = "Elementos del bloque f";
            random20Elements = "20 Elementos Aleatorios";
            nameToAtomicNumber = "Nombre <sprite=0> Número Atómico";
            nameToAtomicSymbol = "Nombre <sprite=0> Símbolo";
            nameToAtomicWeight = "Nombre <sprite=0> Masa Atómica";
            atomicNumberToName = "Número Atómico <sprite=0> Nombre";
            atomicSymbolToName = "Símbolo <sprite=0> Nombre";
            atomicWeightToName = "Masa Atómica <sprite=0> Nombre";
            atomicWeightToAtomicSymbol = "Masa Atómica <sprite=0> Símbolo";
            atomicNumberToAtomicSymbol = "Número Atómico <sprite=0> Símbolo";
            failedToConnectToAppStore = "Imposible conectarse a app store";
            productNotCurrentlyAvailable = "Producto no disponible";
            connectingToAppStore = "Conectando...";
            restoreSuccessful = "¡Todo salió bien!";
            rateTheApp = "¡Califica la Aplicación!";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.japanese)
        {
            // Japanese uses no spaces around the conjunction, so nameOrSymbol becomes "元素名" +
            // "または" + "記号" = "元素名または記号".
            orConjunction = "または";
            multipleChoiceCategory = "国名を指定する";
            findElementsCategory = "元素を見つける";
            textInputCategory = "テキストを入力";
            language = "言語";
            restart = "再起動";
            select = "選択";
            start = "スタート";
            submit = "送信";
            selectGame = "ゲームを選択";
            selectQuestions = "質問を選択";
            selectElements = "元素を選択";
            noPreviousScores = "結果なし";
            previousScores = "以前の結果";
            gameSettings = "設定";
            privacySettings = "プライバシー設定";
            changeLanguage = "言語の変更";
            removeAds = "広告の非表示";
            adPersonalization = "パーソナライズド広告";
            sound = "サウンド";
            custom = "カスタム";
            newHighScore = "ハイスコア!";
            upgradeToUnlock = "ご利用コードを使う";
            buy = "購入";
            restore = "復元";
            none = "なし";
            purchaseSuccessful = "処理が完了しました";
            purchaseUnsuccessful = "トランザクションに失敗しました";
            elementName = "元素名";
            atomicSymbol = "記号";
            atomicNumber = "原子序数";
            atomicWeight = "原子量";
            elements10 = "10元素";
            elements18 = "18元素";
            elements26 = "26元素";
            elements34 = "34元素";
            elements54 = "54元素";
            elements72 = "72元素";
            elements90 = "90元素";
            elements118 = "118元素";
            period3Elements = "第3周期元素";
            period4Elements = "第4周期元素";
            period5Elements = "第5周期元素";
            period6Elements = "第6周期元素";
            period7Elements = "第7周期元素";
            group1Elements = "第1族元素";
            group2Elements = "第2族元素";
            group13Elements = "第13族元素";
            group14Elements = "第14族元素";
            group15Elements = "第15族元素";
            group16Elements = "第16族元素";
            group17Elements = "第17族元素";
            group18Elements = "第18族元素";
            sBlockElements = "Sブロック元素";
            pBlockElements = "Pブロック元素";
            dBlockElements = "Dブロック元素";
            fBlockElements = "Fブロック元素";
            random20Elements = "ランダム20元素";
            nameToAtomicNumber = "元素名 <sprite=0> 原子番号";
            nameToAtomicSymbol = "元素名 <sprite=0> 記号";
            nameToAtomicWeight = "元素名 <sprite=0> 原子量";
            atomicNumberToName = "原子番号 <sprite=0> 元素名";
            atomicSymbolToName = "記号 <sprite=0> 元素名";
            atomicWeightToName = "原子量 <sprite=0> 元素名";
            atomicWeightToAtomicSymbol = "原子量 <sprite=0> 記号";
            atomicNumberToAtomicSymbol = "原子番号 <sprite=0> 記号";
            failedToConnectToAppStore = "App Storeに接続できません";
            productNotCurrentlyAvailable = "アイテムを使用できません";
            connectingToAppStore = "接続中...";
            restoreSuccessful = "成功";
            rateTheApp = "アプリを評価";
            nameOrSymbol = elementName + orConjunction + atomicSymbol; ;
            // Japanese, both Chinese branches and Korean reuse nameOrSymbol here, so their
            // composite labels in ChangeQuestionTypeOptions contain no slash tags.
            nameSlashSymbol = nameOrSymbol;
        }
        else if (newGameLanguage == gameController.chineseTraditional)
        {
            // Traditional Chinese: "名稱" + "或" + "符號" = "名稱或符號", with no spaces, and
            // nameSlashSymbol is the same string.
            orConjunction = "或";
            multipleChoiceCategory = "選擇題";
            findElementsCategory = "找到元素";
            textInputCategory = "文字輸入";
            language = "語言";
            restart = "重新開始";
            select = "選取";
            start = "開始";
            submit = "送出";
            selectGame = "選擇一個遊戲";
            selectQuestions = "選擇問題";
            selectElements = "選擇元素";
            noPreviousScores = "無結果";
            previousScores = "先前的結果";
            gameSettings = "設定";
            privacySettings = "隱私權設定";
            changeLanguage = "變更語言";
            removeAds = "移除廣告";
            adPersonalization = "個人化廣告";
            sound = "音效";
            custom = "自訂";
            newHighScore = "最高分!";
            upgradeToUnlock = "解除遊戲鎖定";
            buy = "購買";
            restore = "還原";
            none = "無";
            purchaseSuccessful = "交易成功";
            purchaseUnsuccessful = "交易失敗";
            elementName = "名稱";
            atomicSymbol = "符號";
            atomicNumber = "原子序數";
            atomicWeight = "原子量";
            elements10 = "10個元素";
            elements18 = "18個元素";
            elements26 = "26個元素";
            elements34 = "34個元素";
            elements54 = "54個元素";
            elements72 = "72個元素";
            elements90 = "90個元素";
            elements118 = "118個元素";
            period3Elements = "第3週期元素";
            period4Elements = "第4週期元素";
            period5Elements = "第5周期元素";
            period6Elements = "第6週期元素";
            period7Elements = "第7週期元素";
            group1Elements = "鹼金屬";
            group2Elements = "鹼土金屬";
            group13Elements = "硼族元素";
            group14Elements = "碳族元素";
            group15Elements = "氮族元素";
            group16Elements = "氧族元素";
            group17Elements = "鹵素";
            group18Elements = "稀有氣體";
            sBlockElements = "S區元素";
            pBlockElements = "P區元素";
            dBlockElements = "D區元素";
            fBlockElements = "F區元素";
            random20Elements = "20個隨機元素";
            nameToAtomicNumber = "名稱 <sprite=0> 原子序數";
            nameToAtomicSymbol = "名稱 <sprite=0> 符號";
            nameToAtomicWeight = "名稱 <sprite=0> 原子量";
            atomicNumberToName = "原子序數 <sprite=0> 名稱";
            atomicSymbolToName = "符號 <sprite=0> 名稱";
            atomicWeightToName = "原子量 <sprite=0> 名稱";
            atomicWeightToAtomicSymbol = "原子量 <sprite=0> 符號";
            atomicNumberToAtomicSymbol = "原子序數 <sprite=0> 符號";
            failedToConnectToAppStore = "無法連接到App Store";
            productNotCurrentlyAvailable = "項目無法使用";
            connectingToAppStore = "連線中···";
            restoreSuccessful = "成功";
            rateTheApp = "為應用程式評分";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = nameOrSymbol;
        }
        else if (newGameLanguage == gameController.chineseSimplified)
        {
            // Simplified Chinese follows the same pattern: "名称" + "或" + "符号" = "名称或符号".
            orConjunction = "或";
            multipleChoiceCategory = "选择题";
            findElementsCategory = "找到元素";
            textInputCategory = "文本输入";
            language = "语言";
            restart = "重新开始";
            select = "选择";
            start = "开始";
            submit = "提交";
            selectGame = "选择一个游戏";
            selectQuestions = "选择问题";
            selectElements = "选择元素";
            noPreviousScores = "无结果";
            previousScores = "以前的结果";
            gameSettings = "设置";
            privacySettings = "隐私设置";
            changeLanguage = "更改语言";
            removeAds = "移除广告";
            adPersonalization = "个性化广告";
            sound = "声音";
            custom = "自定义";
            newHighScore = "最高评分!";
            upgradeToUnlock = "解除游戏锁定";
            buy = "购买";
            restore = "还原";
            none = "无";
            purchaseSuccessful = "交易成功";
            purchaseUnsuccessful = "事务失败";
            elementName = "名称";
            atomicSymbol = "符号";
            atomicNumber = "原子序数";
            atomicWeight = "原子量";
            elements10 = "10个元素";
            elements18 = "18个元素";
            elements26 = "26个元素";
            elements34 = "34个元素";
            elements54 = "54个元素";
            elements72 = "72个元素";
            elements90 = "90个元素";
            elements118 = "118个元素";
            period3Elements = "第3周期元素";
            period4Elements = "第4周期元素";
            period5Elements = "第5週期元素";
            period6Elements = "第6周期元素";
            period7Elements = "第7周期元素";
            group1Elements = "碱金属";
            group2Elements = "碱土金属";
            group13Elements = "硼族元素";
            group14Elements = "碳族元素";
            group15Elements = "氮族元素";
            group16Elements = "氧族元素";
            group17Elements = "卤素";
            group18Elements = "稀有气体";
            sBlockElements = "S区元素";
            pBlockElements = "P区元素";
            dBlockElements = "D区元素";
            fBlockElements = "F区元素";
            random20Elements = "20个随机元素";
            nameToAtomicNumber = "名称 <sprite=0> 原子序数";
            nameToAtomicSymbol = "名称 <sprite=0> 符号";
            nameToAtomicWeight = "名称 <sprite=0> 原子量";
            atomicNumberToName = "原子序数 <sprite=0> 名称";
            atomicSymbolToName = "符号 <sprite=0> 名称";
            atomicWeightToName = "原子量 <sprite=0> 名称";
            atomicWeightToAtomicSymbol = "原子量 <sprite=0> 符号";
            atomicNumberToAtomicSymbol = "原子序数 <sprite=0> 符号";
            failedToConnectToAppStore = "无法连接到App Store";
            productNotCurrentlyAvailable = "项目不可用";
            connectingToAppStore = "正在连接···";
            restoreSuccessful = "成功";
            rateTheApp = "为应用评分";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = nameOrSymbol;
        }
        else if (newGameLanguage == gameController.portuguese)
        {
            // Portuguese example: "Nome" + " ou " + "Símbolo" gives "Nome ou Símbolo", and
            // nameSlashSymbol uses slashTag.
            orConjunction = " ou ";
            multipleChoiceCategory = "Múltipla Escolha";
            findElementsCategory = "Encontre os Elementos";
            textInputCategory = "Entrada de Texto";
            language = "Idioma";
            restart = "Reiniciar";
            select = "Selecionar";
            start = "Início";
            submit = "Submeter";
            selectGame = "Seleccionar Jogo";
            selectQuestions = "Selecione Perguntas";
            selectElements = "Selecione Elementos";
            noPreviousScores = "Não há pontuações anteriores";
            previousScores = "Resultados Anteriores";
            gameSettings = "Definições";
            privacySettings = "Definições de Privacidade";
            changeLanguage = "Alterar idioma";
            removeAds = "Remover anúncios";
            adPersonalization = "Anúncios personalizados";
            sound = "Som";
            custom = "Personalizado";
            newHighScore = "Pontuação Máx!";
            upgradeToUnlock = "Desbloquear Jogo";
            buy = "Comprar";
            restore = "Restaurar";
            none = "Nenhum";
            purchaseSuccessful = "Êxito";
            purchaseUnsuccessful = "Falha na transação";
            elementName = "Nome";
            atomicSymbol = "Símbolo";
            atomicNumber = "Número Atómico";
            atomicWeight = "Massa Atômica";
            elements10 = "10  Elementos";
            elements18 = "18  Elementos";
            elements26 = "26  Elementos";
            elements34 = "34  Elementos";
            elements54 = "54  Elementos";
            elements72 = "72  Elementos";
            elements90 = "90  Elementos";
            elements118 = "118  Elementos";
            period3Elements = "Período 3";
            period4Elements = "Período 4";
            period5Elements = "Período 5";
            period6Elements = "Período 6";
            period7Elements = "Período 7";
            group1Elements = "Grupo 1";
            group2Elements = "Grupo 2";
            group13Elements = "Grupo 13";
            group14Elements = "Grupo 14";
            group15Elements = "Grupo 15";
            group16Elements = "Grupo 16";
            group17Elements = "Grupo 17";
            group18Elements = "Grupo 18";
            sBlockElements = "Subnível S";
            pBlockElements = "Subnível P";
            dBlockElements = "Subnível D";
            fBlockElements = "Subnível F";
            random20Elements = "20 Elementos Aleatórios";
            nameToAtomicNumber = "Nome <sprite=0> Número Atómico";
            nameToAtomicSymbol = "Nome <sprite=0> Símbolo";
            nameToAtomicWeight = "Nome <sprite=0> Massa Atômica";
            atomicNumberToName = "Número Atómico <sprite=0> Nome";
            atomicSymbolToName = "Símbolo <sprite=0> Nome";
            atomicWeightToName = "Massa Atômica <sprite=0> Nome";
            atomicWeightToAtomicSymbol = "Massa Atômica <sprite=0> Símbolo";
            atomicNumberToAtomicSymbol = "Número Atómico <sprite=0> Símbolo";
            failedToConnectToAppStore = "Não foi possível conectar à App Store";
            productNotCurrentlyAvailable = "Não disponível";
            connectingToAppStore = "A ligar...";
            restoreSuccessful = "Êxito";
            rateTheApp = "Classificar a Aplicação!";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.korean)
        {
            // Korean keeps spaces inside the conjunction, so nameOrSymbol is "이름 또는 기호", but
            // nameSlashSymbol still reuses it rather than using slashTag.
            orConjunction = " 또는 ";
            multipleChoiceCategory = "선다형 문항";
            findElementsCategory = "주기율표";
            textInputCategory = "텍스트 입력";
            language = "언어";
            restart = "다시 시작";
            select = "선택";
            start = "시작";
            submit = "제출";
            selectGame = "게임 선택";
            selectQuestions = "질문 선택";
            selectElements = "원소 선택";
            noPreviousScores = "결과 없음";
            previousScores = "이전 결과";
            gameSettings = "설정";
            privacySettings = "개인 정보 설정";
            changeLanguage = "언어 변경";
            removeAds = "광고 제거";
            adPersonalization = "개인 맞춤 광고";
            sound = "소리";
            custom = "사용자 지정";
            newHighScore = "최고 점수";
            upgradeToUnlock = "전체 게임 잠금 해제";
            buy = "구입";
            restore = "복원";
            none = "없음";
            purchaseSuccessful = "성공";
            purchaseUnsuccessful = "작업에 성공하지 못했습니다.";
            elementName = "이름";
            atomicSymbol = "기호";
            atomicNumber = "원자 번호";
            atomicWeight = "원자 질량";
            elements10 = "10 원소";
            elements18 = "18 원소";
            elements26 = "26 원소";
            elements34 = "34 원소";
            elements54 = "54 원소";
            elements72 = "72 원소";
            elements90 = "90 원소";
            elements118 = "118 원소";
            period3Elements = "3주기 원소";
            period4Elements = "4주기 원소";
            period5Elements = "5주기 원소";
            period6Elements = "6주기 원소";
            period7Elements = "7주기 원소";
            group1Elements = "1족 원소";
            group2Elements = "2족 원소";
            group13Elements = "13족 원소";
            group14Elements = "14족 원소";
            group15Elements = "15족 원소";
            group16Elements = "16족 원소";
            group17Elements = "17족 원소";
            group18Elements = "18족 원소";
            sBlockElements = "s-구역";
            pBlockElements = "p-구역";
            dBlockElements = "d-구역";
            fBlockElements = "f-구역";
            random20Elements = "랜덤 20 원소";
            nameToAtomicNumber = "이름 <sprite=0> 원자 번호";
            nameToAtomicSymbol = "이름 <sprite=0> 기호";
            nameToAtomicWeight = "이름 <sprite=0> 원자 질량";
            atomicNumberToName = "원자 번호 <sprite=0> 이름";
            atomicSymbolToName = "기호 <sprite=0> 이름";
            atomicWeightToName = "원자 질량 <sprite=0> 이름";
            atomicWeightToAtomicSymbol = "원자 질량 <sprite=0> 기호";
            atomicNumberToAtomicSymbol = "원자 번호 <sprite=0> 기호";
            failedToConnectToAppStore = "연결 실패";
            productNotCurrentlyAvailable = "사용할 수 없음";
            connectingToAppStore = "연결 중";
            restoreSuccessful = "성공";
            rateTheApp = "앱 평가하기";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = nameOrSymbol;
        }
        else if (newGameLanguage == gameController.russian)
        {
            // Russian example: nameOrSymbol is "Название или Символ". Its period names are long
            // phrases as well, and AdjustSizeAndBoldText shrinks them to 45 together with the
            // German ones.
            orConjunction = " или ";
            multipleChoiceCategory = "множественным выбором";
            findElementsCategory = "Таблица Менделеева";
            textInputCategory = "Ввод текста";
            language = "язык";
            restart = "Перезапустить";
            select = "Выбрать";
            start = "запустить";
            submit = "Отправить";
            selectGame = "Выберите игру";
            selectQuestions = "Выберите вопросы";
            selectElements = "Выберите элементы";
            noPreviousScores = "Нет результатов";
            previousScores = "Предыдущие результаты";
            gameSettings = "Настройки";
            privacySettings = "Настройки конфиденциальности";
            changeLanguage = "Изменить язык";
            removeAds = "Удаление рекламы";
            adPersonalization = "Персонализированная реклама";
            sound = "Звук";
            custom = "Пользовательский";
            newHighScore = "Рекорд!";
            upgradeToUnlock = "разблокировать контент";
            buy = "Купить";
            restore = "восстановить";
            none = "Нет";
            purchaseSuccessful = "Успех";
            purchaseUnsuccessful = "Неудачное";
            elementName = "Название";
            atomicSymbol = "Символ";
            atomicNumber = "атомный номер";
            atomicWeight = "Атомная масса";
            elements10 = "10  элемента";
            elements18 = "18  элемента";
            elements26 = "26  элемента";
            elements34 = "34  элемента";
            elements54 = "54  элемента";
            elements72 = "72  элемента";
            elements90 = "90  элемента";
            elements118 = "118  элемента";
            period3Elements = "Третий период периодической системы";
            period4Elements = "Четвёртый период периодической системы";
            period5Elements = "Пятый период периодической системы";
            period6Elements = "Шестой период периодической системы";
            period7Elements = "Седьмой период периодической системы";
            group1Elements = "Группа 1";
            group2Elements = "Щёлочноземельные металлы";
            group13Elements = "Подгруппа бора";
            group14Elements = "Подгруппа углерода";
            group15Elements = "Подгруппа азота";
            group16Elements = "Халькогены";
            group17Elements = "Галогены";
            group18Elements = "Благородные газы";
            sBlockElements = "S-элементы";
            pBlockElements = "P-элементы";
            dBlockElements = "D-элементы";
            fBlockElements = "F-элементы";
            random20Elements = "20 случайных элементов";
            nameToAtomicNumber = "Название <sprite=0> атомный номер";
            nameToAtomicSymbol = "Название <sprite=0> Символ";
            nameToAtomicWeight = "Название <sprite=0> Атомная масса";
            atomicNumberToName = "атомный номер <sprite=0> Название";
            atomicSymbolToName = "Символ <sprite=0> Название";
            atomicWeightToName = "Атомная масса <sprite=0> Название";
            atomicWeightToAtomicSymbol = "Атомная масса <sprite=0> Символ";
            atomicNumberToAtomicSymbol = "атомный номер <sprite=0> Символ";
            failedToConnectToAppStore = "Ошибка подключения";
            productNotCurrentlyAvailable = "Недоступно";
            connectingToAppStore = "подключение";
            restoreSuccessful = "Успех";
            rateTheApp = "Оценить приложение";
            nameOrSymbol = elementName + orConjunction + atomicSymbol; ;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.italian)
        {
            // Italian example: "Nome" + " o " + "Simbolo" gives "Nome o Simbolo", and
            // nameSlashSymbol uses slashTag.
            orConjunction = " o ";
            multipleChoiceCategory = "Scelta Multipla";
            findElementsCategory = "Tavola Periodica";
            textInputCategory = "Input di Testo";
            language = "Lingua";
            restart = "Riavvia";
            select = "Seleziona";
            start = "Inizio";
            submit = "Invia";
            selectGame = "Seleziona un Gioco";
            selectQuestions = "Seleziona Domande";
            selectElements = "Seleziona Elementi";
            noPreviousScores = "Nessun punteggio precedente";
            previousScores = "Risultati Precedenti";
            gameSettings = "Impostazioni";
            privacySettings = "Impostazioni di Privacy";
            changeLanguage = "Cambia lingua";
            removeAds = "Rimuovi annunci";
            adPersonalization = "Annunci personalizzati";
            sound = "Suono";
            custom = "Personalizzato";
            newHighScore = "High Score!";
            upgradeToUnlock = "Sblocca Tutti i Livelli";
            buy = "Acquistare";
            restore = "Ripristina";
            none = "Nessuno";
            purchaseSuccessful = "Operazione riuscita";
            purchaseUnsuccessful = "Operazione non riuscita";
            elementName = "Nome";
            atomicSymbol = "Simbolo";
            atomicNumber = "Numero Atomico";
            atomicWeight = "Peso Atomico";
            elements10 = "10  Elementi";
            elements18 = "18  Elementi";
            elements26 = "26  Elementi";
            elements34 = "34  Elementi";
            elements54 = "54  Elementi";
            elements72 = "72  Elementi";
            elements90 = "90  Elementi";
            elements118 = "118  Elementi";
            period3Elements = "Elementi del Periodo 3";
            period4Elements = "Elementi del Periodo 4";
            period5Elements = "Elementi del Periodo 5";
            period6Elements = "Elementi del Periodo 6";
            period7Elements = "Elementi del Periodo 7";
            group1Elements = "Elementi del Gruppo 1";
            group2Elements = "Metalli Alcalino Terrosi";
            group13Elements = "Elementi del Gruppo 13";
            group14Elements = "Elementi del Gruppo 14";
            group15Elements = "Elementi del Gruppo 15";
            group16Elements = "Elementi del Gruppo 16";
            group17Elements = "Alogeni";
            group18Elements = "Gas Nobili";
            sBlockElements = "Elementi del Blocco s";
            pBlockElements = "Elementi del Blocco p";
            dBlockElements = "Elementi del Blocco d";
            fBlockElements = "Elementi del Blocco f";
            random20Elements = "20 Elementi Casuali";
            nameToAtomicNumber = "Nome <sprite=0> Numero Atomico";
            nameToAtomicSymbol = "Nome <sprite=0> Simbolo";
            nameToAtomicWeight = "Nome <sprite=0> Peso Atomico";
            atomicNumberToName = "Numero Atomico <sprite=0> Nome";
            atomicSymbolToName = "Simbolo <sprite=0> Nome";
            atomicWeightToName = "Peso Atomico <sprite=0> Nome";
            atomicWeightToAtomicSymbol = "Peso Atomico <sprite=0> Simbolo";
            atomicNumberToAtomicSymbol = "Numero Atomico <sprite=0> Simbolo";
            failedToConnectToAppStore = "Connessione non riuscita";
            productNotCurrentlyAvailable = "Non disponibile";
            connectingToAppStore = "Connessione in corso...";
            restoreSuccessful = "Operazione riuscita";
            rateTheApp = "Valuta l'app!";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.arabic)
        {
            // Four local parts, written as escape sequences and used under their names as they
            // stand. The Arabic branch passes each one to ArabicFixer.Fix wherever it uses it,
            // both for the single-word fields and for each side of the question-type strings, so
            // they are never stored unshaped.
            string englishAtomicNumber = "\u0627\u0644\u0639\u062f" + "\u062f";
            string englishAtomicSymbol = "\u0627\u0644\u0631\u0645\u0632";
            string englishAtomicWeight = "\u0643\u062a\u0644\u0629\u0020\u0630\u0631\u064a\u0629";
            string englishAtomicName = "\u0627\u0644\u0627\u0633\u0645";
            // Set as in every branch, but nameOrSymbol below comes from its own literal, not from
            // this conjunction.
            orConjunction = "أو";
            // Every Arabic value is shaped here, when the fields are filled, so ChangeGameLanguage
            // copies them straight into labels without further processing.
            submit = ArabicFixer.Fix("يرسل");
            // blackRichTextTag is prepended after Fix, so the tag text never passes through
            // ArabicFixer. The same idea makes TextInputArabicOnValueChanged skip Fix for input
            // containing "<". Categories, custom, the high score, purchase results, element sets,
            // question types and rate-the-app get the tag; menu words such as language, select and
            // the settings labels don't.
            multipleChoiceCategory = blackRichTextTag + ArabicFixer.Fix("أسئلة الاختيار من متعدد");
            findElementsCategory = blackRichTextTag + ArabicFixer.Fix("جدول دوري");
            textInputCategory = blackRichTextTag + ArabicFixer.Fix("إدخال نصي");
            language = ArabicFixer.Fix("اللغة");
            restart = ArabicFixer.Fix("إعادة التشغيل");
            select = ArabicFixer.Fix("تحديد");
            start = ArabicFixer.Fix("بدء");
            selectGame = ArabicFixer.Fix("اختر لعبة");
            selectQuestions = ArabicFixer.Fix("اختيار الأسئلة");
            selectElements = ArabicFixer.Fix("حدد العناصر");
            noPreviousScores = ArabicFixer.Fix("لا توجد نتائج");
            previousScores = ArabicFixer.Fix("النتائج السابقة");
            gameSettings = ArabicFixer.Fix("إعدادات");
            privacySettings = ArabicFixer.Fix("إعدادات الخصوصية");
            changeLanguage = ArabicFixer.Fix("تغيير اللغة");
            removeAds = ArabicFixer.Fix("إزالة الإعلانات");
            adPersonalization = ArabicFixer.Fix("الإعلانات المخصصة");
            sound = ArabicFixer.Fix("صوت");
            custom = blackRichTextTag + ArabicFixer.Fix("مخصص");
            newHighScore = blackRichTextTag + ArabicFixer.Fix("النقاط العليا");
            upgradeToUnlock = ArabicFixer.Fix("فتح المستويات");
            buy = ArabicFixer.Fix("شراء");
            restore = ArabicFixer.Fix("استعادة");
            none = ArabicFixer.Fix("None");
            purchaseSuccessful = blackRichTextTag + ArabicFixer.Fix("نجاح");
            // Two copies of the same escape character go into Fix ahead of the text.
            // failedToConnectToAppStore and connectingToAppStore are built the same way.
            purchaseUnsuccessful = blackRichTextTag + ArabicFixer.Fix("\u200f" + "\u200fغير ناجح");
            elementName = ArabicFixer.Fix(englishAtomicName);
            atomicSymbol = ArabicFixer.Fix(englishAtomicSymbol);
            atomicNumber = ArabicFixer.Fix(englishAtomicNumber + string.Empty);
            atomicWeight = ArabicFixer.Fix(englishAtomicWeight + string.Empty);
            // The Western digits are passed to Fix together with the words in one call, and the
            // tag stays outside the call.
            elements10 = blackRichTextTag + ArabicFixer.Fix("10 عنصر");
            elements18 = blackRichTextTag + ArabicFixer.Fix("18 عنصر");
            elements26 = blackRichTextTag + ArabicFixer.Fix("26 عنصر");
            elements34 = blackRichTextTag + ArabicFixer.Fix("34 عنصر");
            elements54 = blackRichTextTag + ArabicFixer.Fix("54 عنصر");
            elements72 = blackRichTextTag + ArabicFixer.Fix("72 عنصر");
            elements90 = blackRichTextTag + ArabicFixer.Fix("90 عنصر");
            elements118 = blackRichTextTag + ArabicFixer.Fix("118 عنصر");
            period3Elements = blackRichTextTag + ArabicFixer.Fix("عناصر الدورة الثالثة");
            period4Elements = blackRichTextTag + ArabicFixer.Fix("عناصر الدورة الرابعة");
            period5Elements = blackRichTextTag + ArabicFixer.Fix("عناصر الدورة الخامسة");
            period6Elements = blackRichTextTag + ArabicFixer.Fix("عناصر الدورة السادسة");
            period7Elements = blackRichTextTag + ArabicFixer.Fix("عناصر الدورة السابعة");
            group1Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة الأولى");
            group2Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة الثانية");
            group13Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة الثالثة عشر");
            group14Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة الرابعة عشر");
            group15Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة الخامسة عشر");
            group16Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة السادسة عشر");
            group17Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة السابعة عشر");
            group18Elements = blackRichTextTag + ArabicFixer.Fix("عناصر المجموعة الثامنة عشر");
            sBlockElements = blackRichTextTag + ArabicFixer.Fix("عناصر مستوى فرعي s");
            pBlockElements = blackRichTextTag + ArabicFixer.Fix("عناصر مستوى فرعي p");
            dBlockElements = blackRichTextTag + ArabicFixer.Fix("عناصر مستوى فرعي d");
            fBlockElements = blackRichTextTag + ArabicFixer.Fix("عناصر مستوى فرعي f");
            random20Elements = blackRichTextTag + ArabicFixer.Fix("20 عناصر عشوائية");
            // Question types are assembled from two separately shaped halves around " <sprite=1>
            // ", in the opposite order to the other languages. For example, nameToAtomicNumber
            // starts with the number part and ends with the name part, whereas English reads "Name
            // <sprite=0> Atomic Number".
            nameToAtomicNumber = blackRichTextTag + ArabicFixer.Fix(englishAtomicNumber) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicName);
            nameToAtomicSymbol = blackRichTextTag + ArabicFixer.Fix(englishAtomicSymbol) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicName);
            nameToAtomicWeight = blackRichTextTag + ArabicFixer.Fix(englishAtomicWeight) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicName);
            atomicNumberToName = blackRichTextTag + ArabicFixer.Fix(englishAtomicName) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicNumber);
            atomicSymbolToName = blackRichTextTag + ArabicFixer.Fix(englishAtomicName) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicSymbol);
            atomicWeightToName = blackRichTextTag + ArabicFixer.Fix(englishAtomicName) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicWeight);
            atomicWeightToAtomicSymbol = blackRichTextTag + ArabicFixer.Fix(englishAtomicSymbol) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicWeight);
            atomicNumberToAtomicSymbol = blackRichTextTag + ArabicFixer.Fix(englishAtomicSymbol) + " <sprite=1> " + ArabicFixer.Fix(englishAtomicNumber);
            failedToConnectToAppStore = ArabicFixer.Fix("\u200f" + "\u200fفشل الاتصال");
            productNotCurrentlyAvailable = ArabicFixer.Fix("غير متوفر");
            connectingToAppStore = ArabicFixer.Fix("\u200f" + "\u200fالاتصال…");
            restoreSuccessful = ArabicFixer.Fix("نجاح");
            rateTheApp = blackRichTextTag + ArabicFixer.Fix("تقييم التطبيق");
            // Shaped as one literal rather than joined from elementName, orConjunction and
            // atomicSymbol.
            nameOrSymbol = ArabicFixer.Fix("الاسم أو الرمز");
            // No slash here: nameSlashSymbol is only blackRichTextTag plus nameOrSymbol.
            nameSlashSymbol = blackRichTextTag + nameOrSymbol;
        }
        else if (newGameLanguage == gameController.indonesian)
        {
            // Indonesian example: "Nama" + " atau " + "Simbol" gives "Nama atau Simbol", and
            // nameSlashSymbol uses slashTag as the European branches do.
            orConjunction = " atau ";
            multipleChoiceCategory = "Pilihan Ganda";
            findElementsCategory = "Tabel Periodik";
            textInputCategory = "Input Teks";
            language = "Bahasa";
            restart = "Mulai ulang sekarang";
            select = "Pilih";
            start = "Mulai";
            submit = "Kirim";
            selectGame = "Pilih Game";
            selectQuestions = "Pilih Pertanyaan";
            selectElements = "Pilih Unsur Kimia";
            noPreviousScores = "Tidak ada hasil";
            previousScores = "Hasil Sebelumnya";
            gameSettings = "Pengaturan";
            privacySettings = "Pengaturan privasi";
            changeLanguage = "Ubah bahasa";
            removeAds = "Hapus iklan";
            adPersonalization = "Iklan yang dipersonalisasi";
            sound = "Suara";
            custom = "Kustom";
            newHighScore = "Skor Tinggi!";
            upgradeToUnlock = "Membuka Permainan";
            buy = "Beli";
            restore = "Pulihkan";
            none = "Nihil";
            purchaseSuccessful = "Berhasil!";
            purchaseUnsuccessful = "Tidak berhasil";
            elementName = "Nama";
            atomicSymbol = "Simbol";
            atomicNumber = "Nomor Atom";
            atomicWeight = "Bobot Atom Standar";
            elements10 = "10 Unsur Kimia";
            elements18 = "18 Unsur Kimia";
            elements26 = "26 Unsur Kimia";
            elements34 = "34 Unsur Kimia";
            elements54 = "54 Unsur Kimia";
            elements72 = "72 Unsur Kimia";
            elements90 = "90 Unsur Kimia";
            elements118 = "118 Unsur Kimia";
            period3Elements = "Unsur periode 3";
            period4Elements = "Unsur periode 4";
            period5Elements = "Unsur periode 5";
            period6Elements = "Unsur periode 6";
            period7Elements = "Unsur periode 7";
            group1Elements = "Golongan 1";
            group2Elements = "Golongan 2";
            group13Elements = "Golongan 13";
            group14Elements = "Golongan 14";
            group15Elements = "Golongan 15";
            group16Elements = "Golongan 16";
            group17Elements = "Golongan 17";
            group18Elements = "Golongan 18";
            sBlockElements = "Blok-s";
            pBlockElements = "Blok-p";
            dBlockElements = "Blok-d";
            fBlockElements = "Blok-f";
            random20Elements = "20 Unsur Kimia Acak";
            nameToAtomicNumber = "Nama <sprite=0> Nomor Atom";
            nameToAtomicSymbol = "Nama <sprite=0> Simbol";
            nameToAtomicWeight = "Nama <sprite=0> Bobot Atom Standar";
            atomicNumberToName = "Nomor Atom <sprite=0> Nama";
            atomicSymbolToName = "Simbol <sprite=0> Nama";
            atomicWeightToName = "Bobot Atom Standar <sprite=0> Nama";
            atomicWeightToAtomicSymbol = "Bobot Atom Standar <sprite=0> Simbol";
            atomicNumberToAtomicSymbol = "Nomor Atom <sprite=0> Simbol";
            failedToConnectToAppStore = "Tidak dapat terhubung ke App Store";
            productNotCurrentlyAvailable = "Tidak tersedia";
            connectingToAppStore = "Menyambung…";
            restoreSuccessful = "Berhasil!";
            rateTheApp = "Beri Peringkat Aplikasi";
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
        else if (newGameLanguage == gameController.english)
        {
            // English values match the worked examples used elsewhere: nameToAtomicNumber reads
            // "Name <sprite=0> Atomic Number", with sprite 0 between the source and the target.
            orConjunction = " or ";
            multipleChoiceCategory = "Multiple Choice";
            findElementsCategory = "Find the Elements";
            textInputCategory = "Text Input";
            language = "Language";
            restart = "Restart";
            select = "Select";
            start = "Start";
            submit = "Submit";
            selectGame = "Select Game";
            selectQuestions = "Select Questions";
            selectElements = "Select Elements";
            noPreviousScores = "No Previous Scores";
            previousScores = "Past Results";
            gameSettings = "Game Settings";
            privacySettings = "Privacy Settings";
            changeLanguage = "Change Language";
            removeAds = "Remove Ads";
            adPersonalization = "Ad Personalization";
            sound = "Sound";
            custom = "Custom";
            // The \n wraps the high-score label after "High".
            newHighScore = "High \nScore!";
            upgradeToUnlock = "Upgrade to Unlock";
            buy = "Buy";
            restore = "Restore";
            none = "None";
            purchaseSuccessful = "Purchase Successful";
            purchaseUnsuccessful = "Purchase Unsuccessful";
            elementName = "Name";
            atomicSymbol = "Symbol";
            atomicNumber = "Atomic Number";
            atomicWeight = "Atomic Weight";
            elements10 = "10  Elements";
            elements18 = "18  Elements";
            elements26 = "26  Elements";
            elements34 = "34  Elements";
            elements54 = "54  Elements";
            elements72 = "72  Elements";
            elements90 = "90  Elements";
            elements118 = "118  Elements";
            period3Elements = "Period 3 Elements";
            period4Elements = "Period 4 Elements";
            period5Elements = "Period 5 Elements";
            period6Elements = "Period 6 Elements";
            period7Elements = "Period 7 Elements";
            group1Elements = "Group 1 Elements";
            group2Elements = "Group 2 Elements";
            group13Elements = "Group 13 Elements";
            group14Elements = "Group 14 Elements";
            group15Elements = "Group 15 Elements";
            group16Elements = "Group 16 Elements";
            group17Elements = "Group 17 Elements";
            group18Elements = "Group 18 Elements";
            sBlockElements = "S Block Elements";
            pBlockElements = "P Block Elements";
            dBlockElements = "D Block Elements";
            fBlockElements = "F Block Elements";
            random20Elements = "Random 20 Elements";
            nameToAtomicNumber = "Name <sprite=0> Atomic Number";
            nameToAtomicSymbol = "Name <sprite=0> Symbol";
            nameToAtomicWeight = "Name <sprite=0> Atomic Weight";
            atomicNumberToName = "Atomic Number <sprite=0> Name";
            atomicSymbolToName = "Symbol <sprite=0> Name";
            atomicWeightToName = "Atomic Weight <sprite=0> Name";
            atomicWeightToAtomicSymbol = "Atomic Weight <sprite=0> Symbol";
            atomicNumberToAtomicSymbol = "Atomic Number <sprite=0> Symbol";
            failedToConnectToAppStore = "Failed to connect to the App Store";
            productNotCurrentlyAvailable = "Product not currently available";
            connectingToAppStore = "Connecting to App Store...";
            restoreSuccessful = "Restore Successful";
            rateTheApp = "Rate the App!";
            // Built last from the three English words above: "Name or Symbol", and "Name", a black
            // slash, then "Symbol".
            nameOrSymbol = elementName + orConjunction + atomicSymbol;
            nameSlashSymbol = elementName + slashTag + atomicSymbol;
        }
    }
}
