using UnityEngine;

public class IrmainMenu : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
    }

    void OnMouseUp() {
        Application.LoadLevel("Game");
    }
    // Update is called once per frame
    void Update () {
		
    }
}
