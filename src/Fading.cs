using UnityEngine;

public class Fading : MonoBehaviour
{
    public float fadeSpeed = 2;
    // 0 is clear, 1 is black.
    public float alpha;
    int fadeDir = -1;

    void Update()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.unscaledDeltaTime);
    }

    // Fades to black (1) or back (-1); returns the seconds the fade takes.
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return 1 / fadeSpeed;
    }
}
