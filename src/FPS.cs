using UnityEngine;

/// <summary>
/// Shows the frame rate for the last frame only, for example 1/0.016 ≈ 63.
/// </summary>
public class FPS : MonoBehaviour
{
    public GUIText t;

    // Update is called once per frame
    private void Update()
    {
        t.text = Mathf.RoundToInt(1.0f/Time.deltaTime).ToString();
    }
}
