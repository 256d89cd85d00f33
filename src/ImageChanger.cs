/*
 * Cycles a set of textures across every listed NGUI texture target, switching to the next one each
 * changePeriod seconds and wrapping to the first after the last. Because current starts at -1, the
 * first switch shows index 0.
 */
using UnityEngine;

public class ImageChanger : ALRORIOSingleton<ImageChanger>
{
    public GameObject[] targets;
    public Texture[] textures;
    public float changePeriod = 5f;
    int current = -1;
    float nextActionTime;

    void Update()
    {
        if (Time.time > nextActionTime)
        {
            // The next time moves forward by one period from the old schedule rather than from
            // now, so after a long stall it catches up one step per frame.
            nextActionTime += changePeriod;
            if (++current >= textures.Length)
                current = 0;

            foreach (var target in targets)
            {
                if (target != null)
                {
                    UITexture graphic = target.GetComponent<UITexture>();
                    if (graphic != null)
                    {
                        graphic.mainTexture = textures[current];

                    }

                }
            }
        }
    }
}
