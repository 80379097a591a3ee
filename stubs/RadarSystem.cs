// Stand-in for the radar asset, which draws a HUD radar: there is no renderer here, so it does nothing.
using UnityEngine;

public class RadarSystem : MonoBehaviour { }
