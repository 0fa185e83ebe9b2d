/*
 * Runs a rotating tray of up to maxDrinks drinks, seen from the camera. In SEND mode, the scroll
 * wheel or InvChange moves the selection between occupied slots, and looking at a DrinkReciever
 * within 5 units while pressing Interact hands it the selected drink. In RECIEVE mode, looking at
 * a DrinkDeliverer whose drink is not empty and pressing Interact copies its data into a new tray
 * drink and destroys the deliverer's parent. Each frame, the tray eases round so the selected slot
 * faces forward, and the arrow follows the selected drink.
 */
using UnityEngine;

public class TrayManager : MonoBehaviour {
	public int maxDrinks = 5;
	/// <summary>
	/// Slot array in which a null entry is an empty slot; its length is set from maxDrinks at
	/// Start.
	/// </summary>
	Drink[] drinks;
	public GameObject trayDrinkPrefab;
	public Transform trayObj;
	public Transform drinkAlignment;
	int currentTrayIndex;
	public Transform arrow;
	public Transform lookCam;
	/// <summary>
	/// Raycast masks: layerMask finds receivers in SEND mode, and layerMask2 finds deliverers in
	/// RECIEVE mode.
	/// </summary>
	int layerMask;
    int layerMask2;
	DrinkReciever lastReciever;
    DrinkDeliverer lastDeliverer;
    public enum TrayMode {
        RECIEVE, SEND
    }
    TrayMode myMode;

    Vector3 turnVelocity = Vector3.zero;
    bool canRaycast;

    public SoundAlternator traySounds, drinkMoveSounds;

	// Use this for initialization
	void Start () {
		drinks = new Drink[maxDrinks];
		currentTrayIndex = 0;

        myMode = TrayMode.SEND;

		layerMask = 256;
        layerMask2 = 512;

        lastReciever = null;
        lastDeliverer = null;

        canRaycast = true;

        resetFlag = false;
	}
	/// <summary>
	/// Set when Interact triggers a transfer and cleared only once the Interact axis reads 0, so
	/// holding the button moves just one drink.
	/// </summary>
	bool resetFlag;
	
