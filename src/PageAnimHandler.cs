using UnityEngine;

/// <summary>
/// Brings its page in (shown) or takes it out (hidden).
/// </summary>
public class PageAnimHandler : MonoBehaviour
{

    public void Call_TweenIn()
    {
        gameObject.SetActive(true);
    }

    public void Call_TweenOut()
    {
        gameObject.SetActive(false);
    }
}
