using UnityEngine;

public class GameUIMapPhotoTextureAuto : MonoBehaviour
{
    public UITexture fatherUiTexture;
    public UITexture ChildUiTexture;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // Keeps the child 10 larger in each dimension every frame. For example, a 200x150 parent
        // gives a 210x160 child.
        ChildUiTexture.width = fatherUiTexture.width + 10;
        ChildUiTexture.height = fatherUiTexture.height + 10;
    }
}
