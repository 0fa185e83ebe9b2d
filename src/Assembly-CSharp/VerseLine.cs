/*
 * Reveals a line of text one word at a time on every child TextMesh, then fades them to black and
 * destroys the object once released. Call init first to split the line on spaces, collect the
 * child meshes and clear their text; display then applies colours and starts the reveal. Update
 * advances the reveal on a timer and pulses an optional speaker Animator at each step. isComplete
 * turns true after the whole line has shown, and releaseMe switches Update to fading, which takes
 * priority over any reveal still running.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
public enum WordType
{
    ANY,
    NOUN,
    VERB,
    ADJECTIVE,
    ADVERB,
    IMPERATIVE
}

public class VerseLine : MonoBehaviour {

    List<string> myLine;
    bool displaying;
    bool releasing;
    bool waiting;
    float timer;
    float timeBetweenWords;
    int index;
    
    List<TextMesh> myMeshes;
    public List<Color> colours;
    bool hasDisplayed = false;

    Animator speakerAnim;
    public float fadeSpeed = 1.0f;
    int halveTimeUnder = 4; // Speed up if its a tiny word
    int doubleTimeOver = 10; // Slow down if its a long word.

    float delayStartBy = 0.0f;
    public void init(string newLine, float timeBetween, Animator newSpeaker, float delay)
    {
        if(newSpeaker != null)
        { 
            speakerAnim = newSpeaker;
        }
        timeBetweenWords = timeBetween;
        myLine = cutUp(newLine);
        displaying = false;
        releasing = false;

        myMeshes = new List<TextMesh>();
        // Gather all my child meshes
        foreach (Transform child in transform)
        {
            TextMesh childMesh = child.GetComponent<TextMesh>();
            if (childMesh != null)
            {
                myMeshes.Add(childMesh);
                childMesh.text = string.Empty;
            }
        }

        hasDisplayed = false;
        delayStartBy = delay;
    }

    public void display()
    {
        displaying = true;
        timer = 0.0f;
        index = 0;

        // Set my colour:
        for(int i = 0; i < myMeshes.Count; i++)
        { 
            // Colours repeat across the meshes: mesh i takes colours[i mod colours.Count], so with
            // three meshes and two colours the meshes get colours 0, 1, 0.
            int useIndex = i;
            while(useIndex >= colours.Count)
            {
                useIndex -= colours.Count;
            }
            myMeshes[i].GetComponent<Renderer>().material.color = colours[useIndex];
        }
    }

    List<string> cutUp(string thisString)
    {
        // Splits on single spaces only, so doubled spaces give empty words; these still add a
        // space when shown, and the empty-word case in Update keeps the normal delay for them.
        string[] separate = thisString.Split(' ');
        List<string> ret = new List<string>();

        for(int i = 0; i < separate.Length; i++)
        {
            ret.Add(separate[i]);
        }
        return ret;
    }

    public void releaseMe()
    {
        releasing = true;
    }

    public bool isComplete()
    {
        return hasDisplayed;
    }

    // Update is called once per frame
    void Update () {

        if(releasing)
        {
            // Stays true only if every mesh has reached zero on red, green and blue; the
            // three-argument Color constructor sets alpha to 1.
            bool hasFaded = true;
            // Fade out:
            foreach(TextMesh comp in myMeshes)
            { 
                comp.GetComponent<Renderer>().material.color = new Color(
                    Mathf.Clamp(comp.GetComponent<Renderer>().material.color.r - Time.deltaTime * fadeSpeed, 0.0f, 1.0f),
                    Mathf.Clamp(comp.GetComponent<Renderer>().material.color.g - Time.deltaTime * fadeSpeed, 0.0f, 1.0f),
                    Mathf.Clamp(comp.GetComponent<Renderer>().material.color.b - Time.deltaTime * fadeSpeed, 0.0f, 1.0f));

                if(comp.GetComponent<Renderer>().material.color.b != 0.0f ||
                   comp.GetComponent<Renderer>().material.color.r != 0.0f ||
                   comp.GetComponent<Renderer>().material.color.g != 0.0f)
                {
                    hasFaded = false;
                }
            }

            if(hasFaded)
            { 
                // Destroying the GameObject ends this component too.
                Destroy(this.gameObject);
            }
        }
        else if(displaying)
        {
            // Delay start
            if(delayStartBy > 0.0f)
            {
                // The delay counts down only while displaying, and the first word appears on the
                // first frame after it runs out, because display sets timer to zero.
                delayStartBy -= Time.deltaTime;
                return;
            }
            
            // Display slowly:
            timer -= Time.deltaTime;
            if(timer < 0.0f)
            {
                if(speakerAnim != null)
                {
                    // Pulses each time the timer runs out, including the last tick, which shows no
                    // word and only marks the line complete.
                    speakerAnim.SetTrigger("Pulse");
                }

                if(index < myLine.Count)
                { 
                    // Increment index
                    index++;

                    // Display:
                    string myStr = string.Empty;

                    string lastWord = string.Empty;

                    // Rebuilds the whole visible string from the first index words on every step,
                    // so each word, including the last, is followed by a space.
                    for(int i = 0; i < index; i++)
                    {
                        if(i == index - 1)
                        { 
                            lastWord = myLine[i];
                        }
                        myStr += myLine[i] + " ";
                    }

                    foreach(TextMesh comp in myMeshes)
                    { 
                        comp.text = myStr;
                    }


                    // Add a bit of a delay (or not...) depending on length of last word.
                    timer = timeBetweenWords;

                    if(lastWord == string.Empty)
                    {
                        timer = timeBetweenWords;
                    }
                    else if(lastWord.Length > doubleTimeOver)
                    {
                        // With a time between words of 0.4, a word of 12 characters (more than 10)
                        // waits 0.8, one of 3 characters (fewer than 4) waits 0.2, and any other
                        // length waits 0.4.
                        timer = timeBetweenWords * 2.0f;
                    }
                    else if(lastWord.Length < halveTimeUnder)
                    {
                        timer = timeBetweenWords / 2.0f;
                    }
                }
                else // reached the end -> release me when ready...
                {
                    // Runs one timer period after the last word appears, so isComplete turns true
                    // only after that last word's delay.
                    displaying = false;
                    hasDisplayed = true;
                }
            }
        }
    }
}
