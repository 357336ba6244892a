using UnityEngine;

public class banner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke looks S up by name, so renaming S silently breaks this call.
        Invoke("S", 2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void S()
    {
        SDKManager.GetInstance().AdShowRequest_Unity(1);
    }
}
