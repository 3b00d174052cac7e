using UnityEngine;

//遊戲的TouchPoint: 同教學, 但看sc_God的狀態與menu的TouchMode
public class sc_TouchPoint : sc_T_TouchPoint {
	protected override bool Playing { get { return sc_God.GameState == 0; } }
	protected override bool TouchMode { get { return sc_MenuGod.TouchMode; } }
}
