/*
 * Serializable answer option: display text, hotkey number, and reply text.
 */
using UnityEngine;

[System.Serializable]
public class SelectionChoiceData
{
	public string displayName;
	public int callValue;
	public string reply;									
}
