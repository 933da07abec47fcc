/*
 * Sets up the quiz screens and the start menu for the partial GameController class. A start
 * coroutine brings in the title, the buttons and the ad consent menu in order. Each quiz format
 * has a StartQuiz coroutine that prepares the layout, resets the score and timer through
 * InitializeQuestionParameters, and then fades in the question element. For the periodic table
 * format, the grid is recomputed on each start: which elements show, which rows and columns
 * collapse, and the cell size, text size and sprite. Several steps read shared state that must
 * already be set, such as currentLevel, currentGameType, currentGameFormat and currentLanguage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using TMPro;
using ArabicSupport;

public partial class GameController : MonoBehaviour
{
    //DELAYED START LERPS
    private IEnumerator DelayedStartLerps()
    {
        // Start-screen objects are hidden first so nothing flashes while language, scrollers and
        // purchase-dependent content load during the awaited steps below.
        HideObjectsForDelayedStart(true);
        
        yield return ChangeLanguageAndInitializeScrollers();

        InitializeContentDependingOnIAP();

        bool isShowAdConsentMenu = false;
        if (enableAds)
        {
            // The consent check is awaited only when ads are enabled; otherwise
            // isShowAdConsentMenu stays false and the normal title animation runs.
            yield return WaitForRequiresConsent();
            isShowAdConsentMenu = IsShowAdConsentMenu();
        } 

        if (isShowAdConsentMenu)
        {
            HideObjectsForDelayedStart(false);
            // Consent branch: objects are unhidden at once and menu index 9 is shown with no
            // transition, skipping the title lerps entirely.
            StartCoroutine(ShowMenu(9, ButtonTransition.None));
        }
        else
        {
            // The 1.5 s pause lets the loading above settle before the title starts fading and
            // scaling in over the next lerps.
            yield return new WaitForSeconds(1.5f);

            m1_Title_Image.SetActive(true);
            m1_BackgroundFade_1.SetActive(true);

            StartCoroutine(Transitions.FadeImageLerp(m1_BackgroundFade_1, 0f, 1f, 4f));
            StartCoroutine(Transitions.FadeImageLerp(m1_BackgroundFade_2, 0f, 1f, 4f));
            StartCoroutine(Transitions.ScaleLerp(m1_Title_Image, .4f, 1f, 4f));
            // Fades and the title scale run in parallel; only the start button's fade is awaited
            // before the other buttons begin.
            yield return new WaitForSeconds(.2f);

            m1_Start_Button.SetActive(true);
            yield return StartCoroutine(MenuButtonFade(m1_Start_Button, true, false));
            StartCoroutine(DelayedShowOtherButtons());
        }
    }

    //DELAYED START LERPS FOR OTHER BUTTONS
    private IEnumerator DelayedShowOtherButtons()
    {
        settingsButton.SetActive(true);
        m1_RateApp.SetActive(true);

        // Scales are zeroed before the short wait so the buttons are active but invisible until
        // their scale-in starts.
        settingsButton.GetComponent<RectTransform>().localScale = Vector3.zero;
        m1_RateApp.GetComponent<RectTransform>().localScale = Vector3.zero;
        yield return new WaitForSeconds(.1f);

        StartCoroutine(Transitions.ScaleLerp(settingsButton, 0f, 1f, 3.5f));
        m1_RateApp.GetComponent<RectTransform>().localScale = Vector3.one; //takes too long for stores to load
        // showRateAppButton is read right after ShowRateApp runs; when false the rate button,
        // already scaled to one above, is deactivated instead of faded in.
        ShowRateApp();
        if (showRateAppButton)
        { 
            StartCoroutine(MenuButtonFade(m1_RateApp, true, false)); 
        }
        else 
        { 
            m1_RateApp.SetActive(false); 
        }
    }

    //HIDE BACKGROUND ELEMENTS
    private void HideBackgroundElementSquareValues(bool hide, bool isStart = false)
    {
        // hide=true slides each background element's primary text and fades its secondary and
        // atomic-number texts out over speed 2; hide=false reverses this. The slide is skipped on
        // low-quality devices.
        foreach (var backgroundElement in backgroundElements)
        {
            if (hide)
            {
                if (!isLowQualityDevice)
                {
                    StartCoroutine(Transitions.MoveObject(backgroundElement.PrimaryText.gameObject, 8f, 20f, 1f));
                }
                StartCoroutine(Transitions.FadeTextMeshLerp(backgroundElement.SecondaryText.gameObject, 1f, 0f, 2f));
                StartCoroutine(Transitions.FadeTextMeshLerp(backgroundElement.AtomicNumberText.gameObject, 1f, 0f, 2f));

                // In the text-input format the primary text changes with the game type:
                // name-to-number and name-to-weight show the symbol, the four name-answer types
                // show the atomic number. Other game types leave it unchanged.
                if (currentGameFormat == textInputGameFormat)
                {
                    if (currentGameType == nameToAtomicNumber || currentGameType == nameToAtomicWeight)
                    {
                        backgroundElement.PrimaryText.text = backgroundElement.Element.AtomicSymbol.ToString();
                    }
                    else if (currentGameType == atomicNumberToName || currentGameType == atomicWeightToName || currentGameType == atomicSymbolToName || currentGameType == nameToAtomicSymbol)
                    {
                        backgroundElement.PrimaryText.text = backgroundElement.Element.AtomicNumber.ToString();
                    }
                }
            }
            else
            {
                if (!isLowQualityDevice)
                {
                    StartCoroutine(Transitions.MoveObject(backgroundElement.PrimaryText.gameObject, 8f, 25f, 1f));
                }
                StartCoroutine(Transitions.FadeTextMeshLerp(backgroundElement.SecondaryText.gameObject, 0f, 1f, 2f));
                // On the first reveal (isStart) the atomic-number text is set straight to black
                // rather than faded.
                if (isStart) 
                {
                    backgroundElement.AtomicNumberText.color = black;
                }
                else
                {
                    StartCoroutine(Transitions.FadeTextMeshLerp(backgroundElement.AtomicNumberText.gameObject, 0f, 1f, 2f));
                }

                // Unhiding in text-input format always restores the atomic symbol, undoing either
                // replacement made when hiding.
                if (currentGameFormat == textInputGameFormat)
                {
                    backgroundElement.PrimaryText.text = backgroundElement.Element.AtomicSymbol.ToString();
                }
            }
        }
    }

    //HIDE REMOVE AD BUTTONS
    private void InactivateRemoveAdButtons()
    {
        // Runs only when ads are disabled and only deactivates; it never turns the buttons back
        // on.
        if (!enableAds)
        {
            foreach (GameObject removeAdButton in removeAdButtons)
            {
                removeAdButton.SetActive(false);
            }
        }        
    }

    //CHECK IF USER HAS PURCHASED IAP
    private void CheckForIAP()
    {        
        if (ZPlayerPrefs.GetInt("PurchasedIAP", 0, true) == 1)
        {
            enableAds = false;
        }
        else if (ZPlayerPrefs.GetInt("PurchasedIAP", 0, true) == 0)
        {
            enableAds = false;
        }
    }
    
    //GET PLAYERPREFS SETTING FOR PERIODIC TABLE FORMAT
    private bool GetZoomSetting()
    {
        // The key is per level, e.g. level 3 reads "zoomSetting:Level3". An unset key defaults to
        // 1, so a level starts on the full table until another value is stored.
        int levelNum = currentLevel.levelNum;
        int defaultZoomVal = 1;
        int zoomSetting = PlayerPrefs.GetInt("zoomSetting:Level" + levelNum, defaultZoomVal);
        if (zoomSetting == 1)
        {
            return true;
        }
        return false;
    }

    //CHANGE DISPLAYED VALUES FOR PERIODIC TABLE
    private void ChangeDisplayedValuesPT()
    {
        // Each quiz square's first child text gets the value for the current game type. Pages
        // outside 1–6 leave displayString empty, which blanks the square.
        foreach (PeriodicTable.Element element in PeriodicTable.Elements)
        {
            TextMeshProUGUI atomicNumberTextMesh = element.QuizElement.GetComponentInChildren<TextMeshProUGUI>();
            string displayString = string.Empty;
            switch (currentGameType.page)
            {
                case 1: //AtomicNumber (name to number)
                    displayString = element.AtomicNumber.ToString();
                    // Only the atomic-number case runs through ArabicFixer here; other cases take
                    // localized text from their helpers or use the raw symbol.
                    if (currentLanguage == arabic) displayString = ArabicFixer.Fix(displayString);
                    break;
                case 2: //AtomicSymbol (name to atomic symbol)
                    displayString = element.AtomicSymbol;
                    break;
                case 3: //AtomicWeight (name to atomic weight)
                    displayString = GetLocalizedAtomicWeightString(element, true);
                    break;
                case 4: //AtomicSymbol (atomic number to name)
                    displayString = element.AtomicSymbol;
                    break;
                case 5: //AtomicName (atomic symbol to name)
                    displayString = GetLocalizedElementName(element.AtomicNumber);
                    break;
                case 6: //AtomicSymbol (atomic weight to name)
                    displayString = element.AtomicSymbol;
                    break;
            }
            atomicNumberTextMesh.text = displayString;
        }
    }

    //GET LOCALIZED ELEMENT NAME
    public string GetLocalizedElementName(int atomicNumber, bool includeAtomicNumber = false)
    {
        // Arrays are indexed by atomicNumber - 1, so atomic number 1 reads index 0. A language
        // page outside 1–13 returns an empty name.
        string displayString = string.Empty;
        switch (currentLanguage.page)
        {
            case 1: displayString = ElementTranslations.elementsEnglish[atomicNumber - 1]; break;
            case 2: displayString = ElementTranslations.elementsFrench[atomicNumber - 1]; break;
            case 3: displayString = ElementTranslations.elementsSpanish[atomicNumber - 1]; break;
            case 4: displayString = ElementTranslations.elementsPortuguese[atomicNumber - 1]; break;
            case 5: displayString = ElementTranslations.elementsGerman[atomicNumber - 1];break;
            case 6: displayString = ElementTranslations.elementsChineseSimplified[atomicNumber - 1]; break;
            case 7: displayString = ElementTranslations.elementsChineseTraditional[atomicNumber - 1]; break;
            case 8: displayString = ElementTranslations.elementsJapanese[atomicNumber - 1]; break;
            case 9: displayString = ElementTranslations.elementsRussian[atomicNumber - 1]; break;
            case 10: displayString = ElementTranslations.elementsKorean[atomicNumber - 1]; break;
            case 11: displayString = ElementTranslations.elementsItalian[atomicNumber - 1]; break;
            case 12: displayString = ElementTranslations.elementsIndonesian[atomicNumber - 1]; break;
            // The Arabic entry is prefixed with TextMeshPro material and color tags before being
            // fixed for display.
            case 13: displayString = "<material=\"Cambay Bold TMP\"><color=\"black\">" + ArabicFixer.Fix(ElementTranslations.elementsArabic[atomicNumber - 1]); break;
        }
        // The flag appends the atomic symbol, not the number: "Hydrogen (H)" for most languages.
        // For Arabic the symbol is placed first as "(H) name".
        if (includeAtomicNumber)
        {
            if (currentLanguage == arabic) displayString = "(" + PeriodicTable.Elements[atomicNumber - 1].AtomicSymbol + ") " + displayString;
            else displayString = displayString + " (" + PeriodicTable.Elements[atomicNumber - 1].AtomicSymbol + ")";
        }
        return displayString;
    }

    //SET LOCALIZED FONT SIZES
    public void SetLocalizedFontSizes()
    {
        // Simplified Chinese, Traditional Chinese and Korean get 80; every other language,
        // Japanese included, gets 45.
        english.fontSize = 45f;
        french.fontSize = 45f;
        spanish.fontSize = 45f;
        portuguese.fontSize = 45f;
        german.fontSize = 45f;
        chineseSimplified.fontSize = 80f;
        chineseTraditional.fontSize = 80f;
        japanese.fontSize = 45f;
        russian.fontSize = 45f;
        korean.fontSize = 80f;
        italian.fontSize = 45f;
        indonesian.fontSize = 45f;
        arabic.fontSize = 45f;
    }

    //HIDE ELEMENTS ON PERIODIC TABLE
    private void HideElementsOnPeriodicTable(Level.PeriodicTableSpecs lvl)
    {
        //Checks to see which rows and columns are needed on the periodic table quiz
        bool[] includedColumns = new bool[18];
        // Columns are indexed Column - 1 (1–18) and rows Row - 1 (1–9); any element outside these
        // ranges would throw.
        bool[] includedRows = new bool[9];
        foreach (PeriodicTable.Element element in PeriodicTable.Elements)
        {
            // For atomic numbers 58–71 and 90–103 the square's parent object is toggled instead of
            // the square. Every square is reactivated first, so squares hidden by an earlier call
            // come back before the new exclusions apply.
            if ((element.AtomicNumber > 57 && element.AtomicNumber < 72) || (element.AtomicNumber > 89 && element.AtomicNumber < 104))
            {
                element.QuizElement.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                element.QuizElement.SetActive(true);
            }

            // Elements outside lvl.questions stay active as blank slots: only their image and text
            // are disabled, so the grid still reserves their cells.
            if (lvl.questions.Contains(element.AtomicNumber))
            {
                element.QuizElement.GetComponent<Image>().enabled = true;
                element.QuizElement.GetComponentInChildren<TextMeshProUGUI>().enabled = true;
                includedColumns[element.Column - 1] = true;
                includedRows[element.Row - 1] = true;
            }
            else
            {
                element.QuizElement.GetComponent<Image>().enabled = false;
                element.QuizElement.GetComponentInChildren<TextMeshProUGUI>().enabled = false;
            }
        }
        List<int> excludedColumns = new List<int>();
        List<int> excludedRows = new List<int>();
        bool previousColumnEmpty = true;
        bool previousRowEmpty = true;
        int spacerColumn = -1;
        // Empty columns before the first used column are all excluded. Inside a gap, the first
        // empty column is kept as a one-column spacer and the rest are excluded. All trailing
        // empty columns are excluded, with spacerColumn adding the first of them after the loop.
        // For example, with used columns 1–2 and 13–18, column 3 is kept and columns 4–12 are
        // hidden.
        for (int i = 0; i < includedColumns.Length; i++)
        {
            if (!includedColumns[i])
            {
                if (previousColumnEmpty)
                {
                    excludedColumns.Add(i + 1);
                }
                else
                {
                    spacerColumn = i + 1;
                }
                previousColumnEmpty = true;
            }
            else
            {
                previousColumnEmpty = false;
                spacerColumn = -1;
            }
        }
        if (spacerColumn != -1)
        {
            excludedColumns.Add(spacerColumn);
        }

        int spacerRow = -1;
        // Rows follow the same spacer rule as columns. With rows 1–4 and 8–9 used, row 5 is kept
        // as a spacer and rows 6–7 are excluded.
        for (int i = 0; i < includedRows.Length; i++)
        {
            if (!includedRows[i])
            {
                if (previousRowEmpty)
                {
                    excludedRows.Add(i + 1);
                }
                else
                {
                    spacerRow = i + 1;
                }
                previousRowEmpty = true;
            }
            else
            {
                previousRowEmpty = false;
                spacerRow = -1;
            }
        }
        if (spacerRow != -1)
        {
            excludedRows.Add(spacerRow);
        }

        //Makes sure element boxes are uniform in size and spacing (basically, zooms in to fill screen)
        float elementSquareSize = 83f;
        // Remaining counts drive the cell size; 18 and 9 mean nothing was excluded and the default
        // 83 size and y=55 position stay.
        int constraintCountColumns = 18 - excludedColumns.Count();
        int constraintCountRows = 9 - excludedRows.Count();
        RectTransform rt = PeriodicTable.PeriodicTableQuiz.transform.GetChild(0).GetComponent<RectTransform>();
        GridLayoutGroup gridLayoutGroup = rt.GetComponent<GridLayoutGroup>();

        //sets general spacing for the board parameters (used to shift periodic table UI, depending on how many columns and rows need to be hidden)
        Vector3 generalSpacing = new Vector3(0f, 55f);
        if (constraintCountColumns != 18 || constraintCountRows != 9)
        {
            generalSpacing = new Vector3(0f, -50f);
            // Trimmed tables move to y=-50. When hydrogen and helium are both asked, with more
            // than five columns and fewer than six rows, they move to y=20 instead.
            if (lvl.questions.Contains(1) && lvl.questions.Contains(2) && constraintCountColumns > 5 && constraintCountRows < 6)
            {
                generalSpacing = new Vector3(0f, 20f);
            }

            Vector3 sizeOfCanvas = new Vector3(1300f, 525f);
            // The spacing read here is whatever the grid held before this call, since it is
            // reassigned below. Example: 10 columns, 5 rows and spacing -3 give x = 130 + 3 = 133
            // and y = 105 + 3 = 108, so the square is 108.
            float xBoxSize = (sizeOfCanvas.x / constraintCountColumns) - gridLayoutGroup.spacing.x;
            float yBoxSize = (sizeOfCanvas.y / constraintCountRows) - gridLayoutGroup.spacing.y;
            elementSquareSize = xBoxSize;
            if (xBoxSize > yBoxSize) {
                elementSquareSize = yBoxSize;
            }

            const float maxPTSquareSize = 165;
            const float minPTSquareSize = 83;            

            // The result is clamped to 83–165. Falling below 83 abandons trimming: exclusions are
            // cleared, the full 18-column layout at y=55 is restored and cells stay at 83.
            if (elementSquareSize > maxPTSquareSize)
            {
                elementSquareSize = maxPTSquareSize;
            }
            else if (elementSquareSize < minPTSquareSize)
            {
                elementSquareSize = minPTSquareSize;
                generalSpacing = new Vector3(0, 55f);

                //takes too long for Unity to hide all the elements...just default back to full PT
                excludedColumns = new List<int>();
                excludedRows = new List<int>();
                constraintCountColumns = 18;
            }
        }

        //calculate the text size
        const float maxTextSize = 53f;
        const float minTextSize = 31f;
        const float minTextPTSquareSize = 83;
        // Text scales linearly from 31 at an 83 square and caps at 53, reached near 142. Example:
        // 108 gives 31 × 108 / 83 ≈ 40.3.
        float newTextSize = minTextSize * (elementSquareSize / minTextPTSquareSize);
        if (newTextSize > maxTextSize)
        {
            newTextSize = maxTextSize;
        }

        //calculate atomic symbol size
        float atomicSymbolSize = 8f;
        // The inset comes from the square size. For name-to-weight, 83 gives about 10.0 and 108
        // about 15.6. For symbol-to-name, 83 gives about 8.0. Name-to-number uses no inset, and
        // every other type uses 8.
        if (currentGameType == nameToAtomicWeight)
        {
            atomicSymbolSize = 0.224f * elementSquareSize - 8.582f;
        }
        else if (currentGameType == atomicSymbolToName)
        {
            atomicSymbolSize = 0.18f * elementSquareSize - 6.9f;
        }
        else if (currentGameType == nameToAtomicNumber)
        {
            atomicSymbolSize = 0;
        }

        // offsetMin positive and offsetMax negative shrink the text rect inward by
        // atomicSymbolSize on all four sides.
        Vector3 atomicSymbolOffsetMax = new Vector3(-atomicSymbolSize, -atomicSymbolSize);
        Vector3 atomicSymbolOffsetMin = new Vector3(atomicSymbolSize, atomicSymbolSize);

        Sprite adjustedBlockSprite = periodicTableBlockSprite;
        // Above 140 the thick sprite with -4.5 spacing is used; above 105 the medium one with
        // -3.5. Otherwise the sprite stays periodicTableBlockSprite with -3. A 108 square gets the
        // medium sprite.
        if (elementSquareSize > 140)
        {
            adjustedBlockSprite = periodicTableThickBlockSprite;
            gridLayoutGroup.spacing = new Vector3(-4.5f, -4.5f);
        }
        else if (elementSquareSize > 105)
        {
            adjustedBlockSprite = periodicTableMediumBlockSprite;
            gridLayoutGroup.spacing = new Vector3(-3.5f, -3.5f);
        }
        else 
        {
            gridLayoutGroup.spacing = new Vector3(-3f, -3f);
        }

        foreach (PeriodicTable.Element element in PeriodicTable.Elements)
        {

            var atomicNumberTMP = element.QuizElement_Text;
            atomicNumberTMP.rectTransform.offsetMax = atomicSymbolOffsetMax;
            atomicNumberTMP.rectTransform.offsetMin = atomicSymbolOffsetMin;
            atomicNumberTMP.fontSizeMax = newTextSize;
            // The sprite swap checks currentLevel.questions, not lvl.questions, so in full-table
            // view only the level's own elements get the resized sprite.
            if (currentLevel.questions.Contains(element.AtomicNumber))
            {
                element.QuizElement_Image.sprite = adjustedBlockSprite;
            }
        }

        //update Unity object properties
        rt.localPosition = generalSpacing;
        // constraintCount is the column count; the grid wraps rows from it, so a hidden column
        // must also lose its cells, as done below.
        gridLayoutGroup.cellSize = new Vector3(elementSquareSize, elementSquareSize);
        gridLayoutGroup.constraintCount = constraintCountColumns;
        //Hides elements among columns or rows no longer included in set of elements for periodic table quiz
        if (excludedColumns.Count() > 0 || excludedRows.Count() > 0)
        {
            // Column exclusion is tested first and row exclusion second; either one hides the
            // square, using the same parent rule for 58–71 and 90–103.
            foreach (PeriodicTable.Element element in PeriodicTable.Elements)
            {
                if (excludedColumns.Contains(element.Column))
                {
                    if ((element.AtomicNumber > 57 && element.AtomicNumber < 72) || (element.AtomicNumber > 89 && element.AtomicNumber < 104))
                    {
                        element.QuizElement.transform.parent.gameObject.SetActive(false);
                    }
                    else
                    {
                        element.QuizElement.SetActive(false);
                    }                    
                }
                else if (excludedRows.Contains(element.Row))
                {
                    if ((element.AtomicNumber > 57 && element.AtomicNumber < 72) || (element.AtomicNumber > 89 && element.AtomicNumber < 104))
                    {
                        element.QuizElement.transform.parent.gameObject.SetActive(false);
                    }
                    else
                    {
                        element.QuizElement.SetActive(false);
                    }
                }
            }
        }

        // Empty blocks are explicitly reactivated when not excluded, since an earlier call may
        // have hidden them.
        foreach (PeriodicTable.EmptyBlock emptyBlock in PeriodicTable.EmptyBlocks)
        {
            if (excludedColumns.Contains(emptyBlock.Column))
            {
                emptyBlock.QuizElement.SetActive(false);
            }
            else if (excludedRows.Contains(emptyBlock.Row))
            {
                emptyBlock.QuizElement.SetActive(false);
            }
            else
            {
                emptyBlock.QuizElement.SetActive(true);
            }
        }
    }

    //INITIALIZE PERIODIC TABLE ELEMENTS
    private void InitializeElementsForPeriodicTableQuiz()
    {
        foreach (PeriodicTable.Element element in PeriodicTable.Elements)
        {
            // Question elements get a clickable button, the category's BoxColors[0], black text
            // and the active sprite. All others are disabled and use BoxColors[2] with
            // inactiveBlack and the inactive sprite.
            if (currentLevel.questions.Contains(element.AtomicNumber))
            {
                element.QuizElement.GetComponent<Button>().enabled = true;
                element.QuizElement.GetComponent<Image>().color = element.Category.BoxColors[0];
                element.QuizElement.GetComponentInChildren<TextMeshProUGUI>().color = black;
                element.QuizElement.GetComponent<Image>().sprite = activeBoxSprite;
            }
            else
            {
                element.QuizElement.GetComponent<Button>().enabled = false;
                element.QuizElement.GetComponent<Image>().color = element.Category.BoxColors[2];
                element.QuizElement.GetComponentInChildren<TextMeshProUGUI>().color = inactiveBlack;
                element.QuizElement.GetComponent<Image>().sprite = inactiveBoxSprite;
            }
        }
    }

    //CHANGE DISPLAY SETTING BUTTON IMAGE
    private void ChangeZoomInButtonImg()
    {
        var img = q_ZoomButton.GetComponentsInChildren<Image>()[1]; //first item is button background; second is image
        // In full-table view the button offers zoomIn; in trimmed view it offers zoomOut.
        if (currentlyShowingFullPT)
        {
            img.sprite = zoomIn;
        }
        else
        {
            img.sprite = zoomOut;
        }
    }

    //ADJUST PERIODIC TABLE FORMAT
    private void FormatPeriodicTable(Level.PeriodicTableSpecs lvl)
    {
        // The background object is shown only when the level8 specs are being laid out, which
        // includes full-table view on any level.
        if (lvl == level8)
        {
            PeriodicTable.PeriodicTableQuizBackground.SetActive(true);
        } 
        else
        {
            PeriodicTable.PeriodicTableQuizBackground.SetActive(false);
        }

        ChangeZoomInButtonImg();
        HideElementsOnPeriodicTable(lvl);
    }

    //INITIALIZE PERIODIC TABLE
    public IEnumerator InitializePeriodicTable()
    {
        // During autoplay the stored zoom preference is not read, and currentlyShowingFullPT keeps
        // its current value.
        if (!isAutoPlay)
        {
            currentlyShowingFullPT = GetZoomSetting();
        }

        if (currentLevel == level8 || currentLevel == level26) 
        {
            q_ZoomButton.SetActive(false); //this is only for devs, so user doesn't need to have option on these levels 
        }
        else
        {
            q_ZoomButton.SetActive(true); 
        }

        // Colors and values are set before layout, because HideElementsOnPeriodicTable later
        // replaces sprites on question elements.
        InitializeElementsForPeriodicTableQuiz();

        ChangeDisplayedValuesPT();        

        // Full-table view lays out level8's element set. Otherwise the grid is trimmed to the
        // current level's questions.
        if (currentlyShowingFullPT)
        {
            FormatPeriodicTable(level8);
        }
        else
        {
            FormatPeriodicTable(currentLevel);
        }

        yield return null; //wait until this frame ends before doing anything else (makes sure Periodic Table scales UI automatically)       
    }

    //INITIALIZE MULTIPLE CHOICE OPTIONS
    public IEnumerator InitializeMultipleChoiceOptions()
    {
        // Options animate one at a time, 0.045 s apart: scale .5→1, rotate from 0 to the option's
        // Rotation, and fade in the first three child texts and the option image.
        foreach (var multipleChoiceOption in multipleChoiceOptions)
        {
            var optParent = multipleChoiceOption.GameObject.transform.parent.gameObject;
            // GetComponentsInChildren also returns components on optParent itself, so index 1
            // depends on hierarchy order; that image is made fully transparent.
            optParent.GetComponentsInChildren<Image>()[1].color = new Color(0, 0, 0, 0); //color doesn't work on scroller, so fade out color

            StartCoroutine(Transitions.ScaleLerp(optParent, .5f, 1f, 4f));
            float finalAngle = multipleChoiceOption.Rotation;
            StartCoroutine(Transitions.RotateLerp(optParent, 0, finalAngle, 3f));

            StartCoroutine(Transitions.FadeTextMeshLerp(optParent.GetComponentsInChildren<TextMeshProUGUI>()[0].gameObject, 0f, 1f, 3f));
            StartCoroutine(Transitions.FadeTextMeshLerp(optParent.GetComponentsInChildren<TextMeshProUGUI>()[1].gameObject, 0f, 1f, 3f));
            StartCoroutine(Transitions.FadeTextMeshLerp(optParent.GetComponentsInChildren<TextMeshProUGUI>()[2].gameObject, 0f, 1f, 3f));

            StartCoroutine(Transitions.FadeImageLerp(multipleChoiceOption.GameObject, 0f, 1f, 5f));

            yield return new WaitForSeconds(.045f);
        }
        // The back button is brought back only after every option has started animating, followed
        // by a 0.25 s pause.
        BackButtonTransition(true);
        yield return new WaitForSeconds(.25f);
    }

    //SET MULTIPLE CHOICE OPTION SCALE TO ZERO
    private void SetMultipleChoiceOptionScaleToZero()
    {
        foreach (var multipleChoiceOption in multipleChoiceOptions)
        {
            var optParent = multipleChoiceOption.GameObject.transform.parent.gameObject;
            // Zeroing the parents' scale keeps options invisible until
            // InitializeMultipleChoiceOptions starts scaling each one.
            optParent.GetComponent<RectTransform>().localScale = Vector3.zero;
        }
    }

    //INITIALIZE QUESTION ELEMENT FOR MULTIPLE CHOICE
    public void InitializeQuestionElement()
    {
        // Text input uses a slightly higher, shorter question box than multiple choice: y 295 with
        // a 223 height, against y 272 with a 242 height.
        if (currentGameFormat == textInputGameFormat)
        {
            questionElement.GetComponent<RectTransform>().localPosition = new Vector3(4, 295);
            questionElement.GetComponent<RectTransform>().sizeDelta = new Vector3(225, 223);
        }
        else 
        {
            questionElement.GetComponent<RectTransform>().localPosition = new Vector3(4, 272);
            questionElement.GetComponent<RectTransform>().sizeDelta = new Vector3(224, 242);
        }

        questionElement.GetComponent<Image>().color = questionElementBackgroundColor;

        // The three texts are taken by child order: relative text, question text, then prompt.
        // Reordering the hierarchy would swap their roles.
        TextMeshProUGUI[] textMeshObjs = questionElement.GetComponentsInChildren<TextMeshProUGUI>();
        var relativeTextObject = textMeshObjs[0].gameObject.GetComponent<RectTransform>();
        var questionTextObject = textMeshObjs[1].gameObject.GetComponent<RectTransform>();
        var questionPrompt = textMeshObjs[2];

        // Cases 1 and 3 share one layout. Cases 4–6 never move questionTextObject, so it keeps the
        // position left by the previous setup. Cases 4 and 6 show the prompt with a translated
        // label.
        switch (currentGameType.page)
        {
            case 1: //Name to #
                relativeTextObject.localPosition = new Vector3(relativeTextObject.localPosition.x, 28f);
                relativeTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 75;
                questionTextObject.localPosition = new Vector3(questionTextObject.localPosition.x, -51f);
                questionTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 37.5f;
                questionPrompt.enabled = false;
                break;
            case 2: //Name to Symbol
                relativeTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 55;
                questionTextObject.localPosition = new Vector3(questionTextObject.localPosition.x, 4.5f);
                questionTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 50;
                questionPrompt.enabled = false;
                break;
            case 3: //Name to Weight
                relativeTextObject.localPosition = new Vector3(relativeTextObject.localPosition.x, 28f);
                relativeTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 75;
                questionTextObject.localPosition = new Vector3(questionTextObject.localPosition.x, -51f);
                questionTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 37.5f;
                questionPrompt.enabled = false;
                break;
            case 4: //Atomic Number to Name. 
                relativeTextObject.localPosition = new Vector3(relativeTextObject.localPosition.x, 25.5f);
                relativeTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 75;
                questionPrompt.enabled = true;
                questionPrompt.text = gameTranslations.atomicNumber;
                break;
            case 5: //Symbol back to Name
                relativeTextObject.localPosition = new Vector3(relativeTextObject.localPosition.x, 5f);
                relativeTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 75;
                questionPrompt.enabled = false;
                break;
            case 6: //Atomic Weight back to name
                relativeTextObject.localPosition = new Vector3(relativeTextObject.localPosition.x, 25.5f);
                relativeTextObject.GetComponent<TextMeshProUGUI>().fontSizeMax = 60;
                questionPrompt.enabled = true;
                questionPrompt.text = gameTranslations.atomicWeight;
                break;
        }
    }    

    //INITIALIZE QUESTION PARAMETERS FOR MULTIPLE CHOICE AND PERIODIC TABLE
    private void InitializeQuestionParameters()
    {
        // With autoplay, shuffleQuestions is not called, and questionListShuffled is used as it
        // already stands.
        if (!isAutoPlay)
        {
            shuffleQuestions(currentLevel.questions);
        }

        if (currentLevel == level26)
        {
            // Level 26 plays only the first 20 shuffled questions. GetRange throws
            // ArgumentException if fewer than 20 are present.
            numOfQuestions = 20;
            List<int> includedQuestions = questionListShuffled.ToList().GetRange(0, numOfQuestions);
            questionListShuffled = includedQuestions.ToArray();
        }
        else 
        {
            numOfQuestions = questionListShuffled.Length;
        }
        
        // Counters are reset and the score redrawn before NewQuestion, so the first question
        // starts from a zero score.
        currentQuestionNum = 0;

        timerVal = 0;

        correctVal = 0;
        incorrectVal = 0;
        UpdateScoreText();

        NewQuestion();

        // The previous timer coroutine is stopped before a new one starts, so only one timer
        // increments timerVal.
        if (timerIE != null)
        {
            StopCoroutine(timerIE);
        }
        timerIE = startTimer();
        StartCoroutine(timerIE);
    }

    //UPDATE SCORE TEXT
    public string UpdateScoreText()
    {
        string scoreText = string.Empty;

        string correctValString = string.Empty;
        string incorrectValString = string.Empty;

        if (currentLanguage == arabic)
        {            
            correctValString = ArabicFixer.Fix(correctVal.ToString());
            incorrectValString = ArabicFixer.Fix(incorrectVal.ToString());
        }
        else 
        {
            correctValString = correctVal.ToString();
            incorrectValString = incorrectVal.ToString();
        }

        // With 5 correct and 2 incorrect this yields "<sprite=0>5   <sprite=1>2", using
        // TextMeshPro sprite tags for the two icons.
        scoreText = "<sprite=0>" + correctValString + "   <sprite=1>" + incorrectValString;
        score.GetComponent<TextMeshProUGUI>().text = scoreText;

        return scoreText;
    }

    //SAVE SETTINGS TO BE REMEMBERED NEXT TIME THE APP IS OPENED
    private void SaveScrollerPositions()
    {
		// Format and game type are stored by abbreviation and the level by its number as a string,
		// all through PlayerPrefs, with no explicit Save call here.
		PlayerPrefs.SetString("currentGameFormat", currentGameFormat.abbreviation);
		PlayerPrefs.SetString("currentGameType", currentGameType.abbreviation);
        PlayerPrefs.SetString("currentLevel", currentLevel.levelNum.ToString());
    }

    //START PERIODIC TABLE QUIZ
    private IEnumerator StartQuizPeriodicTable()
    {
        // StartCoroutine runs InitializePeriodicTable synchronously up to its first yield, so the
        // table is laid out before the questions are set up.
        StartCoroutine(InitializePeriodicTable());
        InitializeQuestionParameters();
        yield return PeriodicTableQuestionElementFadeIn();
    }

    //START MULTIPLE CHOICE QUIZ
    private IEnumerator StartQuizMultipleChoice()
    {
        // The back button is hidden here; InitializeMultipleChoiceOptions shows it again once the
        // options have animated in.
        BackButtonTransition(false);
        UpdateMultipleChoiceTextFormats();
        SetMultipleChoiceOptionScaleToZero();
        // Started after the scale reset and not awaited, so option animations overlap the question
        // setup and the question fade-in.
        StartCoroutine(InitializeMultipleChoiceOptions());
        InitializeQuestionElement();
        InitializeQuestionParameters();

        newMultipleChoiceOptions();
        yield return QuestionElementFadeInOut(questionElement, true);
    }

    //START TEXT INPUT QUIZ
    private IEnumerator StartQuizTextInput()
    {
        // The keyboard follows the expected answer: a number pad for atomic numbers, numbers and
        // punctuation for weights, and the default keyboard for names. The same choice is applied
        // to whichever input field the language uses.
        if (currentGameType == nameToAtomicNumber) //keyboard types: https://docs.unity3d.com/ScriptReference/TouchScreenKeyboardType.html
        {
            if (currentLanguage.usesTMProInputField)
            {
                q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().keyboardType = TouchScreenKeyboardType.NumberPad;
            }
            else 
            {
                q_TextInput_InputField_Basic.GetComponent<InputField>().keyboardType = TouchScreenKeyboardType.NumberPad;
            }
        }
        else if (currentGameType == nameToAtomicWeight) 
        {
            if (currentLanguage.usesTMProInputField)
            {
                q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
            }
            else
            {
                q_TextInput_InputField_Basic.GetComponent<InputField>().keyboardType = TouchScreenKeyboardType.NumbersAndPunctuation;
            }
        }
        else 
        {
            if (currentLanguage.usesTMProInputField)
            {
                q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().keyboardType = TouchScreenKeyboardType.Default;
            }
            else
            {
                q_TextInput_InputField_Basic.GetComponent<InputField>().keyboardType = TouchScreenKeyboardType.Default;
            }
        }

        InitializeQuestionElement();
        InitializeQuestionParameters();

        // Text input setup runs alongside the awaited fade-in of the question element.
        StartCoroutine(InitializeTextInput());
        yield return QuestionElementFadeInOut(questionElement, true);
    }

    //QUESTION ELEMENT FADE IN.OUT
    public IEnumerator QuestionElementFadeInOut(GameObject obj, bool isFadeIn, float speed = 5f)
    {
        float startFade = 1f;
        float endFade = 0f;
        float startScale = 1f;
        float endScale = 0f;
        // Fade in goes from alpha 0→1 and scale .5→1. Fade out goes from 1→0 in both.
        if (isFadeIn)
        {
            startFade = 0f;
            endFade = 1f;
            startScale = .5f;
            endScale = 1f;
        }

        TextMeshProUGUI[] textObjs = obj.GetComponentsInChildren<TextMeshProUGUI>();
        StartCoroutine(Transitions.FadeImageLerp(obj, startFade, endFade, speed));
        for (int i=0; i<textObjs.Length; i++)
        {
            // Texts fade at three times the given speed, 15 for the default 5. Only the scale lerp
            // is awaited, so the image and text fades may still be running when this returns.
            StartCoroutine(Transitions.FadeTextMeshLerp(textObjs[i].gameObject, startFade, endFade, speed * 3f));
        }
        yield return StartCoroutine(Transitions.ScaleLerp(obj, startScale, endScale, speed));
    }
}
