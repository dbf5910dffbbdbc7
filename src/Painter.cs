/*
 * Runs a page-based drawing and flip-book tool. In the stop state a press creates a LineRenderer
 * under the current page object, and the draw state adds points to it until release. Pages are
 * GameObjects in PageList, with cur_p as the shown index and currentPage as the object new strokes
 * go under. ShowPage activates the current page, shows the previous page at alpha 0.1 as an onion
 * skin, and hides the rest. Update runs a small state machine on GameState.state, and FixedUpdate
 * steps through pages during playback. Saving turns pages into Save data written with
 * BinaryFormatter and adds a FileInfo to a list file; loading rebuilds pages from that data
 * through SaveDataBinder.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

public class Painter : MonoBehaviour {

    /// <summary>
    /// Fraction of the screen width left empty on each side of UIcontainer; Start sets it to 0.03
    /// for the device models it lists.
    /// </summary>
    public float margin = 0.0f;//UI边缘边距
    public GameObject text_debug;
    public GameObject canvasGameObject;     // 画布
    /// <summary>
    /// Raised by one for each new stroke, so every stroke, eraser strokes included, draws above all
    /// earlier ones.
    /// </summary>
    public int sortingOrder ;               //线条UI层次
    public GameObject Win_open;             // 打开文件窗口，点击打开按钮显示
    public Text Text_Btn_Play;              // 播放文字
    public Text Text_Btn_Erase;             // 擦除文字
    public GameObject Btn_PenColor;         // 画笔按钮
    public GameObject Btn_EraseSize;        // 橡皮擦按钮
    public GameObject Btn_PlaySpeed;        // 播放速度按钮
    public Text Text_Btn_Rec;               // 录制文字
    public Text Text_PageNum;               //当前页
    public Image image_btn_erase;           //橡皮擦图像
    public Image image_btn_play;            //播放图像
    /// <summary>
    /// Set by PenColor from its scrollbar, giving 0.005 at value 0 up to 0.1 at value 1; copied
    /// into each new stroke when it starts.
    /// </summary>
    public float line_width;                //画笔大小
    public float eraser_width;              //橡皮大小
    /// <summary>
    /// Initial scrollbar position that Start pushes into penColor before it syncs line_width.
    /// </summary>
    public float scrollbar_value;
    public Color line_color;                //线条颜色
    /// <summary>
    /// Pen colour at startup, restored by ResetScene.
    /// </summary>
    private Color line_color_saved;         //存储默认颜色
    /// <summary>
    /// Pen colour and width saved when the eraser turns on, and restored when it turns off.
    /// </summary>
    private Color line_color_old;           //备份旧颜色，再次显示时用
    private float line_width_old;           //备份旧粗细，再次显示时用
    public RectTransform UIcontainer;

    #region Private Members

    public PenColor penColor;            //     画笔工具，颜色和画笔粗细预览
    private bool play_flag;                 //播放
    /// <summary>
    /// Public so PenColor.ChangeColor can leave the white eraser colour alone while erasing.
    /// </summary>
    public bool erase_flag;                 //擦除
    private bool rec_flag;                  //录制 
    private bool draw_flag;                 // 绘画标志
    /// <summary>
    /// FixedUpdate tick counter; a page change happens when it is a multiple of FS.
    /// </summary>
    private int idx_update;                 // FixedUpdate 帧索引
    private int p;                          //页索引
    /// <summary>
    /// Index into PageList of the shown page; navigation keeps it within 0..PageList.Count-1.
    /// </summary>
    private int cur_p;                      //当前页数
    /// <summary>
    /// Lets Update rewrite the page label only on frames where cur_p changed.
    /// </summary>
    private int last_p;                     //记录上次翻页时页数
    private bool Tutorial_Started;          // 是否开始了新手教学
    private FileInfo fileInfo;              //保存文件信息
    private bool isAdShowed;                //是否显示广告
    /// <summary>
    /// Set when Tutorial inserts two pages; Update then deletes two pages once the tutorial panel
    /// is closed.
    /// </summary>
    private bool hasTutorial;
    /// <summary>
    /// Page that new strokes are parented to; page operations expect it to be PageList[cur_p].
    /// </summary>
    private GameObject currentPage;               //当前页对象
    private List<GameObject> PageList;      //页列表
    private LineRenderer lineRenderer;      //画线组件
    private Vector3 position;               //记录当前点位置
    /// <summary>
    /// Next LineRenderer slot GameDraw will write.
    /// </summary>
    private int index;                      //线索引
    /// <summary>
    /// Number of points accepted so far for the stroke being drawn.
    /// </summary>
    private int LengthOfLineRenderer; //线条长度

    #endregion

    public UIManager uimanager;
    public GameObject tutorial;

    // 控制执行速度用参数
    float m_LastUpdateShowTime = 0.0f; //上一次更新帧的时间;
    /// <summary>
    /// Number of FixedUpdate ticks each page stays on screen during playback; PenColor sets it
    /// between 1 and 100.
    /// </summary>
    public int FS = 5;                      // 播放每5 FixcedUpdate停留一帧

    // Ad
    private InterstitialAd interstitial;

    private static string appId = "YOUR_ADMOB_APP_ID";

    private static string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    private void RequestInterstitial()
    {

        // Loads a single interstitial that Update shows later once its conditions hold.
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);


    }

    void Awake()
    {

        // The Mobile Ads SDK is initialised here, before RequestInterstitial loads the first ad.
        Application.targetFrameRate = 100;

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        RequestInterstitial();

    }

    // Use this for initialization
    void Start()
    {
        GameState.state = State.stop;
        // Drawing starts with one empty page, which is both PageList[0] and currentPage.
        PageList = new List<GameObject>();
        currentPage = new GameObject();
        PageList.Add(currentPage);

        m_LastUpdateShowTime = Time.realtimeSinceStartup;

        // Only the device model strings listed below change the margin; any other device keeps the
        // value set on the component.
        switch (SystemInfo.deviceModel)
        {
            case "iPhone10,3":
            case "iPhone10,6":
            case "iPhone11,2":
            case "iPhone11,6":
            case "iPhone11,4":
            case "iPhone11,8":
                margin = 0.03f;
                break;
        }

        // With margin 0.03 the container spans x anchors 0.03 to 0.97 and keeps the full height.
        UIcontainer.anchorMin = new Vector2(margin, 0);
        UIcontainer.anchorMax = new Vector2(1 - margin, 1);

        line_color_saved = line_color;
        // Setting the scrollbar and then calling OnPenSizeChanged makes line_width match it; for
        // example value 0.5 gives 0.005 + 0.095 * 0.5 = 0.0525.
        penColor.scrollbar.value = scrollbar_value;
        penColor.OnPenSizeChanged();


        // On later launches Tutorial_Started is set at once, which lets the interstitial show. On
        // the first launch a message box offers the tutorial, and the key is written right away so
        // the offer is made only once.
        if (PlayerPrefs.HasKey("FirstLogin"))
        {
            Debug.Log("这不是第一次登录，不执行方法");
            Tutorial_Started = true;
        }
        else
        {
            Debug.Log("这是第一次打开APP，下面执行教学方法");
            string isTutorial = LocalizationManager.GetInstance.GetValue("isTutorial");
            uimanager.MsgBox(isTutorial);

            PlayerPrefs.SetInt("FirstLogin", 10);
            Debug.Log("首次打开数据存储成功，下次可直接调取");
        }

    }

    // 新手教学
    public void Tutorial()
    {
        Debug.Log("这里是新手教程程序代码！");
        // Adds two blank pages after the current one for the tutorial to use; Update removes two
        // pages again after the panel closes.
        OnBtnInsertClick();
        OnBtnInsertClick();

        hasTutorial = true;
        tutorial.SetActive(true);
        Tutorial_Started = true;

    }

    //新手教学按钮
    public void OnBtnHelpClick()
    {
        uimanager.CloseAllWindow();
        Tutorial();
    }


    // 用FixedUpdate 代替帧索引更新

    void FixedUpdate()
    {
        // After a reset to 0 and the increment below, the next change comes exactly FS ticks
        // later; with FS = 5 pages change at ticks 0, 5, 10. The modulo wraps playback from the
        // last page back to page 0.
        if (play_flag && ((idx_update % FS) == 0))
        {
            idx_update = 0;
            PageList[cur_p].SetActive(false);
            cur_p = (cur_p + 1) % PageList.Count;
            PageList[cur_p].SetActive(true);
        }

        idx_update++;
    }

    void Update()
    {
        
        if (cur_p != last_p)
        {
            // The label is one-based, so cur_p 0 shows "1".
            Text_PageNum.text = (cur_p + 1).ToString();
            last_p = cur_p;
        }

        // 新手教学栏关闭后显示opening 广告
        if (interstitial.IsLoaded() && !isAdShowed && Tutorial_Started && !tutorial.activeSelf)
        {
            isAdShowed = true;
            interstitial.Show();
        }
        if (hasTutorial && !tutorial.activeSelf)
        {
            hasTutorial = false;
            // Two deletes match the two inserts made by Tutorial, each removing the current page.
            OnBtnDeleteClick();
            OnBtnDeleteClick();
        }

        // GAME FSM
        switch (GameState.state)
        {
            case State.play:
                GamePlay();
                break;
            case State.stop:
                GameStop();
                break;

            case State.save:
                GameSave();
                break;
            case State.draw:
                GameDraw();
                break;
        }
    }

    void GamePlay()
    {

    }

    void GameStop()
    {

        // A touch over a UI element does not start a stroke. The stroke itself starts from mouse
        // button 0, which Unity also reports for the first touch.
        if (Input.touchCount>0)
        {

            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                draw_flag = false;

            }

            else if (Input.GetMouseButtonDown(0))

            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition) ;
                RaycastHit hit;
                // The raycast result is only logged and does not affect the stroke.
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log("Hit by mouse!");
                }
                // The stroke comes from the "line" prefab in Resources and is parented to
                // currentPage so it belongs to the shown page. Colour and width are copied now, so
                // later pen changes leave it unchanged.
                GameObject lineGameObject = (GameObject)Instantiate(Resources.Load("line"));
                lineGameObject.transform.parent = currentPage.transform;
                lineRenderer = lineGameObject.GetComponent<LineRenderer>();
                lineRenderer.startColor = line_color;
                lineRenderer.endColor = line_color;
                lineRenderer.startWidth = line_width;
                lineRenderer.endWidth = line_width;
                lineRenderer.sortingOrder = sortingOrder++;
                // Point counters restart for the new stroke before the draw state begins adding
                // points.
                LengthOfLineRenderer = 0;
                index = 0;
                GameState.state = State.draw;
            }
        }

    }

    void GameSave()
    {

        if (File.Exists(Application.persistentDataPath + "/" + fileInfo.picName))
        {
            canvasGameObject.SetActive(true);
            ResetScene();
            string saved = LocalizationManager.GetInstance.GetValue("saved");
            uimanager.ShowMsg(saved);
            GameState.state = State.stop;
        }
    }
    void GameDraw()
    {

        // Check touch is ended
        if (Input.GetMouseButtonUp(0))
        {
            // A release with at most one recorded point counts as a tap, and the empty stroke is
            // destroyed.
            if (lineRenderer.positionCount <= 1)
            {
                Destroy(lineRenderer.gameObject);
            }
            GameState.state = State.stop;

        }

        // Check touch is on going
        if (Input.GetMouseButton(0))
        {
            // A depth of 1 places the point one unit in front of the camera.
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
            float l = Vector3.Distance(position, mousePos);
            // A point is added only when the pointer has moved more than 0.0025 world units from
            // the last accepted point; the position count grows by one to make room for it.
            if (l > 0.0025)
            {
                position = mousePos;
                LengthOfLineRenderer++;
                lineRenderer.positionCount = LengthOfLineRenderer;
            }
        }

        //如果晚一次出现，会跳帧产生不连续的线
        while (index < LengthOfLineRenderer)
        {
            // Each newly added slot is filled with the latest accepted position.
            lineRenderer.SetPosition(index, position);
            index++;
        }

    }

    // 遍历每一页lines和points，用来改变alpha
    void SetAlpha(GameObject page, float alpha)
    {
        // Passing true includes inactive strokes, so hidden pages are changed too.
        LineRenderer[] lines = page.GetComponentsInChildren<LineRenderer>(true);
        for (int i = 0; i < lines.Length; i++)
        {
            Color startColor = lines[i].startColor;
            Color endColor = lines[i].endColor;
            //色值为白色的是黑板，不改变透明度
            if (startColor==endColor && endColor ==Color.white)
            {
                continue;
            }
            lines[i].startColor = new Color(startColor.r, startColor.g, startColor.b, alpha);
            lines[i].endColor = new Color(endColor.r, endColor.g, endColor.b, alpha);
        }
    }

    // 隐藏Physic Canvas中的线和页
    void HideAllPage()
    {
        for (int i = 0; i < PageList.Count; i++)
        {
            PageList[i].SetActive(false);
        }
    }

    // 录像按钮
    public void OnBtnRecClick()
    {
        Debug.Log("录制");
        // Only the button label toggles.
        if (rec_flag)
        {
            rec_flag = false;
            Text_Btn_Rec.text = "录制";
        }
        else
        {
            rec_flag = true;
            Text_Btn_Rec.text = "停止";
        }
    }

    // 擦除按钮
    public void OnBtnEraseClick()
    {
        // Ignored during playback. The eraser is a white pen: turning it on stores the pen colour
        // and width, switches to white and eraser_width, and swaps the colour button for the
        // eraser-size button. Turning it off reverses each step.
        if (!play_flag)
        {
            Debug.Log("擦除");

            if (erase_flag)
            {
                erase_flag = false;
                Btn_PenColor.SetActive(true);
                Btn_EraseSize.SetActive(false);
                image_btn_erase.overrideSprite = Resources.Load("Img/UI/erase", typeof(Sprite)) as Sprite;
                line_color = line_color_old;
                line_width = line_width_old;
            }
            else
            {
                erase_flag = true;
                Btn_PenColor.SetActive(false);
                Btn_EraseSize.SetActive(true);
                image_btn_erase.overrideSprite = Resources.Load("Img/UI/paint", typeof(Sprite)) as Sprite;

                line_color_old = line_color;
                line_width_old = line_width;
                line_color = Color.white;
                line_width = eraser_width;

            }
        }
    }

    // 上一页按钮
    public void OnBtnPreviousClick()
    {
        if (!play_flag)
        {
            Debug.Log("上一页");
            // Clamped so pressing previous on the first page stays on page 0.
            cur_p--;
            if (cur_p <= 0)
            {
                cur_p = 0;
                Debug.Log("已经到达第一页");
            }
            ShowPage();
        }
    }

    // 下一页
    public void OnBtnNextClick()
    {
        if (!play_flag)
        {
            Debug.Log("下一页");
            // Clamped so pressing next on the last page stays there.
            cur_p++;
            if (cur_p >= PageList.Count)
            {
                cur_p = PageList.Count - 1;
                Debug.Log("已经到达最后一页");
            }
            ShowPage();
        }
    }

    //显示当前页；把前页的Alpha降到0.1。
    private void ShowPage()
    {
        
        // Example with four pages and cur_p 2: page 1 is active at alpha 0.1, page 2 is active at
        // alpha 1, and pages 0 and 3 are inactive. Hidden pages are reset to alpha 1 so they
        // appear fully opaque when shown again. At cur_p 0 no onion-skin page is shown.
        if (cur_p < PageList.Count)
        {
            for (int i = 0; i < PageList.Count; i++)
            {
                if (i != cur_p && i != cur_p - 1)
                {
                    //关掉其他页
                    SetAlpha(PageList[i], 1);
                    PageList[i].SetActive(false);

                }
                if (i == cur_p - 1)
                {
                    //前一页半透明显示
                    SetAlpha(PageList[i], 0.1f);
                    PageList[i].SetActive(true);

                }
                if (i == cur_p)
                {
                    //激活当前页
                    currentPage = PageList[cur_p];
                    SetAlpha(currentPage, 1);
                    currentPage.SetActive(true);
                }
            }
        }
        else
            Debug.Log("cur_p超出页列表大小");
    }


    // "插入"按钮
    public void OnBtnInsertClick()
    {
        if (!play_flag)
        {
            Debug.Log("插入");
            // The new page goes right after the current one and becomes current. With three pages
            // and cur_p 1, cur_p becomes 2, the page is inserted at index 2, and the old page 2
            // moves to 3. On the last page it is appended.
            cur_p++;
            currentPage = new GameObject();
            if (cur_p >= PageList.Count)
            {
                PageList.Add(currentPage);
            }
            else
            {
                PageList.Insert(cur_p, currentPage);
            }
            // 当cur_p值超过index范围，会报错，MissingReferenceException

            ShowPage();

        }

    }

    // "删除"按钮
    public void OnBtnDeleteClick()
    {
        if (!play_flag)
        {
            Debug.Log("删除");
            // With several pages, the current page object is destroyed, its list entry is removed,
            // and the previous page becomes current; deleting page 0 of three shows the old page 1
            // as the new page 0. With one page left, everything is cleared and a new blank page is
            // added with cur_p 0.
            if (PageList.Count > 1)
            {
                Destroy(currentPage);
                PageList.RemoveAt(cur_p);
                cur_p--;
                if (cur_p <= 0)
                {
                    cur_p = 0;
                }
                currentPage = PageList[cur_p];
                ShowPage();
            }
            else
            {
                ClearAllPages();
                currentPage = new GameObject();
                PageList.Add(currentPage);
            }

        }
    }

    //拓印按钮，从上一页拓印。搞个新物体，把之前页列表中的上一页内容全拿过去，不影响末尾有没有空页(有或没有都覆盖掉)。
    public void OnBtnCpyClick()
    {
        if (!play_flag)
        {
            Debug.Log("拓印");
            // The page before the current one is cloned in place of the current page, so the
            // current page's own strokes are lost.
            if ((cur_p - 1) >= 0)
            {
                Destroy(currentPage);
                PageList.RemoveAt(cur_p);

                currentPage = GameObject.Instantiate(PageList[cur_p - 1]);
                currentPage.name = "New Game Object";

                // The source page is shown as a 0.1-alpha onion skin, so the clone would inherit
                // that faded alpha without this reset.
                SetAlpha(currentPage, 1);

                PageList.Insert(cur_p, currentPage);
            }
            else
            {
                Debug.Log("已经是第一页了，没有可以拓印的页");
            }
        }

    }
    private Save CreateSaveGameObject()
    {
        // currentPage is added first if missing so its strokes are saved as well. Pages and
        // strokes, hidden ones included, are written in list and child order, each with its
        // points, both end colours and both widths.
        Save save = new Save();
        if (PageList.Contains(currentPage) == false)
            PageList.Add(currentPage);
        //遍历页列表中所有页
        for (int j = 0; j < PageList.Count; j++)
        {
            Page page = new Page();
            LineRenderer[] lines = PageList[j].GetComponentsInChildren<LineRenderer>(true);
            for (int i = 0; i < lines.Length; i++)
            {

                Line line = new Line();
                Vector3[] allPosition = new Vector3[lines[i].positionCount];
                lines[i].GetPositions(allPosition);

                line.positions = new List<Vector3Serializer>();
                for (int k = 0; k < allPosition.Length; k++)
                {

                    Vector3Serializer v3 = new Vector3Serializer();
                    v3.x = allPosition[k].x;
                    v3.y = allPosition[k].y;
                    v3.z = allPosition[k].z;
                    line.positions.Add(v3);
                }
                line.startColor.Cl = lines[i].startColor;
                line.endColor.Cl = lines[i].endColor;
                line.startWidth = lines[i].startWidth;
                line.endWidth = lines[i].endWidth;
                page.lines.Add(line);
            }
            save.pages.Add(page);
        }
        return save;
    }

    void ResetScene()
    {
        // play_flag is cleared before OnBtnEraseClick because that method ignores clicks during
        // playback. The toggle restores the pre-eraser width, then the line below restores the
        // startup colour. The scene ends with one fresh page at cur_p 0.
        ClearAllPages();
        uimanager.CloseAllWindow();
        play_flag = false;
        if (erase_flag) OnBtnEraseClick();
        erase_flag = false;
        line_color = line_color_saved;
        Text_PageNum.gameObject.SetActive(true);
        image_btn_play.overrideSprite = Resources.Load("Img/UI/play", typeof(Sprite)) as Sprite;
        image_btn_erase.overrideSprite = Resources.Load("Img/UI/erase", typeof(Sprite)) as Sprite;
        currentPage = new GameObject();
        PageList.Add(currentPage);
    }

    // 清除所有页
    void ClearAllPages()
    {
        // currentPage is added if it is not in the list so it is destroyed too. PageList is left
        // empty, so callers must add a new page.
        if (PageList.Contains(currentPage) == false)
            PageList.Add(currentPage);
        for (int i = 0; i < PageList.Count; i++)
        {
            GameObject.DestroyObject(PageList[i]);
        }
        PageList.Clear();
        cur_p = 0;
    }

    // 日期名
    private string FileName()
    {
        // The local time fields are joined as plain numbers, with no separators or zero padding.
        return "Save" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second;
    }

    //删除文件
    public void DeleteSaveFile(string filename)
    {
        // filename is a base name without extension. The .save and .png files are deleted if
        // present.
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".save"))
        {
            File.Delete(Application.persistentDataPath + "/" + filename + ".save");
        }
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".png"))
        {
            File.Delete(Application.persistentDataPath + "/" + filename + ".png");
        }

        //打开记录保存文件名的列表文件,for循环搜索是否有匹配的文件名，并从列表中删除文件名

        if (File.Exists(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName()))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName(), FileMode.Open);
            SaveFile save = (SaveFile)bf.Deserialize(file);
            file.Close();
            // Every list entry matching filename + ".save" is removed; stepping i back after a
            // removal keeps the next entry from being skipped.
            for (int i = 0; i < save.fileList.Count; i++)
            {
                if (filename + ".save" == save.fileList[i].fileName)
                {
                    save.fileList.RemoveAt(i);
                    i--;
                }
            }
            file = File.Create(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName());
            bf.Serialize(file, save);
            file.Close();
        }
        else
        {
            // With no list file, an empty list is written so later reads find one.
            FileStream file = File.Create(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName());
            new BinaryFormatter().Serialize(file, new SaveFile());
            file.Close();
        }

    }
    public void OnBtnSaveClick()
    {

        Debug.Log("保存");
        // One base name is shared by the .save data file and the .png screenshot.
        Save save = CreateSaveGameObject();
        BinaryFormatter bf = new BinaryFormatter();
        fileInfo = new FileInfo();
        string baseName = FileName();
        fileInfo.fileName = baseName + ".save";
        fileInfo.picName = baseName + ".png";

        // The build version numbers are stored with each list entry.
        fileInfo.mainVersion = GameInfo._mainVersion;
        fileInfo.subVersion = GameInfo._subVersion;
        fileInfo.releaseNum = GameInfo._releaseNum;
        //存储存档文件
        FileStream file = File.Create(Application.persistentDataPath + "/" + fileInfo.fileName);
        bf.Serialize(file, save);
        file.Close();

        #region 保存图片
        if (File.Exists(Application.persistentDataPath + "/" + fileInfo.picName))
        {
            File.Delete(Application.persistentDataPath + "/" + fileInfo.picName);
        }
        // The canvas object stays hidden until GameSave finds the image under persistentDataPath.
        // GameSave then shows the canvas again, resets the scene and returns to the stop state.
        canvasGameObject.SetActive(false);
        ScreenCapture.CaptureScreenshot(fileInfo.picName);
        #endregion

        //找到现有的文件列表，对列表进行二次操作：增加此次文件名，并重新写入文件列表
        // 正常的保存读取动作
        if (File.Exists(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName()))
        {
            // The list file is read through SaveDataBinder, the new entry is appended, and the
            // whole file is rewritten.
            BinaryFormatter bf1 = new BinaryFormatter();
            bf1.Binder = new SaveDataBinder();
            FileStream file1 = File.Open(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName(), FileMode.Open);
            SaveFile saveFile = (SaveFile)bf1.Deserialize(file1);
            file1.Close();
            saveFile.fileList.Add(fileInfo);
            file1 = File.Create(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName());
            bf1.Serialize(file1, saveFile);
            file1.Close();
        }
        else//第一次保存执行动作
        {

            SaveFile saveFile = new SaveFile();
            BinaryFormatter bf1 = new BinaryFormatter();
            FileStream file1 = File.Create(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName());
            saveFile.fileList.Add(fileInfo);
            bf1.Serialize(file1, saveFile);
            file1.Close();
        }
        GameState.state = State.save;



    }

    // 加载文件
    public void LoadSaveFile(string filename)
    {
        // filename includes its extension, as stored in the list entries. The current pages are
        // cleared only after the file is found to exist.
        if (File.Exists(Application.persistentDataPath + "/" + filename))
        {
            ClearAllPages();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename, FileMode.Open);
            // SaveDataBinder limits deserialization to the save data types.
            Save save = (Save)bf.Deserialize(file);
            file.Close();

            for (int i = 0; i < save.pages.Count; i++)
            {
                // Each saved page becomes a new page object holding one prefab line per saved
                // stroke, with its points, widths and colours restored. Each page is inactive
                // until ShowPage runs.
                GameObject page = new GameObject();
                currentPage = page;
                for (int j = 0; j < save.pages[i].lines.Count; j++)
                {
                    Vector3[] allPosition = new Vector3[save.pages[i].lines[j].positions.Count];
                    for (int k = 0; k < save.pages[i].lines[j].positions.Count; k++)
                    {
                        allPosition[k].x = save.pages[i].lines[j].positions[k].x;
                        allPosition[k].y = save.pages[i].lines[j].positions[k].y;
                        allPosition[k].z = save.pages[i].lines[j].positions[k].z;
                    }
                    GameObject lineGameObject = (GameObject)Instantiate(Resources.Load("line"));
                    lineRenderer = lineGameObject.GetComponent<LineRenderer>();
                    lineRenderer.positionCount = allPosition.Length;
                    lineRenderer.SetPositions(allPosition);
                    lineRenderer.startWidth = save.pages[i].lines[j].startWidth;
                    lineRenderer.endWidth = save.pages[i].lines[j].endWidth;
                    lineRenderer.startColor = save.pages[i].lines[j].startColor.Cl;
                    lineRenderer.endColor = save.pages[i].lines[j].endColor.Cl;
                    lineGameObject.transform.parent = page.transform;
                }
                currentPage.SetActive(false);
                PageList.Add(page);
            }
            // After loading, the last page is current, with its predecessor shown as an onion
            // skin, and the open window is closed.
            cur_p = PageList.Count - 1;
            ShowPage();
            Win_open.SetActive(false);
            Debug.Log("Game Loaded");
        }
        else
            Debug.Log("No game saved!");
    }

    // 清除保存的文件
    private void SaveFileListClear()
    {
        string fn;
        // The loop ends only when GameInfo.SearchSaveFileList returns null.
        while ((fn = GameInfo.SearchSaveFileList()) != null)
        {
            File.Delete(Application.persistentDataPath + "/" + fn);
        }
    }

    public void OnBtnOpenClick()
    {
        Debug.Log("打开");
        if (File.Exists(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName()))
        {

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/" + GameInfo.GetLatestSaveFileListFileName(), FileMode.Open);
            SaveFile saveFile = (SaveFile)bf.Deserialize(file);
            file.Close();
            WinOpen winOpen = Win_open.GetComponent<WinOpen>();
            // The window's items are cleared first so reopening it does not list entries twice.
            // Entries are added in the order they are stored in the list file.
            winOpen.ClearItem();
            for (int i = 0; i < saveFile.fileList.Count; i++)
            {
                winOpen.AddItem(saveFile.fileList[i]);

            }
            uimanager.ShowWindow("Win_Open");

        }
        else
            Debug.Log("No game saved!");

    }

    public void OnBtnPlayClick()
    {
        Debug.Log("播放");
        if (!play_flag)
        {
            Text_PageNum.gameObject.SetActive(false);

            image_btn_play.overrideSprite = Resources.Load("Img/UI/stop", typeof(Sprite)) as Sprite;

            #region //1.前1页置Alpha=1，再全部页都隐藏2.把当前页Alpha置为1。3.从第1页激活开始播放。
            // The onion-skin page gets full alpha back and all pages are hidden. currentPage is
            // added if it is not in the list, and playback starts from page 0, with FixedUpdate
            // advancing it.
            if (cur_p >= 1)
            {
                SetAlpha(PageList[cur_p - 1], 1);
                PageList[cur_p - 1].SetActive(false);
            }

            SetAlpha(currentPage, 1);
            currentPage.SetActive(false);
            if (PageList.Contains(currentPage) == false)
                PageList.Add(currentPage);

            HideAllPage();
            cur_p = 0;
            PageList[cur_p].SetActive(true);
            #endregion

            //显示播放速度条
            uimanager.ShowBtn("Btn_PlaySpeed");
            
            play_flag = true;
            GameState.state = State.play;
        }
        else
        {
            // Stopping shows the page FixedUpdate reached, because cur_p kept advancing during
            // playback.
            Text_PageNum.gameObject.SetActive(true);
            image_btn_play.overrideSprite = Resources.Load("Img/UI/play", typeof(Sprite)) as Sprite;
            play_flag = false;
            GameState.state = State.stop;
            uimanager.ShowLastBtn();
            ShowPage();
        }
    }
}
