using UnityEngine;

public class FramesPerSecond : MonoBehaviour
{
	public GUISkin guiStyle;

	public float updateInterval = 0.5f;

	private float accum;

	private int frames;

	private float timeleft;

	public string fps;

	private void Start()
	{
		timeleft = updateInterval;
	}

	private void Update()
	{
		timeleft -= UnityEngine.Time.deltaTime;
		// Sums per-frame rates. At 0.02 s frames and time scale 1, 25 frames sum to 1250, shown as
		// "50.00".
		accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		frames++;
		if ((double)timeleft <= 0.0)
		{
			fps = string.Empty + (accum / (float)frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	private void OnGUI()
	{
		GUI.skin = guiStyle;
		GUI.Label(new Rect(Screen.width - 120, 65f, 120f, 80f), fps);
	}
}
