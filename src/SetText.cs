/*
 * Holds a label and a file name string, which Text sets to the same value.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetText : MonoBehaviour
{

    public Text imgname;
    public string filename;
    // Use this for initialization
    void Start()
    {

    }
    public void Text(string t)
    {
        imgname.text = t;
        filename = t;

    }
}
