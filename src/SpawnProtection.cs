/*
 * Flashes the renderer's material in ProtectionColor when GetHit is called, then fades its alpha
 * back to zero at 5 per second.
 */
using UnityEngine;

public class SpawnProtection : MonoBehaviour {
    public string Team;
    public AudioClip HitClip;
    public Color ProtectionColor = Color.red;
    private Color current;

    void Start ()
    {
        current = this.ProtectionColor;
        current.a = 0;
        this.GetComponent<Renderer>().material.color = this.current;

    }
    void Update ()
    {
        // With the default red (alpha 1), a flash fades out in 0.2 s.
        current.a = current.a - 5 * Time.deltaTime;
        if (current.a <= 0) current.a = 0;
        this.GetComponent<Renderer>().material.color = this.current;
     
    }
    public void GetHit()
    {
        current = this.ProtectionColor;
    }
}
