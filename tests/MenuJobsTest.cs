/*
 * Drives the game's non-quiz screens through a scripted player and checks the text each step
 * returns, plus what is stored in PlayerPrefs or ZPlayerPrefs. Each test starts the game from the
 * preferences it seeds. It then clicks named controls, or calls handlers by method name, and reads
 * the returned dump, where a "== menu N ==" line shows which menu is open. Some tests also reach
 * into Game, Scene, Store, Engine and ScreenCapture to check colours, sounds, purchases and the
 * timed autoplay. The last two tests call ArabicFixer and the editor helpers directly.
 */
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Past results, settings, purchase, consent, rating, back, autoplay and the tools.
public class MenuJobsTest : GameTest
{
    [Fact]
    public void PastResultsColourTheTableAndShowAnElementsDetails()
    {
        // The stored history "1:0:1:" for element 6 holds right, wrong, right, so two of three
        // gives the 67 % that both the table and the detail panel show.
        PlayerPrefs.SetString("PT:NtoAN:6:Ans", "1:0:1:");
        Start();
        Choose(0, 0, 1);
        // Going back from the quiz lands on the level menu, which is where the past results button
        // is clicked.
        player.Click("backButton");
        string table = player.Click("pastResultsButton");
        Assert.Contains("C_6=C 67 %", table);
        // Element index 5 is carbon, number 6. Comparing the ToString forms compares rounded
        // colour components instead of exact floats.
        Assert.Equal(new Color(0.9166667f, 1f, 0.5f).ToString(), PeriodicTable.Elements[5].MenuElementStandard.GetComponent<UnityEngine.UI.Image>().color.ToString());

        string details = player.Click("C_6");
        Assert.Contains("m11_pastResults_MoreInfo_AtomicName: Carbon", details);
        Assert.Contains("m11_pastResults_MoreInfo_AtomicNumber: 6", details);
        Assert.Contains("m11_pastResults_MoreInfo_AtomicWeight: 12.01", details);
        Assert.Contains("m11_pastResults_MoreInfo_ScorePercent: 67 %", details);
        // The first three boxes follow the stored answers in order: green for 1, red for 0. The
        // fourth has no answer recorded and keeps the background colour.
        Assert.Equal(new[] { GameController.lightGreen, GameController.lightRed, GameController.lightGreen, Game.backgroundColor }.Select(color => color.ToString()),
            Game.m11_pastResults_MoreInfo_Boxes.Take(4).Select(box => box.GetComponent<UnityEngine.UI.Image>().color.ToString()));
    }

    [Fact]
    public void SoundSettingIsRememberedAndArabicIsShapedWithArabicIndicDigits()
    {
        Start();
        player.Click("settingsButton");
        player.Click("m8_Sound_Off");
        // The sound setting is saved at once. The default of 1 in the read means a missing key
        // would fail the check.
        Assert.Equal(0, PlayerPrefs.GetInt("isSoundEnabled", 1));
        player.Click("m8_ChangeLanguage");
        player.Click("m7_Arabic");
        player.Click("m7_Select_Button");

        // A second start reloads everything from preferences, so the sound setting and Arabic must
        // come back from what the menus saved.
        Start();
        Assert.False(Game.isSoundOn);
        Assert.Same(Game.arabic, Game.currentLanguage);
        string quiz = Choose(0, 3, 1);
        // In Arabic the quiz timer is written with Arabic-Indic digits rather than Western ones.
        Assert.Contains("timer: \u0660:\u0660\u0661", quiz);
        Assert.Contains(ArabicFixer.Fix(Game.currentElement.AtomicNumber.ToString()), Player.Plain(Text("questionElement")));
        // With sound off, none of the AudioSources under GameController may have played, so their
        // play counts must sum to zero.
        Assert.Equal(0, Scene.Find("GameController").GetComponentsInChildren<AudioSource>().Sum(source => source.timesPlayed));
    }

