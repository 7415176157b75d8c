/*
 * Builds an on-screen log console from code at runtime. It is a screen-space overlay canvas with
 * its own EventSystem, a translucent scrolling log panel pinned to the top-right corner, a
 * settings button under that panel, and a hidden settings panel of toggles. Start loads the
 * built-in Arial font into a static field and then calls CreateUI, which builds the UI and keeps
 * the main objects in public static fields. The toggles write their state into DeviceConsole's
 * SETLOG and SETFIL dictionaries, and CreateSettingPanel and Filterview call each other to nest
 * the filter list under the filter option. LogItem is a static factory for one log entry; the
 * caller parents it, and it reads the font that Start sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class CreateUIPanel : MonoBehaviour
{
    /// <summary>
    /// Root of the whole UI. It is an overlay canvas that also carries its own EventSystem and
    /// input module, so the buttons and toggles under it get input from this object.
    /// </summary>
    public static GameObject ConsoleLogAM;
    /// <summary>
    /// Transparent 30x30 square placed over the log panel's bottom-left corner. Its EventTrigger
    /// gets no entries here.
    /// </summary>
    public static GameObject ScaleWindows;
    /// <summary>
    /// Content rect of the scroll view. The "active" toggle walks its children and expects each one
    /// to hold a Text, as LogItem builds them.
    /// </summary>
    public static GameObject LogContainer;
    public static GameObject ScrollRect;
    /// <summary>
    /// Built inactive. The settings button shows it and the X button hides it.
    /// </summary>
    public static GameObject SettingPanel;
    /// <summary>
    /// Set by Start and read by CreateSettingPanel, LogItem and Filterview, so none of these should
    /// build UI before Start has run.
    /// </summary>
    static Font arialFont;

    public void Start()
    {
        arialFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
        CreateUI();
    }

    public void CreateUI()
    {
        // ScaleWithScreenSize makes every pixel size below scale with the screen relative to the
        // scaler's reference resolution.
        ConsoleLogAM = new GameObject("ConsoleLogAM", typeof(Canvas), typeof(CanvasGroup), typeof(CanvasScaler),
                                      typeof(GraphicRaycaster), typeof(EventSystem), typeof(StandaloneInputModule),
                                      typeof(BaseInput));
        ConsoleLogAM.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        // A higher sorting order draws this overlay above overlay canvases that have a lower
        // order.
        ConsoleLogAM.GetComponent<Canvas>().sortingOrder = 33;
        ConsoleLogAM.GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;

        ScrollRect = new GameObject("ScrollRect", typeof(CanvasRenderer), typeof(ScrollRect), typeof(Image));
        ScrollRect.transform.SetParent(ConsoleLogAM.transform);
        ScrollRect.GetComponent<Image>().color = new Color(0, 0, 0, 0.3f);
        // The translucent background takes no raycasts, so clicks on its empty area pass through
        // to whatever lies behind it.
        ScrollRect.GetComponent<Image>().raycastTarget = false;
        RectTransform rectScroll = ScrollRect.GetComponent<RectTransform>();

        // Both anchors sit on the top-right corner and the pivot stays at the default centre. A
        // 500x250 rect centred at (-250, -125) therefore has its right and top edges exactly on
        // the screen corner.
        rectScroll.anchorMin = new Vector2(1, 1);
        rectScroll.anchorMax = new Vector2(1, 1);
        rectScroll.anchoredPosition3D = new Vector3(-250, -125, 0);
        rectScroll.sizeDelta = new Vector2(500, 250);

        LogContainer = new GameObject("LogContainer", typeof(VerticalLayoutGroup), typeof(ContentSizeFitter));
        LogContainer.transform.SetParent(ScrollRect.transform);
        RectTransform rectLog = LogContainer.GetComponent<RectTransform>();
        // The rect is anchored to the bottom edge, stretched across the width and pivoted at the
        // bottom. The ContentSizeFitter sets its height to the entries' preferred height, so the
        // content grows upward from the bottom of the view.
        rectLog.anchorMin = new Vector2(0, 0);
        rectLog.anchorMax = new Vector2(1, 0);
        rectLog.pivot = new Vector2(0.5f, 0);
        rectLog.sizeDelta = new Vector2(0, 0);
        rectLog.anchoredPosition3D = new Vector3(0, 0, 0);
        LogContainer.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        LogContainer.GetComponent<VerticalLayoutGroup>().childForceExpandHeight = false;

        GameObject scrollBar = new GameObject("Scrollbar", typeof(CanvasRenderer), typeof(Scrollbar), typeof(Image));
        scrollBar.transform.SetParent(ScrollRect.transform);
        // Stretched along the right edge and 8 wide with its centre 4 in, it fills the last 8
        // units inside the panel.
        scrollBar.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0);
        scrollBar.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        scrollBar.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-4, 0);
        scrollBar.GetComponent<RectTransform>().sizeDelta = new Vector2(8, 0);

        GameObject SlidingArea = new GameObject("SlidingArea", typeof(RectTransform));
        SlidingArea.transform.SetParent(scrollBar.transform);
        SlidingArea.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        SlidingArea.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        SlidingArea.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0);
        // On stretched anchors, a sizeDelta of -5 insets the area by 2.5 on each side.
        SlidingArea.GetComponent<RectTransform>().sizeDelta = new Vector2(-5, -5);

        GameObject Handle = new GameObject("Handle", typeof(RectTransform), typeof(Image));
        Handle.transform.SetParent(SlidingArea.transform);
        RectTransform rectH = Handle.GetComponent<RectTransform>();
        rectH.anchorMin = new Vector2(0, 0);
        rectH.anchorMax = new Vector2(1, 1);
        rectH.anchoredPosition3D = new Vector3(0, 0);
        rectH.sizeDelta = new Vector2(-5, -5);

        Image imageScroll = Handle.GetComponent<Image>();
        imageScroll.color = new Color(0, 1f, 0, 0.5f);
        // Once the Scrollbar gets this rect as handleRect, it drives the handle's anchors from its
        // value and size.
        Handle.GetComponent<RectTransform>().sizeDelta = new Vector2(5, 5);

        ScaleWindows = new GameObject("ScaleWindows", typeof(RectTransform), typeof(EventTrigger), typeof(CanvasRenderer), typeof(Image));
        ScaleWindows.transform.SetParent(ConsoleLogAM.transform);

        ScaleWindows.GetComponent<RectTransform>().anchorMin = new Vector2(1, 1);
        ScaleWindows.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        RectTransform rectScale = ScaleWindows.GetComponent<RectTransform>();
        rectScale.sizeDelta = new Vector2(30, 30);
        // ScrollRect's rect equals its sizeDelta here because its anchors coincide. The position
        // is therefore (-500 + 15, -250 + 15) = (-485, -235), which puts the 30x30 square over the
        // panel's bottom-left corner.
        rectScale.anchoredPosition3D = new Vector3(-ScrollRect.GetComponent<RectTransform>().rect.width + 15,
                                                -(ScrollRect.GetComponent<RectTransform>().rect.height) + 15, 0);

        Image image = ScaleWindows.GetComponent<Image>();
        // Fully transparent, yet still a raycast target.
        image.color = new Color(1, 1, 1, 0);

        GameObject ButtonSetting = new GameObject("BtnSetting", typeof(Image), typeof(Button));

        ButtonSetting.transform.SetParent(ScrollRect.transform);
        Button ButtonSetting1 = ButtonSetting.GetComponent<Button>();
        RectTransform rect1 = ButtonSetting.GetComponent<RectTransform>();
        rect1.anchorMin = new Vector2(1, 0);
        rect1.anchorMax = new Vector2(1, 0);
        rect1.pivot = new Vector2(0.5f, 0);
        rect1.sizeDelta = new Vector2(30, 30);
        // The pivot is at the bottom and the anchor is the panel's bottom-right corner, so y = -30
        // hangs the 30x30 button just below the panel. Its top edge meets the panel's bottom edge
        // and its right edge lines up with the panel's right edge.
        rect1.anchoredPosition3D = new Vector3(-15, -30, 0);
        // The handler reads SettingPanel only when clicked, so it works even though the field is
        // assigned further down this method.
        ButtonSetting1.onClick.AddListener(delegate
        {
            SettingPanel.SetActive(true);
        });

        // Установка компонентов
        scrollBar.GetComponent<Scrollbar>().targetGraphic = imageScroll;
        scrollBar.GetComponent<Scrollbar>().handleRect = rectH;
        ScrollRect.GetComponent<ScrollRect>().content = LogContainer.GetComponent<RectTransform>();
        ScrollRect.GetComponent<ScrollRect>().horizontal = false;
        ScrollRect.GetComponent<ScrollRect>().verticalScrollbar = scrollBar.GetComponent<Scrollbar>();

        // DeviceConsole is added before SettingPanel and its toggles exist. The loop below reads
        // DeviceConsole's static SETLOG to build those toggles.
        ConsoleLogAM.AddComponent<DeviceConsole>();

        SettingPanel = new GameObject("settingPanel", typeof(Image));
        SettingPanel.transform.SetParent(ConsoleLogAM.transform);
        SettingPanel.SetActive(false);
        RectTransform rectSet = SettingPanel.GetComponent<RectTransform>();
        rectSet.anchorMax = new Vector2(1, 1);
        rectSet.anchorMin = new Vector2(0, 0);
        rectSet.anchoredPosition3D = new Vector3(0, 0, 0);
        // Stretched anchors with a sizeDelta of -50 inset the panel 25 units from every screen
        // edge.
        rectSet.sizeDelta = new Vector2(-50, -50);
        // Create Text Log Panel
        int yy = -30;
        GameObject textlog = new GameObject("NameTypeLog", typeof(Text));

        textlog.transform.SetParent(SettingPanel.transform);
        textlog.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
        textlog.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
        textlog.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(80, yy, 0);
        textlog.GetComponent<RectTransform>().sizeDelta = new Vector2(110, 30);
        Text TextName = textlog.GetComponent<Text>();
        TextName.text = "Типы логов";
        // This local shadows the static font for the rest of CreateUI. The helper methods called
        // below still use the static field set in Start.
        Font arialFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
        TextName.font = arialFont;
        TextName.lineSpacing = 1;
        TextName.fontSize = 16;
        TextName.fontStyle = FontStyle.Bold;
        TextName.color = new Color(0, 0, 0, 1);

        GameObject textlog2 = new GameObject("NameTypeLog", typeof(Text));
        textlog2.transform.SetParent(SettingPanel.transform);
        textlog2.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1);
        textlog2.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1);
        textlog2.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, yy, 0);
        textlog2.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 30);
        Text TextName2 = textlog2.GetComponent<Text>();
        TextName2.text = "Дополнительно";
        TextName2.font = arialFont;
        TextName2.lineSpacing = 1;
        TextName2.fontSize = 16;
        TextName2.fontStyle = FontStyle.Bold;
        TextName2.color = new Color(0, 0, 0, 1);

        // yy is lowered before each row. Entries 0 to 4 land at y -60, -90, -120, -150 and -180 in
        // the left column (anchor x 0, offset 40). At entry 5, yy would be -210 but is reset to
        // -60, so entries 5 onward fill the right column (anchor x 0.5, offset -80) from one row
        // under the headings.
        var i = 0;
        foreach (KeyValuePair<string, bool> _key in DeviceConsole.SETLOG)
        {
            yy -= 30;
            if (i == 5)
                yy = -60;

            if (i <= 4)
                CreateSettingPanel(_key.Key, _key.Value, yy, SettingPanel, 0, 0, 40);
            else
                CreateSettingPanel(_key.Key, _key.Value, yy, SettingPanel, 0.5f, 0.5f, -80);
            i++;
        }
        GameObject ButtonX = new GameObject("BtnClose", typeof(Text), typeof(Button));
        ButtonX.transform.SetParent(SettingPanel.transform);
        Text textX = ButtonX.GetComponent<Text>();
        Button ButtonXB = ButtonX.GetComponent<Button>();
        RectTransform rectX = ButtonX.GetComponent<RectTransform>();
        rectX.anchorMax = new Vector2(1, 1);
        rectX.anchorMin = new Vector2(1, 1);
        rectX.sizeDelta = new Vector2(30, 30);
        // A 30x30 rect centred at (-15, -15) from the top-right anchor puts the X flush in the
        // panel's corner.
        rectX.anchoredPosition3D = new Vector3(-15, -15, 0);
        textX.text = "X";
        textX.font = arialFont;
        textX.lineSpacing = 1;
        textX.color = new Color(0, 0, 0, 1);
        textX.alignment = TextAnchor.MiddleCenter;

        ButtonXB.onClick.AddListener(delegate
        {
            SettingPanel.SetActive(false);
        });

        GameObject ButtonS = new GameObject("BtnSave", typeof(Text), typeof(Button));
        ButtonS.transform.SetParent(SettingPanel.transform);
        Text textS = ButtonS.GetComponent<Text>();
        Button ButtonSB = ButtonS.GetComponent<Button>();
        RectTransform rectS = ButtonS.GetComponent<RectTransform>();
        rectS.anchorMax = new Vector2(1, 1);
        rectS.anchorMin = new Vector2(1, 1);
        rectS.sizeDelta = new Vector2(60, 30);
        // Centred 70 in from the right edge, the 60-wide Save button spans -100 to -40, which
        // leaves a 10-unit gap before the X button.
        rectS.anchoredPosition3D = new Vector3(-70, -15, 0);
        textS.text = "Save";
        textS.font = arialFont;
        textS.lineSpacing = 1;
        textS.fontSize = 18;
        textS.fontStyle = FontStyle.Bold;
        textS.color = new Color(0, 0, 0, 1);
        textS.alignment = TextAnchor.MiddleCenter;

        ButtonSB.onClick.AddListener(delegate
        {
            // Nothing here reads the toggles back, because each toggle wrote its state into the
            // dictionaries when it changed.
            DeviceConsole.SaveLog();
        });
    }

    /// <summary>
    /// Builds one labelled checkbox; maxX and minX are its horizontal anchor bounds. The parent's
    /// name decides whether the toggle edits SETLOG or SETFIL.
    /// </summary>
    public void CreateSettingPanel(string nameKey, bool val, int yy, GameObject parent, float maxX, float minX, int xx)
    {
        // The hierarchy is Toggle > Background > Checkmark, with Label also under Toggle.
        // Background is the tint target, and Checkmark is the graphic shown while the toggle is
        // on.
        GameObject Toggle = new GameObject("Toggle", typeof(Image), typeof(Toggle));

        GameObject Background = new GameObject("Background", typeof(Image));

        GameObject Checkmark = new GameObject("Checkmark", typeof(Image));

        GameObject Label = new GameObject("Label", typeof(Text));

        Toggle.transform.SetParent(parent.transform);
        Background.transform.SetParent(Toggle.transform);
        Checkmark.transform.SetParent(Background.transform);
        Label.transform.SetParent(Toggle.transform);
        Text text = Label.GetComponent<Text>();
        text.text = nameKey;
        text.font = arialFont;
        text.lineSpacing = 1;
        text.alignment = TextAnchor.MiddleLeft;
        text.color = new Color(0, 0, 0, 1);
        RectTransform rectLABEL = text.GetComponent<RectTransform>();
        // rectLABEL and rectT are the same RectTransform, so the anchors set a few lines below are
        // the ones that hold.
        rectLABEL.anchorMin = new Vector2(0, 0);
        rectLABEL.anchorMax = new Vector2(1, 1);
        Image imageCheckMark = Checkmark.GetComponent<Image>();
        imageCheckMark.GetComponent<RectTransform>().sizeDelta = new Vector2(10, 10);
        imageCheckMark.GetComponent<Image>().color = new Color(0, 0, 0, 1);
        imageCheckMark.type = Image.Type.Simple;
        Image imageBackground = Background.GetComponent<Image>();
        imageBackground.type = Image.Type.Sliced;
        Background.GetComponent<RectTransform>().sizeDelta = new Vector2(10, 10);

        RectTransform rectT = text.GetComponent<RectTransform>();
        rectT.anchorMin = new Vector2(1, 0.5f);
        rectT.anchorMax = new Vector2(1, 0.5f);
        rectT.sizeDelta = new Vector2(90, 30);
        // Anchored at the toggle's right-middle and centred 50 to the right, the 90-wide label
        // spans 5 to 95 units past the toggle's right edge.
        rectT.anchoredPosition3D = new Vector3(50, 0, 0);

        Toggle ToggleToggle = Toggle.GetComponent<Toggle>();
        ToggleToggle.transition = Selectable.Transition.ColorTint;
        ToggleToggle.targetGraphic = imageBackground;
        // isOn is set from the stored value before any listener is attached, so building the
        // toggle fires no handler and leaves the dictionary untouched.
        ToggleToggle.isOn = val;
        ToggleToggle.graphic = imageCheckMark;

        ToggleToggle.GetComponent<RectTransform>().anchorMax = new Vector2(maxX, 1);
        ToggleToggle.GetComponent<RectTransform>().anchorMin = new Vector2(minX, 1);
        // Because maxX equals minX, both anchors meet at one point on the parent's top edge, and
        // (xx, yy) offsets the toggle's centre from that point.
        ToggleToggle.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(xx, yy, 0);
        ToggleToggle.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);

        if (parent.name == "settingPanel")
        {

            // The bool argument is ignored: the handler flips the stored entry and writes it back
            // to isOn. The entry starts equal to isOn and flips with it, so the write sets a value
            // the toggle already has, which Toggle ignores without raising another event. Example:
            // the toggle is off and the entry is false; a click sets isOn true, the entry becomes
            // true, and isOn = true changes nothing.
            ToggleToggle.onValueChanged.AddListener((on) =>
            {
                DeviceConsole.SETLOG[nameKey] = !DeviceConsole.SETLOG[nameKey];
                ToggleToggle.isOn = DeviceConsole.SETLOG[nameKey];
                if (nameKey == "filter")
                {
                    // Shows or hides the input field and the filter toggles that Filterview nested
                    // under this label.
                    int nChildren = Label.transform.childCount;
                    for (int i = 0; i < nChildren; i++)
                    {
                        Label.transform.GetChild(i).gameObject.SetActive(ToggleToggle.isOn);
                    }
                }
                if (nameKey == "active")
                {
                    // GetComponentInChildren returns the first Text under each entry. For a
                    // LogItem entry that is the TextLoG line, built with raycastTarget off, so
                    // turning the option on lets clicks on that line reach the entry's Button.
                    int nChildren = LogContainer.transform.childCount;
                    for (int i = 0; i < nChildren; i++)
                    {
                        LogContainer.transform.GetChild(i).gameObject.GetComponentInChildren<Text>().raycastTarget = ToggleToggle.isOn;
                    }
                }
            });
        }
        else
        {
            // Toggles built by Filterview have the filter label as their parent, not settingPanel,
            // so they take this branch. Here they flip their entry in SETFIL, written back the
            // same way.
            ToggleToggle.onValueChanged.AddListener((on) =>
            {
                DeviceConsole.SETFIL[nameKey] = !DeviceConsole.SETFIL[nameKey];
                ToggleToggle.isOn = DeviceConsole.SETFIL[nameKey];
            });
        }
        // The "filter" option gets its input field and its list of filter toggles nested under its
        // own label, shown only while it is on. A filter text that reads "filter" gets no list.
        if (nameKey == "filter" && parent.name == "settingPanel")
        {
            // Filterview's toggles are parented to Label, so this branch never runs for them and
            // the nesting stops after one level.
            Filterview(Label);
            // The new children start active, so they are switched to match the option's initial
            // value.
            for (int i = 0; i < Label.transform.childCount; i++)
                Label.transform.GetChild(i).gameObject.SetActive(val);
        }
    }

    /// <summary>
    /// Builds one unparented log entry: a tinted background whose VerticalLayoutGroup stacks a
    /// message line over a stack line, both green, bold, size-16 Arial. No text is set here.
    /// Clicking the entry flips the stack line's enabled state, hiding or showing it.
    /// </summary>
    public static GameObject LogItem(int typelog)
    {
        GameObject LogItem = new GameObject("UILoG", typeof(Image), typeof(VerticalLayoutGroup), typeof(Button));
        GameObject TextLoG = new GameObject("TextLoG", typeof(Text));
        GameObject TextLoGStack = new GameObject("TextStackLoG", typeof(Text));

        Text txt1 = TextLoG.GetComponent<Text>();
        Text txt2 = TextLoGStack.GetComponent<Text>();
        txt1.font = txt2.font = arialFont;
        txt1.lineSpacing = txt2.lineSpacing = 1;
        txt1.fontSize = txt2.fontSize = 16;
        txt1.fontStyle = txt2.fontStyle = FontStyle.Bold;
        txt1.alignment = txt2.alignment = TextAnchor.MiddleLeft;
        txt1.color = txt2.color = new Color32(0, 255, 0, 255);
        TextLoG.transform.SetParent(LogItem.transform);
        TextLoGStack.transform.SetParent(LogItem.transform);
        LogItem.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0);
        LogItem.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        LogItem.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        TextLoGStack.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0);
        TextLoGStack.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        TextLoGStack.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);

        Button ButtonLog = LogItem.GetComponent<Button>();
        ButtonLog.onClick.AddListener(delegate
        {
            txt2.enabled = !txt2.enabled;
        }
        );

        Image image = LogItem.GetComponent<Image>();
        // Color32 takes bytes. Type 4 is therefore an opaque near-black (1, 1, 1, 255), while the
        // others use alpha 70 of 255, about 27 percent. Values outside 1 to 6 get the same
        // translucent black as 1 and 5.
        if (typelog == 1)
            image.color = new Color32(0, 0, 0, 70);
        else if (typelog == 2)
            image.color = new Color32(255, 255, 0, 70);
        else if (typelog == 3)
            image.color = new Color32(255, 0, 0, 70);
        else if (typelog == 4)
            image.color = new Color32(1, 1, 1, 255);
        else if (typelog == 5)
            image.color = new Color32(0, 0, 0, 70);
        else if (typelog == 6)
            image.color = new Color32(0, 170, 170, 70);
        else
            image.color = new Color32(0, 0, 0, 70);
        // At creation, neither the background nor the message line takes raycasts. Clicks reach
        // the Button through the stack line while it is enabled, or through the message line after
        // the "active" toggle turns its raycasts on.
        TextLoG.GetComponent<Text>().raycastTarget = false;
        image.raycastTarget = false;

        return LogItem;
    }

    /// <summary>
    /// Builds the filter input field at Parent's right-middle, then one SETFIL toggle per filter
    /// stacked downward under Parent. Parent is the filter option's label.
    /// </summary>
    public void Filterview(GameObject Parent)
    {
        GameObject inputField = new GameObject("InputField", typeof(Image), typeof(InputField));
        GameObject Placeholder = new GameObject("Placeholder", typeof(Text));
        GameObject Text = new GameObject("Text", typeof(Text));
        inputField.transform.SetParent(Parent.transform);
        Placeholder.transform.SetParent(inputField.transform);
        Text.transform.SetParent(inputField.transform);

        RectTransform rectT = inputField.GetComponent<RectTransform>();

        rectT.anchorMax = new Vector2(1, 0.5f);
        rectT.anchorMin = new Vector2(1, 0.5f);
        rectT.sizeDelta = new Vector2(60, 30);
        rectT.anchoredPosition3D = new Vector3(0, 0, 0);

        Text txt1 = Placeholder.GetComponent<Text>();
        Text txt2 = Text.GetComponent<Text>();
        txt1.text = "Add";
        txt1.font = txt2.font = arialFont;
        txt1.lineSpacing = txt2.lineSpacing = 1;
        txt1.fontSize = txt2.fontSize = 16;
        txt1.fontStyle = txt2.fontStyle = FontStyle.Italic;
        txt1.alignment = txt2.alignment = TextAnchor.MiddleCenter;
        txt2.color = txt1.color = new Color(0, 0, 0, 1);

        InputField fieldInput = inputField.GetComponent<InputField>();
        fieldInput.textComponent = txt2;
        fieldInput.placeholder = txt1;
        // Only the first newline is removed, and empty text or an existing filter is ignored. A
        // new filter is stored as enabled, then every current child of Parent is destroyed and the
        // view is rebuilt so the new toggle appears.
        fieldInput.onEndEdit.AddListener(delegate (string a)
        {
            string texlines = a;
            int newlineCharacter = texlines.IndexOf('\n');
            if (newlineCharacter >= 0)
            {
                texlines = texlines.Remove(newlineCharacter, 1);
            }
            if (string.IsNullOrEmpty(texlines))
                return;
            if (DeviceConsole.SETFIL.ContainsKey(texlines))
                return;
            DeviceConsole.SETFIL.Add(texlines, true);
            // The count is taken before the rebuild, and Destroy only takes effect at the end of
            // the frame. The loop therefore removes exactly the old children, including this input
            // field, while the child indices stay stable.
            int nChildren = Parent.transform.childCount;
            for (int i = 0; i < nChildren; i++)
            {
                Destroy(Parent.transform.GetChild(i).gameObject);
            }
            Debug.Log(DeviceConsole.SETFIL.ContainsValue(true));
            Filterview(Parent);
        });

        // yy drops before each row, so the first filter toggle sits at y -40 and each next one 30
        // lower. Each is anchored at Parent's top-left and offset 40 to the right.
        int yy = -10;
        foreach (KeyValuePair<string, bool> _key in DeviceConsole.SETFIL)
        {
            yy -= 30;
            CreateSettingPanel(_key.Key, _key.Value, yy, Parent, 0, 0, 40);
        }
    }
}
