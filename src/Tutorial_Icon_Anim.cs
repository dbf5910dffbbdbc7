/*
 * Once, at Start, puts this icon at the target's local position and makes it 100 by 100 units.
 */
using UnityEngine;

public class Tutorial_Icon_Anim : MonoBehaviour
{
    //初始位置
    public GameObject target;
    private Vector3 targetPosition;

    private void Start()
    {
        // The position is read only once. Later moves of the target are not followed.
        targetPosition = target.GetComponent<RectTransform>().localPosition;
        RectTransform iconRectTransform = gameObject.GetComponent<RectTransform>();
        iconRectTransform.localPosition = targetPosition;
        iconRectTransform.sizeDelta = new Vector2(100, 100);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
