using UnityEngine;

/// <summary>
/// Makes this element's size match parentsize each frame.
/// </summary>
public class BGScale : MonoBehaviour {

    public RectTransform parentsize ;

    // Update is called once per frame
    void Update () {
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width, parentsize.rect.height);
    }


   

}