	// Update is called once per frame
	void Update () {
        if (myMode == TrayMode.SEND) {

            if (Input.GetAxisRaw("Mouse ScrollWheel") != 0 || Input.GetButtonDown("InvChange")) {
                int prevInd = currentTrayIndex;
                // A negative scroll or InvChange value steps backwards and any other value steps
                // forwards; the tray sound plays only if the index actually changed.
                if (Input.GetAxisRaw("Mouse ScrollWheel") < 0
                  || Input.GetAxisRaw("InvChange") < 0) { // back
                    currentTrayIndex = findNextAvailiableDrink(false);
                    if (prevInd != currentTrayIndex) {
                        traySounds.pushPlayOne();
                    }
                }
                else {
                    currentTrayIndex = findNextAvailiableDrink(true);
                    if (prevInd != currentTrayIndex) {
                        traySounds.pushPlayOne();

                    }
                }
            }

            RaycastHit hit = new RaycastHit();
            // Receivers are looked for only while the tray holds a drink and raycasting is
            // allowed.
            if (getTotalDrinks() > 0 && Physics.Raycast(lookCam.position, lookCam.forward, out hit, 5f, layerMask) && canRaycast) {

                // Switching targets turns off the previous receiver's glow before the new one is
                // lit.
                if (lastReciever != null && hit.collider.gameObject != lastReciever.gameObject) {
                    lastReciever.setState(false);
                }

                lastReciever = hit.collider.gameObject.GetComponent<DrinkReciever>();
                lastReciever.setState(true);

                if (Input.GetAxis("Interact") > 0 && lastReciever.canSetDrink() && !resetFlag) {
                    // The slot is emptied before the next occupied one is searched for, so the
                    // search skips it. Only the data goes to the receiver, and the tray's own
                    // drink object is destroyed.
                    Drink d = drinks[currentTrayIndex];
                    drinks[currentTrayIndex] = null;
                    currentTrayIndex = findNextAvailiableDrink(true);
                    lastReciever.setDrink(d.myData);
                    Destroy(d.gameObject, 0f);

                    drinkMoveSounds.pushPlayOne();

                    resetFlag = true;
                }
            }
            else if (lastReciever != null) {
                lastReciever.setState(false);
                lastReciever = null;
            }
        }
        else if (myMode == TrayMode.RECIEVE) {
            RaycastHit hit = new RaycastHit();
            // Deliverers are looked for only while at least one slot is free.
            if (canAddToTray() && Physics.Raycast(lookCam.position, lookCam.forward, out hit, 5f, layerMask2) && canRaycast) {

                if (lastDeliverer != null && hit.collider.gameObject != lastDeliverer.gameObject) {
                    lastDeliverer.setState(false);
                }

                lastDeliverer = hit.collider.gameObject.GetComponent<DrinkDeliverer>();
                // A deliverer with an empty drink neither glows nor can be collected.
                if (lastDeliverer.canBeCollected()) { 

                    lastDeliverer.setState(true);

                    if (Input.GetAxis("Interact") > 0 && !resetFlag) {
                        // The new drink goes into the lowest empty slot, and that slot also
                        // becomes the selected one.
                        currentTrayIndex = findFirstOpenSlot();
                        addDrinkToTray(lastDeliverer.getShotData());
                        DestroyImmediate(lastDeliverer.transform.parent.gameObject);
                        
                        drinkMoveSounds.pushPlayOne();
                        resetFlag = true;
                    }
                }
            }
            else if (lastDeliverer != null) {
                lastDeliverer.setState(false);
                lastDeliverer = null;
            }
        }

		// The target yaw is 360 − (360 / maxDrinks) × index, taken mod 360; with 5 slots, index 2
		// gives 216 degrees.
		if (trayObj.localEulerAngles.y != (360f - (360f / maxDrinks) * currentTrayIndex) % 360f) {
			Vector3 oldEuler = trayObj.localEulerAngles;
			Vector3 newEuler = new Vector3 (0f, 360f - (360f / maxDrinks) * currentTrayIndex, 0f);
			// When the direct difference exceeds 180 degrees, the target is replaced by an
			// equivalent angle so the turn takes the short way. With 5 slots, moving to index 0
			// from a yaw of 10 gives 360, which becomes 0. Moving to index 4 from a yaw of 300
			// gives 72, which becomes 432.
			if (Mathf.Abs (oldEuler.y - newEuler.y) > 180f) {
				if (newEuler.y > oldEuler.y) {
					newEuler = new Vector3 (0f, -1 * (360f / maxDrinks) * currentTrayIndex, 0f);
				}
				else {
					if (oldEuler.y < 180f) {
						newEuler = new Vector3 (0f, 0 + (360f / maxDrinks) * (maxDrinks - currentTrayIndex), 0f);
					}
					else {
						newEuler = new Vector3 (0f, 360f + (360f / maxDrinks) * (maxDrinks - currentTrayIndex), 0f);
					}
				}
			}
			// Eases toward the target with a smoothing time of 0.5 seconds, keeping the turn speed
			// in turnVelocity between frames.
			trayObj.localEulerAngles = Vector3.SmoothDamp(oldEuler, newEuler, ref turnVelocity, 0.5f);
		}

		// The arrow is shown, and placed at the selected drink, only while that slot holds a
		// drink.
		if (currentSelectIsActive()) {
			if (!arrow.gameObject.activeInHierarchy) {
				arrow.gameObject.SetActive (true);
			}
			arrow.localPosition = drinks [currentTrayIndex].transform.localPosition;
		}
		else {
			if (arrow.gameObject.activeInHierarchy) {
				arrow.gameObject.SetActive (false);
			}
		}

		if (resetFlag && Input.GetAxisRaw ("Interact") == 0) {
			resetFlag = false;
		}

	}

