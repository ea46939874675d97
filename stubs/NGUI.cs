// Stand-in for the NGUI widgets that src/ reads and sets: only the state a player would see.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}
