/*
 * Shows an on-screen keyboard when the field is tapped, mirrors its text into a Text label cut to
 * seven characters, and shows the placeholder instead while the text is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtageInputField: MonoBehaviour
{
	public Text text;
	public Text placeholder;
	public TouchScreenKeyboard keyboard;
	public TouchScreenKeyboardType keyboardtype;
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if( keyboard != null && keyboard.active == true )
		{
			if(keyboard.text.Length > 7)
				keyboard.text = keyboard.text.Substring(0 , 7);
			text.text = keyboard.text;
		}
		if( keyboard != null && keyboard.active == true && keyboard.done == true )
		{
		}
	}
	
	void LateUpdate()
	{
		// Text 最大7文字
		if ( text.text.Length > 0 )
		{
			text.enabled = true;
			placeholder.enabled = false;
			if(text.text.Length > 7)
				text.text = text.text.Substring(0 , 7);
		}
		else
		{
			text.enabled = false;
			placeholder.enabled = true;
		}
	}	
	
	public void OnClickTextField()
	{
		TouchScreenKeyboard.hideInput = true;
		// Hiding the input line leaves the label as the only visible copy of the typed text;
		// autocorrect, multiline, secure and alert are all off.
		keyboard = TouchScreenKeyboard.Open(text.text, keyboardtype, false, false, false, false);
	}
}
