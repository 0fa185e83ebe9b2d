using UnityEngine;

public class MouseLock : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Cursor.visible = false;	
		Screen.lockCursor = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The cursor is released before quitting; in the editor Quit does nothing, so the cursor
		// stays usable.
		if(Input.GetKeyDown("escape")) {
			Screen.lockCursor = false;
			Cursor.visible = true;
			Application.Quit();
		}
		// After release, a left click hides and locks the cursor again.
		if(Cursor.visible){
			if(Input.GetMouseButtonDown(0)) {
				Cursor.visible = false;	
				Screen.lockCursor = true;
			}
		}
	}
}
