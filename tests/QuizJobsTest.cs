/*
 * Plays the quiz itself through the scripted player: start-up restoring saved choices, the
 * scrollers of menus 2 to 4, the three quiz formats, the end screen and the custom element picker.
 * Choose takes the format, type and level pages in order, and level page 0 is the custom picker.
 * Checks read the returned dumps for menu numbers, scores and texts. They also read Game fields
 * such as currentElement to know which answer is right.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// Start-up, choosing a quiz, the three formats, the end screen and the custom quiz.
public class QuizJobsTest : GameTest
{
    /// <summary>
    /// Reads a scroller's current page straight from its ScrollSnapRect, so a test can check the
    /// positions restored at start-up.
    /// </summary>
    private static int Page(string scroller) => Scene.Find(scroller).GetComponent<ScrollSnapRect>()._currentPage;

    [Fact]
    public void StartUpRestoresTheSavedLanguageAndScrollers()
    {
        // The saved format TI, type AStoN and level 9 restore pages 2, 4 and 10. Level pages sit
        // one above the level number because page 0 is the custom page.
        PlayerPrefs.SetString("currentLanguage", "French");
        PlayerPrefs.SetString("currentGameFormat", "TI");
        PlayerPrefs.SetString("currentGameType", "AStoN");
        PlayerPrefs.SetString("currentLevel", "9");

        Assert.Contains("m1_Start_Button: Commencer", Start().Show());
        Assert.Equal(new[] { 2, 4, 10 }, new[] { Page("m2_Scroller"), Page("m3_Scroller"), Page("m4_Scroller") });
    }

    [Fact]
    public void StartUpTakesTheSystemLanguageWhenNoneIsSaved()
    {
        // With no saved language, the UI culture selects German, and the scrollers take their
        // defaults: pages 0, 0 and 1, which is level 1.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");

        Assert.Contains("m1_Start_Button: Starten", Start().Show());
        Assert.Equal(new[] { 0, 0, 1 }, new[] { Page("m2_Scroller"), Page("m3_Scroller"), Page("m4_Scroller") });
    }

    [Fact]
    public void TheLevelMenuListsTheLevelsInOrderWithTheirElements()
    {
        Start();
        // Private reads the controller's private levels array. The counts give each level's
        // question count in order, and the first entry, the custom level, has none.
        var levels = (Level.PeriodicTableSpecs[])Private("levels");
        int[] counts = { 0, 10, 18, 26, 34, 54, 72, 90, 118, 118, 8, 18, 18, 32, 32, 7, 6, 6, 6, 6, 6, 6, 7, 14, 36, 40, 28 };
        Assert.Equal(counts, levels.Select(level => level.questions.Length));
        // Levels 15 to 22 are group levels, and each one's second question is an element in
        // columns 1, 2 and 13 to 18.
        Assert.Equal(new[] { 1, 2, 13, 14, 15, 16, 17, 18 }, levels.Skip(15).Take(8).Select(group => PeriodicTable.Elements[group.questions[1] - 1].Column));
        Assert.Equal(levels.Length, levels.Select(level => level.levelNum).Distinct().Count());

        player.Click("m1_Start_Button");
        player.Click("m2_Select_Button");
        player.Click("m3_Select_Button");
        Assert.Contains("random20Elements_Text: Random 20 Elements", player.Swipe("m4_Scroller 9"));
        Assert.Contains("fBlockElements_Text: F Block Elements", player.Swipe("m4_Scroller 26"));
    }

    [Fact]
    public void ChoosingALevelShowsItsBestScoreAndTheCustomPageSaysSelect()
    {
        // The saved best "8:2:75" is 8 right, 2 wrong in 75 seconds. It shows as 8 of 10 = 80 %
        // and 75 seconds = 1:15.
        PlayerPrefs.SetString("Standard Mode:Periodic Table:Name to Atomic Weight:1", "8:2:75");
        Start();
        player.Click("m1_Start_Button");
        player.Click("m2_Select_Button");
        Assert.Contains("nameToAtomicWeight_AtomicWeight_Text: 197.0", player.Swipe("m3_Scroller 2"));

        string levelMenu = player.Click("m3_Select_Button");
        Assert.Contains("m4_HighScore_Percent: 80 %", levelMenu);
        Assert.Contains("m4_HighScore_Time: 1:15", levelMenu);
        Assert.Contains("m4_Start_Text: Start", levelMenu);
        // Swiping to page 0 turns Start into Select and hides the best score.
        string customPage = player.Swipe("m4_Scroller 0");
        Assert.Contains("m4_Select_Text: Select", customPage);
        Assert.DoesNotContain("m4_HighScore_Percent", customPage);
    }

    [Fact]
    public void PeriodicTableQuizZoomsToTheLevelAndTakesTheAskedElement()
    {
        Start();
        // Unzoomed, the table includes row 3. Zooming saves zoomSetting:Level1 as 0 and keeps only
        // rows 1 and 2, where level 1's ten elements sit.
        Assert.Contains("row 3:", Choose(0, 0, 1));

        string zoomed = player.Click("q_ZoomButton");
        Assert.Equal(0, PlayerPrefs.GetInt("zoomSetting:Level1", 1));
        Assert.Contains("row 2: Li_3=3 Be_4=4", zoomed);
        Assert.DoesNotContain("row 3:", zoomed);

        // Cell gives the asked element's table cell, so clicking it scores one right and none
        // wrong.
        string answered = player.Click(Cell(Game.currentElement));
        Assert.Contains("score: [s0]1   [s1]0", answered);
    }

    [Fact]
    public void MultipleChoiceOffersDistinctOptionsWithTheAnswerInAnySlot()
    {
        Start();
        Choose(1, 1, 1);
        // Over ten questions, each option set must be four distinct symbols that include the
        // answer, and the answer's slots together must cover all four positions.
        var answerSlots = new System.Collections.Generic.HashSet<int>();
        for (int question = 1; question <= 10; question++)
        {
            string[] options = OptionTexts();
            Assert.Equal(4, options.Distinct().Count());
            Assert.Contains(Game.currentElement.AtomicSymbol, options);
            // IndexOf is zero-based while the boxes are named from 1, hence the added 1.
            int slot = System.Array.IndexOf(options, Game.currentElement.AtomicSymbol) + 1;
            answerSlots.Add(slot);

            string answered = player.Click("Option" + slot + "_Box");
            Assert.Contains("score: [s0]" + question + "   [s1]0", answered);
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, answerSlots.Order());
    }

    [Fact]
    public void TypedAnswersInTheChosenLanguageAreSubmittedByButtonOrKeyboardAndEmptyOnesIgnored()
    {
        PlayerPrefs.SetString("currentLanguage", "French");
        Start();
        Choose(2, 4, 1);
        PeriodicTable.Element asked = Game.currentElement;
        // Submitting the empty field leaves both the score and the asked element unchanged.
        Assert.Contains("score: [s0]0   [s1]0", player.Click("q_TextInput_Submit_Button"));
        Assert.Same(asked, Game.currentElement);

        // The lower-case French name is accepted. Done then submits through the keyboard path, and
        // the English name counts as wrong.
        player.Type(ElementTranslations.elementsFrench[asked.AtomicNumber - 1].ToLower());
        Assert.Contains("score: [s0]1   [s1]0", player.Click("q_TextInput_Submit_Button"));
        player.Type("Xenon");
        Assert.Contains("score: [s0]1   [s1]1", player.Done());
    }

    [Fact]
    public void LanguagesWithoutTextMeshInputTypeIntoTheBasicField()
    {
        PlayerPrefs.SetString("currentLanguage", "Japanese");
        Start();
        Choose(2, 4, 1);
        // Japanese hides the TextMeshPro field, so typing goes into the basic field, which is
        // empty again after submitting.
        Assert.False(Game.q_TextInput_InputField_TMPro.activeSelf);
        player.Type(ElementTranslations.elementsJapanese[Game.currentElement.AtomicNumber - 1]);
        Assert.Contains("score: [s0]1   [s1]0", player.Done());
        Assert.Contains("q_TextInput_InputField_Basic: []", player.Show());
    }

    [Fact]
    public void EndScreenShowsScoreRowsAndHighScoreAndRestartPlaysAgain()
    {
        Start();
        Choose(2, 1, 1);
        // One wrong answer and then nine right gives 9 and 1 on the end screen, with one wrong
        // result row and nine right ones.
        player.Type("Zz");
        player.Done();
        string end = null;
        for (int question = 2; question <= 10; question++)
        {
            player.Type(Game.currentElement.AtomicSymbol);
            end = player.Done();
        }

        Assert.Contains("== menu 6 ==", end);
        Assert.Contains("e_score: [s0]9   [s1]1", end);
        Assert.Contains("timer: 0:" + Game.endTimerVal.ToString("00"), end);
        Assert.Equal(1, end.Split('\n').Count(line => line.StartsWith("result ") && line.EndsWith("(wrong)")));
        Assert.Equal(9, end.Split('\n').Count(line => line.StartsWith("result ") && line.EndsWith("(right)")));
        Assert.Contains("e_newHighScore_Text: High  Score!", end);
        // The new best is saved under the format, type and level key as right, wrong, then
        // seconds.
        Assert.StartsWith("9:1:", PlayerPrefs.GetString("Standard Mode:Text Input:Name to Atomic Symbol:1"));

        // Restart goes to menu 0 and starts again at question 1.
        Assert.Contains("== menu 0 ==", player.Click("e_Restart"));
        Assert.Equal(1, Game.currentQuestionNum);
    }

    [Fact]
    public void CustomQuizAsksThePickedElementsAndKeepsThePickerWhenNoneArePicked()
    {
        Start();
        string picker = Choose(0, 0, 0);
        Assert.Contains("== menu 10 ==", picker);
        Assert.Contains("(Sc_21=Sc)", picker);

        // Clicking H stores element 1 as inactive, so the custom quiz asks 19 questions without
        // it.
        player.Click("H_1");
        Assert.Equal(0, PlayerPrefs.GetInt("PT:NtoAN:1:IsActive", 1));
        player.Click("m10_StartQuiz_Button");
        Assert.Equal(19, Game.numOfQuestions);
        Assert.DoesNotContain(1, Game.currentLevel.questions);

        player.Click("backButton");
        // ToList snapshots the selected elements before the clicks change IsToBeTested. With none
        // picked, start stays on picker menu 10 and the custom level is empty.
        foreach (PeriodicTable.Element element in PeriodicTable.Elements.Where(element => element.IsToBeTested).ToList()) player.Click(Cell(element));
        Assert.Contains("== menu 10 ==", player.Click("m10_StartQuiz_Button"));
        Assert.Empty(Game.currentLevel.questions);
    }
}
