using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;
using UnityEngine.Events;
using GoogleMobileAds.Api;
using System.Runtime.InteropServices;
using UnityEngine.Purchasing;

public partial class GameController : MonoBehaviour {

    public bool isSoundOn = true;
    
    //Variables for private use
    private static IStoreController m_StoreController;

    private GameTranslations gameTranslations;
    private List<int> possibleMultipleChoiceElements = new List<int>();
    private List<int> additionalPossibleMultipleChoiceElements = new List<int>();
    private List<int> otherMultipleChoiceElements = new List<int>();

    private int[] elementsWithoutAtomicWeights = {};

    private Level.PeriodicTableSpecs[] levels = new Level.PeriodicTableSpecs[] { level0, level1, level2, level3, level4, level5, level6, level7, level8, level26, level9, level10, level11, level12, level13, level14,
        level15, level16, level17, level18, level19, level20, level21, level22, level23, level24, level25 };

    [HideInInspector] public int autoPlayGameNum = -1;
    [HideInInspector] public int autoPlayQuestionNumMax = 4;

    //Game Objects
    public GameObject periodicTablePrefab;
    public GameObject periodicTableBackgroundPrefab;
    public GameObject pastScorePrefab;
    public GameObject endElementPrefab;
    public GameObject appPreviewRecorder;

    public GameObject mainCanvas;
    public GameObject contentAreaScaler;
    public GameObject backButton;
    public GameObject settingsButton;
    public GameObject pastResultsButton;

    public RectTransform adPlacement;
    public RectTransform adPlacementEndOfLevel;

    private Canvas[] canvases;

    public Canvas menu0_quiz;
    public GameObject q_periodicTableQuizParent;
    public GameObject q_ZoomButton;
    public GameObject q_textInputQuiz;
    public GameObject q_TextInput_ResultBackground;
    public GameObject q_TextInput;
    public GameObject q_TextInput_InputField_TMPro;
    public GameObject q_TextInput_Placeholder_TMPro;
    public GameObject q_TextInput_Text_TMPro;
    public GameObject q_TextInput_Text_TMPro_Arabic;
    public GameObject q_TextInput_InputField_Basic;
    public GameObject q_TextInput_Placeholder_Basic;
    public GameObject q_TextInput_Text_Basic;
    public GameObject q_TextInput_ResultMark;
    public GameObject q_TextInput_Submit_Button;

    public Canvas q_Objects;

    public Canvas menu1;
    public GameObject m1_Start_Button;
    public GameObject m1_Title_Image;
    public GameObject m1_RateApp;
    public GameObject m1_RateApp_Text;
    public GameObject m1_BackgroundFade_1;
    public GameObject m1_BackgroundFade_2;
    public GameObject title_Obj_English;
    public GameObject title_Obj_French;
    public GameObject title_Obj_Spanish;
    public GameObject title_Obj_German;
    public GameObject title_Obj_Portuguese;
    public GameObject title_Obj_Italian;
    public GameObject title_Obj_Indonesian;
    public GameObject[] backgroundElementsGameObjects;
    public List<BackgroundElement> backgroundElements;

    public Canvas menu_background;

    public Canvas menu2;
    public GameObject m2_Scaler;
    public GameObject m2_Scroller;
    public GameObject m2_Scroller_PrevNext;
    public GameObject[] m2_Scroller_Tabs;
    public GameObject m2_Select_Button;

    public Canvas menu3;
    public GameObject m3_Scaler;
    public GameObject m3_Scroller;
    public GameObject m3_Scroller_PrevNext;
    public GameObject[] m3_Scroller_Tabs;
    public GameObject m3_Select_Button;

    public Canvas menu4;
    public GameObject m4_Scaler;
    public GameObject m4_HighScore;
    public GameObject m4_HighScore_Percent;
    public GameObject m4_HighScore_Time;
    public GameObject m4_Trophy_Image;
    public GameObject m4_Scroller;
    public GameObject m4_Scroller_PrevNext;
    public GameObject[] m4_Scroller_Tabs;
    public GameObject m4_Start_Button;
    public GameObject m4_Start_Text;
    public GameObject m4_Select_Text;

    public GameObject m4_periodicTableMenuStandardParent;
    public GameObject m4_periodicTableMenuCustomParent;

    public Canvas menu5_IAP;
    public GameObject m5_IAP_Buy;
    public GameObject m5_IAP_Restore;
    public GameObject m5_IAP_Product;
    public GameObject m5_IAP_PurchaseResult;

