/*
 * One answer bubble. init copies a SelectionChoiceData's name, reply and hotkey, and picks the key
 * sprite by hotkey. It also clears leftover glitch symbols and sets the text and key image to
 * alpha zero. Update then fades both in and keeps the bubble facing the main camera. setToGlitch
 * blanks the name and places a random symbol under symbolHolder; getGlitch, getAnswer and
 * getHotKey report the bubble's state to the selection logic.
 */
using UnityEngine;

public class SelectionBubble : MonoBehaviour {

	string optionName = "[Unnamed]";

	int selectionIndex;
	bool isBeingLookedAt;
	public float totalAlphaChangeSpeed = 1.5f;

	float descriptionTextTimer;
	public float descriptionAppearSpeed = 0.1f;

	public TextMesh nameMesh;

	public SpriteRenderer keyImage;

	public Sprite[] keys;
	Transform cam;

	int hotkey;

	string selectionAnswer;

	bool isGlitch;

	public string getAnswer() {
		return selectionAnswer;
	}

	public void setToGlitch() {
		// The flag is what makes choosing this bubble count as a glitch pick.
		isGlitch = true;
		nameMesh.text = string.Empty;
		GameObject toUse = Instantiate (symbolPrefabs[Random.Range(0, symbolPrefabs.Length)]) as GameObject;
		toUse.transform.parent = symbolHolder;
		toUse.transform.localEulerAngles = Vector3.zero;
		toUse.transform.localPosition = Vector3.zero;
	}

	public string getOptionName() {
		return optionName;
	}

	public void init(SelectionChoiceData data) {
		optionName = data.displayName;
		isBeingLookedAt = false;
		selectionAnswer = data.reply;
		// Keeps the material's colour but zeroes alpha so the name fades in from invisible.
		nameMesh.GetComponent<Renderer>().material.color = new Color(nameMesh.GetComponent<Renderer>().material.color.r, nameMesh.GetComponent<Renderer>().material.color.g, nameMesh.GetComponent<Renderer>().material.color.b, 0.0f);
		keyImage.color = new Color(keyImage.color.r, keyImage.color.g, keyImage.color.b, 0.0f);

		descriptionTextTimer = descriptionAppearSpeed;

		nameMesh.text = optionName;

		cam = GameObject.FindGameObjectWithTag ("MainCamera").transform;

		// callValue is 1-based, so hotkey 1 uses keys[0]; keys needs an entry for the highest
		// callValue in use.
		keyImage.sprite = keys[data.callValue - 1];
		hotkey = data.callValue;

		isGlitch = false;
		// Bubbles are reused from the pool, so symbols from an earlier glitch are destroyed here.
		for(int i = symbolHolder.childCount - 1; i >= 0; i--){
			Destroy (symbolHolder.GetChild (i).gameObject);
		}
	}

	public void align() {
		if(cam != null){
			transform.LookAt(cam.position);
		}
	}

	public bool getGlitch() {
		return isGlitch;
	}

	public int getHotKey() {
		return hotkey;
	}

	public Transform symbolHolder;
	public GameObject[] symbolPrefabs;
	
	void Update () {
		// Alpha rises by deltaTime/4 each frame, taking about four seconds to go from 0 to 1.
		if (nameMesh.GetComponent<Renderer> ().material.color.a != 1.0f) {
			nameMesh.GetComponent<Renderer> ().material.color = new Color(nameMesh.GetComponent<Renderer>().material.color.r, nameMesh.GetComponent<Renderer>().material.color.g, nameMesh.GetComponent<Renderer>().material.color.b, nameMesh.GetComponent<Renderer>().material.color.a + Time.deltaTime/4.0f);
		}
		if (keyImage.color.a != 1.0f) {
			keyImage.color = new Color(keyImage.color.r, keyImage.color.g, keyImage.color.b, keyImage.color.a + Time.deltaTime/4.0f);
		}
		// Facing the camera every frame keeps the bubble readable as the view turns.
		if(cam != null){
			transform.LookAt(cam.position);
		}
	}

	public void setBeingLookedAt(bool setTo) {
		isBeingLookedAt = setTo;
	}
}
