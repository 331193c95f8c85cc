using UnityEngine;

public class DontDestroyMeOnLoad : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // This keeps the object alive through the MainMenu load that follows.
        DontDestroyOnLoad(gameObject);
        Application.LoadLevel("MainMenu");
    }
}
