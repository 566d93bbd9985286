// Stand-in for the NGUI widget kit, which no package registry serves: plain replacements of the
// three widgets that the game's screens use, each holding the one value that the scripts set.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
