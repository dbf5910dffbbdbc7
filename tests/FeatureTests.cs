/*
 * Runs the example through Host with a fresh data folder, or one kept across runs where a case
 * needs it, and checks what it prints. Commands drive it: draw gives the screen points of a
 * stroke, click names a button or object, slide sets a slider, hold long-presses, frames advances
 * frames and show prints the scene. Every show prints a windows: marker, so splitting on it puts
 * the first show in piece 1, the second in piece 2 and so on.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// One test a feature, driven through the example's commands.
public class FeatureTests
{
    public const string Stroke = "draw 300 800 400 900\n";
    /// <summary>
    /// The tap test maps screen (540, 960) to world (0, 0), and orthographicSize 5 gives a view 10
    /// high and 5.625 wide, so x = (300/1080 − 0.5) × 5.625 = −1.25 and y = (800/1920 − 0.5) × 10 =
    /// −0.83.
    /// </summary>
    public const string Points = "(-1.25, -0.83, -9.00) (-0.73, -0.31, -9.00)";
    /// <summary>
    /// The starting pen colour, as Color prints it.
    /// </summary>
    public const string Black = "RGBA(0.000, 0.000, 0.000, 1.000)";
    public const string Save = "click Btn_Menu\nclick Btn_Save\nframes 1\n";

    [Fact]
    public void StartInitializesAdsAndAsksForTheTutorialOnFirstLaunch()
    {
        string data = Host.NewData();
        string output = Host.Run(data, "show\n");
        Assert.Contains("MobileAds: initialized", output);
        Assert.Contains("Text_Msg: First time here? Would you like the tutorial?", output);
        // A second run on the same folder must not ask again, so the first launch is recorded in
        // the data folder.
        Assert.DoesNotContain("Text_Msg", Host.Run(data, "show\n"));
    }

    [Fact]
    public void DrawLeavesALineInPenColourAndWidth()
    {
        // An unchanged pen draws opaque black, 0.024 wide.
        Assert.Contains("line(Clone): " + Points + " colour " + Black + " width 0.024", Host.Run(Host.NewData(), Stroke + "show\n"));
    }

    [Fact]
    public void PenColourAndSizeApplyToTheNextStroke()
    {
        // Btn_PenColor opens Win_PenColor, Color_Red sets red, and the pen size slider at 1 gives
        // width 0.1.
        string output = Host.Run(Host.NewData(), "click Btn_PenColor\nclick Color_Red\nslide Slider_PenSize 1\n" + Stroke + "show\n");
        Assert.Contains("Win_PenColor", output);
        Assert.Contains(Points + " colour RGBA(1.000, 0.000, 0.000, 1.000) width 0.1", output);
    }

    [Fact]
    public void EraserDrawsWhiteOfItsOwnWidthAndSwitchesBack()
    {
        // Three strokes: the eraser at its starting size, the eraser after its slider goes to 0,
        // then the pen after Btn_Erase switches back.
        string output = Host.Run(Host.NewData(), "click Btn_Erase\ndraw 300 800 400 900\nclick Btn_EraseSize\nslide Slider_EraseSize 0\n"
            + "draw 500 800 600 900\nclick Btn_Erase\ndraw 700 800 800 900\nshow\n");
        // The eraser draws opaque white, 0.1 wide at first, and 0.005 wide once its slider is at
        // 0.
        Assert.Contains(Points + " colour RGBA(1.000, 1.000, 1.000, 1.000) width 0.1", output);
        Assert.Contains("(-0.21, -0.83, -9.00) (0.31, -0.31, -9.00) colour RGBA(1.000, 1.000, 1.000, 1.000) width 0.005", output);
        Assert.Contains("(0.83, -0.83, -9.00) (1.35, -0.31, -9.00) colour " + Black + " width 0.024", output);
    }

    [Fact]
    public void PagesInsertStepAndShowThePageBeforeFaded()
    {
        // Insert adds page 2 after the stroked page 1, and Previous and Next then step back and
        // forth.
        string output = Host.Run(Host.NewData(), Stroke + "click Btn_Insert\nshow\nclick Btn_Previous\nshow\nclick Btn_Next\nshow\n");
        string[] shows = output.Split("windows:");
        Assert.Contains("Text_PageNum: 2", shows[1]);
        // Page 2 shows page 1's stroke faded to alpha 0.1.
        Assert.Contains(Points + " colour RGBA(0.000, 0.000, 0.000, 0.100)", shows[1]);
        Assert.Contains("Text_PageNum: 1", shows[2]);
        Assert.Contains(Points + " colour " + Black, shows[2]);
        Assert.Contains("Text_PageNum: 2", shows[3]);
    }

    [Fact]
    public void DeleteRemovesTheCurrentPage()
    {
        // The second stroke lands on page 2, which Delete removes; Next then finds no page after
        // page 1.
        string output = Host.Run(Host.NewData(), Stroke + "click Btn_Insert\ndraw 500 800 600 900\nclick Btn_Delete\nclick Btn_Next\nshow\n");
        Assert.Contains("Text_PageNum: 1", output);
        Assert.Contains(Points + " colour " + Black, output);
        // World x −0.21 comes from screen x 500, so page 2's stroke is gone.
        Assert.DoesNotContain("(-0.21, -0.83, -9.00)", output.Split("windows:")[1]);
    }

    [Fact]
    public void CopyBringsThePageBeforeIntoTheCurrentOne()
    {
        // Cpy adds an opaque copy of page 1's stroke while the faded onion skin stays on page 2.
        string output = Host.Run(Host.NewData(), Stroke + "click Btn_Insert\nclick Btn_Cpy\nshow\n");
        Assert.Contains(Points + " colour RGBA(0.000, 0.000, 0.000, 0.100)", output);
        Assert.Contains(Points + " colour " + Black, output);
    }

    [Fact]
    public void PlayLoopsThePagesAtTheChosenSpeedAndStops()
    {
        string output = Host.Run(Host.NewData(), Stroke + "click Btn_Insert\ndraw 500 800 600 900\nclick Btn_Play\nclick Btn_PlaySpeed\n"
            + "slide Slider_PlaySpeed 1\nshow\nframes 2\nshow\nframes 2\nshow\nclick Btn_Play\nshow\n");
        string[] shows = output.Split("windows:");
        Assert.Contains("Win_PlaySpeed", shows[1]);
        Assert.Contains("Text_Frame: 10", shows[1]);
        Assert.DoesNotContain("Text_PageNum", shows[1]);
        // Two frames apart, exactly one of the two shows holds page 1's stroke, so play has turned
        // the page.
        Assert.NotEqual(shows[2].Contains(Points), shows[3].Contains(Points));
        Assert.Contains("Text_PageNum", shows[4]);
    }

    [Fact]
    public void RecordButtonTogglesItsLabel()
    {
        string output = Host.Run(Host.NewData(), "click Btn_Rec\nshow\nclick Btn_Rec\nshow\n");
        // The record label is Chinese even under the English LANG, and it flips between two texts
        // on each click.
        Assert.Contains("Text_Btn_Rec: 停止", output.Split("windows:")[1]);
        Assert.Contains("Text_Btn_Rec: 录制", output.Split("windows:")[2]);
    }

    [Fact]
    public void SaveWritesTheDrawingThumbnailAndListThenResets()
    {
        string data = Host.NewData();
        string output = Host.Run(data, Stroke + Save + "show\n");
        // Saving leaves one drawing file, one PNG thumbnail and the list in the data folder.
        Assert.Single(Directory.GetFiles(data, "Save*.save"));
        Assert.Single(Directory.GetFiles(data, "Save*.png"));
        Assert.True(File.Exists(Path.Combine(data, "saveFileList.save")));
        Assert.Contains("Text_tip: Saved", output);
        Assert.DoesNotContain("line(Clone)", output.Split("windows:")[1]);
        // A second save within the same second finds its thumbnail name taken.
        Assert.DoesNotContain("line(Clone)", Host.Run(Host.NewData(), Stroke + Save + Stroke + Save + "show\n").Split("windows:")[1]);
    }

    [Fact]
    public void OpenListsSavedDrawingsAndLoadsAllPagesOfTheChosenOne()
    {
        string data = Host.NewData();
        Host.Run(data, Stroke + "click Btn_Insert\ndraw 500 800 600 900\nclick Btn_Insert\ndraw 700 800 800 900\nclick Btn_Previous\n" + Save);
        // Keeps the two saves in different seconds, so their thumbnail names differ.
        Thread.Sleep(1100);
        Host.Run(data, Stroke + Save);
        // The first run saved a three-page drawing while on page 2, and the second saved a
        // one-page drawing; the first thumbnail is opened.
        string output = Host.Run(data, "click Btn_Menu\nclick Btn_Open\nshow\nclick Image_bg(Clone)\nshow\nclick Btn_OK\nshow\n"
            + "click Btn_Play\nshow\nframes 10\nshow\nframes 10\nshow\n");
        string[] shows = output.Split("windows:");
        Assert.Contains("Win_Open", shows[1]);
        Assert.Equal(2, shows[1].Split("Image_pic: picture 1080x1920").Length - 1);
        Assert.Contains("Text_Msg: Open this drawing?", shows[2]);
        // The three-page drawing opens on page 3, with page 2's stroke faded behind it, even
        // though it was saved on page 2.
        Assert.Contains("(0.83, -0.83, -9.00) (1.35, -0.31, -9.00) colour " + Black, shows[3]);
        Assert.Contains("(-0.21, -0.83, -9.00) (0.31, -0.31, -9.00) colour RGBA(0.000, 0.000, 0.000, 0.100)", shows[3]);
        Assert.DoesNotContain("Win_Open", shows[3]);
        string played = string.Join("", shows.Skip(4));
        Assert.Contains(Points + " colour " + Black, played);
        // Playback shows page 1 and never the 0.1 onion-skin alpha.
        Assert.DoesNotContain("0.100", played);
    }

    [Fact]
    public void LongPressDeletesASavedDrawing()
    {
        string data = Host.NewData();
        Host.Run(data, Stroke + Save);
        string output = Host.Run(data, "click Btn_Menu\nclick Btn_Open\nhold Image_bg(Clone) 1\nshow\nclick Btn_OK\nshow\n");
        Assert.Contains("Text_Msg: Delete this drawing?", output.Split("windows:")[1]);
        Assert.DoesNotContain("Image_pic", output.Split("windows:")[2]);
        // Once the drawing and its thumbnail are deleted, only the preferences and the list
        // remain.
        Assert.Equal(new[] { "PlayerPrefs.txt", "saveFileList.save" }, Directory.GetFiles(data).Select(Path.GetFileName).OrderBy(f => f));
        Assert.DoesNotContain("Image_pic", Host.Run(data, "click Btn_Menu\nclick Btn_Open\nshow\n"));
    }

    [Fact]
    public void TutorialRunsItsPagesThenRemovesItsPagesAndShowsTheAd()
    {
        string next = "click Btn_Tutorial_Next\n";
        // OK accepts the first-launch tutorial offer after one stroke, and five Tutorial_Next
        // clicks end it.
        string output = Host.Run(Host.NewData(), Stroke + "click Btn_OK\nframes 5\nshow\n" + next + next + next + next + next + "frames 2\nshow\n");
        string[] shows = output.Split("windows:");
        Assert.Contains("Tutorial", shows[1]);
        Assert.Contains("Text_PageNum: 3", shows[1]);
        Assert.DoesNotContain("Tutorial", shows[2]);
        // Afterwards the user's page 1 and its stroke are back.
        Assert.Contains("Text_PageNum: 1", shows[2]);
        Assert.Contains(Points + " colour " + Black, shows[2]);
        Assert.Contains("Interstitial ad shown", output);
    }

    [Fact]
    public void MenuAndPanelsOpenAndHide()
    {
        string output = Host.Run(Host.NewData(), "click Btn_Menu\nshow\nclick Btn_Hide\nclick Btn_PenColor\nshow\nclick Btn_Hide\n"
            + "click Btn_Erase\nclick Btn_EraseSize\nshow\nclick Btn_Hide\nshow\n");
        string[] shows = output.Split("windows:");
        // A show's first line lists the windows, beginning with UI and then the panel just opened.
        Assert.StartsWith(" UI, Win_Menu,", shows[1]);
        Assert.StartsWith(" UI, Win_PenColor,", shows[2]);
        Assert.StartsWith(" UI, Win_EraseSize,", shows[3]);
        Assert.DoesNotContain("Win_", shows[4].Split('\n')[0]);
    }

    [Fact]
    public void CloseQuitsTheApp()
    {
        string output = Host.Run(Host.NewData(), "click Btn_Close\nshow\n");
        // The output ends at 退出, with nothing from the later show, so the app quit on the click.
        Assert.EndsWith("退出\n", output);
    }

    [Fact]
    public void LabelsFollowTheSystemLanguage()
    {
        string chinese = Host.Run(Host.NewData(), "show\n", "zh_CN.UTF-8");
        Assert.Contains("Text_Btn_Play: 播放", chinese);
        Assert.Contains("Text_Btn_Erase: 擦除", chinese);
        Assert.Contains("Text_Msg: 第一次使用？要看新手教学吗？", chinese);
        string english = Host.Run(Host.NewData(), "show\n", "en_US.UTF-8");
        Assert.Contains("Text_Btn_Play: Play", english);
        Assert.Contains("Text_Btn_Erase: Erase", english);
    }

    [Fact]
    public void TapLogsItsScreenAndWorldPosition()
    {
        string output = Host.Run(Host.NewData(), "draw 540 960\n");
        // A one-point draw logs the screen point, the same point with z 100, and world (0, 0, 90),
        // so the screen centre lands on the camera's x and y.
        Assert.Contains("(540.00, 960.00, 0.00)\n(540.00, 960.00, 100.00)\n(0.00, 0.00, 90.00)\n", output);
    }
}
