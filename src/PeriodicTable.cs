/*
 * Builds the game's periodic table data and wires it to three on-screen copies of one table
 * prefab: a standard menu, a custom menu and a quiz. InitializePeriodicTables is the single entry
 * point. It creates the ten shared Category objects and their colors and fills the static Elements
 * list with 118 Element records indexed by atomic number minus one. It then instantiates the
 * prefabs and walks each copy's grid cells, linking each named cell back to its Element and
 * attaching a click handler that calls into the GameController. The quiz copy also records its
 * empty cells as EmptyBlocks with 18-column grid coordinates, and every element gets an
 * end-of-quiz result row; because all of this lives in static members, the steps must run in the
 * order InitializePeriodicTables uses.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// All fields, properties and methods declared directly in this class are static; Instantiate and
/// FindObjectOfType are the inherited static methods of Unity's Object base class.
/// </summary>
public class PeriodicTable : MonoBehaviour
{
    /// <summary>
    /// Set once in InitializePeriodicTables; Element.AtomicName, InitializeEndElementGameObjects
    /// and every cell click handler read it, so it must be assigned before any of them runs.
    /// </summary>
    public static GameController gameController;

    /// <summary>
    /// Root instances of the table prefab, created once in InitializePeriodicTables; each holds its
    /// GridLayoutGroup on its first child.
    /// </summary>
    public static GameObject PeriodicTableMenuStandard { get; set; }
    public static GameObject PeriodicTableMenuCustom { get; set; }
    public static GameObject PeriodicTableQuiz { get; set; }
    public static GameObject PeriodicTableQuizBackground { get; set; }
    /// <summary>
    /// Holds only the quiz table's empty cells, each with the column and row computed in
    /// InitializeElementGameObjects; the two menu passes never add to it.
    /// </summary>
    public static List<EmptyBlock> EmptyBlocks { get; set; }
    /// <summary>
    /// Filled by InitializeElements in atomic-number order, so Elements[n - 1] is the element with
    /// atomic number n; the grid wiring, the click handlers and InitializeMassNumbers all index it
    /// that way.
    /// </summary>
    public static List<Element> Elements { get; set; }

    /// <summary>
    /// Shared category instances; each Element keeps a reference to one of these, so colors set on
    /// a category apply to every element in it.
    /// </summary>
    public static Category AlkaliMetal { get; set; }
    public static Category AlkalineEarthMetal { get; set; }
    public static Category Lanthanoid { get; set; }
    public static Category Actinoid { get; set; }
    public static Category TransitionMetal { get; set; }
    public static Category PostTransitionMetal { get; set; }
    public static Category Metalloid { get; set; }
    public static Category ReactiveNonMetal { get; set; }
    public static Category NobleGas { get; set; }
    public static Category Unclassified { get; set; }

    /// <summary>
    /// The order matters: categories must exist before InitializeElements because each Element
    /// stores the category reference it is passed, and the mass numbers, grid wiring and result
    /// rows all index into Elements, so they must follow it. The custom and quiz parents each
    /// receive a background and then a table, so the table is the later sibling and draws above its
    /// background.
    /// </summary>
    public static void InitializePeriodicTables(GameObject periodicTablePrefab, GameObject periodicTableMenuStandardParent, GameObject periodicTableMenuCustomParent, GameObject periodicTableQuizParent, GameObject periodicTableBackgroundPrefab)
    {
        // FindObjectOfType returns null when no active GameController is in the scene; every later
        // use of gameController would then throw.
        gameController = FindObjectOfType<GameController>();

        InitializeCategories();
        InitializeElements();
        InitializeMassNumbers();

        PeriodicTableMenuStandard = Instantiate(periodicTablePrefab, periodicTableMenuStandardParent.transform);
        // The custom menu's background is kept only in this local; the quiz background is stored
        // in a static property instead.
        GameObject thisPeriodicTableMenuBackground = Instantiate(periodicTableBackgroundPrefab, periodicTableMenuCustomParent.transform);
        PeriodicTableMenuCustom = Instantiate(periodicTablePrefab, periodicTableMenuCustomParent.transform);
        PeriodicTableQuizBackground = Instantiate(periodicTableBackgroundPrefab, periodicTableQuizParent.transform);
        PeriodicTableQuiz = Instantiate(periodicTablePrefab, periodicTableQuizParent.transform);

        // Must exist before the quiz table (index 2) is walked, because that pass adds to it.
        EmptyBlocks = new List<EmptyBlock>();

        // The second argument selects the per-table wiring inside InitializeElementGameObjects: 0
        // is the standard menu, 1 the custom menu, 2 the quiz.
        InitializeElementGameObjects(PeriodicTableMenuStandard, 0);
        InitializeElementGameObjects(PeriodicTableMenuCustom, 1);
        InitializeElementGameObjects(PeriodicTableQuiz, 2);
        // Creates one result row per element under the GameController's scroll content.
        InitializeEndElementGameObjects();

        // The custom table and its background get the same negative spacing and the same 85 by 83
        // cell size so their cells stay aligned; the standard table's cell size was already set
        // during its own wiring pass.
        thisPeriodicTableMenuBackground.transform.GetChild(0).GetComponent<GridLayoutGroup>().spacing = new Vector3(-3.5f, -3.5f);
        PeriodicTableMenuCustom.transform.GetChild(0).GetComponent<GridLayoutGroup>().spacing = new Vector3(-3.5f, -3.5f);

        thisPeriodicTableMenuBackground.transform.GetChild(0).GetComponent<GridLayoutGroup>().cellSize = new Vector3(85f, 83f);
        PeriodicTableMenuCustom.transform.GetChild(0).GetComponent<GridLayoutGroup>().cellSize = new Vector3(85f, 83f);

        // Only the custom menu's background gets the custom box sprite; the quiz background keeps
        // the prefab's sprite.
        ChangeAllSpritesInChildren(thisPeriodicTableMenuBackground, gameController.backgroundBoxSpriteCustom);
    }

    /// <summary>
    /// Grid position plus the GameObjects that show one cell in each table copy. Column runs 1 to
    /// 18 and Row counts from 1; rows 8 and 9 hold cerium to lutetium and thorium to lawrencium in
    /// InitializeElements.
    /// </summary>
    public class Block
    {
        public int Column { get; set; }
        public int Row { get; set; }

        public GameObject MenuElementStandard { get; set; }
        public GameObject MenuElementCustom { get; set; }
        public GameObject QuizElement { get; set; }
        public GameObject QuizElementBackground { get; set; }
    }

    /// <summary>
    /// A blank cell of the quiz grid only; its menu fields are left null.
    /// </summary>
    public class EmptyBlock : Block
    {
        public EmptyBlock(GameObject quizElement, int column, int row)
        {
            QuizElement = quizElement;
            Column = column;
            Row = row;
        }
    }

    /// <summary>
    /// One record per element, created in InitializeElements; its table GameObjects and its text
    /// and image references are attached afterwards by InitializeElementGameObjects.
    /// </summary>
    public class Element : Block
    {
        public int AtomicNumber { get; set; }
        public decimal AtomicWeight { get; set; }
        public string AtomicSymbol { get; set; }
        private string atomicName;
        public string AtomicName
        {
            get
            {
                // The name in the game's current language; the stored English name passed to the
                // constructor is not returned.
                return gameController.GetLocalizedElementName(AtomicNumber, false);
            }
            set
            {
                atomicName = value;
            }
        }
        /// <summary>
        /// Stays -1 unless InitializeMassNumbers assigns a value.
        /// </summary>
        public int MassNumber { get; set; }

        /// <summary>
        /// Extra names keyed by a language label; for example aluminium gets "English" mapped to
        /// "Aluminum".
        /// </summary>
        public Dictionary<string, string> AlternativeAtomicNames { get; set; }

        public Category Category { get; set; }

        public bool IsMostRecentlyCorrect { get; set; }
        public Element MostRecentIncorrectAnswer { get; set; }
        public string MostRecentTextInput { get; set; }
        public bool IsToBeTested { get; set; }

        public float FractionCorrect { get; set; }

        public EndResult EndResult { get; set; }

        /// <summary>
        /// Set only for the standard menu's cells, where a past-score text is instantiated under
        /// each element.
        /// </summary>
        public TextMeshProUGUI MenuElementStandard_PastScoreText { get; set; }
        public TextMeshProUGUI MenuElementCustom_PastScoreText { get; set; }

        /// <summary>
        /// Taken with GetComponentInChildren, which checks the cell's own GameObject before its
        /// children, so these are the first TextMeshProUGUI and Image in that order.
        /// </summary>
        public TextMeshProUGUI QuizElement_Text { get; set; }
        public Image QuizElement_Image { get; set; }

        /// <summary>
        /// englishName goes through the AtomicName setter into the private field. EndResult is
        /// created empty here so InitializeEndElementGameObjects can fill its fields directly.
        /// </summary>
        public Element(int atomicNumber, string englishName, string atomicSymbol, decimal atomicWeight, Category category, int column, int row)
        {
            AtomicNumber = atomicNumber;
            AtomicWeight = atomicWeight;
            AtomicSymbol = atomicSymbol;
            AtomicName = englishName;
            Category = category;
            Column = column;
            Row = row;
            EndResult = new EndResult();

            // -1 means no mass number; InitializeMassNumbers overwrites it for the elements it
            // lists.
            MassNumber = -1;

            AlternativeAtomicNames = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// References into one instantiated end-result row, filled by InitializeEndElementGameObjects
    /// according to the order of components in that row.
    /// </summary>
    public class EndResult
    {
        public GameObject GameObject { get; set; }
        public Image BackgroundImage { get; set; }
        public Image CorrectImage { get; set; }
        public RectTransform AnswerRect { get; set; }
        public RectTransform QuestionBackFadeRect { get; set; }
        public TextMeshProUGUI QuestionNumber { get; set; }
        public TextMeshProUGUI Question { get; set; }
        public TextMeshProUGUI Answer { get; set; }
    }

    /// <summary>
    /// InitializeCategoryBoxColors gives every category exactly three colors.
    /// </summary>
    public class Category
    {
        public string LocalizedName { get; set; }
        public Color[] BoxColors { get; set; }
    }

    /// <summary>
    /// The categories are created before their colors because InitializeCategoryBoxColors writes
    /// into these instances and would throw on null ones.
    /// </summary>
    private static void InitializeCategories()
    {
        AlkaliMetal = new Category();
        AlkalineEarthMetal = new Category();
        Lanthanoid = new Category();
        Actinoid = new Category();
        TransitionMetal = new Category();
        PostTransitionMetal = new Category();
        Metalloid = new Category();
        ReactiveNonMetal = new Category();
        NobleGas = new Category();
        Unclassified = new Category();

        InitializeCategoryBoxColors();
    }

    /// <summary>
    /// GetComponentsInChildren without an argument includes the root's own Image but skips Images
    /// on inactive GameObjects, so those keep their old sprite.
    /// </summary>
    private static void ChangeAllSpritesInChildren(GameObject thisGameObject, Sprite thisSprite)
    {
        Image[] allImages = thisGameObject.GetComponentsInChildren<Image>();

        foreach (Image image in allImages)
        {
            image.sprite = thisSprite;
        }
    }

    /// <summary>
    /// Each call passes atomic number, English name, symbol, atomic weight, category, column and
    /// row. Entries must stay in atomic-number order because every lookup uses Elements[n - 1].
    /// Elements given a weight of 0M are the ones that receive a mass number in
    /// InitializeMassNumbers.
    /// </summary>
    private static void InitializeElements()
    {
        List<Element> elements = new List<Element>();

        elements.Add(new Element(1, "Hydrogen", "H", 1.008M, ReactiveNonMetal, 1, 1));
        elements.Add(new Element(2, "Helium", "He", 4.002602M, NobleGas, 18, 1));
        elements.Add(new Element(3, "Lithium", "Li", 6.941M, AlkaliMetal, 1, 2));
        elements.Add(new Element(4, "Beryllium", "Be", 9.0121831M, AlkalineEarthMetal, 2, 2));
        elements.Add(new Element(5, "Boron", "B", 10.81M, Metalloid, 13, 2));
        elements.Add(new Element(6, "Carbon", "C", 12.011M, ReactiveNonMetal, 14, 2));
        elements.Add(new Element(7, "Nitrogen", "N", 14.007M, ReactiveNonMetal, 15, 2));
        elements.Add(new Element(8, "Oxygen", "O", 15.999M, ReactiveNonMetal, 16, 2));
        elements.Add(new Element(9, "Fluorine", "F", 18.998403163M, ReactiveNonMetal, 17, 2));
        elements.Add(new Element(10, "Neon", "Ne", 20.1797M, NobleGas, 18, 2));
        elements.Add(new Element(11, "Sodium", "Na", 22.98976928M, AlkaliMetal, 1, 3));
        elements.Add(new Element(12, "Magnesium", "Mg", 24.305M, AlkalineEarthMetal, 2, 3));
        elements.Add(new Element(13, "Aluminium", "Al", 26.9815384M, PostTransitionMetal, 13, 3));
        elements.Add(new Element(14, "Silicon", "Si", 28.085M, Metalloid, 14, 3));
        elements.Add(new Element(15, "Phosphorus", "P", 30.973761998M, ReactiveNonMetal, 15, 3));
        elements.Add(new Element(16, "Sulfur", "S", 32.06M, ReactiveNonMetal, 16, 3));
        elements.Add(new Element(17, "Chlorine", "Cl", 35.45M, ReactiveNonMetal, 17, 3));
        elements.Add(new Element(18, "Argon", "Ar", 39.948M, NobleGas, 18, 3));
        elements.Add(new Element(19, "Potassium", "K", 39.0983M, AlkaliMetal, 1, 4));
        elements.Add(new Element(20, "Calcium", "Ca", 40.078M, AlkalineEarthMetal, 2, 4));
        elements.Add(new Element(21, "Scandium", "Sc", 44.955908M, TransitionMetal, 3, 4));
        elements.Add(new Element(22, "Titanium", "Ti", 47.867M, TransitionMetal, 4, 4));
        elements.Add(new Element(23, "Vanadium", "V", 50.9415M, TransitionMetal, 5, 4));
        elements.Add(new Element(24, "Chromium", "Cr", 51.9961M, TransitionMetal, 6, 4));
        elements.Add(new Element(25, "Manganese", "Mn", 54.938043M, TransitionMetal, 7, 4));
        elements.Add(new Element(26, "Iron", "Fe", 55.845M, TransitionMetal, 8, 4));
        elements.Add(new Element(27, "Cobalt", "Co", 58.933194M, TransitionMetal, 9, 4));
        elements.Add(new Element(28, "Nickel", "Ni", 58.6934M, TransitionMetal, 10, 4));
        elements.Add(new Element(29, "Copper", "Cu", 63.546M, TransitionMetal, 11, 4));
        elements.Add(new Element(30, "Zinc", "Zn", 65.38M, TransitionMetal, 12, 4));
        elements.Add(new Element(31, "Gallium", "Ga", 69.723M, PostTransitionMetal, 13, 4));
        elements.Add(new Element(32, "Germanium", "Ge", 72.630M, Metalloid, 14, 4));
        elements.Add(new Element(33, "Arsenic", "As", 74.921595M, Metalloid, 15, 4));
        elements.Add(new Element(34, "Selenium", "Se", 78.971M, ReactiveNonMetal, 16, 4));
        elements.Add(new Element(35, "Bromine", "Br", 79.904M, ReactiveNonMetal, 17, 4));
        elements.Add(new Element(36, "Krypton", "Kr", 83.798M, NobleGas, 18, 4));
        elements.Add(new Element(37, "Rubidium", "Rb", 85.4678M, AlkaliMetal, 1, 5));
        elements.Add(new Element(38, "Strontium", "Sr", 87.62M, AlkalineEarthMetal, 2, 5));
        elements.Add(new Element(39, "Yttrium", "Y", 88.90584M, TransitionMetal, 3, 5));
        elements.Add(new Element(40, "Zirconium", "Zr", 91.224M, TransitionMetal, 4, 5));
        elements.Add(new Element(41, "Niobium", "Nb", 92.90637M, TransitionMetal, 5, 5));
        elements.Add(new Element(42, "Molybdenum", "Mo", 95.95M, TransitionMetal, 6, 5));
        elements.Add(new Element(43, "Technetium", "Tc", 0M, TransitionMetal, 7, 5));
        elements.Add(new Element(44, "Ruthenium", "Ru", 101.07M, TransitionMetal, 8, 5));
        elements.Add(new Element(45, "Rhodium", "Rh", 102.90549M, TransitionMetal, 9, 5));
        elements.Add(new Element(46, "Palladium", "Pd", 106.42M, TransitionMetal, 10, 5));
        elements.Add(new Element(47, "Silver", "Ag", 107.8682M, TransitionMetal, 11, 5));
        elements.Add(new Element(48, "Cadmium", "Cd", 112.414M, TransitionMetal, 12, 5));
        elements.Add(new Element(49, "Indium", "In", 114.818M, PostTransitionMetal, 13, 5));
        elements.Add(new Element(50, "Tin", "Sn", 118.710M, PostTransitionMetal, 14, 5));
        elements.Add(new Element(51, "Antimony", "Sb", 121.760M, Metalloid, 15, 5));
        elements.Add(new Element(52, "Tellurium", "Te", 127.60M, Metalloid, 16, 5));
        elements.Add(new Element(53, "Iodine", "I", 126.90447M, ReactiveNonMetal, 17, 5));
        elements.Add(new Element(54, "Xenon", "Xe", 131.293M, NobleGas, 18, 5));
        elements.Add(new Element(55, "Cesium", "Cs", 132.90545196M, AlkaliMetal, 1, 6));
        elements.Add(new Element(56, "Barium", "Ba", 137.327M, AlkalineEarthMetal, 2, 6));
        // Lanthanum stays in the main grid at column 3, row 6, while cerium through lutetium go to
        // row 8; InitializeElementGameObjects looks one level deeper for exactly that range, 58 to
        // 71.
        elements.Add(new Element(57, "Lanthanum", "La", 138.90547M, Lanthanoid, 3, 6));
        elements.Add(new Element(58, "Cerium", "Ce", 140.116M, Lanthanoid, 4, 8));
        elements.Add(new Element(59, "Praseodymium", "Pr", 140.90766M, Lanthanoid, 5, 8));
        elements.Add(new Element(60, "Neodymium", "Nd", 144.242M, Lanthanoid, 6, 8));
        elements.Add(new Element(61, "Promethium", "Pm", 0M, Lanthanoid, 7, 8));
        elements.Add(new Element(62, "Samarium", "Sm", 150.36M, Lanthanoid, 8, 8));
        elements.Add(new Element(63, "Europium", "Eu", 151.964M, Lanthanoid, 9, 8));
        elements.Add(new Element(64, "Gadolinium", "Gd", 157.25M, Lanthanoid, 10, 8));
        elements.Add(new Element(65, "Terbium", "Tb", 158.925354M, Lanthanoid, 11, 8));
        elements.Add(new Element(66, "Dysprosium", "Dy", 162.500M, Lanthanoid, 12, 8));
        elements.Add(new Element(67, "Holmium", "Ho", 164.930328M, Lanthanoid, 13, 8));
        elements.Add(new Element(68, "Erbium", "Er", 167.259M, Lanthanoid, 14, 8));
        elements.Add(new Element(69, "Thulium", "Tm", 168.934218M, Lanthanoid, 15, 8));
        elements.Add(new Element(70, "Ytterbium", "Yb", 173.045M, Lanthanoid, 16, 8));
        elements.Add(new Element(71, "Lutetium", "Lu", 174.9668M, Lanthanoid, 17, 8));
        elements.Add(new Element(72, "Hafnium", "Hf", 178.49M, TransitionMetal, 4, 6));
        elements.Add(new Element(73, "Tantalum", "Ta", 180.94788M, TransitionMetal, 5, 6));
        elements.Add(new Element(74, "Tungsten", "W", 183.84M, TransitionMetal, 6, 6));
        elements.Add(new Element(75, "Rhenium", "Re", 186.207M, TransitionMetal, 7, 6));
        elements.Add(new Element(76, "Osmium", "Os", 190.23M, TransitionMetal, 8, 6));
        elements.Add(new Element(77, "Iridium", "Ir", 192.217M, TransitionMetal, 9, 6));
        elements.Add(new Element(78, "Platinum", "Pt", 195.084M, TransitionMetal, 10, 6));
        elements.Add(new Element(79, "Gold", "Au", 196.966570M, TransitionMetal, 11, 6));
        elements.Add(new Element(80, "Mercury", "Hg", 200.592M, TransitionMetal, 12, 6));
        elements.Add(new Element(81, "Thallium", "Tl", 204.38M, PostTransitionMetal, 13, 6));
        elements.Add(new Element(82, "Lead", "Pb", 207.2M, PostTransitionMetal, 14, 6));
        elements.Add(new Element(83, "Bismuth", "Bi", 208.98040M, PostTransitionMetal, 15, 6));
        elements.Add(new Element(84, "Polonium", "Po", 0M, PostTransitionMetal, 16, 6));
        elements.Add(new Element(85, "Astatine", "At", 0M, Metalloid, 17, 6));
        elements.Add(new Element(86, "Radon", "Rn", 0M, NobleGas, 18, 6));
        elements.Add(new Element(87, "Francium", "Fr", 0M, AlkaliMetal, 1, 7));
        elements.Add(new Element(88, "Radium", "Ra", 0M, AlkalineEarthMetal, 2, 7));
        // Actinium likewise stays at column 3, row 7, and thorium through lawrencium go to row 9,
        // the 90 to 103 range handled the same way.
        elements.Add(new Element(89, "Actinium", "Ac", 0M, Actinoid, 3, 7));
        elements.Add(new Element(90, "Thorium", "Th", 232.0377M, Actinoid, 4, 9));
        elements.Add(new Element(91, "Protactinium", "Pa", 231.03588M, Actinoid, 5, 9));
        elements.Add(new Element(92, "Uranium", "U", 238.02891M, Actinoid, 6, 9));
        elements.Add(new Element(93, "Neptunium", "Np", 0M, Actinoid, 7, 9));
        elements.Add(new Element(94, "Plutonium", "Pu", 0M, Actinoid, 8, 9));
        elements.Add(new Element(95, "Americium", "Am", 0M, Actinoid, 9, 9));
        elements.Add(new Element(96, "Curium", "Cm", 0M, Actinoid, 10, 9));
        elements.Add(new Element(97, "Berkelium", "Bk", 0M, Actinoid, 11, 9));
        elements.Add(new Element(98, "Californium", "Cf", 0M, Actinoid, 12, 9));
        elements.Add(new Element(99, "Einsteinium", "Es", 0M, Actinoid, 13, 9));
        elements.Add(new Element(100, "Fermium", "Fm", 0M, Actinoid, 14, 9));
        elements.Add(new Element(101, "Mendelevium", "Md", 0M, Actinoid, 15, 9));
        elements.Add(new Element(102, "Nobelium", "No", 0M, Actinoid, 16, 9));
        elements.Add(new Element(103, "Lawrencium", "Lr", 0M, Actinoid, 17, 9));
        elements.Add(new Element(104, "Rutherfordium", "Rf", 0M, TransitionMetal, 4, 7));
        elements.Add(new Element(105, "Dubnium", "Db", 0M, TransitionMetal, 5, 7));
        elements.Add(new Element(106, "Seaborgium", "Sg", 0M, TransitionMetal, 6, 7));
        elements.Add(new Element(107, "Bohrium", "Bh", 0M, TransitionMetal, 7, 7));
        elements.Add(new Element(108, "Hassium", "Hs", 0M, TransitionMetal, 8, 7));
        elements.Add(new Element(109, "Meitnerium", "Mt", 0M, Unclassified, 9, 7));
        elements.Add(new Element(110, "Darmstadtium", "Ds", 0M, Unclassified, 10, 7));
        elements.Add(new Element(111, "Roentgenium", "Rg", 0M, Unclassified, 11, 7));
        elements.Add(new Element(112, "Copernicium", "Cn", 0M, TransitionMetal, 12, 7));
        elements.Add(new Element(113, "Nihonium", "Nh", 0M, Unclassified, 13, 7));
        elements.Add(new Element(114, "Flerovium", "Fl", 0M, Unclassified, 14, 7));
        elements.Add(new Element(115, "Moscovium", "Mc", 0M, Unclassified, 15, 7));
        elements.Add(new Element(116, "Livermorium", "Lv", 0M, Unclassified, 16, 7));
        elements.Add(new Element(117, "Tennessine", "Ts", 0M, Unclassified, 17, 7));
        elements.Add(new Element(118, "Oganesson", "Og", 0M, Unclassified, 18, 7));

        // The list is built locally and published once it is complete; the alias on the next line
        // indexes into it.
        Elements = elements;

        // Index 12 is aluminium, atomic number 13.
        Elements[12].AlternativeAtomicNames.Add("English", "Aluminum");
    }

    /// <summary>
    /// The index is atomic number minus one, so Elements[42] is technetium (43). Every element
    /// given a weight of 0M in InitializeElements is set here, and no other element is; the rest
    /// keep -1.
    /// </summary>
    private static void InitializeMassNumbers()
    {
        Elements[42].MassNumber = 98;
        Elements[60].MassNumber = 145;
        Elements[83].MassNumber = 209;
        Elements[84].MassNumber = 210;
        Elements[85].MassNumber = 222;
        Elements[86].MassNumber = 223;
        Elements[87].MassNumber = 226;
        Elements[88].MassNumber = 227;
        Elements[92].MassNumber = 237;
        Elements[93].MassNumber = 244;
        Elements[94].MassNumber = 243;
        Elements[95].MassNumber = 247;
        Elements[96].MassNumber = 247;
        Elements[97].MassNumber = 251;
        Elements[98].MassNumber = 252;
        Elements[99].MassNumber = 257;
        Elements[100].MassNumber = 258;
        Elements[101].MassNumber = 259;
        Elements[102].MassNumber = 266;
        Elements[103].MassNumber = 267;
        Elements[104].MassNumber = 268;
        Elements[105].MassNumber = 269;
        Elements[106].MassNumber = 270;
        Elements[107].MassNumber = 270;
        Elements[108].MassNumber = 278;
        Elements[109].MassNumber = 281;
        Elements[110].MassNumber = 282;
        Elements[111].MassNumber = 285;
        Elements[112].MassNumber = 286;
        Elements[113].MassNumber = 289;
        Elements[114].MassNumber = 290;
        Elements[115].MassNumber = 293;
        Elements[116].MassNumber = 294;
        Elements[117].MassNumber = 294;
    }

    /// <summary>
    /// Every category gets a three-entry array with the same slot layout. Unity's three-argument
    /// Color constructor takes RGB values from 0 to 1 and sets alpha to 1.
    /// </summary>
    private static void InitializeCategoryBoxColors()
    {
        AlkaliMetal.BoxColors = new Color[3];
        AlkaliMetal.BoxColors[0] = new Color(0.976f, 0.824f, 0.816f);
        AlkaliMetal.BoxColors[1] = new Color(0.93f, 0.438f, 0.492f);
        AlkaliMetal.BoxColors[2] = new Color(0.984f, 0.91f, 0.886f);

        AlkalineEarthMetal.BoxColors = new Color[3];
        AlkalineEarthMetal.BoxColors[0] = new Color(0.961f, 0.879f, 0.789f);
        AlkalineEarthMetal.BoxColors[1] = new Color(0.902f, 0.621f, 0.418f);
        AlkalineEarthMetal.BoxColors[2] = new Color(0.976f, 0.937f, 0.871f);

        Lanthanoid.BoxColors = new Color[3];
        Lanthanoid.BoxColors[0] = new Color(0.98f, 0.922f, 0.891f);
        Lanthanoid.BoxColors[1] = new Color(0.961f, 0.762f, 0.754f);
        Lanthanoid.BoxColors[2] = new Color(0.984f, 0.957f, 0.922f);

        Actinoid.BoxColors = new Color[3];
        Actinoid.BoxColors[0] = new Color(0.965f, 0.871f, 0.895f);
        Actinoid.BoxColors[1] = new Color(0.906f, 0.602f, 0.766f);
        Actinoid.BoxColors[2] = new Color(0.98f, 0.933f, 0.925f);

        TransitionMetal.BoxColors = new Color[3];
        TransitionMetal.BoxColors[0] = new Color(0.965f, 0.926f, 0.797f);
        TransitionMetal.BoxColors[1] = new Color(0.906f, 0.781f, 0.434f);
        TransitionMetal.BoxColors[2] = new Color(0.98f, 0.961f, 0.875f);

        PostTransitionMetal.BoxColors = new Color[3];
        PostTransitionMetal.BoxColors[0] = new Color(0.902f, 0.941f, 0.852f);
        PostTransitionMetal.BoxColors[1] = new Color(0.695f, 0.828f, 0.621f);
        PostTransitionMetal.BoxColors[2] = new Color(0.949f, 0.965f, 0.902f);

        Metalloid.BoxColors = new Color[3];
        Metalloid.BoxColors[0] = new Color(0.902f, 0.949f, 0.934f);
        Metalloid.BoxColors[1] = new Color(0.695f, 0.863f, 0.898f);
        Metalloid.BoxColors[2] = new Color(0.949f, 0.969f, 0.945f);

        ReactiveNonMetal.BoxColors = new Color[3];
        ReactiveNonMetal.BoxColors[0] = new Color(0.852f, 0.895f, 0.914f);
        ReactiveNonMetal.BoxColors[1] = new Color(0.531f, 0.68f, 0.832f);
        ReactiveNonMetal.BoxColors[2] = new Color(0.922f, 0.945f, 0.933f);

        NobleGas.BoxColors = new Color[3];
        NobleGas.BoxColors[0] = new Color(0.898f, 0.863f, 0.871f);
        NobleGas.BoxColors[1] = new Color(0.691f, 0.566f, 0.691f);
        NobleGas.BoxColors[2] = new Color(0.945f, 0.929f, 0.914f);

        Unclassified.BoxColors = new Color[3];
        Unclassified.BoxColors[0] = new Color(0.9f, 0.9f, 0.9f);
        Unclassified.BoxColors[1] = new Color(0.7f, 0.7f, 0.7f);
        Unclassified.BoxColors[2] = new Color(0.945f, 0.945f, 0.925f);
    }

    /// <summary>
    /// GetComponentsInChildren returns components in hierarchy order, including those on the root
    /// itself, so the fixed indices below depend on the end-element prefab's structure. Adding or
    /// reordering Images or texts in that prefab shifts which component each field receives. Image
    /// index 0 is not read.
    /// </summary>
    private static void InitializeEndElementGameObjects()
    {
        foreach (Element thisElement in Elements)
        {
            thisElement.EndResult.GameObject = Instantiate(gameController.endElementPrefab, gameController.e_Scroll_Content.transform);
            Image[] allImages = thisElement.EndResult.GameObject.GetComponentsInChildren<Image>();
            TextMeshProUGUI[] allTMPs = thisElement.EndResult.GameObject.GetComponentsInChildren<TextMeshProUGUI>();

            thisElement.EndResult.BackgroundImage = allImages[1];
            thisElement.EndResult.QuestionNumber = allTMPs[0];
            thisElement.EndResult.Question = allTMPs[1];
            thisElement.EndResult.Answer = allTMPs[2];
            // The fade rect and the answer rect are the RectTransforms already on the matched
            // Image and text; no new components are created.
            thisElement.EndResult.QuestionBackFadeRect = allImages[2].GetComponent<RectTransform>();
            thisElement.EndResult.CorrectImage = allImages[3];
            thisElement.EndResult.AnswerRect = allTMPs[2].GetComponent<RectTransform>();
        }
    }

    /// <summary>
    /// Walks one table copy's grid cells in order and links each cell to its Element by the number
    /// in the cell's name. cellNumber counts cells from 1 with 18 cells per row, so the row is
    /// cellNumber divided by 18 rounded up and the column is cellNumber % 18 with 0 meaning 18. For
    /// example, cell 20 is row 2, column 2, and cell 36 is row 2, column 18.
    /// </summary>
    private static void InitializeElementGameObjects(GameObject thisPeriodicTable, int periodicTableIndex)
    {
        int cellNumber = 0;
        int quizRow = 0;
        int quizEmptyBlockColumn = 0;

        Transform periodicTable = thisPeriodicTable.transform.GetChild(0);

        // Only the standard table's cell size is set here; InitializePeriodicTables sets the
        // custom table's size after this pass.
        if (periodicTableIndex == 0)
        {
            periodicTable.GetComponent<GridLayoutGroup>().cellSize = new Vector3(83f, 89f);
        }

        for (int i = 0; i < periodicTable.childCount; i++)
        {
            cellNumber += 1;
            // This increments on cells 1, 19, 37 and so on, so quizRow is the 1-based row of the
            // current cell.
            if (cellNumber % 18 == 1)
            {
                quizRow += 1;
            }

            GameObject thisElementBlock = periodicTable.GetChild(i).gameObject;

            // int.Parse throws if the name has no text after the first underscore or that text is
            // not an integer. A number of 0 marks an empty cell.
            int thisAtomicNumber = int.Parse(thisElementBlock.name.Split('_')[1]); //elementGameObject name must be _Number (ex: H_1)
            // Cells for 58 to 71 and 90 to 103 hold the element one level down, so the first child
            // is used instead; these are the elements placed on rows 8 and 9.
            if (thisAtomicNumber > 57 && thisAtomicNumber < 72 || thisAtomicNumber > 89 && thisAtomicNumber < 104)
            {
                thisElementBlock = thisElementBlock.transform.GetChild(0).gameObject;
            }

            switch (periodicTableIndex)
            {
                case 0: //Standard Menu
                    // Empty cells are left untouched in both menu tables.
                    if (thisAtomicNumber != 0)
                    {
                        // Atomic number minus one matches the ordering of InitializeElements.
                        Elements[thisAtomicNumber - 1].MenuElementStandard = thisElementBlock;

                        TextMeshProUGUI thisElementTMP = thisElementBlock.GetComponentInChildren<TextMeshProUGUI>();
                        thisElementTMP.text = Elements[thisAtomicNumber - 1].AtomicSymbol;
                        thisElementTMP.fontSizeMax = 35f;

                        // The past-score text is parented under the cell so it moves and scales
                        // with it.
                        GameObject thisPastScore = Instantiate(gameController.pastScorePrefab, thisElementBlock.transform);
                        Elements[thisAtomicNumber - 1].MenuElementStandard_PastScoreText = thisPastScore.GetComponent<TextMeshProUGUI>();

                        // The Button is added at run time with no transition, so clicks don't tint
                        // the cell. thisAtomicNumber is declared inside the loop, so each lambda
                        // keeps its own element's number.
                        Button thisButton = thisElementBlock.AddComponent<Button>();
                        thisButton.transition = Selectable.Transition.None;
                        thisButton.onClick.AddListener(() =>
                        {
                            gameController.ClickPastResultsMoreInfoElement(Elements[thisAtomicNumber - 1]);
                        });
                    }
                    break;

                case 1: //Custom Menu
                    if (thisAtomicNumber != 0)
                    {
                        Elements[thisAtomicNumber - 1].MenuElementCustom = thisElementBlock;

                        TextMeshProUGUI thisElementTMP = thisElementBlock.GetComponentInChildren<TextMeshProUGUI>();
                        thisElementTMP.text = Elements[thisAtomicNumber - 1].AtomicSymbol;
                        thisElementTMP.fontSizeMax = 38f;

                        Button thisButton = thisElementBlock.AddComponent<Button>();
                        thisButton.transition = Selectable.Transition.None;
                        thisButton.onClick.AddListener(() =>
                        {
                            gameController.ClickElementToChangeActivityCustomMenu(Elements[thisAtomicNumber - 1]);
                        });
                    }
                    break;

                case 2: //Quiz Table
                    if (thisAtomicNumber != 0)
                    {
                        Elements[thisAtomicNumber - 1].QuizElement = thisElementBlock;
                        Elements[thisAtomicNumber - 1].QuizElement_Text = thisElementBlock.GetComponentInChildren<TextMeshProUGUI>();
                        Elements[thisAtomicNumber - 1].QuizElement_Image = thisElementBlock.GetComponentInChildren<Image>();

                        Button thisButton = thisElementBlock.AddComponent<Button>();
                        thisButton.transition = Selectable.Transition.None;
                        thisButton.onClick.AddListener(() =>
                        {
                            // The handler receives the cell GameObject, which for 58 to 71 and 90
                            // to 103 is the inner child chosen above.
                            gameController.ClickElement(thisElementBlock);
                        });
                    }
                    else if (thisAtomicNumber == 0)
                    {
                        // Column from the 1-based cell count: cell 18 gives 0, corrected to 18,
                        // and cell 19 gives 1.
                        quizEmptyBlockColumn = cellNumber % 18;
                        if (quizEmptyBlockColumn == 0)
                        {
                            quizEmptyBlockColumn = 18;
                        }

                        // Only this quiz pass creates EmptyBlocks; each stores its quiz cell and
                        // its grid position.
                        EmptyBlock thisEmptyBlock = new EmptyBlock(thisElementBlock, quizEmptyBlockColumn, quizRow);
                        EmptyBlocks.Add(thisEmptyBlock);
                    }
                    break;
            }
        }
    }
}
