/*
 * Turns one button into Quit or Credits depending on the PlayMaker global bool IsPlaying. A
 * coroutine started at Start polls that variable every period seconds for as long as the object
 * runs, and it swaps the icon sprite and the label text to match.
 */
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

public class _CreditsButton : MonoBehaviour
{
    public Image iconObject;
    public Text textObject;

    public Sprite spriteQuit;
    public Sprite spriteCredits;

    public string wordsQuit = "Quit";
    public string wordsCredits = "Credits";

    public float period = 0.3f;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(Refresh());
    }

    IEnumerator Refresh()
    {
        while (true)
        {
            var playing = FsmVariables.GlobalVariables.FindFsmBool("IsPlaying");
            // A missing IsPlaying variable counts as not playing, so the button shows Credits.
            if (playing != null && playing.Value)
                SetAsQuitBtn();
            else
                SetAsCreditsBtn();
            yield return new WaitForSeconds(period);
        }
    }

    void SetAsCreditsBtn()
    {
        iconObject.sprite = spriteCredits;
        textObject.text = wordsCredits;
    }
    
    void SetAsQuitBtn()
    {
        iconObject.sprite = spriteQuit;
        textObject.text = wordsQuit;
    }
}