    public Canvas menu6_end;
    public GameObject e_Scaler;
    public GameObject e_Restart;
    public GameObject e_score;
    public GameObject e_WhiteFade;
    public GameObject e_BackFade;
    public GameObject e_AdPlacement;
    public GameObject e_newHighScore;
    public GameObject e_newHighScore_Text;
    public GameObject e_RateApp;
    public GameObject e_Scroll_Content;
    public GameObject e_Scroller;

    public Canvas menu7_languageSettings;
    public GameObject m7_Scaler;
    public GameObject m7_EditorTools;
    public GameObject m7_english;
    public GameObject m7_french;
    public GameObject m7_spanish;
    public GameObject m7_portuguese;
    public GameObject m7_german;
    public GameObject m7_chineseSimplified;
    public GameObject m7_chineseTraditional;
    public GameObject m7_japanese;
    public GameObject m7_russian;
    public GameObject m7_korean;
    public GameObject m7_italian;
    public GameObject m7_indonesian;
    public GameObject m7_arabic;
    public GameObject m7_Select_Button;

    public Canvas menu8_settings;
    public GameObject m8_Scaler;
    public GameObject m8_ChangeLanguage;
    public GameObject m8_RemoveAds;
    public GameObject m8_Sound_On;
    public GameObject m8_Sound_Off;
    public GameObject m8_AdPersonalization;
    public GameObject m8_UnityAnalytics;

    public Canvas menu9_adConsent;
    public GameObject m9_AdConsent_Button_Yes;
    public GameObject m9_AdConsent_Button_No;
    public GameObject m9_AdConsent_Button_RemoveAds;

    public Canvas menu10_custom;
    public GameObject m10_Scaler;
    public GameObject m10_BackFade;
    public GameObject m10_StartQuiz_Button;

    public Canvas m11_pastResultsCanvas;
    public GameObject m11_pastResults_BackgroundBox;
    public GameObject m11_pastResults_TransitionScaler;
    public GameObject m11_pastResults_TitleBox_Game_Text;
    public GameObject m11_pastResults_TitleBox_Questions_Text;
    public GameObject m11_pastResults_MoreInfo;
    public GameObject m11_pastResults_MoreInfo_Overlay;
    public GameObject m11_pastResults_MoreInfo_AtomicSymbol;
    public GameObject m11_pastResults_MoreInfo_AtomicName;
    public GameObject m11_pastResults_MoreInfo_AtomicNumber;
    public GameObject m11_pastResults_MoreInfo_AtomicWeight;
    public GameObject m11_pastResults_MoreInfo_NoPastResults_Text;
    public GameObject m11_pastResults_MoreInfo_LastTenResults;
    public GameObject m11_pastResults_MoreInfo_ScorePercent;
    public GameObject[] m11_pastResults_MoreInfo_Boxes;
    public GameObject m11_pastResults_MoreInfo_Selection;

    public GameObject questionElement;
    public GameObject timer;
    public GameObject score;

    private int currentPastResultsElementNumber;

    public Canvas multipleChoice;
    public GameObject[] multipleChoiceGameObjects;

    private List<MultipleChoiceOption> multipleChoiceOptions;
    public Sprite activeBoxSprite;
    public Sprite inactiveBoxSprite;
    public Sprite activeBoxSpriteCustom;
    public Sprite inactiveBoxSpriteCustom;
    public Sprite backgroundBoxSpriteCustom;
    public Sprite incorrectWhiteImageFaded;
    public Sprite correctWhiteImageFaded;

    //If the Timer is running or not
    public bool timerOn;

    //Variables for determining if the current platform is Android
    public bool isAndroid;

    //Play Final score transition only once.
    private bool hasShownEndScoreTransition;

    private AudioSource changeMenuAudioSource;
    private AudioSource changeButtonActivityAudioSource;
    private AudioSource backButtonAudioSource;
    private AudioSource correctAudioSource;
    private AudioSource incorrectAudioSource;
    private AudioSource endOfLevelAudioSource;
    private AudioSource endOfLevelHighScoreAudioSource;

    private GameObject currentSelectedLanguageSquare;
    public GameLanguage currentLanguage;

    //Initial Values
    public int currentMenu;
    public int previousMenu;
    public int previousMenuBeforeSettingsMenu;
    public int previousMenuBeforePastResultsMenu;
    public int timerVal;
    public int correctVal;
    public int incorrectVal;
    public int endTimerVal;

    //Object Holders
    public Level.PeriodicTableSpecs currentLevel;
    public int[] questionListShuffled;

    public GoogleMobileAds.Api.BannerView bannerAdTop;
    public GoogleMobileAds.Api.BannerView bannerAdEndOfLevel;

