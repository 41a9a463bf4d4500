// Stand-in for NGUI, the UI kit, which is not on these machines: only what the game's scripts call.
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}

/// <summary>
/// Centres a scrolled list on its nearest child in NGUI; here only a component to enable.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
}