    [Fact]
    public void RemoveAdsMenuShowsTheProductAndTheStoreAnswersUnpaid()
    {
        Start();
        // The remove-ads menu is opened by calling its handler, and it fills its lines from the
        // store's product description and price.
        string menu = player.Call("ClickRemoveAdsButton");
        Assert.Contains("m5_IAP_Product: Remove Ads", menu);
        Assert.Contains("m5_IAP_Product_1: " + Scene.ProductDescription, menu);
        Assert.Contains("m5_IAP_Product_2: " + Scene.ProductPrice, menu);

        // By default the store declines, so Buy stays on this menu. Both Buy and Restore report
        // failure and leave PurchasedIAP at 0.
        Assert.Contains("m5_IAP_Buy: Buy", player.Click("m5_IAP_Buy"));
        Assert.Equal("Purchase Unsuccessful", Text("m5_IAP_PurchaseResult"));
        player.Click("m5_IAP_Restore");
        Assert.Equal("Purchase Unsuccessful", Text("m5_IAP_PurchaseResult"));
        Assert.Equal(0, ZPlayerPrefs.GetInt("PurchasedIAP", 0, true));

        // Once the store approves, Buy returns to the main menu, menu 1, and records PurchasedIAP
        // as 1.
        Store.approvePurchases = true;
        Assert.Contains("== menu 1 ==", player.Click("m5_IAP_Buy"));
        Assert.Equal(1, ZPlayerPrefs.GetInt("PurchasedIAP", 0, true));
        Assert.Equal("Purchase Successful", Text("m5_IAP_PurchaseResult"));
    }

    [Fact]
    public void AnUninitializedStoreShowsItsErrorAndGoesBack()
    {
        // When the store is not open, the handler shows the connection error and returns to the
        // menu it was called from, settings, menu 8.
        Start(storeOpen: false);
        player.Click("settingsButton");
        Assert.Contains("== menu 8 ==", player.Call("ClickRemoveAdsButton"));
        Assert.Equal("Failed to connect to the App Store", Text("m5_IAP_PurchaseResult"));
    }

    [Fact]
    public void AdConsentChoicesAreRememberedAndPayLeadsToRemoveAds()
    {
        Start();
        string consent = player.Call("ClickAdPersonalizationButton");
        Assert.Contains("m9_AdConsent_Button_Yes: Yes, continue to see relevant ads", consent);
        // No returns to menu 1 and saves showPersonalAds as 0, and Yes saves 1. Each read uses the
        // opposite default, so a missing key cannot pass.
        Assert.Contains("== menu 1 ==", player.Click("m9_AdConsent_Button_No"));
        Assert.Equal(0, PlayerPrefs.GetInt("showPersonalAds", 1));
        player.Call("ClickAdPersonalizationButton");
        player.Click("m9_AdConsent_Button_Yes");
        Assert.Equal(1, PlayerPrefs.GetInt("showPersonalAds", 0));
        player.Call("ClickAdPersonalizationButton");
        // The remove-ads choice leads from the consent menu to the purchase menu, menu 5.
        Assert.Contains("== menu 5 ==", player.Click("m9_AdConsent_Button_RemoveAds"));
    }

    [Fact]
    public void ConsentTextsFallBackToEnglishForLanguagesWithoutThem()
    {
        Start();
        player.Click("settingsButton");
        player.Click("m8_ChangeLanguage");
        player.Click("m7_French");
        player.Click("m7_Select_Button");
        // The "[s0] " markers are stripped before comparing. French shows its own title, while
        // Russian falls back to the English one.
        Assert.Equal("Quiz du Tableau Périodique", Player.Plain(Text("title_Text")).Replace("[s0] ", ""));
        player.Click("settingsButton");
        player.Click("m8_ChangeLanguage");
        player.Click("m7_Russian");
        player.Click("m7_Select_Button");
        Assert.Equal("Periodic Table Quiz", Player.Plain(Text("title_Text")).Replace("[s0] ", ""));
    }

    [Fact]
    public void RateTheAppIsOfferedAfterFiveGamesAndNotAgainOnceTapped()
    {
        // Six games played is above the threshold of five, so the rate button is the last line of
        // the main menu's dump.
        PlayerPrefs.SetInt("NumOfGamesPlayed", 6);
        Assert.Contains("m1_RateApp", Start().Show().Split('\n').Last());
        player.Click("m1_RateApp");
        // Tapping it opens exactly one URL, and on the next start the button is no longer offered.
        Assert.Equal(new[] { "market://details?id=com.example.periodictablequiz" }, Application.openedURLs);

        Assert.DoesNotContain("m1_RateApp", Start().Show());
    }

