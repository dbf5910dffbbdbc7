using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    public string key = " ";
    // Start is called before the first frame update
    void Start()
    {
        // Set once in Start. This component does not refresh the text afterwards.
        GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
    }
}
