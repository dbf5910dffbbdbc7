/*
 * Checks the edge cases the features rest on, through the same Host runs: page bounds, where an
 * insert goes, stroke filtering, eraser strokes in the onion skin, locking while playing, the
 * order of tutorial and ad, an empty open list and a cancelled delete. The last two facts call
 * SaveDataBinder and LocalizationManager directly, inside the test process.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

// The rules, branches and error paths that the features rest on.
public class RuleTests
{
    [Fact]
    public void PageButtonsStayWithinThePages()
    {
        // With a single page, Delete only clears its lines, and Previous, Next and Cpy each print
        // a Chinese notice at the first or last page, even under the English LANG.
        string output = Host.Run(Host.NewData(), FeatureTests.Stroke + "click Btn_Delete\nshow\nclick Btn_Previous\nclick Btn_Next\nclick Btn_Cpy\nshow\n");
        Assert.DoesNotContain("line(Clone)", output);
        Assert.Contains("已经到达第一页", output);
        Assert.Contains("已经到达最后一页", output);
        Assert.Contains("已经是第一页了，没有可以拓印的页", output);
        Assert.Contains("Text_PageNum: 1", output.Split("windows:")[2]);
    }

    [Fact]
    public void InsertPutsTheNewPageRightAfterTheCurrentOne()
    {
        // After returning to page 1, Insert puts the new page right after it, so the old page 2
        // moves to 3.
        string output = Host.Run(Host.NewData(), FeatureTests.Stroke + "click Btn_Insert\ndraw 500 800 600 900\nclick Btn_Previous\nclick Btn_Insert\nshow\nclick Btn_Next\nshow\n");
        string[] shows = output.Split("windows:");
        Assert.Contains(FeatureTests.Points + " colour RGBA(0.000, 0.000, 0.000, 0.100)", shows[1]);
        // The new page fades page 1 only; the old page 2's stroke is not on it.
        Assert.DoesNotContain("(-0.21, -0.83, -9.00)", shows[1]);
        Assert.Contains("Text_PageNum: 3", shows[2]);
        Assert.Contains("(-0.21, -0.83, -9.00) (0.31, -0.31, -9.00) colour " + FeatureTests.Black, shows[2]);
    }

    [Fact]
    public void AStrokeKeepsOnlyPointsThatMovedAndATapLeavesNoLine()
    {
        // A one-point draw leaves no line, and the repeated point 500 800 is dropped, which leaves
        // a line of two points.
        string output = Host.Run(Host.NewData(), "draw 300 800\ndraw 500 800 500 800 600 900\nshow\n");
        Assert.Single(output.Split("line(Clone)"), s => s.StartsWith(": (-0.21, -0.83, -9.00) (0.31, -0.31, -9.00) colour"));
        // Splitting on the clone name gives two pieces, so exactly one line exists.
        Assert.Equal(2, output.Split("line(Clone)").Length);
    }

    [Fact]
    public void EraserStrokesStayOpaqueInTheOnionSkin()
    {
        string output = Host.Run(Host.NewData(), "click Btn_Erase\n" + FeatureTests.Stroke + "click Btn_Erase\ndraw 500 800 600 900\nclick Btn_Insert\nshow\n");
        // Eraser white keeps alpha 1 on the faded page, while pen black drops to 0.1.
        Assert.Contains(FeatureTests.Points + " colour RGBA(1.000, 1.000, 1.000, 1.000)", output);
        Assert.Contains("(-0.21, -0.83, -9.00) (0.31, -0.31, -9.00) colour RGBA(0.000, 0.000, 0.000, 0.100)", output);
    }

    [Fact]
    public void MenuAndEditingWaitWhilePlaying()
    {
        string output = Host.Run(Host.NewData(), FeatureTests.Stroke + "click Btn_Play\nclick Btn_Menu\nclick Btn_Insert\nclick Btn_Erase\nshow\n");
        // No menu window opens, and the output holds none of the Chinese words for menu, insert
        // and erase.
        Assert.DoesNotContain("Win_Menu", output.Split("windows:")[1].Split('\n')[0]);
        Assert.DoesNotContain("菜单", output);
        Assert.DoesNotContain("插入", output);
        Assert.DoesNotContain("擦除", output);
    }

    [Fact]
    public void TheInterstitialWaitsForTheTutorialAndHelpStartsIt()
    {
        string data = Host.NewData();
        // With the offer cancelled, ten frames pass with no interstitial.
        Assert.DoesNotContain("Interstitial", Host.Run(data, "click Btn_Cancel\nframes 10\n"));
        // A second run on the same folder opens help from the menu; the ad is shown and the
        // tutorial is the first window.
        string output = Host.Run(data, "click Btn_Menu\nclick Btn_Help\nshow\n");
        Assert.Contains("Interstitial ad shown", output);
        Assert.StartsWith(" UI, Tutorial", output.Split("windows:")[1]);
        Assert.Contains("Text_PageNum: 3", output);
    }

    [Fact]
    public void OpenWithNothingSavedOpensNoWindow()
    {
        string output = Host.Run(Host.NewData(), "click Btn_Menu\nclick Btn_Open\nshow\n");
        Assert.Contains("No game saved!", output);
        Assert.DoesNotContain("Win_Open", output.Split("windows:")[1].Split('\n')[0]);
    }

    [Fact]
    public void ACancelledDeleteKeepsTheDrawingAndATapStillOpensIt()
    {
        string data = Host.NewData();
        Host.Run(data, FeatureTests.Stroke + FeatureTests.Save);
        // A long press followed by Cancel keeps the file, and a later tap on the thumbnail still
        // asks to open it.
        string output = Host.Run(data, "click Btn_Menu\nclick Btn_Open\nhold Image_bg(Clone) 1\nclick Btn_Cancel\nclick Image_bg(Clone)\nshow\n");
        Assert.Single(Directory.GetFiles(data, "Save*.save"));
        Assert.Contains("Text_Msg: Open this drawing?", output);
        Assert.Contains("Image_pic", output);
    }

    [Fact]
    public void SaveDataBinderAllowsOnlySaveTypes()
    {
        SaveDataBinder binder = new SaveDataBinder();
        Assert.Equal(typeof(List<Page>), binder.BindToType(typeof(List<Page>).Assembly.FullName, typeof(List<Page>).FullName));
        // global:: picks the program's own FileInfo, not the System.IO one.
        Assert.Equal(typeof(global::FileInfo[]), binder.BindToType(typeof(Save).Assembly.FullName, typeof(global::FileInfo[]).FullName));
        // Any type outside the allowed set, even a List of object or a System.IO type, makes the
        // binder throw SerializationException.
        Assert.Throws<SerializationException>(() => binder.BindToType(typeof(object).Assembly.FullName, typeof(List<object>).FullName));
        Assert.Throws<SerializationException>(() => binder.BindToType(typeof(object).Assembly.FullName, typeof(System.IO.DirectoryInfo).FullName));
    }

    [Fact]
    public void AKeyWithNoTextComesBackAsItself()
    {
        // A missing key comes back unchanged.
        Assert.Equal("noSuchKey", LocalizationManager.GetInstance.GetValue("noSuchKey"));
    }
}
