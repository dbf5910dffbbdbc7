/*
 * Fills a scroll list with saved-file entries and empties it again. For each FileInfo, AddItem
 * compares the file's version fields with GameInfo and logs whether they match; either way, it
 * creates an "Image_bg" item under content. If the file's picture exists in persistentDataPath,
 * the picture is loaded into the item. Otherwise the item only shows the file name as text.
 * ClearItem looks up content by its hierarchy path and destroys every item.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class WinOpen : MonoBehaviour
{
    public Transform content;


    public void OnBtnClose()
    {
        gameObject.SetActive(false);
    }

    public void AddItem(FileInfo fileInfo)
    {
        // A version mismatch is only logged. The entry is added either way.
        if (fileInfo.mainVersion == GameInfo._mainVersion && fileInfo.subVersion == GameInfo._subVersion &&
            fileInfo.releaseNum == GameInfo._releaseNum)
        {
            Debug.Log("储存文件与软件版本一致");
        }
        else
        {
            Debug.Log("储存文件与软件版本不一致");
        }

        GameObject image_bg = Instantiate(Resources.Load("Image_bg"), content) as GameObject;
        GameObject image_pic = image_bg.transform.Find("Image_pic").gameObject;
        if (File.Exists(Application.persistentDataPath + "/" + fileInfo.picName))
        {
            LoadByIO(image_pic.GetComponent<RawImage>(), Application.persistentDataPath + "/" + fileInfo.picName);
            // Cuts the last five characters from the name: a 9-character name keeps its first 4.
            // The name must be at least five characters, or Substring throws.
            image_bg.GetComponent<SetText>().filename =
                fileInfo.fileName.Substring(0, fileInfo.fileName.Length - 5); //获取文件名
            image_bg.GetComponent<SetText>().imgname.text = string.Empty;
        }
        else
        {
            image_bg.GetComponent<SetText>().Text(fileInfo.fileName);
        }
    }

    public void ClearItem()
    {
        content = this.transform.Find("Img_bg/ScrollView/Viewport/Content");
        int count = content.childCount;
        // Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay valid
        // while this loop runs.
        for (int i = 0; i < count; i++)
        {
            Destroy(content.GetChild(i).gameObject);
        }
    }


    void LoadByIO(RawImage image, string path)
    {
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        fs.Seek(0, SeekOrigin.Begin);
        // Reads the whole file into memory. The cast to int limits this to files under 2 GB.
        byte[] bytes = new byte[fs.Length];
        fs.Read(bytes, 0, (int)fs.Length);
        fs.Close();
        fs.Dispose();
        fs = null;
        // 因为图片比较大，想只显示其中一部分，所以需要设置宽高属性
        int width = 300;
        int height = 372;
        // LoadImage replaces the texture's contents and size with those of the decoded image, so
        // 300×372 is only its size before loading.
        Texture2D texture2D = new Texture2D(width, height);
        texture2D.LoadImage(bytes);
        image.texture = texture2D;
    }
}
