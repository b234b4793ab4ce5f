/*
 * Shows a coin count in a text label and fires the animator's Pressed trigger on every Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _CoinBoard : MonoBehaviour
{
    public Text text;
    public Animator animator;

    void Awake()
    {
        
    }

    public void Refresh(int coins, bool animation = true)
    {
        animator.SetTrigger("Pressed");
        text.text = coins.ToString();
    }
}
