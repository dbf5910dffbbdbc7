// The host's part: builds in code the scene and the prefabs that the Unity editor would hold,
// with every field the scripts read set and every button and slider wired as a scene would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class PainterScene
{
    /// <summary>
    /// Builds every prefab first, then the camera and canvas with all their children, then fills
    /// the scripts' fields, and only at the end switches the two roots on; as Make leaves each root
    /// inactive, no script wakes while a field it reads is still unset.
    /// </summary>
    public static void Build()
    {
        // A prefab with no points under the path "line"; the four tutorial lines get fixed points,
        // under the paths the tutorial pages are given further down.
        Line("line");
        Line("Tutorial/Line_Draw", new Vector3(-2, -1), new Vector3(0, 1), new Vector3(2, -1));
        Line("Tutorial/Line_Insert", new Vector3(-2, 0), new Vector3(2, 0));
        Line("Tutorial/Line_Play1", new Vector3(0, -2), new Vector3(0, 2));
        Line("Tutorial/Line_Play2", new Vector3(-1, 1), new Vector3(0, 2), new Vector3(1, 1));

        // The message box is built as a prefab, with its label and wired buttons added before
        // registration; the list item below keeps a reference to this asset.
        GameObject msgBoxPrefab = Make("Msg_box", null, typeof(MsgBox));
        MsgBox msgBox = msgBoxPrefab.GetComponent<MsgBox>();
        msgBox.msg = Label("Text_Msg", msgBoxPrefab.transform, "");
        Button("Btn_OK", msgBoxPrefab.transform, msgBox, "OnBtnOkClick");
        Button("Btn_Cancel", msgBoxPrefab.transform, msgBox, "OnBtnCancelClick");
        Prefab("Msg_box", msgBoxPrefab);

        GameObject item = Make("Image_bg", null, typeof(SetText), typeof(OnButtonPressed));
        item.GetComponent<SetText>().imgname = Label("Text_Name", item.transform, "");
        // This reference points outside the item, so a copy made by Instantiate keeps pointing at
        // the message box prefab itself, since Clone remaps only objects inside the copied
        // hierarchy.
        item.GetComponent<OnButtonPressed>().msg_box = msgBoxPrefab;
        // Passing item puts the Button on the item's root rather than on a new child; the name and
        // parent arguments are then unused.
        Button("Image_bg", null, item.GetComponent<OnButtonPressed>(), "OnClick", item);
        // A RawImage child, which Show lists once a texture has been set on it.
        Make("Image_pic", item.transform, typeof(RawImage));
        Prefab("Image_bg", item);

        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(Painter), typeof(ray2d));
        camera.transform.localPosition = new Vector3(0, 0, -10);
        GameObject canvas = Make("Canvas", null, typeof(UIManager), typeof(Btn));
        Painter painter = camera.GetComponent<Painter>();
        UIManager uimanager = canvas.GetComponent<UIManager>();
        Btn btn = canvas.GetComponent<Btn>();
        Transform c = canvas.transform;

        // The tool bar, a child of the canvas whose RectTransform is later handed to the painter
        // as UIcontainer.
        GameObject container = Make("UI", c);
        Transform bar = container.transform;
        GameObject play = Button("Btn_Play", bar, painter, "OnBtnPlayClick");
        GameObject erase = Button("Btn_Erase", bar, painter, "OnBtnEraseClick");
        GameObject rec = Button("Btn_Rec", bar, painter, "OnBtnRecClick");
        // For example "Insert" makes Btn_Insert, wired to Painter.OnBtnInsertClick.
        foreach (string name in new[] { "Previous", "Next", "Insert", "Delete", "Cpy" })
            Button("Btn_" + name, bar, painter, "OnBtn" + name + "Click");
        GameObject menuButton = Button("Btn_Menu", bar, btn, "OnBtnMenuClick");
        Button("Btn_Close", bar, btn, "OnBtnCloseClick");
        GameObject penButton = Button("Btn_PenColor", bar, btn, "OnBtnPenColorPanelClick");
        GameObject eraseButton = Button("Btn_EraseSize", bar, btn, "OnBtnEraseSizePanelClick");
        GameObject speedButton = Button("Btn_PlaySpeed", bar, btn, "OnBtnPlaySpeedPanelClick");
        // Of the three panel buttons only the pen colour one starts visible; these two are
        // switched off.
        eraseButton.SetActive(false);
        speedButton.SetActive(false);

        // Window makes a hidden child of the canvas with its own Btn_Hide calling the named Btn
        // method.
        GameObject menu = Window("Win_Menu", c, btn, "OnBtnMenu_HideClick");
        Button("Btn_Save", menu.transform, painter, "OnBtnSaveClick");
        Button("Btn_Open", menu.transform, painter, "OnBtnOpenClick");
        Button("Btn_Help", menu.transform, painter, "OnBtnHelpClick");
        GameObject open = Make("Win_Open", c, typeof(WinOpen));
        Button("Btn_Hide", open.transform, open.GetComponent<WinOpen>(), "OnBtnClose");
        // The nested calls run innermost first: Img_bg under the window, then ScrollView, Viewport
        // and Content each under the one before, and WinOpen.content gets the deepest one.
        open.GetComponent<WinOpen>().content = Make("Content", Make("Viewport", Make("ScrollView", Make("Img_bg", open.transform).transform).transform).transform).transform;
        open.SetActive(false);
        // Panel returns the PenColor on a "container" child, so the window itself is that
        // PenColor's parent, which the windows list below relies on.
        PenColor pen = Panel("Win_PenColor", c, btn, "OnBtnPenColorPanel_HideClick", "Slider_PenSize", "OnPenSizeChanged", painter);
        string[] colors = { "Black", "Red", "Green", "Blue", "Yellow" };
        Color[] values = { new Color(0, 0, 0), new Color(1, 0, 0), new Color(0, 0.6f, 0), new Color(0, 0, 1), new Color(1, 0.8f, 0) };
        // One swatch per name goes under the container, coloured from values by the same index, so
        // values needs at least as many entries as colors.
        for (int i = 0; i < colors.Length; i++)
            Make("Color_" + colors[i], pen.transform, typeof(Image), typeof(Button), typeof(SelectedColor)).GetComponent<Image>().color = values[i];
        PenColor eraser = Panel("Win_EraseSize", c, btn, "OnBtnEraseSizePanel_HideClick", "Slider_EraseSize", "OnEraserSizeChanged", painter);
        PenColor speed = Panel("Win_PlaySpeed", c, btn, "OnBtnPlaySpeedPanel_HideClick", "Slider_PlaySpeed", "OnPlaySpeedChanged", painter);
        // Only the play speed panel gets a frame label.
        speed.text_frame = Label("Text_Frame", speed.transform, "");
        Text tip = Label("Text_tip", c, "");
        tip.gameObject.SetActive(false);

        GameObject tutorial = Make("Tutorial", c, typeof(Tutorial));
        tutorial.SetActive(false);
        // The scale page is pointed at the menu button, and the icon animation page further down
        // at the play button.
        Tutorial_Content_Scale scale = Page(tutorial, typeof(Tutorial_Content_Scale)) as Tutorial_Content_Scale;
        scale.Target_Btn = menuButton;
        (Page(tutorial, typeof(Tutorial_Draw1_Draw)) as Tutorial_Draw1_Draw).linename = "Tutorial/Line_Draw";
        (Page(tutorial, typeof(Tutorial_Insert)) as Tutorial_Insert).linename = "Tutorial/Line_Insert";
        Tutorial_Play tutorialPlay = Page(tutorial, typeof(Tutorial_Play)) as Tutorial_Play;
        tutorialPlay.linename1 = "Tutorial/Line_Play1";
        tutorialPlay.linename2 = "Tutorial/Line_Play2";
        (Page(tutorial, typeof(Tutorial_Icon_Anim)) as Tutorial_Icon_Anim).target = play;
        // pages is filled from the tutorial's children in the order the Page calls added them, so
        // the scale page is first and the icon animation page fifth.
        tutorial.GetComponent<Tutorial>().pages = new GameObject[tutorial.transform.childCount];
        for (int i = 0; i < tutorial.transform.childCount; i++)
            tutorial.GetComponent<Tutorial>().pages[i] = tutorial.transform.GetChild(i).gameObject;

        // The order matters: win_pen_panel and win_erase_panel below are read back from indexes 2
        // and 3, the pen colour and erase size windows.
        uimanager.windows = new[] { open, menu, pen.transform.parent.gameObject, eraser.transform.parent.gameObject, speed.transform.parent.gameObject };
        uimanager.buttons = new[] { penButton, eraseButton, speedButton };
        uimanager.msg_box = msgBoxPrefab;
        uimanager.Text_tip = tip;
        btn.win_menu = menu;
        btn.win_pen_panel = uimanager.windows[2];
        btn.win_erase_panel = uimanager.windows[3];
        btn.uimanager = uimanager;

        painter.canvasGameObject = canvas;
        painter.Win_open = open;
        // The play and erase labels start empty and carry a LocalizationText key; the record label
        // has fixed text and no key.
        painter.Text_Btn_Play = Label("Text_Btn_Play", play.transform, "", "play");
        painter.Text_Btn_Erase = Label("Text_Btn_Erase", erase.transform, "", "erase");
        painter.Text_Btn_Rec = Label("Text_Btn_Rec", rec.transform, "录制");
        painter.Text_PageNum = Label("Text_PageNum", bar, "1");
        painter.Btn_PenColor = penButton;
        painter.Btn_EraseSize = eraseButton;
        painter.Btn_PlaySpeed = speedButton;
        painter.image_btn_erase = erase.GetComponent<Image>();
        painter.image_btn_play = play.GetComponent<Image>();
        painter.eraser_width = 0.1f;
        painter.scrollbar_value = 0.2f;
        painter.line_color = new Color(0, 0, 0);
        painter.UIcontainer = container.GetComponent<RectTransform>();
        painter.penColor = pen;
        painter.uimanager = uimanager;
        painter.tutorial = tutorial;

        // Switching on runs Awake and OnEnable for every script under the canvas before those on
        // the camera; Start waits for the first Engine.Frame.
        canvas.SetActive(true);
        camera.SetActive(true);
    }

    // A root is made inactive, so its scripts wake only once the scene switches it on.
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        // A child is only parented and stays active itself, so it wakes when its root is switched
        // on.
        if (parent == null) go.SetActive(false); else go.transform.parent = parent;
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    static void Prefab(string path, GameObject prefab)
    {
        // Registering takes the object out of the scene roots, so Engine.Scene, GameObject.Find
        // and Show no longer reach it.
        Engine.RegisterPrefab(path, prefab);
        // activeSelf is set so copies made by Instantiate start active, while the asset itself
        // never wakes, as an asset root is never active in the hierarchy.
        prefab.SetActive(true);
    }

    static void Line(string path, params Vector3[] points)
    {
        // The object is named after the last path segment: "Tutorial/Line_Draw" gives "Line_Draw",
        // and for "line", with no slash, LastIndexOf gives -1, plus 1 is 0, so the whole name.
        GameObject line = Make(path.Substring(path.LastIndexOf('/') + 1), null, typeof(LineRenderer));
        LineRenderer lineRenderer = line.GetComponent<LineRenderer>();
        lineRenderer.positionCount = points.Length;
        lineRenderer.SetPositions(points);
        lineRenderer.startColor = lineRenderer.endColor = new Color(0, 0, 0);
        lineRenderer.startWidth = lineRenderer.endWidth = 0.05f;
        Prefab(path, line);
    }

    // A button on its own object, or with item, on that object.
    static GameObject Button(string name, Transform parent, UnityEngine.Object target, string method, GameObject item = null, params object[] args)
    {
        GameObject go = item ?? Make(name, parent, typeof(Image));
        // The listener keeps the target, the method name and args; Page uses args to pass false to
        // SetActive.
        go.AddComponent<Button>().onClick.AddPersistentListener(target, method, args);
        return go;
    }

    static Text Label(string name, Transform parent, string text, string key = null)
    {
        GameObject go = Make(name, parent, typeof(Text));
        go.GetComponent<Text>().text = text;
        if (key != null) go.AddComponent<LocalizationText>().key = key;
        return go.GetComponent<Text>();
    }

    static GameObject Window(string name, Transform parent, Btn btn, string hide)
    {
        GameObject window = Make(name, parent);
        Button("Btn_Hide", window.transform, btn, hide);
        // The window is switched off after its hide button is added; under the inactive canvas
        // nothing in it has woken yet.
        window.SetActive(false);
        return window;
    }

    static PenColor Panel(string name, Transform parent, Btn btn, string hide, string slider, string changed, Painter painter)
    {
        // The nesting is the window, then the container holding PenColor, then the scrollbar and
        // the preview image inside the container.
        PenColor panel = Make("container", Window(name, parent, btn, hide).transform, typeof(PenColor)).GetComponent<PenColor>();
        panel.scrollbar = Make(slider, panel.transform, typeof(Scrollbar)).GetComponent<Scrollbar>();
        // The scrollbar calls the PenColor method named by changed, such as OnPenSizeChanged for
        // the pen colour panel.
        panel.scrollbar.onValueChanged.AddPersistentListener(panel, changed);
        panel.previewPenColorAndSize = Make("Preview", panel.transform, typeof(Image));
        panel.SizeScale = 1;
        panel.painter = painter;
        return panel;
    }

    // A tutorial page with its script, and a button that switches the page off.
    static MonoBehaviour Page(GameObject tutorial, Type script)
    {
        // The page object is named after its script type, for example "Tutorial_Insert".
        GameObject page = Make(script.Name, tutorial.transform, script);
        // The next button targets the page object and calls SetActive with the stored false, so a
        // press hides its own page.
        Button("Btn_Tutorial_Next", page.transform, page, "SetActive", null, false);
        page.SetActive(false);
        // The page object holds only its RectTransform and the script, so the first MonoBehaviour
        // found is the script.
        return (MonoBehaviour)page.GetComponent<MonoBehaviour>();
    }
}
