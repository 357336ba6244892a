using UnityEngine;

public class buttonScripts : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Public so a UI button's OnClick can call it to show an interstitial.
    /// </summary>
    public void ShowAds()
    {

        SDKManager.GetInstance().ShowV3InterAD();

    }




}
