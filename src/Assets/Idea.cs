/*
 * Holds one idea's ID, label and two sprites, with isknow choosing which sprite is shown; every
 * new idea starts unknown.
 */
using UnityEngine;

[System.Serializable]
public class Idea {

    public int ID;
    public string desc;
    public bool isknow;
    public Sprite IdSpriteKnow;
    public Sprite IdSpriteUnknow;

    // Use this for initialization
    public Idea(int myID, string mydesc, Sprite myIdSpriteKnow, Sprite myIdSpriteUnknow)
    {
        ID=myID;
        desc=mydesc;

        IdSpriteKnow=myIdSpriteKnow;
        IdSpriteUnknow = myIdSpriteUnknow;
        isknow = false;
    }
}
