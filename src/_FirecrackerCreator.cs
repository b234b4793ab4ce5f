/*
 * Declares the five firecracker types that the display, display case and color table code use as
 * keys.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public class _FirecrackerCreator : MonoBehaviour
{
    public enum Type
    {
        SimpleCracker,
        RocketCracker,
        BombCracker,
        MatchCracker,
        PopCracker
    }
}
