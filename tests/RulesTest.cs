/*
 * Checks the rules the quizzes rest on by calling GameController members directly after a normal
 * start, using Invoke and Private for private ones. It covers weight formatting by significant
 * digits and separator, parsing of typed answers, the high-score comparison, the ten-answer
 * history string, the zoomed table layout and the multiple-choice options. Several tests set Game
 * fields such as currentGameType, currentLanguage or correctVal first, so they need no full quiz.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The rules the quizzes rest on: number formats, typed answers, high scores, the answer history, the
// zoomed table and the multiple-choice options.
public class RulesTest : GameTest
{
    /// <summary>
    /// Calls the private StringByNumberOfDigits with the weight, the separator category and the
    /// number of significant digits.
    /// </summary>
    private string Digits(decimal weight, GameController.GameLanguage.DecimalCategory category, int digits) =>
        (string)Invoke("StringByNumberOfDigits", weight, category, digits);

    [Fact]
    public void WeightsKeepTheirDigitsAndTheLanguagesSeparator()
    {
        Start();
        Assert.Equal("1.008", Digits(1.008M, GameController.GameLanguage.DecimalCategory.point, 4));
        // With 4 digits, 12.011 becomes 12.01 and 12 is padded to 12٫00. With 3 digits, 126.90447
        // becomes 127.
        Assert.Equal("12.01", Digits(12.011M, GameController.GameLanguage.DecimalCategory.point, 4));
        Assert.Equal("4,003", Digits(4.002602M, GameController.GameLanguage.DecimalCategory.comma, 4));
        Assert.Equal("12٫00", Digits(12M, GameController.GameLanguage.DecimalCategory.arabicComma, 4));
        Assert.Equal("127", Digits(126.90447M, GameController.GameLanguage.DecimalCategory.comma, 3));
        // Element index 42, atomic number 43, has its weight shown in brackets.
        Assert.Equal("(98)", Game.GetLocalizedAtomicWeightString(PeriodicTable.Elements[42], false));

        // A device whose culture writes a decimal comma
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        // A German current culture must not change the result: the point category still writes a
        // point, and 6.94 is padded to 6.940.
        Assert.Equal("6.940", Digits(6.94M, GameController.GameLanguage.DecimalCategory.point, 4));
        Assert.Equal("6٫940", Digits(6.94M, GameController.GameLanguage.DecimalCategory.arabicComma, 4));
    }

    /// <summary>
    /// Sets the game type, the asked element and the TextMeshPro field text, then reports whether
    /// ParseTextInputString resolves to the asked element.
    /// </summary>
    private bool Accepts(GameController.GameType type, int atomicNumber, string typed)
    {
        Game.currentGameType = type;
        Game.currentElement = PeriodicTable.Elements[atomicNumber - 1];
        Game.q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text = typed;
        return Game.ParseTextInputString() == Game.currentElement;
    }

    [Fact]
    public void TypedAnswersAcceptTheNameSymbolNumberOrWeightForms()
    {
        Start();
        // A weight is accepted with a point or a comma at shown precision or more, but 12 is too
        // short. 98 is accepted with or without brackets.
        Assert.True(Accepts(GameController.nameToAtomicWeight, 6, "12.01"));
        Assert.True(Accepts(GameController.nameToAtomicWeight, 6, "12,011"));
        Assert.False(Accepts(GameController.nameToAtomicWeight, 6, "12"));
        Assert.True(Accepts(GameController.nameToAtomicWeight, 53, "126,9"));
        Assert.True(Accepts(GameController.nameToAtomicWeight, 43, "(98)"));
        Assert.True(Accepts(GameController.nameToAtomicWeight, 43, "98"));
        Assert.True(Accepts(GameController.nameToAtomicNumber, 79, "79"));
        // Case and a trailing space are ignored, and aluminum is accepted for element 13.
        Assert.True(Accepts(GameController.nameToAtomicSymbol, 79, "AU "));
        Assert.True(Accepts(GameController.atomicNumberToName, 13, "aluminum"));
        // A symbol is accepted when the name is asked from a weight, but not when the symbol
        // itself is the question.
        Assert.True(Accepts(GameController.atomicWeightToName, 13, "al"));
        Assert.False(Accepts(GameController.atomicSymbolToName, 13, "al"));
        // Extra words after a name still match, and MostRecentTextInput keeps only the matched
        // name.
        Assert.True(Accepts(GameController.atomicSymbolToName, 1, "hydrogen gas"));
        Assert.Equal("hydrogen", Game.currentElement.MostRecentTextInput);
    }

    [Fact]
    public void ArabicTypedAnswersAreComparedUnshapedAndInEitherDigits()
    {
        Start();
        Game.currentLanguage = Game.arabic;
        // Arabic names are compared unshaped, digits count in either form, and the English name is
        // rejected.
        Assert.True(Accepts(GameController.atomicSymbolToName, 6, "كربون"));
        Assert.True(Accepts(GameController.nameToAtomicNumber, 6, "\u0666"));
        Assert.True(Accepts(GameController.nameToAtomicNumber, 6, "6"));
        Assert.False(Accepts(GameController.atomicSymbolToName, 6, "carbon"));
    }

    [Fact]
    public void AHighScoreNeedsMoreCorrectOrAsManyAndFaster()
    {
        Start();
        Choose(0, 0, 1);
        string key = Game.getCurrentHighScoreID(Game.currentLevel);
        // Finish fills ten answers' right and wrong counts and the time, then returns whether
        // UpdateHighScore saved a new best.
        bool Finish(int correct, int seconds)
        {
            Game.correctVal = correct;
            Game.incorrectVal = 10 - correct;
            Game.endTimerVal = seconds;
            return Game.UpdateHighScore();
        }

        // 7 in 60 sets the first best. 6 loses despite being faster, and a tie at 7 in 60 loses.
        // 59 seconds wins, and 8 wins despite 90 seconds.
        Assert.True(Finish(7, 60));
        Assert.False(Finish(6, 10));
        Assert.False(Finish(7, 60));
        Assert.True(Finish(7, 59));
        Assert.True(Finish(8, 90));
        Assert.Equal("8:2:90", PlayerPrefs.GetString(key));
    }

    [Fact]
    public void TheAnswerHistoryKeepsTheNewestTenAndTheirPercent()
    {
        Start();
        Choose(0, 0, 1);
        // Nine right and then two wrong: the newest answers come first and only ten are kept, so
        // the oldest right answer drops. That leaves 8 of 10 = 0.8, and an empty history gives -1.
        foreach (bool correct in Enumerable.Repeat(true, 9).Append(false).Append(false)) Invoke("UpdatePreviousAnswersScores", correct);

        string history = PlayerPrefs.GetString("PT:NtoAN:" + Game.currentElement.AtomicNumber + ":Ans");
        Assert.Equal("0:0:1:1:1:1:1:1:1:1:", history);
        Assert.Equal(0.8f, (float)Invoke("ConvertPreviousAnsStrToDecimal", history), 3);
        Assert.Equal(-1f, (float)Invoke("ConvertPreviousAnsStrToDecimal", ""));
    }

    [Fact]
    public void TheZoomedTableDropsEmptyRowsAndColumnsButKeepsOneSpacer()
    {
        Start();
        Choose(0, 0, 1);
        player.Click("q_ZoomButton");
        // Finds the single empty spacer block at the given column and row and reports whether its
        // quiz cell is active.
        bool Shown(int column, int row) => PeriodicTable.EmptyBlocks.Single(block => block.Column == column && block.Row == row).QuizElement.activeSelf;

        // Zoomed to level 1, row 1 keeps the spacer in column 3 but not column 4. Element 10
        // shows, element 11 hides, and the grid narrows to 9 columns. Zooming back restores both.
        Assert.True(Shown(3, 1));
        Assert.False(Shown(4, 1));
        Assert.True(PeriodicTable.Elements[9].QuizElement.activeSelf);
        Assert.False(PeriodicTable.Elements[10].QuizElement.activeSelf);
        Assert.Equal(9, Game.q_periodicTableQuizParent.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>()[0].constraintCount);

        player.Click("q_ZoomButton");
        Assert.True(Shown(4, 1));
        Assert.True(PeriodicTable.Elements[10].QuizElement.activeSelf);
    }

    [Fact]
    public void WeightOptionsAreDistinctHoldTheAnswerAndShowEachMassNumberOnce()
    {
        Start();
        Choose(1, 2, 14);
        for (int question = 0; question < 12; question++)
        {
            string[] options = OptionTexts();
            Assert.Equal(4, options.Distinct().Count());
            // The answer is the localized weight string with mass-number form, and its box is
            // clicked to move to the next question.
            string answer = Player.Plain(Game.GetLocalizedAtomicWeightString(Game.currentElement, true));
            Assert.Contains(answer, options);
            player.Click("Option" + (System.Array.IndexOf(options, answer) + 1) + "_Box");
        }
    }

    [Fact]
    public void TwoCustomElementsArePaddedWithTheNextDistinctOnes()
    {
        Start();
        Choose(1, 1, 0);
        // Skip(2) keeps the first two selected elements and deselects the rest. The quiz asks
        // elements 1 and 2, with options padded to four from the next distinct elements.
        foreach (PeriodicTable.Element element in PeriodicTable.Elements.Where(element => element.IsToBeTested).Skip(2).ToList()) player.Click(Cell(element));
        player.Click("m10_StartQuiz_Button");
        Assert.Equal(new[] { 1, 2 }, Game.currentLevel.questions.Order());
        Assert.Equal(new[] { "Be", "H", "He", "Li" }, OptionTexts().Order());
    }
}
