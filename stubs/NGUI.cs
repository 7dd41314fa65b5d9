// Stand-in for NGUI, the UI library the game's panels are made with: widgets hold their values and
// draw nothing; a tween has no animation to run.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UISprite : MonoBehaviour { }

public class TweenScale : MonoBehaviour
{
	public void Play() { enabled = true; }

	// Nothing animates here, so the tween is always at its beginning.
	public void ResetToBeginning() { }
}