    public bool moveBackgroundElementsDown;
    public bool canClickButtons;
    private bool canStartQuiz;
    private bool isMenuAdjustedForNoAds;

    //All the images are dragged in
    public Sprite zoomIn, zoomOut, correctSprite, incorrectSprite;
    public Sprite periodicTableBlockSprite;
    public Sprite periodicTableMediumBlockSprite;
    public Sprite periodicTableMediumLargeBlockSprite;
    public Sprite periodicTableThickBlockSprite;
    private Purchaser purchaser;
    public GameObject[] removeAdButtons;

    public GameObject periodicTableElementBackground;

    public AudioClip changeMenuPageButtonSound;
    public AudioClip changeScrollerPageButtonSound;
    public AudioClip changeSmallButtonActivitySound;
    public AudioClip clickSmallButtonSound;
    public AudioClip clickBackButtonSound;
    public AudioClip endOfLevelSound;
    public AudioClip endOfLevelHighScoreSound;
    public AudioClip correctAnswerSound;
    public AudioClip incorrectAnswerSound;

    public string currentGameMode;
    public GameFormat currentGameFormat;
    public GameType currentGameType;
    public PeriodicTable.Element currentElement;
    public int currentQuestionNum;
    public int numOfQuestions;

    public static Color black = new Color(0f, 0f, 0f);
    public static Color white = new Color(1f, 1f, 1f);
    public static Color zeroAlpha = new Color(1f, 1f, 1f, 0f);
    public static Color fadedBlack = new Color(0f, 0f, 0f, 0.5f);
    public static Color inactiveBlack = new Color(0f, 0f, 0f, 0.3f);
    public static Color inactiveGrey = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    public static Color lightGrey = new Color(0.85f, 0.85f, 0.85f);
    public static Color activeGrey = new Color(0.6f, 0.6f, 0.6f);
    public static Color lightRed = new Color(1f, 0.75f, 0.5f);
    public static Color lightGreen = new Color(0.75f, 1f, 0.5f);

    public Color inactiveColor;
    public Color backgroundColor;
    public Color questionElementColor;
    public Color questionElementBackgroundColor;
    public Color defaultPeriodicTableColor;
    public Color defaultPeriodicTableColor2;

    private bool isNewHighScore;
    private bool currentlyShowingFullPT;
    private bool requiresConsent;
    private bool hasRequestRequiresConsentCompleted;
    private bool? isShowPersonalizedAds;
    private bool hasAdMobInitialized;
    private bool isLowQualityDevice;
    private bool showRateAppButton;
    
    //Class for Storing Background Element Object Data
    public class BackgroundElement {
        //Variable declarations for BackgroundElement Class
        public GameObject gameObject;
        public TextMeshProUGUI PrimaryText;
        public TextMeshProUGUI SecondaryText;
        public TextMeshProUGUI AtomicNumberText;
        public PeriodicTable.Element Element;

        //Constructor for background elements BackgroundElement Class
        public BackgroundElement(GameObject gameObj) {
            gameObject = gameObj;
        }
    }

    [HideInInspector]
    public bool isAutoPlay;
    [HideInInspector]
    public int autoPlayQuestionNum;
    private int autoPlayLanguageNum;
    [HideInInspector]
    public bool allowScreeshots;
    [HideInInspector]
    public bool allowRecordings;
    private int screenshotCount;

    //Class for Storing Multiple Choice Object Data
    public class MultipleChoiceOption {
        //Variable declarations for MultipleChoiceOption Class
        public GameObject GameObject;
        public int ElementNumber;
        public float Rotation;
        public PeriodicTable.Element Element;
    }

    //Class for Storing Game Language Data
    public class GameLanguage {
        public enum DecimalCategory { point, comma, arabicComma }

        public GameObject languageSquare;
        public string name;
        public int page;
        public DecimalCategory decimalCategory;
        public bool usesTMProInputField = true;
        public GameObject titleObject;
        public float fontSize;

        public GameLanguage(GameObject languageSquare, string name, int localeID, DecimalCategory decimalCategory) {
            this.languageSquare = languageSquare;
            this.name = name;
            page = localeID;
            this.decimalCategory = decimalCategory;
        }
    }

    //Classes for Storing Game Format and Game Type Data (page is the 1-based scroller page)
    public class GameFormat {
        public string abbreviation;
        public int page;
        public string title;
        public string localizedString;

        public GameFormat(string abbreviation, int page, string title) {
            this.abbreviation = abbreviation;
            this.page = page;
            this.title = title;
        }
    }

