/*
 * Update moves alpha toward its target at a rate that covers the whole 0 to 1 range in fadeTime
 * seconds, writes it into the renderer's material colour, and deactivates the object once fully
 * faded out. FadeInstant skips the easing.
 */
using UnityEngine;

/// <summary>
/// Fades an item's alpha in or out; a faded-out item ends inactive.
/// </summary>
public class FadeScript : MonoBehaviour
{
    public float fadeTime = 0.5f;
    public float alpha = 1f;
    private float targetAlpha = 1f;

    public void FadeOut()
    {
        targetAlpha = 0;
    }

    public void FadeIn()
    {
        targetAlpha = 1;
    }

    public void FadeInstant(bool fadeOut)
    {
        targetAlpha = fadeOut ? 0 : 1;
        alpha = targetAlpha;
        Apply();
    }

    void Update()
    {
        // With fadeTime 0.5 and deltaTime 0.1, alpha moves 0.2 a frame.
        alpha = Mathf.MoveTowards(alpha, targetAlpha, Time.deltaTime / fadeTime);
        Apply();
    }

    void Apply()
    {
        Renderer r = GetComponent<Renderer>();
        if (r != null)
        {
            Color c = r.material.color;
            c.a = alpha;
            r.material.color = c;
        }
        if (alpha <= 0 && targetAlpha <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