    [Fact]
    public void BackAndPastResultsCancelReturnWhereTheyShould()
    {
        Start();
        // Back from a quiz goes to level menu 4. Settings and past results both return to menu 4
        // from where they were opened, and back then walks menus 3, 2 and 1.
        Choose(1, 0, 1);
        Assert.Contains("== menu 4 ==", player.Click("backButton"));
        player.Click("settingsButton");
        Assert.Contains("== menu 4 ==", player.Click("backButton"));
        player.Click("pastResultsButton");
        Assert.Contains("== menu 4 ==", player.Click("m11_pastResults_Cancel"));
        Assert.Contains("== menu 3 ==", player.Click("backButton"));
        Assert.Contains("== menu 2 ==", player.Click("backButton"));
        Assert.Contains("== menu 1 ==", player.Click("backButton"));
    }

    [Fact]
    public void AutoPlayPlaysEveryGameInEveryLanguageAndSavesScreenshots()
    {
        Start();
        // One question per game keeps the run short. The loop advances the engine sixty seconds at
        // a time, for at most thirty rounds, and stops once isAutoPlay turns off.
        Game.autoPlayQuestionNumMax = 1;
        Game.allowScreeshots = true;
        player.Call("AutoPlay");
        for (int minute = 0; minute < 30 && Game.isAutoPlay; minute++) Engine.Run(60f);

        Assert.False(Game.isAutoPlay);
        Assert.Equal(1, Game.currentMenu);
        // The run ends back on menu 1 with 78 screenshots, and the Arabic file numbered 78 shows
        // the count reaches that last one.
        Assert.Equal(6 * 13, ScreenCapture.captured.Count);
        Assert.Contains(ScreenCapture.captured, path => path.EndsWith("Screenshot_Arabic_5_78.png"));
    }

    [Fact]
    public void ArabicFixerShapesNumbersWordsMixedAndSeveralLines()
    {
        // Digits become Arabic-Indic and letters become shaped forms. The boolean arguments change
        // how Latin text, marks and several lines are handled, and multi-line output is joined
        // with Environment.NewLine.
        Assert.Equal("\u0661\u0661\u0668", ArabicFixer.Fix("118"));
        Assert.Equal("\uFEAE\uFEBC\uFEE8\uFECB", ArabicFixer.Fix("عنصر"));
        Assert.Equal("s \uFEAE\uFEBC\uFEE8\uFECB", ArabicFixer.Fix("عنصر s", true));
        Assert.Equal("Hello  \uFEAE\uFEBC\uFEE8\uFECB", ArabicFixer.Fix("Hello عنصر", false));
        Assert.Equal("\uFEAE\uFEBC\uFEE8\uFECB" + System.Environment.NewLine + "\uFEFB", ArabicFixer.Fix("عنصر\nلا", false, false, true));
        Assert.Equal("\uFEAA\uFEE4\uFC60\uFEA4\u064E\uFEE3\u064F", ArabicFixer.Fix("مُحَمَّد", true, true, false));
    }

    [Fact]
    public void EditorHelpersRunAsTheEditorWould()
    {
        Start();
        player.Set("ChangeAllFonts.newFont Arial");
        // Setting a helper's trigger field to true runs it as the editor would, and the returned
        // dump lists the sample objects it changed.
        Assert.Contains("SampleText, scale 1, text \"Sample\" font Arial", player.Set("ChangeAllFonts.excecuteChangeFonts true"));
        Assert.Contains("SampleImage, scale 1, colour RGBA(1.000, 1.000, 1.000, 1.000)", player.Set("ChangeAllImageColors.replaceColors true"));
        // Both DisableTextWrapping triggers are set, and their two dumps are joined so that the
        // combined result can be searched once.
        Assert.Contains("wrapping False min size 2", player.Run("set DisableTextWrapping.setMinFontSizeToTwo true") + player.Set("DisableTextWrapping.diableWordWrapping true"));
        string scaled = player.Set("Fix3dTextCS.text عنصر 5");
        Assert.Contains("SampleScaled, scale 2", scaled);
        // The dump reports scale 2 for the sample, while its z scale stays 1.
        Assert.Equal(1f, Scene.Find("SampleScaled").transform.localScale.z);
        Assert.Contains("3D text \"\u0665 \uFEAE\uFEBC\uFEE8\uFECB\"", scaled);
        // FixGUITextCS shapes the text it is given into the GUI text shown.
        Assert.Contains("GUI text \"\uFEFB\"", player.Set("FixGUITextCS.text لا"));
    }
}