    public class GameType {
        public string abbreviation;
        public int page;
        public string title;
        public string localizedString;

        public GameType(string abbreviation, int page, string title) {
            this.abbreviation = abbreviation;
            this.page = page;
            this.title = title;
        }
    }

    public enum MenuNum { Home = 1, End = 6 }
    public enum ButtonTransition { None, Small, Large }
    //Scroller page indexes (level page 0 is the custom level)
    public enum GameFormatPage { PeriodicTable = 0 }
    public enum GameTypePage { NameToAtomicNumber = 0 }
    public enum LevelPage { Level1 = 1 }

    //For blank periodic table quizzes
    public GameObject[] ptBlankPTObjs;
    public GameObject[] ptBackgroundBlankPTObjs;
    private MultipleChoiceOption selectedMultipleChoiceOption;
    
    //GameFormat Class
    public static GameFormat periodicTableGameFormat = new GameFormat("PT", 1, "Periodic Table");
    public static GameFormat multipleChoiceGameFormat = new GameFormat("MC", 2, "Multiple Choice");
    public static GameFormat textInputGameFormat = new GameFormat("TI", 3, "Text Input");
    
    public static GameType nameToAtomicNumber = new GameType("NtoAN", 1, "Name to Atomic Number");
    public static GameType nameToAtomicSymbol = new GameType("NtoAS", 2, "Name to Atomic Symbol");
    public static GameType nameToAtomicWeight = new GameType("NtoAW", 3, "Name to Atomic Weight");
    public static GameType atomicNumberToName = new GameType("ANtoN", 4, "Atomic Number to Name");
    public static GameType atomicSymbolToName = new GameType("AStoN", 5, "Atomic Symbol to Name");
    public static GameType atomicWeightToName = new GameType("AWtoN", 6, "Atomic Weight to Name");

    //GameLanguage Class
    public GameLanguage english;
    public GameLanguage french;
    public GameLanguage spanish;
    public GameLanguage portuguese;
    public GameLanguage german;
    public GameLanguage chineseSimplified;
    public GameLanguage chineseTraditional;
    public GameLanguage japanese;
    public GameLanguage russian;
    public GameLanguage korean;
    public GameLanguage italian;
    public GameLanguage indonesian;
    public GameLanguage arabic;

    private GameLanguage[] gameLanguages;
    //Coroutine invokation for using the timer outside of coroutines
    public IEnumerator timerIE;
    private IEnumerator backButtonTransitionIE;

    private bool enableAds;

    //Variables for question shuffling
    private List<int> currentQuestionListTruncated;
    private bool currentlyShowingConnectingToAppStore;

    private string autoPlayScreenshotSuffix;

    //Custom: questions come from GenerateCustomQuestionList
    private static Level.PeriodicTableSpecs level0 = new Level.PeriodicTableSpecs(0, new int[0]);

    //First 10 elements
    private static Level.PeriodicTableSpecs level1 = new Level.PeriodicTableSpecs(1, Enumerable.Range(1, 10).ToArray());

    //First 18 elements
    private static Level.PeriodicTableSpecs level2 = new Level.PeriodicTableSpecs(2, Enumerable.Range(1, 18).ToArray());

    //First 26 elements
    private static Level.PeriodicTableSpecs level3 = new Level.PeriodicTableSpecs(3, Enumerable.Range(1, 26).ToArray());

    //First 34 elements
    private static Level.PeriodicTableSpecs level4 = new Level.PeriodicTableSpecs(4, Enumerable.Range(1, 34).ToArray());

    //Random 20 of all 118 elements
    private static Level.PeriodicTableSpecs level26 = new Level.PeriodicTableSpecs(26, Enumerable.Range(1, 118).ToArray());

    //First 54 elements
    private static Level.PeriodicTableSpecs level5 = new Level.PeriodicTableSpecs(5, Enumerable.Range(1, 54).ToArray());

    //First 72 elements
    private static Level.PeriodicTableSpecs level6 = new Level.PeriodicTableSpecs(6, Enumerable.Range(1, 72).ToArray());

    //First 90 elements
    private static Level.PeriodicTableSpecs level7 = new Level.PeriodicTableSpecs(7, Enumerable.Range(1, 90).ToArray());

    //Full table
    private static Level.PeriodicTableSpecs level8 = new Level.PeriodicTableSpecs(8, Enumerable.Range(1, 118).ToArray());

    //Period 3
    private static Level.PeriodicTableSpecs level9 = new Level.PeriodicTableSpecs(9, Enumerable.Range(11, 8).ToArray());

