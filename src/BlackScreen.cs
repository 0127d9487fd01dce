using UnityEngine;

public class BlackScreen : MonoBehaviour
{
    public static BlackScreen bs;
    // Use this for initialization
    void Awake()
    {
        // Registers itself in bs, then starts hidden until shown through bs.
        bs = this;
        gameObject.SetActive(false);
    }

}
