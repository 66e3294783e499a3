/*
 * Keeps pressed and just-pressed state for four string buttons, fed by OnStringChange from outside
 * input rather than by reading keys here. Just-pressed flags are cleared in every Update, so
 * readers see a press only until this component's next frame. Pressed flags last until release or
 * RestAllButton. Button objects are found by name on the first change, and moving them up or down
 * shows the state.
 */
using UnityEngine;

public class KeyboardControl : MonoBehaviour {

    private const int Track = 4;

    public float keyUpY;
    public float keyDownY;



    protected GameObject[] StringButtons;
    protected bool[] ButtonsPressed;
    protected bool[] ButtonsJustPressed;

    void Start()
    {
       InitDta();
    }
    /// <summary>
    /// Also drops the cached buttons, so the next OnStringChange looks them up again; PlayAgain
    /// needs this after new button objects are instantiated.
    /// </summary>
    public void InitDta()
    {
        ButtonsPressed = new bool[Track];
        ButtonsJustPressed = new bool[Track];
        for (int i = 0; i < Track; i++)
        {
            ButtonsPressed[i] = false;
            ButtonsJustPressed[i] = false;
        }
        StringButtons = null;
    }
    private void SaveReferencesToStringButtons()
    {
        StringButtons = new GameObject[Track];

        for (int i = 0; i < Track; i++)
        {
            StringButtons[i] = GameObject.Find("StringButton" + (i + 1));
        }
    }

    void Update()
    {
        ProcessKeyInput();
    }

    private void ProcessKeyInput()
    {
       
        ResetButtonsJustPressedArray();

  
    }

    protected void ResetButtonsJustPressedArray()
    {
        for (int i = 0; i < Track; i++)
        {
            ButtonsJustPressed[i] = false;
        }
    }

	/// <param name="stringIndex">String index.</param>
	/// <param name="pressed">是否按下</param>
    public void OnStringChange(int stringIndex, bool pressed)
    {
        if (StringButtons == null)
        {
          SaveReferencesToStringButtons();
        }

        Vector3 currentPosition = StringButtons[stringIndex].transform.localPosition;

        if (pressed)
        {
            currentPosition.y =keyUpY;
            ButtonsPressed[stringIndex] = true;
            ButtonsJustPressed[stringIndex] = true;
        }
        else
        {
            currentPosition.y = keyDownY;
            ButtonsPressed[stringIndex] = false;
        }

        StringButtons[stringIndex].transform.localPosition = currentPosition;
    }

    /// <summary>
    /// Null until OnStringChange has cached the buttons.
    /// </summary>
    public GameObject GetStringButton(int index)
    {
        return StringButtons[index];
    }

    public bool IsButtonPressed(int index)
    {
        return ButtonsPressed[index];
    }

    public bool WasButtonJustPressed(int index)
    {
        return ButtonsJustPressed[index];
    }

    /// <summary>
    /// Returns buttons to keyDownY and clears held flags, leaving just-pressed flags to the next
    /// Update.
    /// </summary>
    public void RestAllButton() {

        if (StringButtons == null) {
            return;
        }
        for (int i = 0; i < Track; i++) {
            StringButtons[i].transform.localPosition  =  new Vector3(StringButtons[i].transform.localPosition.x, keyDownY, StringButtons[i].transform.localPosition.z);
            ButtonsPressed[i] = false;
        }
	
    }



}