    //Period 4
    private static Level.PeriodicTableSpecs level10 = new Level.PeriodicTableSpecs(10, Enumerable.Range(19, 18).ToArray());

    //Period 5
    private static Level.PeriodicTableSpecs level11 = new Level.PeriodicTableSpecs(11, Enumerable.Range(37, 18).ToArray());

    //Period 6
    private static Level.PeriodicTableSpecs level12 = new Level.PeriodicTableSpecs(12, Enumerable.Range(55, 32).ToArray());

    //Period 7
    private static Level.PeriodicTableSpecs level13 = new Level.PeriodicTableSpecs(13, Enumerable.Range(87, 32).ToArray());

    //Group 1
    private static Level.PeriodicTableSpecs level14 = new Level.PeriodicTableSpecs(14, new int[] { 1, 3, 11, 19, 37, 55, 87 });

    //Group 2
    private static Level.PeriodicTableSpecs level15 = new Level.PeriodicTableSpecs(15, new int[] { 4, 12, 20, 38, 56, 88 });

    //Group 13
    private static Level.PeriodicTableSpecs level16 = new Level.PeriodicTableSpecs(16, new int[] { 5, 13, 31, 49, 81, 113 });

    //Group 14
    private static Level.PeriodicTableSpecs level17 = new Level.PeriodicTableSpecs(17, new int[] { 6, 14, 32, 50, 82, 114 });

    //Group 15
    private static Level.PeriodicTableSpecs level18 = new Level.PeriodicTableSpecs(18, new int[] { 7, 15, 33, 51, 83, 115 });

    //Group 16
    private static Level.PeriodicTableSpecs level19 = new Level.PeriodicTableSpecs(19, new int[] { 8, 16, 34, 52, 84, 116 });

    //Group 17
    private static Level.PeriodicTableSpecs level20 = new Level.PeriodicTableSpecs(20, new int[] { 9, 17, 35, 53, 85, 117 });

    //Group 18
    private static Level.PeriodicTableSpecs level21 = new Level.PeriodicTableSpecs(21, new int[] { 2, 10, 18, 36, 54, 86, 118 });

    //s-block
    private static Level.PeriodicTableSpecs level22 = new Level.PeriodicTableSpecs(22, new int[] { 1, 2, 3, 4, 11, 12, 19, 20, 37, 38, 55, 56, 87, 88 });

    //p-block
    private static Level.PeriodicTableSpecs level23 = new Level.PeriodicTableSpecs(23, Enumerable.Range(5, 6).Concat(Enumerable.Range(13, 6)).Concat(Enumerable.Range(31, 6)).Concat(Enumerable.Range(49, 6)).Concat(Enumerable.Range(81, 6)).Concat(Enumerable.Range(113, 6)).ToArray());

    //d-block (La and Ac sit in group 3 of this table)
    private static Level.PeriodicTableSpecs level24 = new Level.PeriodicTableSpecs(24, Enumerable.Range(21, 10).Concat(Enumerable.Range(39, 10)).Append(57).Concat(Enumerable.Range(72, 9)).Append(89).Concat(Enumerable.Range(104, 9)).ToArray());

    //f-block
    private static Level.PeriodicTableSpecs level25 = new Level.PeriodicTableSpecs(25, Enumerable.Range(58, 14).Concat(Enumerable.Range(90, 14)).ToArray());

