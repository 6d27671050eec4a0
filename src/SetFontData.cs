/*
 * Overrides selected Text and RectTransform layout values while the component is enabled, and puts
 * back the values it saved when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each set flag pairs an override value with a start field that holds what the property had at the
/// last enable. OnDisable restores only the properties whose flags are set, from values saved at
/// enable, so flags must not change while the component is enabled.
/// </summary>
public class SetFontData : MonoBehaviour 
{
	public Text text;
	public RectTransform rectTransform;
	
	public bool setFontSize;
	public int fontSize;
	int startFontSize;
	
	public bool setFontPos;
	public Vector3 fontPos;
	Vector3 startPos;
	
	public bool setRectWH;
	public Vector2 rectWH;
	Vector2 startRectWH;
	
	public bool setPivot;
	public Vector2 pivot;
	Vector2 startPivot;
	
	public bool setMinMaxFont;
	public Vector2 minMaxFontSize;
	Vector2 startMinMaxFontSize;
	
	public bool setAnchorMin;
	public Vector2 anchorMin;
	Vector2 startAnchorMin;
	
	public bool setAnchorMax;
	public Vector2 anchorMax;
	Vector2 startAnchorMax;
	
	// Use this for initialization; Awake runs before the first OnEnable
	public void Awake ()
	{
		// Missing references are filled from this GameObject; Awake runs before the first
		// OnEnable, so they are ready there.
		if(text == null)
		{
			text = GetComponent<Text>();	
		}
		if(rectTransform == null)
		{
			rectTransform = GetComponent<RectTransform>();	
		}
	}

	public void OnEnable()
	{
		if(setFontSize)
		{
			startFontSize = text.fontSize;
			text.fontSize = fontSize;	
		}
		if(setMinMaxFont)
		{
			// The int sizes are held in a Vector2 and cast back to int on restore; whole sizes
			// survive unchanged.
			startMinMaxFontSize = new Vector2(text.resizeTextMinSize,text.resizeTextMaxSize);
			text.resizeTextMinSize = (int) minMaxFontSize.x;
			text.resizeTextMaxSize = (int) minMaxFontSize.y;
		}
		if(setAnchorMax)
		{
			startAnchorMax = rectTransform.anchorMax;
			rectTransform.anchorMax = anchorMax;
		}
		if(setAnchorMin)
		{
			startAnchorMin = rectTransform.anchorMin;
			rectTransform.anchorMin = anchorMin;
		}
		if(setPivot)
		{
			startPivot = rectTransform.pivot;
			rectTransform.pivot = pivot;
		}
		if(setFontPos)
		{
			startPos = rectTransform.anchoredPosition;
			// fontPos is a Vector3, and its z is dropped when it becomes the Vector2
			// anchoredPosition.
			rectTransform.anchoredPosition = fontPos;
		}
		if(setRectWH)
		{
			startRectWH = rectTransform.sizeDelta;
			// sizeDelta is size relative to the anchors; with both anchors at one point it equals
			// the width and height.
			rectTransform.sizeDelta = rectWH;
		}
	}
	
	public void OnDisable()
	{
		if(setFontSize)
		{
			text.fontSize = startFontSize;
		}
		if(setMinMaxFont)
		{
			text.resizeTextMinSize = (int) startMinMaxFontSize.x;
			text.resizeTextMaxSize = (int) startMinMaxFontSize.y;
		}
		if(setAnchorMax)
		{
			rectTransform.anchorMax = startAnchorMax;
		}
		if(setAnchorMin)
		{
			rectTransform.anchorMin = startAnchorMin;
		}
		if(setFontPos)
		{
			rectTransform.anchoredPosition = startPos;
		}
		if(setRectWH)
		{
			rectTransform.sizeDelta = startRectWH;
		}
		if(setPivot)
		{
			rectTransform.pivot = startPivot;
		}
	}
}
