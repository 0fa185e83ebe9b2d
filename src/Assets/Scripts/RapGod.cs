/*
 * Shows a rap verse as stacked lines at several word locations and steps through it one line at a
 * time. setupVerse takes pooled line objects, fills one queue per location with the verse's lines,
 * shows the first line at each location, and starts the rap animation. Update then watches the
 * first location's current line; when it finishes, every location moves to its next line together.
 * When the queues run out, Update stops the animation and returns every line it used to the pool.
 * Start must run before setupVerse, because it creates the queues that setupVerse fills by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RapGod : MonoBehaviour {

    public ObjectPool linePrefabPool;

    /// <summary>
    /// One queue per word location, in the same order as wordLocations, holding lines that have not
    /// been shown yet.
    /// </summary>
    List<Queue<VerseLine>> toGoLines;
    /// <summary>
    /// The lines on screen now, one per location.
    /// </summary>
    List<VerseLine> currentLines;

    bool isActive;

    public List<Transform> wordLocations;
    public Animator anim;
    public List<Animator> speakerAnims;
    public float timeBetweenWords = 1.0f;
    /// <summary>
    /// Lines that have already been shown; they are kept until the verse ends and then released
    /// together.
    /// </summary>
    List<VerseLine> curUnreleased;

    void Start()
    {

        currentLines = new List<VerseLine>();
        toGoLines = new List<Queue<VerseLine>>();
        // Each location gets its queue here so setupVerse can assign toGoLines[i] by index.
        for (int i = 0; i < wordLocations.Count; i++)
        {
            Queue<VerseLine> newQueue = new Queue<VerseLine>();

            toGoLines.Add(newQueue);
        }
        // Rebuilt from the Animators found on the word locations; locations without one are
        // skipped, so these indices can differ from those in wordLocations.
        speakerAnims = new List<Animator>();
        foreach (Transform word in wordLocations)
        {
            Animator speaker = word.GetComponent<Animator>();
            if(speaker != null)
            {
                speakerAnims.Add(speaker);
            }
        }
    }

    public void turnOffSpeakers()
    {
        foreach (Animator speaker in speakerAnims)
        {
            speaker.SetBool("Active", false);
        }
    }

    void Update()
    {
        if(isActive == true)
        {
            // Only the first location is checked; every queue was filled with the same number of
            // lines, so all locations stay in step.
            if (currentLines[0].isComplete())
            {
                if(toGoLines[0].Count > 0)
                {
                    foreach (VerseLine line in currentLines)
                    {
                        curUnreleased.Add(line);
                    }
                    currentLines = new List<VerseLine>();
                    foreach (Queue<VerseLine> q in toGoLines)
                    {

                        // Every queue holds the same count, so if the first still has lines, each
                        // one does.
                        currentLines.Add(q.Dequeue());
                    }
                    foreach(VerseLine line in currentLines)
                    {
                        line.display();
                    }
                }
                else
                {
                    foreach (VerseLine line in currentLines)
                    {
                        curUnreleased.Add(line);
                    }
                    anim.SetBool("isRap", false);
                    isActive = false;
                    // Lines are released only after the verse is marked inactive, so finished
                    // lines stay visible until the whole verse ends.
                    foreach (VerseLine line in curUnreleased)
                    {
                        line.releaseMe();
                    }
                }
            }
        }

    }

    public bool isComplete()
    {
        return !isActive;
    }

    public void setupVerse()
    {
        // Both lists start empty for each verse, so lines from an earlier verse are not released
        // twice.
        curUnreleased = new List<VerseLine>();
        currentLines = new List<VerseLine>();
        foreach (Animator speaker in speakerAnims)
        {
            speaker.SetBool("Active", true);
        }
        List<string> verse = RapData.GetVerse();
        for (int i = 0; i < wordLocations.Count; i++)
        {
            // Replacing each queue drops any lines left over from an earlier verse.
            toGoLines[i] = new Queue<VerseLine>();
            for (int j = 0; j < verse.Count; j++)
            {
                GameObject o = linePrefabPool.getObj();
                o.transform.parent = wordLocations[i];
                // Lines stack downward 0.35 units apart; for example, j = 2 sits at y = -0.7 under
                // its location.
                o.transform.localPosition = new Vector3(0, j * -0.35f, 0);
                o.transform.localEulerAngles = Vector3.zero;
                VerseLine line = o.transform.GetComponent<VerseLine>();
                Animator speaker = wordLocations[i].GetComponent<Animator>();
                float offset = 0;
                // Only the first line of the verse gets a 0.75 offset, which is passed to init.
                if(j == 0)
                {
                    offset = .75f;
                }
                line.init(verse[j], timeBetweenWords, speaker, offset);
                toGoLines[i].Enqueue(line);
            }
            // An empty verse leaves the queue empty, so nothing is shown for that location.
            if(toGoLines[i].Count > 0)
            {
                VerseLine l = toGoLines[i].Dequeue();
                l.display();
                currentLines.Add(l);
            }
        }
        isActive = true;
        anim.SetBool("isRap", true);
    }

}