    // Use this for initialization
    void Start () {
        DestroyEditorTools();
        adPlacement.gameObject.SetActive(false);

        //Initialize the Quizzes (also the quiz menus)
        canvases = new Canvas[] { menu0_quiz, menu1, menu2, menu3, menu4, menu5_IAP, menu6_end, menu7_languageSettings, menu8_settings, menu9_adConsent, menu10_custom, m11_pastResultsCanvas, q_Objects };
        PeriodicTable.InitializePeriodicTables(periodicTablePrefab, m4_periodicTableMenuStandardParent, m4_periodicTableMenuCustomParent, q_periodicTableQuizParent, periodicTableBackgroundPrefab);

        //Initialize Game Language Objects
        english = new GameLanguage(m7_english, name: "English", localeID: 1, decimalCategory: GameLanguage.DecimalCategory.point);
        french = new GameLanguage(m7_french, name: "French", localeID: 2, decimalCategory: GameLanguage.DecimalCategory.comma);
        spanish = new GameLanguage(m7_spanish, name: "Spanish", localeID: 3, decimalCategory: GameLanguage.DecimalCategory.comma);
        portuguese = new GameLanguage(m7_portuguese, name: "Portuguese", localeID: 4, decimalCategory: GameLanguage.DecimalCategory.comma);
        german = new GameLanguage(m7_german, name: "German", localeID: 5, decimalCategory: GameLanguage.DecimalCategory.comma);
        chineseSimplified = new GameLanguage(m7_chineseSimplified, name: "ChineseSimplified", localeID: 6, decimalCategory: GameLanguage.DecimalCategory.point);
        chineseTraditional = new GameLanguage(m7_chineseTraditional, name: "ChineseTraditional", localeID: 7, decimalCategory: GameLanguage.DecimalCategory.point);
        japanese = new GameLanguage(m7_japanese, name: "Japanese", localeID: 8, decimalCategory: GameLanguage.DecimalCategory.point);
        russian = new GameLanguage(m7_russian, name: "Russian", localeID: 9, decimalCategory: GameLanguage.DecimalCategory.comma);
        korean = new GameLanguage(m7_korean, name: "Korean", localeID: 10, decimalCategory: GameLanguage.DecimalCategory.point);
        italian = new GameLanguage(m7_italian, name: "Italian", localeID: 11, decimalCategory: GameLanguage.DecimalCategory.comma);
        indonesian = new GameLanguage(m7_indonesian, name: "Indonesian", localeID: 12, decimalCategory: GameLanguage.DecimalCategory.point);
        arabic = new GameLanguage(m7_arabic, name: "Arabic", localeID: 13, decimalCategory: GameLanguage.DecimalCategory.arabicComma);

        //Exceptions for Chinese (Simplified and Traditional), Japanese -- they don't use the TMP_InputField component
        chineseSimplified.usesTMProInputField = false;
        chineseTraditional.usesTMProInputField = false;
        japanese.usesTMProInputField = false;

        SetLocalizedFontSizes();
        SetLocalizedTitleObjects();

        AdjustForTallAspectRatio();

        SetIsAndroid();

        gameTranslations = this.gameObject.GetComponent<GameTranslations>();

        questionElementColor = questionElement.GetComponent<Image>().color;
        questionElementBackgroundColor = questionElement.GetComponent<Image>().color;
        //Creates a list of all the background elements in the quizzes
        InitializeBackgroundElements();

        StartCoroutine(ShowMenu((int)MenuNum.Home, ButtonTransition.None, null, isStart : true));

        //For Save Files

        //Make an game languages array for setting up PlayerPrefs number variable checks
        InitializeGameLanguagesArray();

        SetSavedGameLanguage();

        ZPlayerPrefs.Initialize("ZPLAYERPREFS_PASSWORD_PLACEHOLDER", SystemInfo.deviceUniqueIdentifier);

        //For In-App Purchases
        purchaser = this.gameObject.GetComponent<Purchaser>();

        //For multiple choice quizzes
        multipleChoiceOptions = new List<MultipleChoiceOption>();
        foreach (GameObject mco in multipleChoiceGameObjects)
        {
            MultipleChoiceOption multipleChoiceOption = new MultipleChoiceOption()
            {
                GameObject = mco,
                Rotation = mco.transform.parent.GetComponent<RectTransform>().localEulerAngles.z
            };
            Button[] mcobuttoncomponents = mco.transform.parent.GetComponentsInChildren<Button>();
            foreach(Button mcobutton in mcobuttoncomponents)
            {
                mcobutton.onClick.AddListener(() => { ClickMultipleChoiceOption(multipleChoiceOption); });
            }
            multipleChoiceOptions.Add(multipleChoiceOption);
        }

        currentMenu = (int)MenuNum.Home; //1
        previousMenu = (int)MenuNum.Home;

        SetIsLowQualityDevice();

        //A back-end hack for the Restore button (it's just a blank gameobject at the bottom of the screen, which looks bad in Android)
        HideRestoreButtonOnAndroid();

        InitializeCurrentSelectedLanguageSquare();

        AddSoundsToButtons();

        InitializeIsSoundOn();

        currentPastResultsElementNumber = 1;

        InitializeInputFields();

        canStartQuiz = true;
    }

    private void SetIsAndroid() {
#if UNITY_ANDROID
        isAndroid = true;
#else
        isAndroid = false;
#endif
    }

    private void SetSavedGameLanguage()
    {  
            String defaultLanguageString;
            if (PlayerPrefs.HasKey("currentLanguage"))
            {
                defaultLanguageString = PlayerPrefs.GetString("currentLanguage");
            }
            else
            {
                defaultLanguageString = Application.systemLanguage.ToString();
            }
            currentLanguage = StringToGameLanguage(defaultLanguageString);
    }

