/*
 * Each public method sets this object's Image to a fixed RGB tint, with alpha left at 1 by the
 * three-argument Color constructor. The methods take no arguments, so they can be hooked straight
 * to UI button events.
 */
using UnityEngine;
using UnityEngine.UI;
public class Polish : MonoBehaviour {

    public void PolishMagenta()
    {
        // Each call looks up the Image again with GetComponent instead of caching it, so the
        // object must carry an Image component.
        GetComponent<Image>().color = new Color(0.988f, 0f, 0.638f);
    }

    public void PolishPurple()
    {
        GetComponent<Image>().color = new Color(0.843f, 0.008f, 0.996f);
    }

    public void PolishPink()
    {
        GetComponent<Image>().color = new Color(0.988f, 0.6f, 0.859f);
    }

    public void PolishBlue()
    {
        GetComponent<Image>().color = new Color(0f, 0.12f, 0.98f);
    }

    public void PolishSky()
    {
        GetComponent<Image>().color = new Color(0.314f, 0.729f, 0.988f);
    }

    public void PolishCyan()
    {
        GetComponent<Image>().color = new Color(0.008f, 0.996f, 0.843f);
    }

    public void PolishGreen()
    {
        GetComponent<Image>().color = new Color(0f, 0.796f, 0.153f);
    }

    public void PolishYellow()
    {
        GetComponent<Image>().color = new Color(0.996f, 0.941f, 0.008f);
    }

    public void PolishOrange()
    {
        GetComponent<Image>().color = new Color(0.996f, 0.616f, 0.008f);
    }

    public void PolishRed()
    {
        GetComponent<Image>().color = new Color(0.894f, 0f, 0f);
    }
}
