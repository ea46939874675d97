// Stand-ins for outside scripts that src/ only switches on and off through `enabled`: Unity's sample
// car scripts (CarUserControl, CarAIControl), the race position display (player_pos_gui) and the
// image effects (FastBloom, AmplifyColorEffect, which OnClickChange finds by its type's name).
using UnityEngine;

public class CarUserControl : MonoBehaviour
{
}

public class CarAIControl : MonoBehaviour
{
}

public class player_pos_gui : MonoBehaviour
{
}

public class FastBloom : MonoBehaviour
{
}

public class AmplifyColorEffect : MonoBehaviour
{
}
