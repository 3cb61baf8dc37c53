/*
 * Averages per-frame rates, scaled by timeScale, over each updateInterval and shows the result to
 * two decimals near the top-right corner.
 */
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
		timeleft -= Time.deltaTime;
		// At timeScale 1 and 0.02 s per frame this adds 50.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0f)
		{
			fps = (accum / frames).ToString("f2");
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