    private void InitializeGameLanguagesArray()
    {
        gameLanguages = new GameLanguage[] { english, french, spanish, portuguese, german, chineseSimplified, 
            chineseTraditional, japanese, russian, korean, italian, indonesian, arabic };
    }

    public void InitializeBackgroundElements()
    {
        backgroundElements = new List<BackgroundElement>();
        foreach(GameObject gameObj in backgroundElementsGameObjects)
        {
            BackgroundElement background = new BackgroundElement(gameObj);
            background.PrimaryText = gameObj.GetComponentsInChildren<TextMeshProUGUI>()[0];
            background.SecondaryText = gameObj.GetComponentsInChildren<TextMeshProUGUI>()[1];
            background.AtomicNumberText = gameObj.GetComponentsInChildren<TextMeshProUGUI>()[2];
            //For getting the element data
            int atomicNum = Int32.Parse(background.AtomicNumberText.text);
            background.Element = PeriodicTable.Elements[atomicNum - 1];        
            backgroundElements.Add(background);
        }
    }

    private GameLanguage StringToGameLanguage(string languageString)
    {
        GameLanguage gameLanguage = english;
        for (int i = 0; i < gameLanguages.Length; i++)
        {
            if (gameLanguages[i].name == languageString)
            {
                gameLanguage = gameLanguages[i];
                break;
            }
        }
        return gameLanguage;
    }

    private IEnumerator ChangeLanguageAndInitializeScrollers()
    {
        yield return null; //Need to wait a frame for tabs to initialize
        InitializeScrollers();
        gameTranslations.ChangeGameLanguage(currentLanguage);
        yield return ShowPreviousQuestionAnswerConfig_IE();
    }

    private void InitializeScrollers()
    {
        //Initialize Scrollers
        m2_Scroller.GetComponent<ScrollSnapRect>().DelayedStart();
        m3_Scroller.GetComponent<ScrollSnapRect>().DelayedStart();
        m4_Scroller.GetComponent<ScrollSnapRect>().DelayedStart();
    }

    private void AdjustForTallAspectRatio()
    {
        float aspectRatio = (float)Screen.width / Screen.height;
        float heightAspectRatios = 1.8f;
        if (aspectRatio < heightAspectRatios)
        {
            mainCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
        }
        else
        {
            mainCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
            menu_background.GetComponent<RectTransform>().localScale = new Vector3(1.1f, 1.1f);
        }
    }

    private IEnumerator ShowPreviousQuestionAnswerConfig_IE()
    {
        yield return null; //Need to wait a frame for tabs to initialize

        //Declare scroller menu indexes
        int thisGameFormatIndex = (int)GameFormatPage.PeriodicTable;
        int thisGameTypeIndex = (int)GameTypePage.NameToAtomicNumber;
        int thisLevelIndex = (int)LevelPage.Level1;

        if (PlayerPrefs.HasKey("currentGameFormat"))
        {
            string currentGameFormatAbbrevi = PlayerPrefs.GetString("currentGameFormat");
            if (currentGameFormatAbbrevi == periodicTableGameFormat.abbreviation)
            {
                thisGameFormatIndex = periodicTableGameFormat.page - 1;
            }
            else if (currentGameFormatAbbrevi == multipleChoiceGameFormat.abbreviation)
            {
                thisGameFormatIndex = multipleChoiceGameFormat.page - 1;
            }
            else if (currentGameFormatAbbrevi == textInputGameFormat.abbreviation)
            {
                thisGameFormatIndex = textInputGameFormat.page - 1;
            }
        }
        if (PlayerPrefs.HasKey("currentGameType"))
        {
            string currentGameTypeAbbrevi = PlayerPrefs.GetString("currentGameType");
            if (currentGameTypeAbbrevi == nameToAtomicNumber.abbreviation)
            {
                thisGameTypeIndex = nameToAtomicNumber.page - 1;
            }
            else if (currentGameTypeAbbrevi == nameToAtomicSymbol.abbreviation)
            {
                thisGameTypeIndex = nameToAtomicSymbol.page - 1;
            }
            else if (currentGameTypeAbbrevi == nameToAtomicWeight.abbreviation)
            {
                thisGameTypeIndex = nameToAtomicWeight.page - 1;
            }
            else if (currentGameTypeAbbrevi == atomicNumberToName.abbreviation)
            {
                thisGameTypeIndex = atomicNumberToName.page - 1;
            }
            else if (currentGameTypeAbbrevi == atomicSymbolToName.abbreviation)
            {
                thisGameTypeIndex = atomicSymbolToName.page - 1;
            }
            else if (currentGameTypeAbbrevi == atomicWeightToName.abbreviation)
            {
                thisGameTypeIndex = atomicWeightToName.page - 1;
            }
        }
        if (PlayerPrefs.HasKey("currentLevel"))
        {
            string levelString = PlayerPrefs.GetString("currentLevel");
            int levelIterator = 0;
            foreach (Level.PeriodicTableSpecs level in levels)
            {
                if (levelString == level.levelNum.ToString())
                {
                    thisLevelIndex = levelIterator;
                    break;
                }
                levelIterator = levelIterator + 1;
            }
        }

        m2_Scroller.GetComponent<ScrollSnapRect>().SetPage(thisGameFormatIndex);
        m2_Scroller.GetComponent<ScrollSnapRect>().UpdatePrevNextButtons(thisGameFormatIndex);
        m3_Scroller.GetComponent<ScrollSnapRect>().SetPage(thisGameTypeIndex);
        m3_Scroller.GetComponent<ScrollSnapRect>().UpdatePrevNextButtons(thisGameTypeIndex);
        m4_Scroller.GetComponent<ScrollSnapRect>().SetPage(thisLevelIndex);
        m4_Scroller.GetComponent<ScrollSnapRect>().UpdatePrevNextButtons(thisLevelIndex);
    }

