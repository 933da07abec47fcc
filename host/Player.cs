// The Unity player's part: runs the scene's loop, turns commands into a player's taps and typing,
// and prints what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
    public const string Commands = "click <name>, swipe <scroller> <page>, type <text>, done, wait <seconds>, call <method>, set <Component>.<field> <value>, show";

    // Routines that run for the whole game: the quiz timer and the moving background.
    private static readonly string[] endlessRoutines = { "startTimer", "MoveBackElementsDownMoreEfficiently" };

    private static readonly FieldInfo canStartQuizField = typeof(GameController).GetField("canStartQuiz", BindingFlags.NonPublic | BindingFlags.Instance);

    public Player(bool storeOpen = true)
    {
        Game = Scene.Build(storeOpen);
        Settle();
    }

    public GameController Game { get; }

    public string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click": return Click(argument);
            case "swipe": return Swipe(argument);
            case "type": return Type(argument);
            case "done": return Done();
            case "wait": return Wait(argument);
            case "call": return Call(argument);
            case "set": return Set(argument);
            case "show": return Show();
            default: return "unknown command: " + words[0] + " (commands: " + Commands + ")";
        }
    }

    // A tap: only an active object with an enabled button, under enabled canvases.
    public string Click(string name)
    {
        GameObject[] found = Engine.Objects.Where(each => each.name == name).ToArray();
        GameObject target = found.FirstOrDefault(each => IsVisible(each) && each.GetComponent<Button>() is Button button && button.enabled);
        if (target == null) return found.Length == 0 ? "no such object: " + name : "can't tap " + name + " now";
        EventSystem.current.SetSelectedGameObject(target);
        target.GetComponent<Button>().onClick.Invoke();
        return Settle();
    }

    public string Swipe(string argument)
    {
        string[] words = argument.Split(' ');
        GameObject scroller = Engine.Objects.FirstOrDefault(each => each.name == words[0] && each.GetComponent<ScrollSnapRect>() != null);
        if (scroller == null || words.Length < 2 || !int.TryParse(words[1], out int page)) return "usage: swipe <scroller> <page>";
        if (!IsVisible(scroller)) return "can't swipe " + words[0] + " now";
        scroller.GetComponent<ScrollSnapRect>().SetPage(page);
        return Settle();
    }

    // Typing goes into the input field that is shown (tapping it first, which opens the keyboard).
    public string Type(string text)
    {
        TMP_InputField textMeshField = Shown<TMP_InputField>();
        InputField basicField = Shown<InputField>();
        if (textMeshField != null)
        {
            if (textMeshField.touchScreenKeyboard == null) textMeshField.Select();
            textMeshField.text = text;
        }
        else if (basicField != null)
        {
            if (basicField.touchScreenKeyboard == null) basicField.Select();
            basicField.text = text;
        }
        else
        {
            return "no input field is shown";
        }
        return Settle();
    }

    // The on-screen keyboard's Done.
    public string Done()
    {
        TouchScreenKeyboard keyboard = Shown<TMP_InputField>()?.touchScreenKeyboard ?? Shown<InputField>()?.touchScreenKeyboard;
        if (keyboard == null) return "no keyboard is open";
        keyboard.status = TouchScreenKeyboard.Status.Done;
        return Settle();
    }

    public string Wait(string seconds)
    {
        if (!float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out float time)) return "usage: wait <seconds>";
        Engine.Run(time);
        return Show();
    }

    // A caller's call of a public GameController method, for handlers no visible button reaches.
    public string Call(string name)
    {
        MethodInfo method = typeof(GameController).GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(each => each.Name == name && each.GetParameters().All(parameter => parameter.IsOptional));
        if (method == null) return "no such GameController method: " + name;
        object result = method.Invoke(Game, method.GetParameters().Select(parameter => parameter.DefaultValue).ToArray());
        if (result is IEnumerator routine) Game.StartCoroutine(routine);
        return Settle();
    }

    // The inspector's part: sets a field of the first such component (activating its object, as
    // entering play mode would), then shows that object.
    public string Set(string argument)
    {
        Match match = Regex.Match(argument, @"^(\w+)\.(\w+)\s+(.*)$");
        if (!match.Success) return "usage: set <Component>.<field> <value>";
        Component component = Engine.Objects.Where(each => each.transform.parent == null).SelectMany(each => each.GetComponentsInChildren<Component>(true))
            .FirstOrDefault(each => each.GetType().Name == match.Groups[1].Value);
        FieldInfo field = component?.GetType().GetField(match.Groups[2].Value);
        if (field == null) return "no such component field: " + match.Groups[1].Value + "." + match.Groups[2].Value;
        string value = match.Groups[3].Value;
        Type type = field.FieldType;
        try
        {
            field.SetValue(component, type == typeof(string) ? value
                : type == typeof(Font) ? new Font { name = value }
                : type == typeof(Sprite) ? new Sprite { name = value }
                : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
        }
        catch (FormatException)
        {
            return "not a " + type.Name + ": " + value;
        }
        component.gameObject.SetActive(true);
        Settle();
        return Describe(component.transform.parent?.gameObject ?? component.gameObject);
    }

    // Runs frames until the game takes input again (its own transitions done), at most two minutes.
    public string Settle()
    {
        Engine.Step();
        for (float end = Time.time + 120f; Time.time < end && !TakesInput(); ) Engine.Step();
        return Show();
    }

    private bool TakesInput()
    {
        return Game.canClickButtons && (bool)canStartQuizField.GetValue(Game)
            && Engine.Routines.All(routine => endlessRoutines.Any(name => routine.GetType().Name.Contains(name)));
    }

    public string Show()
    {
        var screen = new StringBuilder("== menu " + Game.currentMenu + " ==\n");
        var taps = new List<string>();
        Print(Scene.Find("mainCanvas"), screen, taps);
        screen.Append("tap: " + string.Join(", ", taps));
        return screen.ToString();
    }

    private void Print(GameObject gameObject, StringBuilder screen, List<string> taps)
    {
        if (!IsVisible(gameObject) || gameObject.name == "menu_background") return;
        if (gameObject.name == "PeriodicTable(Clone)")
        {
            PrintTable(gameObject, screen);
            return;
        }
        if (gameObject.name == "EndElement(Clone)")
        {
            string[] parts = gameObject.GetComponentsInChildren<TextMeshProUGUI>().Select(each => Plain(each.text)).ToArray();
            bool right = gameObject.GetComponentsInChildren<Image>()[3].sprite == Game.correctWhiteImageFaded;
            screen.Append("result " + parts[0] + ": " + parts[1] + " -> " + parts[2] + (right ? " (right)" : " (wrong)") + "\n");
            return;
        }
        if (Scene.wired.Contains(gameObject.name) && gameObject.GetComponent<Button>().enabled) taps.Add(gameObject.name);
        string text = gameObject.GetComponent<TMP_InputField>()?.text ?? gameObject.GetComponent<InputField>()?.text;
        if (text != null) screen.Append(gameObject.name + ": [" + text + "]\n");
        else if (VisibleText(gameObject) is string shown && shown.Length > 0) screen.Append(gameObject.name + ": " + shown + "\n");
        for (int i = 0; i < gameObject.transform.childCount; i++) Print(gameObject.transform.GetChild(i).gameObject, screen, taps);
    }

    // One line a row: each shown cell's name and text; a dimmed cell in brackets.
    private void PrintTable(GameObject table, StringBuilder screen)
    {
        Transform grid = table.transform.GetChild(0);
        for (int row = 0; row * 18 < grid.childCount; row++)
        {
            var cells = new List<string>();
            for (int column = 0; column < 18 && row * 18 + column < grid.childCount; column++)
            {
                GameObject cell = grid.GetChild(row * 18 + column).gameObject;
                if (cell.transform.childCount > 0 && cell.transform.GetChild(0).name == cell.name) cell = cell.transform.GetChild(0).gameObject;
                if (cell.name.StartsWith("_") || !IsVisible(cell) || !cell.GetComponent<Image>().enabled) continue;
                TextMeshProUGUI[] texts = cell.GetComponentsInChildren<TextMeshProUGUI>();
                string shown = string.Join(" ", texts.Where(each => each.enabled).Select(each => Plain(each.text)).Where(each => each.Length > 0));
                string entry = cell.name + (shown.Length > 0 ? "=" + shown : string.Empty);
                cells.Add(texts.Length > 0 && texts[0].color.a < 0.5f ? "(" + entry + ")" : entry);
            }
            if (cells.Count > 0) screen.Append(table.transform.parent.name + " row " + (row + 1) + ": " + string.Join(" ", cells) + "\n");
        }
    }

    private static string VisibleText(GameObject gameObject)
    {
        TMP_Text textMesh = gameObject.GetComponent<TMP_Text>();
        if (textMesh != null && textMesh.enabled && textMesh.color.a > 0.05f) return Plain(textMesh.text);
        Text text = gameObject.GetComponent<Text>();
        return text != null && text.enabled && text.color.a > 0.05f ? Plain(text.text) : null;
    }

    // Rich-text tags dropped, sprites shown as [s<n>].
    public static string Plain(string text) =>
        Regex.Replace(Regex.Replace(text ?? string.Empty, @"<sprite=(\d+)>", "[s$1]"), "<[^>]*>", string.Empty).Replace("\n", " ").Trim();

    public static bool IsVisible(GameObject gameObject)
    {
        if (!gameObject.activeInHierarchy) return false;
        for (Transform each = gameObject.transform; each != null; each = each.parent)
        {
            if (each.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled) return false;
            if (Math.Abs(each.localScale.x) < 0.01f) return false;
        }
        return true;
    }

    private static T Shown<T>() where T : Component =>
        Engine.Objects.Select(each => each.GetComponent<T>()).FirstOrDefault(each => each != null && IsVisible(each.gameObject));

    private static string Describe(GameObject gameObject)
    {
        var lines = new StringBuilder();
        foreach (Transform each in gameObject.GetComponentsInChildren<Transform>(true))
        {
            var parts = new List<string> { each.name, "scale " + each.localScale.x.ToString("0.##", CultureInfo.InvariantCulture) };
            if (each.GetComponent<Text>() is Text text) parts.Add("text \"" + text.text + "\" font " + (text.font?.name ?? "none"));
            if (each.GetComponent<TMP_Text>() is TMP_Text textMesh) parts.Add("text \"" + textMesh.text + "\" wrapping " + textMesh.enableWordWrapping + " min size " + textMesh.fontSizeMin);
            if (each.GetComponent<Image>() is Image image) parts.Add("colour " + image.color);
            if (each.GetComponent<TextMesh>() is TextMesh textMesh3d) parts.Add("3D text \"" + textMesh3d.text + "\"");
            if (each.GetComponent<GUIText>() is GUIText guiText) parts.Add("GUI text \"" + guiText.text + "\"");
            lines.Append(string.Join(", ", parts) + "\n");
        }
        return lines.ToString().TrimEnd();
    }
}
