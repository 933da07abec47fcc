/*
 * Runs the question side of a periodic-table quiz: it picks each question's element, fills the
 * question text, builds multiple-choice answer widgets, drives a screenshot autoplay mode, keeps a
 * per-second timer, and handles menu, sound, language and ad buttons. Scores and answer history
 * are saved in PlayerPrefs. The question list must be filled first, by shuffleQuestions or
 * AutoPlay. NewQuestion then advances currentQuestionNum and sets currentElement.
 * newMultipleChoiceOptions and AutoClickAnswer read both, so each expects NewQuestion to have run
 * first for the same question. Candidate pools for answer options are built on question 1 and kept
 * in fields for the rest of the level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ArabicSupport;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Advances to the next question and writes its element into the question panel's first two
    /// text fields. The format depends on currentGameType.page. In autoplay it then starts the
    /// coroutine that answers by itself.
    /// </summary>
    public void NewQuestion()
    {
        // The counter is 1-based once incremented, so the first call, coming from 0, reads
        // questionListShuffled[0].
        currentQuestionNum += 1;
        if (isAutoPlay)
        {
            autoPlayQuestionNum += 1;
        }
        // When past the last question, the panel is not changed and currentElement keeps the
        // previous element.
        if (currentQuestionNum > numOfQuestions)
        {
        }
        else
        {
            // The list holds atomic numbers, which start at 1, and the table is 0-based. For
            // example, entry 6 reads PeriodicTable.Elements[5].
            int currentQuestionID = questionListShuffled[currentQuestionNum - 1]-1;
            currentElement = PeriodicTable.Elements[currentQuestionID];

            // Index 0 and 1 are the first two TextMeshPro components found under questionElement,
            // in hierarchy order.
            TextMeshProUGUI[] qElementTexts = questionElement.GetComponentsInChildren<TextMeshProUGUI>();
            // Each page shows the known half of a question type. The answer widgets in
            // newMultipleChoiceOptions show the other half for the same page number.
            switch (currentGameType.page)
            {
                case 1:
                    qElementTexts[0].text = currentElement.AtomicSymbol;
                    qElementTexts[1].text = GetLocalizedElementName(currentElement.AtomicNumber, false);
                    break;
                case 2:
                    // Should reset to Max size when there's no AtomicSymbol, and will adjust to make names more readable
                    qElementTexts[0].text = string.Empty;
                    qElementTexts[0].fontSizeMax = currentLanguage.fontSize;
                    qElementTexts[1].text = GetLocalizedElementName(currentElement.AtomicNumber, false);
                    break;
                case 3:
                    qElementTexts[0].text = currentElement.AtomicSymbol;
                    qElementTexts[1].text = GetLocalizedElementName(currentElement.AtomicNumber, false);
                    break;
                case 4:
                    // The atomic number is passed through ArabicFixer for Arabic, as the timer
                    // text is.
                    qElementTexts[0].text = currentElement.AtomicNumber.ToString();
                    qElementTexts[1].text = string.Empty;
                    if (currentLanguage == arabic) { qElementTexts[0].text = ArabicFixer.Fix(qElementTexts[0].text); }
                    break;
                case 5:
                    qElementTexts[0].text = currentElement.AtomicSymbol;
                    qElementTexts[1].text = string.Empty;
                    break;
                case 6:
                    // The weight string comes from GetLocalizedAtomicWeightString, called with
                    // true as its second argument.
                    qElementTexts[0].text = GetLocalizedAtomicWeightString(currentElement, true);
                    qElementTexts[1].text = string.Empty;
                    break;
            }
        }

        // This sits outside the question branch, so in autoplay the answer coroutine is started
        // even after the last question.
        if (isAutoPlay) { StartCoroutine(AutoClickAnswer()); }
    }

    /// <summary>
    /// The dp width is only logged. Setting shouldHideMobileInput to false on both input fields
    /// keeps the mobile keyboard's own text box visible.
    /// </summary>
    private void InitializeInputFields()
    {
        int screenWidthInDP = PixelConversion.ConvertPixelsToDP(Screen.width);
        Debug.Log("Screen width: " + screenWidthInDP + " dp");

        q_TextInput_InputField_Basic.GetComponent<InputField>().shouldHideMobileInput = false;
        q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().shouldHideMobileInput = false;
    }

    /// <summary>
    /// Waits, then clicks the correct answer in the current game format, so autoplay can finish a
    /// level without input. The delays are shorter when allowScreeshots is set.
    /// </summary>
    private IEnumerator AutoClickAnswer()
    {
        if (currentGameFormat == periodicTableGameFormat)
        {
            // On the periodic-table format the first question waits 1.5 s. Later ones wait 0.45 s
            // with screenshots or 1.1 s without.
            if (currentQuestionNum == 1) // extra time for first question
            {
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                if (allowScreeshots) { yield return new WaitForSeconds(0.45f); }
                else { yield return new WaitForSeconds(1.1f); }

            }
            ClickElement(currentElement.QuizElement);
        }
        else if (currentGameFormat == multipleChoiceGameFormat)
        {
            yield return new WaitForSeconds(1.75f);
            // Every option is checked, so if more than one option compared equal to
            // currentElement, each one would be clicked.
            foreach (MultipleChoiceOption multipleChoiceOption in multipleChoiceOptions)
            {
                if (currentElement == multipleChoiceOption.Element)
                {
                    ClickMultipleChoiceOption(multipleChoiceOption);
                }
            }
        }
        // Yields one more frame before the coroutine ends.
        yield return null;
    }

    /// <summary>
    /// Formats a decimal to numberOfDigits significant digits, padding with trailing zeros so a
    /// shorter result still shows that many digits. The separator is then swapped for the
    /// language's.
    /// </summary>
    private string StringByNumberOfDigits(decimal weight, GameLanguage.DecimalCategory decimalCategory, int numberOfDigits = 4)
    {
        // The G format drops trailing zeros, which is why the padding below is needed. For
        // example, 12.0 with G4 gives "12".
        string weightRounded = weight.ToString("G" + numberOfDigits, System.Globalization.CultureInfo.InvariantCulture);

        // The target length is the digits plus one for the point. For example, "6.9" with 4 digits
        // gives 4 + 1 - 3 = 2 zeros, which makes "6.900". A result already that long or longer
        // gives zero or less, so nothing is added.
        int numOfZerosToAdd = numberOfDigits + 1 - weightRounded.Length;
        if (numOfZerosToAdd > 0)
        {
            // For example, "12" with 4 digits has 3 to add and no point. The else branch adds "."
            // and two zeros, giving "12.00".
            if (weightRounded.Contains(".")) { weightRounded += new string('0', numOfZerosToAdd); }
            else
            {
                // With exactly one slot left, as for "1234" at 4 digits, a bare "." would add no
                // digit, so nothing is added.
                if (numOfZerosToAdd > 1) weightRounded += "." + new string('0', numOfZerosToAdd - 1);
            }
        }

        // The point is swapped for the language's separator. A result with no point, such as a
        // value that already fills all its digits ("127"), is left as it is. The number is
        // formatted with the invariant culture, so it writes a '.' whatever the device's culture.
        if (decimalCategory != GameLanguage.DecimalCategory.point && weightRounded.Contains("."))
        {
            // The separator replaces the point at the same index. For example, "6.900" becomes
            // "6,900" for a comma language.
            int decimalLoc = weightRounded.IndexOf('.');
            weightRounded = weightRounded.Remove(decimalLoc, 1);
            if (decimalCategory == GameLanguage.DecimalCategory.comma) { weightRounded = weightRounded.Insert(decimalLoc, ","); }
            else if (decimalCategory == GameLanguage.DecimalCategory.arabicComma) { weightRounded = weightRounded.Insert(decimalLoc, "٫"); }
        }
        return weightRounded;
    }

    /// <summary>
    /// Fills every multiple-choice widget with one element, one of which is currentElement. Extra
    /// elements are drawn from outside the level when it has too few. For atomic-weight types,
    /// repeated shown mass numbers are swapped out. For nameToAtomicNumber and nameToAtomicWeight
    /// the options are sorted.
    /// </summary>
    public void newMultipleChoiceOptions()
    {
        // On the first question the level's question IDs are copied. Later questions reuse that
        // copy and the pools built below.
        if (currentQuestionNum == 1)
        {
            currentQuestionListTruncated = currentLevel.questions.ToList(); // update possible answer options when level is first loaded
        }
        int numOfMultipleChoiceOptions = multipleChoiceOptions.Count();
        int thisElementID = currentElement.AtomicNumber;


        // elementsInThisRange is a working copy that gets padded and loses the correct element.
        // elementIDs is a sorted copy used only to find the lowest and highest IDs. The level list
        // must not be empty, or the indexing below throws.
        List<int> elementsInThisRange = new List<int>(currentQuestionListTruncated);
        List<int> elementIDs = new List<int>(elementsInThisRange);
        elementIDs.Sort();
        int lowestOption = elementIDs[0];
        int highestOption = elementIDs[elementIDs.Count()-1];



        // numOfExtraOptionsNeeded is zero or negative when the level alone has at least as many
        // elements as there are widgets.
        int numOfExtraOptionsNeeded;
        if (currentQuestionNum == 1)
        {
            // elementRange is the span between the level's lowest and highest atomic numbers. For
            // example, a level of {10, 12} gives 2.
            int elementRange = Mathf.Abs(highestOption - lowestOption);
            int downwardCursor = lowestOption;
            int gapCursor = lowestOption;
            int upwardCursor = highestOption;
            // Both pools are recreated on each first question. otherMultipleChoiceElements is only
            // added to here.
            possibleMultipleChoiceElements = new List<int>();
            additionalPossibleMultipleChoiceElements = new List<int>();
            Debug.Log("lowestOption: " + lowestOption);
            Debug.Log("highestOption: " + highestOption);
            Debug.Log("elementRange: " + elementRange);


            // Every level element is a candidate. numOfExtraOptionsNeeded is how many extra
            // options are still needed. For example, 4 widgets and 3 level elements need 1 extra, while 6
            // level elements give -2, which means no padding.
            foreach (int id in elementsInThisRange) { possibleMultipleChoiceElements.Add(id); }
            numOfExtraOptionsNeeded = numOfMultipleChoiceOptions - possibleMultipleChoiceElements.Count();

            int possibleMultipleChoiceElementsLengthCount = 0;
            // The loop runs once per table entry and offers at most one new ID each time. For
            // example, a level of {10, 12} with 4 widgets needs 2 extras. 11 and 13 are taken,
            // then 9, 8 and lower go to otherMultipleChoiceElements until the downward cursor
            // reaches 1, and after that IDs above 13 do.
            for (int counter = 0; counter < PeriodicTable.Elements.Count(); counter++)
            {
                int newElement = -1;
                // The branch depends on the count of accepted extras, not on loop steps.
                // Gap-filling can therefore continue past the range's top while fewer than
                // elementRange extras have been found, so the upward walk goes on from whichever
                // of the two went higher.
                if (possibleMultipleChoiceElementsLengthCount < elementRange)
                {
                    gapCursor++;
                    if (!elementsInThisRange.Contains(gapCursor))
                    {
                        newElement = gapCursor;
                    }
                }
                else if (downwardCursor == 1)
                {
                    // The upward walk starts one past the higher of the two cursors, so it repeats
                    // no ID the gap walk already offered.
                    upwardCursor = Math.Max(upwardCursor, gapCursor) + 1;
                    newElement = upwardCursor;
                }
                else
                {
                    downwardCursor--;
                    newElement = downwardCursor;
                }

                // -1 means this step produced nothing, as when the gap cursor landed on a level
                // element.
                if (newElement != -1)
                {
                    // The first numOfExtraOptionsNeeded new IDs become padding candidates. Every
                    // later one becomes a fallback used only by the mass-number check.
                    if (possibleMultipleChoiceElementsLengthCount < numOfExtraOptionsNeeded)
                    {
                        additionalPossibleMultipleChoiceElements.Add(newElement);
                        possibleMultipleChoiceElementsLengthCount++;
                    }
                    else
                    {
                        otherMultipleChoiceElements.Add(newElement);
                    }
                }
            }
        }
        else
        {
            // Later questions keep the first question's additionalPossibleMultipleChoiceElements.
            // ToArray below hands the shuffle a new array, so that stored list keeps its order
            // between questions.
            numOfExtraOptionsNeeded = numOfMultipleChoiceOptions - possibleMultipleChoiceElements.Count();
        }


        int possibleMultipleChoiceElementsCount = 0;
        // Only the first numOfExtraOptionsNeeded shuffled extras are used as padding. Any that
        // remain are a fallback source for the mass-number dedupe further down.
        int[] shuffledMultipleChoiceList = shuffleNumbers(additionalPossibleMultipleChoiceElements.ToArray());
        // The counter is declared outside the loop because the dedupe loop below reads it to
        // continue from the next unused shuffled extra. If the extra count is zero or
        // negative, no padding is added.
        for (; possibleMultipleChoiceElementsCount < numOfExtraOptionsNeeded; possibleMultipleChoiceElementsCount++)
        {
            elementsInThisRange.Add(shuffledMultipleChoiceList[possibleMultipleChoiceElementsCount]);
        }


        // Remove takes out the first occurrence only. The shuffled pool plus the correct element
        // must hold at least as many IDs as there are widgets, or GetRange below throws.
        elementsInThisRange.Remove(thisElementID);
        List<int> shuffledMultipleChoiceIDsList = shuffleNumbers(elementsInThisRange.ToArray()).ToList();
        // Random.Range with int bounds excludes the maximum, so the correct answer lands in any of
        // the slots 0 to count-1.
        int correctElementPotentialLocation = UnityEngine.Random.Range(0, numOfMultipleChoiceOptions);
        // The correct element was removed from the pool above, so it is appended and then trades
        // places with the value at its slot, which moves to the end. No distractor is lost, and
        // the displaced one becomes a fallback for the duplicate-mass check below.
        shuffledMultipleChoiceIDsList.Add(thisElementID);
        // For example, with 4 widgets, a pool of [7, 3, 9, 5] and slot 2, appending 6 gives [7, 3,
        // 9, 5, 6]. After the swap it reads [7, 3, 6, 5, 9].
        int valAtCorrectElementPotentialLocation = shuffledMultipleChoiceIDsList[correctElementPotentialLocation];
        shuffledMultipleChoiceIDsList[correctElementPotentialLocation] = thisElementID;
        shuffledMultipleChoiceIDsList[shuffledMultipleChoiceIDsList.Count - 1] = valAtCorrectElementPotentialLocation;
        // Only the first numOfMultipleChoiceOptions entries are shown. In the example [7, 3, 6, 5]
        // is shown and 9 stays behind as the first tail fallback.
        List<int> shuffledMultipleChoiceIDsListTruncated = shuffledMultipleChoiceIDsList.GetRange(0, numOfMultipleChoiceOptions);
        
        // For atomic-weight games, no two options may show the same mass number among 247, 270 and
        // 294. Those are the only values tracked.
        if (currentGameType == atomicWeightToName || currentGameType == nameToAtomicWeight)
        {
            bool mass247Contained = false;
            bool mass270Contained = false;
            bool mass294Contained = false;
            // The tail index starts just past the shown part of the shuffled list, so replacements
            // come first from IDs that were shuffled but not shown.
            int shuffledTailIndex = numOfMultipleChoiceOptions;
            int otherMultipleChoiceElementsCount = 0;
            PeriodicTable.Element correctElement = PeriodicTable.Elements[thisElementID - 1];

            // The correct element's mass is marked first, so any distractor sharing it is replaced
            // and the correct answer is never displaced.
            if (correctElement.MassNumber == 247) { mass247Contained = true; }
            else if(correctElement.MassNumber == 270) { mass270Contained = true; }
            else if(correctElement.MassNumber == 294) { mass294Contained = true; }

            // check for options with equal massNumber
            for (int n = 0; n < shuffledMultipleChoiceIDsListTruncated.Count(); n++)
            {
                PeriodicTable.Element optionElement = PeriodicTable.Elements[shuffledMultipleChoiceIDsListTruncated[n] - 1];
                bool goodOption = false;
                // The loop repeats until the slot holds an acceptable element. Each replacement is
                // checked again by the continue below, so a replacement with a taken mass is
                // itself replaced.
                while(!goodOption)
                {
                    // A slot holding the correct element skips the check and is kept as it is.
                    if(optionElement.AtomicNumber != correctElement.AtomicNumber) // if they're not the same element
                    {
                        // For example, if the correct element and the option in slot 2 both have
                        // mass number 270, slot 2 takes the next tail ID. If that ID also has 270,
                        // the next one is tried.
                        if (optionElement.MassNumber == 247 && mass247Contained == true || optionElement.MassNumber == 270 && mass270Contained == true || optionElement.MassNumber == 294 && mass294Contained == true)
                        {
                            // Fallbacks are used in order: the shuffled tail, then shuffled extras
                            // not used as padding, then otherMultipleChoiceElements from the
                            // start.
                            if (shuffledTailIndex < shuffledMultipleChoiceIDsList.Count())
                            {
                                optionElement = PeriodicTable.Elements[shuffledMultipleChoiceIDsList[shuffledTailIndex] - 1];
                                shuffledTailIndex++;
                            }
                            else if (possibleMultipleChoiceElementsCount < shuffledMultipleChoiceList.Count())
                            {
                                optionElement = PeriodicTable.Elements[shuffledMultipleChoiceList[possibleMultipleChoiceElementsCount] - 1];
                                possibleMultipleChoiceElementsCount++;
                            }
                            else
                            {
                                // This source is read from index 0 on each call, because
                                // otherMultipleChoiceElementsCount is local.
                                optionElement = PeriodicTable.Elements[otherMultipleChoiceElements[otherMultipleChoiceElementsCount] - 1];
                                otherMultipleChoiceElementsCount++;
                            }
                            continue;
                        }
                    }
                    // The accepted element is written back, even when it is the option that was
                    // already there.
                    shuffledMultipleChoiceIDsListTruncated[n] = optionElement.AtomicNumber;
                    goodOption = true;
                }

                // Marking the accepted mass makes any later slot with the same mass be replaced.
                if (optionElement.MassNumber == 247) { mass247Contained = true; }
                else if (optionElement.MassNumber == 270) { mass270Contained = true; }
                else if (optionElement.MassNumber == 294) { mass294Contained = true; }
            }
        }

        // For these two types the options appear in rising atomic-number order. The correct
        // answer's slot is then set by its rank, not by the random slot chosen above.
        if(currentGameType == nameToAtomicNumber || currentGameType == nameToAtomicWeight) { shuffledMultipleChoiceIDsListTruncated.Sort(); }

        int answerOption = 0;
        foreach (MultipleChoiceOption currentMultipleChoiceOption in multipleChoiceOptions)
        {
            // The widgets and the truncated list share order: widget k shows entry k.
            int newElementID = shuffledMultipleChoiceIDsListTruncated[answerOption];
            PeriodicTable.Element widgetElement;
            // ID 119 is not read from PeriodicTable.Elements. A new Element is built with that
            // number, empty strings and the other fixed arguments shown.
            if (newElementID == 119) { widgetElement = new PeriodicTable.Element(119, string.Empty, string.Empty, 0, PeriodicTable.Unclassified, 1, 1); }
            else { widgetElement = PeriodicTable.Elements[newElementID - 1]; }
            
            currentMultipleChoiceOption.Element = widgetElement;
            // The texts are looked up from the option's parent object. Index 0 and 1 are the first
            // two found there, in hierarchy order.
            TextMeshProUGUI[] multipleChoiceTexts = currentMultipleChoiceOption.GameObject.transform.parent.GetComponentsInChildren<TextMeshProUGUI>();

            // Each page shows the half that the question panel in NewQuestion does not show for
            // the same page. For example, page 1 asks with symbol and name, so the options show
            // atomic numbers.
            switch (currentGameType.page)
            {
                case 1:
                    multipleChoiceTexts[0].text = widgetElement.AtomicNumber.ToString();
                    multipleChoiceTexts[1].text = string.Empty;
                    if (currentLanguage == arabic) { multipleChoiceTexts[0].text = ArabicFixer.Fix(multipleChoiceTexts[0].text); }
                    break;
                case 2:
                    multipleChoiceTexts[0].text = widgetElement.AtomicSymbol;
                    multipleChoiceTexts[1].text = string.Empty;
                    break;
                case 3:
                    multipleChoiceTexts[0].text = GetLocalizedAtomicWeightString(widgetElement, true);
                    multipleChoiceTexts[1].text = string.Empty;
                    break;
                case 4:
                    multipleChoiceTexts[0].text = widgetElement.AtomicSymbol;
                    multipleChoiceTexts[1].text = GetLocalizedElementName(widgetElement.AtomicNumber, false);
                    break;
                case 5:
                    multipleChoiceTexts[0].text = GetLocalizedElementName(widgetElement.AtomicNumber, false);
                    multipleChoiceTexts[0].fontSizeMax = currentLanguage.fontSize;
                    multipleChoiceTexts[1].text = string.Empty;
                    break;
                case 6:
                    multipleChoiceTexts[0].text = widgetElement.AtomicSymbol;
                    multipleChoiceTexts[1].text = GetLocalizedElementName(widgetElement.AtomicNumber, false);
                    break;
            }
            answerOption++;
        }

    }

    /// <summary>
    /// Sets the per-page layout of every answer widget: the main text's largest font size, its
    /// vertical position, and whether the third text shows a caption. It changes no option
    /// contents, so it can run independently of newMultipleChoiceOptions.
    /// </summary>
    private void UpdateMultipleChoiceTextFormats()
    {
        foreach (MultipleChoiceOption currentMultipleChoiceOption in multipleChoiceOptions)
        {
            TextMeshProUGUI[] multipleChoiceTexts = currentMultipleChoiceOption.GameObject.transform.parent.GetComponentsInChildren<TextMeshProUGUI>();
            // The old x is kept so only the height changes. The two-argument Vector3 sets z to 0.
            float oldLocalPositionX = multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition.x;
            switch (currentGameType.page)
            {
                case 1:
                    multipleChoiceTexts[0].fontSizeMax = 75;
                    multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition = new Vector3(oldLocalPositionX, 35);
                    // Only pages 1 and 3 show the third text, captioned with the translated
                    // atomic-number or atomic-weight label.
                    multipleChoiceTexts[2].enabled = true;
                    multipleChoiceTexts[2].text = gameTranslations.atomicNumber;
                    break;
                case 2:
                    multipleChoiceTexts[0].fontSizeMax = 75;
                    multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition = new Vector3(oldLocalPositionX, 8);
                    multipleChoiceTexts[2].enabled = false;
                    break;
                case 3:
                    multipleChoiceTexts[0].fontSizeMax = 60;
                    multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition = new Vector3(oldLocalPositionX, 35);
                    multipleChoiceTexts[2].enabled = true;
                    multipleChoiceTexts[2].text = gameTranslations.atomicWeight;
                    break;
                case 4:
                    multipleChoiceTexts[0].fontSizeMax = 75;
                    multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition = new Vector3(oldLocalPositionX, 25);
                    multipleChoiceTexts[2].enabled = false;
                    break;
                case 5:
                    multipleChoiceTexts[0].fontSizeMax = 47;
                    multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition = new Vector3(oldLocalPositionX, 8);
                    multipleChoiceTexts[2].enabled = false;
                    break;
                case 6:
                    multipleChoiceTexts[0].fontSizeMax = 75;
                    multipleChoiceTexts[0].gameObject.GetComponent<RectTransform>().localPosition = new Vector3(oldLocalPositionX, 25);
                    multipleChoiceTexts[2].enabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// shuffleNumbers reorders the caller's array, so the array passed in and questionListShuffled
    /// end up as the same reordered array.
    /// </summary>
    public void shuffleQuestions(int[] questionList)
    {
        questionListShuffled = shuffleNumbers(questionList);
    }

    /// <summary>
    /// Shuffles in place with a forward Fisher-Yates pass, swapping slot t with a random slot in
    /// [t, Length). The caller's array is reordered and returned. An empty array comes back
    /// unchanged.
    /// </summary>
    public int[] shuffleNumbers(int[] nums)
    {
        for (int t = 0; t < nums.Length; t++)
        {
            int tmp = nums[t];
            // Random.Range with int bounds excludes the top, so r runs from t to Length - 1.
            // Including t lets an entry stay where it is.
            int r = UnityEngine.Random.Range(t, nums.Length);
            nums[t] = nums[r];
            nums[r] = tmp;
        }
        return nums;
    }

    /// <summary>
    /// The screenshot autoplay tool. Each call starts the next game, which answers
    /// autoPlayQuestionNumMax questions by itself and then calls this again. After the last game
    /// the games are played again in the next language; after the last language autoplay ends at
    /// the home screen.
    /// </summary>
    public void AutoPlay()
    {
        // The three arrays are parallel and indexed by autoPlayGameNum. Entry k gives one game's
        // format, type and level.
        GameFormat[] autoPlayFormats = { periodicTableGameFormat, periodicTableGameFormat, multipleChoiceGameFormat, periodicTableGameFormat, multipleChoiceGameFormat, multipleChoiceGameFormat };
        GameType[] autoPlayTypes = { nameToAtomicSymbol, nameToAtomicNumber, atomicSymbolToName, atomicWeightToName, nameToAtomicWeight, atomicNumberToName };
        Level.PeriodicTableSpecs[] autoPlayLevels = { level8, level3, level2, level9, level4, level1 };

        isAutoPlay = true;
        // The index is raised before use, so it rests at -1 between runs and the first game is
        // index 0.
        autoPlayGameNum += 1;
        // After the sixth game the index wraps to 0 and the language index advances. For example,
        // game index 5 goes to 6, which becomes 0 with the next language.
        if (autoPlayGameNum == autoPlayLevels.Length)
        {
            autoPlayGameNum = 0;
            autoPlayLanguageNum += 1;
        }
        // Once every language has been played, the counters go back to their resting values and
        // the home menu is shown instead of another game.
        if (autoPlayLanguageNum == gameLanguages.Length)
        {
            isAutoPlay = false;
            autoPlayGameNum = -1;
            autoPlayLanguageNum = 0;
            StartCoroutine(ShowMenu((int)MenuNum.Home));
            return;
        }

        // Translations are reloaded only when the language actually changes, so games in the same
        // language skip the reload.
        if (currentLanguage != gameLanguages[autoPlayLanguageNum])
        {
            currentLanguage = gameLanguages[autoPlayLanguageNum];
            gameTranslations.ChangeGameLanguage(currentLanguage);
        }
        currentGameFormat = autoPlayFormats[autoPlayGameNum];
        currentGameType = autoPlayTypes[autoPlayGameNum];
        gameTranslations.ChangeQuestionTypeOptions(currentGameFormat);
        currentLevel = autoPlayLevels[autoPlayGameNum];

        // Autoplay does not shuffle: the level's elements are asked in their order, on the level's
        // own table.
        questionListShuffled = currentLevel.questions.ToArray();
        currentlyShowingFullPT = false;
        autoPlayQuestionNum = 0;
        // Screenshot names carry the language name and game index, for example "<language>_3", so
        // each game's pictures stay apart.
        autoPlayScreenshotSuffix = currentLanguage.name + "_" + autoPlayGameNum;
        // With allowRecordings set, only the game at index 5 turns on the preview recorder object.
        if (allowRecordings && autoPlayGameNum == 5)
        {
            appPreviewRecorder.SetActive(true);
        }

        StartCoroutine(ShowMenu(0));
    }

    private void AutoCaptureScreenshot(string suffix)
    {
        // The count is raised first, so the first file is numbered 1. Names look like
        // "Screenshot_<suffix>_1.png".
        screenshotCount += 1;
        ScreenCapture.CaptureScreenshot("Screenshot_" + suffix + "_" + screenshotCount + ".png");
    }

    /// <summary>
    /// Counts up once per second into the timer text while timerOn stays true. The value is raised
    /// before each display, so a normal game starts from -1 and first shows 0:00.
    /// </summary>
    private IEnumerator startTimer()
    {
        // Screenshot autoplay starts the count at 40 for the periodic-table format or 10
        // otherwise, so it first shows 0:41 or 0:11.
        if (isAutoPlay && allowScreeshots)
        {
            if (currentGameFormat == periodicTableGameFormat) { timerVal = 40; }
            else { timerVal = 10; }
        }
        else { timerVal = -1; }
        timerOn = true;

        // The flag is checked only after each one-second wait. StopTimer also stops the coroutine
        // so no further tick is shown.
        while (timerOn)
        {
            timerVal += 1;
            string time = ConvertSecToMinSec(timerVal);
            timer.GetComponent<TextMeshProUGUI>().text = time;
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Splits whole seconds into minutes and two-digit seconds. For example, 125 gives 2 minutes
    /// and 5 seconds, shown as "2:05".
    /// </summary>
    private string ConvertSecToMinSec(int timeInSeconds)
    {
        int minutes = Mathf.FloorToInt(timeInSeconds / 60F);
        int seconds = Mathf.FloorToInt(timeInSeconds - minutes * 60);
        string timeInMinSec = string.Format("{0:0}:{1:00}", minutes, seconds);
        // The string is passed through ArabicFixer for the Arabic language.
        if (currentLanguage == arabic) { timeInMinSec = ArabicFixer.Fix(timeInMinSec); }
        return timeInMinSec;
    }

    #region Button Functions
    // BUTTON ACTIONS //
    public void ClickZoomButton()
    {
        // The zoom toggle works only in menu 0 and the End menu. The activity sound plays before
        // the canClickButtons check inside the coroutine.
        if (currentMenu == 0 || currentMenu == (int)MenuNum.End)
        {
            PlayChangeButtonActivityAudio();
            StartCoroutine(ClickZoomButtonIE());
        }
    }

    /// <summary>
    /// Flips between the full table and the level's own table. The choice is saved under a
    /// per-level "zoomSetting:Level&lt;n&gt;" key, 1 for full and 0 for level.
    /// </summary>
    private IEnumerator ClickZoomButtonIE()
    {
        if (canClickButtons)
        {
            if (currentlyShowingFullPT)
            {
                PlayerPrefs.SetInt("zoomSetting:Level" + currentLevel.levelNum, 0);
                ShowFullPT(false);
            }
            else
            {
                PlayerPrefs.SetInt("zoomSetting:Level" + currentLevel.levelNum, 1);
                ShowFullPT(true);
            }

            // The button is disabled during its press animation so a second tap cannot start
            // another toggle halfway through.
            q_ZoomButton.GetComponent<Button>().enabled = false;
            yield return ClickSmallButtonLerp(q_ZoomButton);
            q_ZoomButton.GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// The full table is drawn with level8's specs. Otherwise currentLevel's specs are used, and
    /// currentlyShowingFullPT records which one is shown.
    /// </summary>
    public void ShowFullPT(bool show)
    {
        if (show)
        {
            currentlyShowingFullPT = true;
            FormatPeriodicTable(level8);
        }
        else
        {
            currentlyShowingFullPT = false;
            FormatPeriodicTable(currentLevel);
        }
    }

    /// <summary>
    /// Maps the current menu number to the menu its back button leads to. Any menu not listed falls
    /// back to menu 0.
    /// </summary>
    private IEnumerator ClickBackButtonIE()
    {
        int nextMenu = 0;
        switch (currentMenu)
        {
            case 0:
                // Menus 0 and 6 go back to menu 10 for level number 0 and to menu 4 for every
                // other level.
                if (currentLevel.levelNum == 0) { nextMenu = 10; }
                else { nextMenu = 4; }
                break;
            case 2:
                nextMenu = (int)MenuNum.Home;
                break;
            case 3:
                nextMenu = 2;
                break;
            case 4:
                nextMenu = 3;
                break;
            case 5:
                // While ads are on, consent is required and no personalization choice exists
                // (null), back from menu 5 returns to the consent menu 9. Otherwise it goes to
                // settings menu 8.
                if (enableAds && requiresConsent && isShowPersonalizedAds == null) { nextMenu = 9; }
                else { nextMenu = 8; }
                break;
            case 6:
                if (currentLevel.levelNum == 0) { nextMenu = 10; }
                else { nextMenu = 4; }
                break;
            case 7:
                nextMenu = 8;
                break;
            case 8:
                // Settings and past results go back to whichever menu was recorded when they were
                // opened.
                nextMenu = previousMenuBeforeSettingsMenu;
                break;
            case 9:
                nextMenu = 8;
                break;
            case 10:
                nextMenu = 4;
                break;
            case 11:
                nextMenu = previousMenuBeforePastResultsMenu;
                break;
        }
        StartCoroutine(ShowMenu(nextMenu, ButtonTransition.None, null, false));
        yield return null;
    }

    /// <summary>
    /// Plays a press animation: the object scales from 1 to pressScale, then back to 1, at the
    /// given speed.
    /// </summary>
    private IEnumerator ClickSmallButtonLerp(GameObject obj, float pressScale = 0.9f, float speed = 8)
    {
        yield return Transitions.ScaleLerp(obj, 1, pressScale, speed);
        yield return Transitions.ScaleLerp(obj, pressScale, 1, speed);
    }

    public void ClickChangeLanguageButton()
    {
        if (canClickButtons)
        {
            StartCoroutine(ShowMenu(7, ButtonTransition.Small, m8_ChangeLanguage));
        }
    }

    public void ClickRemoveAdsButton()
    {
        if (canClickButtons)
        {
            StartCoroutine(ShowMenu(5, ButtonTransition.Small, m8_RemoveAds));
        }
    }

    public void ClickAdPersonalizationButton()
    {
        if (canClickButtons)
        {
            StartCoroutine(ShowMenu(9, ButtonTransition.Small, m8_AdPersonalization));
        }
    }

    public void ClickUnityAnalyticsButton()
    {
        if (canClickButtons)
        {
            StartCoroutine(ClickUnityAnalyticsButtonIE());
        }
    }

    /// <summary>
    /// Saves the consent choice under "showPersonalAds" as 1 and sets the field before
    /// InitializeAds is called, then goes to the home menu.
    /// </summary>
    public void ClickAdConsentYes()
    {
        if (canClickButtons)
        {
            PlayerPrefs.SetInt("showPersonalAds", 1);
            isShowPersonalizedAds = true;
            InitializeAds();
            StartCoroutine(ShowMenu((int)MenuNum.Home, ButtonTransition.Small, m9_AdConsent_Button_Yes));
        }
    }

    /// <summary>
    /// Saves 0 under "showPersonalAds", sets the field to false, calls InitializeAds, then goes to
    /// the home menu.
    /// </summary>
    public void ClickAdConsentNo()
    {
        if (canClickButtons)
        {
            PlayerPrefs.SetInt("showPersonalAds", 0);
            isShowPersonalizedAds = false;
            InitializeAds();
            StartCoroutine(ShowMenu((int)MenuNum.Home, ButtonTransition.Small, m9_AdConsent_Button_No));
        }
    }

    public void ClickAdConsentIAP()
    {
        if (canClickButtons)
        {
            StartCoroutine(ShowMenu(5, ButtonTransition.Small, m9_AdConsent_Button_RemoveAds));
        }
    }

    public void ClickBackButton()
    {
        if (canClickButtons)
        {
            PlayBackButtonAudio();
            StartCoroutine(ClickBackButtonIE());
        }
    }

    /// <summary>
    /// The current menu is stored first, so the back button in settings (case 8) can return to it.
    /// </summary>
    public void ClickSettingsButton()
    {
        if (canClickButtons)
        {
            PlayChangeMenuAudio();
            previousMenuBeforeSettingsMenu = currentMenu;
            StartCoroutine(ShowMenu(8, ButtonTransition.None, null, false));
        }
    }

    private IEnumerator ClickUnityAnalyticsButtonIE()
    {
        PlayChangeMenuAudio();
        m8_UnityAnalytics.GetComponent<Button>().enabled = false;
        yield return ClickSmallButtonLerp(m8_UnityAnalytics);
        m8_UnityAnalytics.GetComponent<Button>().enabled = true;
    }

    public void ClickSoundOnButton()
    {
        StartCoroutine(ClickSoundOnButtonIE());
    }

    public void ClickSoundOffButton()
    {
        StartCoroutine(ClickSoundOffButtonIE());
    }

    /// <summary>
    /// Sound is switched on before the click sound plays, because PlayChangeMenuAudio plays nothing
    /// while isSoundOn is false.
    /// </summary>
    private IEnumerator ClickSoundOnButtonIE()
    {
        SoundOnOffSwitch(true);
        PlayChangeMenuAudio();
        m8_Sound_On.GetComponent<Button>().enabled = false;
        yield return ClickSmallButtonLerp(m8_Sound_On);
        ChangeSoundSwitchButtonColor(m8_Sound_Off, m8_Sound_On);
    }

    /// <summary>
    /// No click sound is played here. Sound is turned off only after the press animation has run.
    /// </summary>
    private IEnumerator ClickSoundOffButtonIE()
    {
        m8_Sound_Off.GetComponent<Button>().enabled = false;
        yield return ClickSmallButtonLerp(m8_Sound_Off);
        SoundOnOffSwitch(false);
        m8_Sound_On.GetComponent<Button>().enabled = true;
        ChangeSoundSwitchButtonColor(m8_Sound_On, m8_Sound_Off);
    }

    /// <summary>
    /// Marks objToActivate as the current setting: full white and not clickable. The other button
    /// is dimmed to 35% alpha and can be clicked, so only the setting not in force can be chosen.
    /// </summary>
    private void ChangeSoundSwitchButtonColor(GameObject objToInactivate, GameObject objToActivate)
    {
        Color semiTransparentWhite = white;
        semiTransparentWhite.a = 0.35f;
        objToInactivate.GetComponent<Image>().color = semiTransparentWhite;
        objToActivate.GetComponent<Image>().color = white;
        objToInactivate.GetComponent<Button>().enabled = true;
        objToActivate.GetComponent<Button>().enabled = false;
        // GetComponentsInChildren includes the object's own Image at index 0, so index 1 is the
        // first Image beneath it.
        objToActivate.GetComponentsInChildren<Image>()[1].color = white;
        objToInactivate.GetComponentsInChildren<Image>()[1].color = semiTransparentWhite;
    }

    /// <summary>
    /// Stores the setting under "isSoundEnabled" as 1 or 0, which InitializeIsSoundOn reads back on
    /// later runs.
    /// </summary>
    private void SoundOnOffSwitch(bool isSwitchOn)
    {
        isSoundOn = isSwitchOn;
        int newSoundSetting = 0;
        if (isSwitchOn) { newSoundSetting = 1; }
        PlayerPrefs.SetInt("isSoundEnabled", newSoundSetting);
    }
    

    public void InitializeIsSoundOn()
    {
        // A missing key reads as 1, so sound starts on when nothing has been saved yet.
        if (PlayerPrefs.GetInt("isSoundEnabled", 1) == 1)
        {
            isSoundOn = true;
            ChangeSoundSwitchButtonColor(m8_Sound_Off, m8_Sound_On);
        }
        else
        {
            isSoundOn = false;
            ChangeSoundSwitchButtonColor(m8_Sound_On, m8_Sound_Off);
        }
    }

    /// <summary>
    /// Each Play method below plays its source only when sound is on.
    /// </summary>
    public void PlayChangeMenuAudio()
    {
        if (isSoundOn) { changeMenuAudioSource.Play(); }
    }

    public void PlayChangeButtonActivityAudio()
    {
        if (isSoundOn) { changeButtonActivityAudioSource.Play(); }
    }

    private void PlayBackButtonAudio()
    {
        if (isSoundOn) { backButtonAudioSource.Play(); }
    }

    private void PlayAnswerFeedbackAudio(bool isCorrect)
    {
        if (isSoundOn)
        {
            if (isCorrect)  { correctAudioSource.Play(); }
            else{ incorrectAudioSource.Play(); }
        }
    }

    private void PlayEndOfLevelHighScoreAudio()
    {
        if (isSoundOn) { endOfLevelHighScoreAudioSource.Play(); }
    }

    private void PlayEndOfLevelAudio()
    {
        if (isSoundOn) { endOfLevelAudioSource.Play(); }
    }

    /// <summary>
    /// Adds seven AudioSource components to this GameObject, one per clip, with playOnAwake off so
    /// none plays when created. Calling it again adds seven more and points the fields at the new
    /// ones.
    /// </summary>
    public void AddSoundsToButtons()
    {
        changeMenuAudioSource = gameObject.AddComponent<AudioSource>();
        changeMenuAudioSource.playOnAwake = false;
        changeMenuAudioSource.clip = changeMenuPageButtonSound;

        changeButtonActivityAudioSource = gameObject.AddComponent<AudioSource>();
        changeButtonActivityAudioSource.playOnAwake = false;
        changeButtonActivityAudioSource.clip = changeSmallButtonActivitySound;

        backButtonAudioSource = gameObject.AddComponent<AudioSource>();
        backButtonAudioSource.playOnAwake = false;
        backButtonAudioSource.clip = clickBackButtonSound;

        correctAudioSource = gameObject.AddComponent<AudioSource>();
        correctAudioSource.playOnAwake = false;
        correctAudioSource.clip = correctAnswerSound;

        incorrectAudioSource = gameObject.AddComponent<AudioSource>();
        incorrectAudioSource.playOnAwake = false;
        incorrectAudioSource.clip = incorrectAnswerSound;

        endOfLevelAudioSource = gameObject.AddComponent<AudioSource>();
        endOfLevelAudioSource.playOnAwake = false;
        endOfLevelAudioSource.clip = endOfLevelSound;

        endOfLevelHighScoreAudioSource = gameObject.AddComponent<AudioSource>();
        endOfLevelHighScoreAudioSource.playOnAwake = false;
        endOfLevelHighScoreAudioSource.clip = endOfLevelHighScoreSound;
    }
    
    /// <summary>
    /// Finds the square of the current language. If none matches, the field keeps its previous
    /// value. Hiding Image index 2 on that square marks it as selected.
    /// </summary>
    private void InitializeCurrentSelectedLanguageSquare()
    {
        foreach (GameLanguage currentGameLanguage in gameLanguages)
        {
            if(currentLanguage == currentGameLanguage)  { currentSelectedLanguageSquare = currentGameLanguage.languageSquare; }
        }

        currentSelectedLanguageSquare.GetComponentsInChildren<Image>()[2].enabled = false;
    }

    /// <summary>
    /// Reads the clicked language from the selected UI object's name. The hidden image moves from
    /// the previous square to the clicked one, and currentLanguage is set.
    /// </summary>
    public void ClickLanguageOption()
    {
        // The clicked object is taken from the EventSystem, so nothing happens when no UI object
        // is selected.
        GameObject clickedLanguageOption = EventSystem.current.currentSelectedGameObject;
        if (clickedLanguageOption != null)
        {
            Image[] languageOption = clickedLanguageOption.GetComponentsInChildren<Image>();
            PlayChangeButtonActivityAudio();
            StartCoroutine(ClickSmallButtonLerp(clickedLanguageOption));
            string languageName = EventSystem.current.currentSelectedGameObject.name;

            // The name is split on '_' and part 1 is the language key. A name with no '_' makes
            // index 1 throw.
            string[] splitLanguageName = languageName.Split('_');
            string languageToChangeTo = splitLanguageName[1];
            currentSelectedLanguageSquare.GetComponentsInChildren<Image>()[2].enabled = true;
            Debug.Log(languageToChangeTo);


            // The last Image found under the clicked square is hidden, and Image index 2 on the
            // previous square is shown again.
            languageOption[languageOption.Length - 1].enabled = false;
            currentSelectedLanguageSquare = clickedLanguageOption;
            currentLanguage = StringToGameLanguage(languageToChangeTo);
        }
    }
    #endregion

    /// <summary>
    /// Clearing the flag and stopping the timerIE coroutine together end the count at once, without
    /// waiting for the pending one-second tick.
    /// </summary>
    public void StopTimer() {
        timerOn = false;
        StopCoroutine(timerIE);
    }
    

    /// <summary>
    /// Builds the key for one high score from game mode, format title, type title and level number,
    /// separated by ':'.
    /// </summary>
    public string getCurrentHighScoreID(Level.PeriodicTableSpecs thisLevel)
    {
        string scoreID = currentGameMode + ":" + currentGameFormat.title + ":" + currentGameType.title + ":" + thisLevel.levelNum;
        Debug.Log(scoreID);
        return scoreID;
    }

    /// <summary>
    /// Reads a stored "correct:incorrect:time" string as three ints. A missing key gives "0:0:0". A
    /// stored value with fewer than three parts or a non-number throws.
    /// </summary>
    public int[] getHighScore(string scoreID)
    {
        string highScoreString = PlayerPrefs.GetString(scoreID, "0:0:0");
        string[] splitScoreStrings = highScoreString.Split(':');
        int[] highScore = new int[] { Int32.Parse(splitScoreStrings[0]), Int32.Parse(splitScoreStrings[1]), Int32.Parse(splitScoreStrings[2]) };
        return highScore;
    }

    /// <summary>
    /// Saves the current result and returns true only if it has more correct answers, or the same
    /// number in strictly less time. For example, a stored "8:2:95" is replaced by 8 correct at 90
    /// s but not at 95 s.
    /// </summary>
    public bool UpdateHighScore()
    {
        string scoreID = getCurrentHighScoreID(currentLevel);
        int[] highScores = getHighScore(scoreID);
        int highCorrectVal = highScores[0];
        int highTimeVal = highScores[2];

        if (correctVal > highCorrectVal)
        {
            string scoreString = correctVal + ":" + incorrectVal + ":" + endTimerVal;
            PlayerPrefs.SetString(scoreID, scoreString);
            return true;
        }
        else if (correctVal == highCorrectVal)
        {
            // Ties keep the old record. With the default "0:0:0", a run with 0 correct can never
            // beat time 0 and is not saved.
            if (endTimerVal < highTimeVal)
            {
                string scoreString = correctVal + ":" + incorrectVal + ":" + endTimerVal;
                PlayerPrefs.SetString(scoreID, scoreString);
                return true;
            }
            else { return false; } // new time was slower
        }
        else { return false; } // new correctVal was lower
    }

    /// <summary>
    /// Keeps a per-element answer history of '1' and '0' entries, each followed by ':', newest
    /// first. It also sets the element's IsMostRecentlyCorrect flag.
    /// </summary>
    private void UpdatePreviousAnswersScores(bool isCorrect)
    {
        string scoreID = GetPreviousAnsKey(currentElement);
        // A missing key gives an empty string, whose split yields one empty part, so the first
        // answer is stored alone, as "1:" or "0:".
        string previousScores = PlayerPrefs.GetString(scoreID);
        string[] splitScoreStrings = previousScores.Split(':');

        int entryCount = 0;
        string changedString = string.Empty;
        // The new result goes in front. For example, a stored "1:1:0:" after a wrong answer
        // becomes "0:1:1:0:".
        if (isCorrect)
        {
            currentElement.IsMostRecentlyCorrect = true;
            changedString = changedString + "1" + ":";
        }
        else
        {
            changedString = changedString + "0" + ":";
            currentElement.IsMostRecentlyCorrect = false;
        }
        // The trailing ':' leaves an empty last part, which is skipped but still counted. At most
        // nine older parts are read, so the history holds at most ten entries.
        foreach (string previousScore in splitScoreStrings)
        {
            entryCount += 1;
            if(previousScore.Length>0) { changedString = changedString + previousScore + ":"; }
            if (entryCount == 9) { break; }
        }

        PlayerPrefs.SetString(scoreID, changedString);
        Debug.Log(scoreID + "    " + changedString);
    }

    /// <summary>
    /// The key depends on format, type and atomic number but not on level, so every level shares
    /// one history per element.
    /// </summary>
    private string GetPreviousAnsKey(PeriodicTable.Element thisElement)
    {
        string scoreID = currentGameFormat.abbreviation + ":" + currentGameType.abbreviation + ":" + thisElement.AtomicNumber + ":Ans";
        return scoreID;
    }
}
