using UnityEngine;

// Game touch point: the tutorial's, live while sc_God plays, with the menu's TouchMode.
public class sc_TouchPoint : sc_T_TouchPoint {
	protected override bool Playing { get { return sc_God.GameState == 0; } }
	protected override bool TouchMode { get { return sc_MenuGod.TouchMode; } }
}