	/// <summary>
	/// Places each drink by parenting it to drinkAlignment at −0.7 on x and turning the alignment
	/// to i × 360 / maxDrinks degrees. It then reparents the drink to trayObj, which keeps its
	/// world position, and remaps its meshes.
	/// </summary>
	void organizeTray () {
		for (int i = 0; i < drinks.Length; i++) {
			if (drinks [i] != null) {
				drinkAlignment.localEulerAngles = Vector3.zero;

				drinks [i].transform.parent = drinkAlignment;
				drinks [i].transform.localPosition = new Vector3 (-0.7f, 0f, 0f);
				drinkAlignment.localEulerAngles = new Vector3 (0f, i * (360f / maxDrinks), 0f);
				drinks [i].transform.parent = trayObj;
				drinks [i].remap ();
			}
		}
	}

	/// <summary>
	/// Steps from the current slot in the given direction, wrapping at the ends, and returns the
	/// first occupied slot; the current slot is checked last. For example, from slot 3 with slots 1
	/// and 3 filled, a forward search checks 4, 0 and 1 and returns 1. With an empty tray, it just
	/// moves one slot with wrapping.
	/// </summary>
	public int findNextAvailiableDrink (bool increasing) {
		if (getTotalDrinks () > 0) {
			if (increasing) {
				for (int i = 1; i < maxDrinks + 1; i++) {
					int loc = currentTrayIndex + i;
					if (loc >= maxDrinks) {
						loc -= maxDrinks;
					}
					if (drinks [loc] != null) {
						return loc;
					}
				}
			} else {
				for (int i = 1; i < maxDrinks + 1; i++) {
					int loc = currentTrayIndex - i;
					if (loc < 0) {
						loc += maxDrinks;
					}
					if (drinks [loc] != null) {
						return loc;
					}
				}
			}
		} else {
			if (increasing) {
				if (currentTrayIndex + 1 == maxDrinks) {
					return 0;
				} else {
					return currentTrayIndex + 1;
				}
			} else {
				if (currentTrayIndex - 1 == -1) {
					return maxDrinks - 1;
				} else {
					return currentTrayIndex - 1;
				}
			}
		}
		// Fallback for when the search finds no occupied slot.
		return currentTrayIndex;

	}

	public int getTotalDrinks () {
		int z = 0;
		for (int i = 0; i < drinks.Length; i++) {
			if (drinks [i] != null) {
				z++;
			}
		}
		return z;
	}

    /// <summary>
    /// Changing mode turns off and forgets any highlighted receiver or deliverer, so no glow is
    /// left on.
    /// </summary>
    public void setMode(TrayMode setTo) {
        myMode = setTo;
        if (lastDeliverer != null) {
            lastDeliverer.setState(false);
            lastDeliverer = null;
        }
        if (lastReciever != null) {
            lastReciever.setState(false);
            lastReciever = null;
        }
    }
    public void setCanRaycast(bool setTo) {
        canRaycast = setTo;
    }

    public bool currentSelectIsActive() {
        return drinks[currentTrayIndex] != null;
    }

    public bool canAddToTray() {
        for (int i = 0; i < drinks.Length; i++) {
            if (drinks[i] == null) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns −1 when the tray is full; the RECIEVE path checks canAddToTray before it gets here.
    /// </summary>
    public int findFirstOpenSlot() {
        for (int i = 0; i < drinks.Length; i++) {
            if (drinks[i] == null) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Creates a tray drink from the prefab with the given data, puts it in the lowest empty slot,
    /// and lays out the whole tray again.
    /// </summary>
    public void addDrinkToTray(DrinkData data) {
        GameObject d = Instantiate(trayDrinkPrefab) as GameObject;
        Drink newDrink = d.GetComponent<Drink>();
        newDrink.myData = data;
        drinks[findFirstOpenSlot()] = newDrink;

        organizeTray();

    }
}