    public void InitializeContentDependingOnIAP()
    {
        CheckForIAP();
        AdjustMenuForAds();
    }


    void DeletePlayerPrefsEditor(bool deletePP)
    {
        #if UNITY_EDITOR
        if (deletePP)
        {
            PlayerPrefs.DeleteAll();
        }
        #endif
    }


    private void HideRestoreButtonOnAndroid()
    {
        #if UNITY_ANDROID
            m5_IAP_Restore.GetComponent<RectTransform>().localPosition = new Vector3(1000, 0);
            m5_IAP_Buy.GetComponent<RectTransform>().localPosition = new Vector3(0, -170);
        #endif
    }

    private void SetIsLowQualityDevice()
    {
        /*
            Basic rule: SystemMemory <= 1 GB = lowQualityDevice
        */
        if(SystemInfo.systemMemorySize <= 1024)
        {
            isLowQualityDevice = true;
        }
        else
        {
            isLowQualityDevice = false;
        }
    }


    public void ChangeTitleImage()
    {

        foreach (GameLanguage gameLanguage in gameLanguages)
        {
            gameLanguage.titleObject.SetActive(false);
        }

        currentLanguage.titleObject.SetActive(true);
    }

    private void SetLocalizedTitleObjects()
    {
        english.titleObject = title_Obj_English;
        french.titleObject = title_Obj_French;
        spanish.titleObject = title_Obj_Spanish;
        portuguese.titleObject = title_Obj_Portuguese;
        german.titleObject = title_Obj_German;
        chineseSimplified.titleObject = title_Obj_English;
        chineseTraditional.titleObject = title_Obj_English;
        japanese.titleObject = title_Obj_English;
        russian.titleObject = title_Obj_English;
        korean.titleObject = title_Obj_English;
        italian.titleObject = title_Obj_Italian;
        indonesian.titleObject = title_Obj_Indonesian;
        arabic.titleObject = title_Obj_English;

    }

    private void ShowRateApp()
    {
        int numOfGamesPlayed = PlayerPrefs.GetInt("NumOfGamesPlayed", 0);
        int hasClickedRateAppInt = PlayerPrefs.GetInt("hasClickedRateApp", 0);

        if (numOfGamesPlayed > 5 && hasClickedRateAppInt == 0)
        {
            showRateAppButton = true;
        }
        else
        {
            showRateAppButton = false;
        }

        if (currentMenu == (int)MenuNum.Home)
        {
            m1_RateApp.SetActive(showRateAppButton);
        } else if (currentMenu == (int)MenuNum.End) {
            e_RateApp.SetActive(showRateAppButton);
        }
    }

    //Editor-only buttons (such as the autoplay tools) are removed outside the editor
    private void DestroyEditorTools()
    {
        #if !UNITY_EDITOR
        Destroy(m7_EditorTools);
        #endif
    }

    //For Delayed Start
    void HideObjectsForDelayedStart(bool isHide)
    {
        m1_Start_Button.SetActive(!isHide);
        m1_Title_Image.SetActive(!isHide);
        m1_RateApp.SetActive(!isHide);
        m1_BackgroundFade_1.SetActive(!isHide);
        settingsButton.SetActive(!isHide);
    }

}
