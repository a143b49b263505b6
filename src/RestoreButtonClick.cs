using UnityEngine;

public class RestoreButtonClick : MonoBehaviour {
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
    }
    
    /// <summary>
    /// Unity calls this only on objects with a Collider.
    /// </summary>
    void OnMouseDown() {
        // Exact, case-sensitive name match; other objects ignore clicks.
        if (gameObject.name == "Restore") {
            Debug.Log("in restore");
            Prime31.GoogleIAB.queryInventory(new string[] { "com.sniper3d.noads", "com.sniper3d.unlockallgunsandlevels" });
        }
    }
}
