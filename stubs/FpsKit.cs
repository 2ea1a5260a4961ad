// Stand-in for the FPS kit and touch-control packages the play scene uses (FPSPlayer, CameraControl,
// PlayerWeapons, AI and the rest; TouchController and TouchableControl). They hold the values the
// game's scripts set and show them; movement, shooting and enemies are not simulated.
using UnityEngine;

public class FPSPlayer : MonoBehaviour { }

public class InputControl : MonoBehaviour { }

public class LevelLoadFade : MonoBehaviour { }

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
}

public class PlayerWeapons : MonoBehaviour
{
    public Animator C4anim;
    bool c4;
    public void C4On() => c4 = true;
    public void C4Off() => c4 = false;
    public override string Show() => c4 ? "C4 in hand" : "gun in hand";
}

public class WaypointGroup : MonoBehaviour { }

public class AI : MonoBehaviour
{
    public WaypointGroup waypointGroup;
    public bool followPlayer = true;
    public override string Show() => base.Show() ?? (followPlayer ? "follows player" : "holds position") + (waypointGroup == null ? "" : " on " + waypointGroup.name);
}

public class CharacterDamage : MonoBehaviour { }

public class NPCAttack : MonoBehaviour { }

[System.Serializable]
public class TouchableControl
{
    public string name;
    public bool disableGui, enableGetAxis, enableGetButton;
}

public class TouchController : MonoBehaviour
{
    public TouchableControl[] sticks, touchZones;

    /// <summary>Each control, marked hidden when its GUI is off and dead when it gives no input.</summary>
    public override string Show() => "controls " + string.Join(" ", sticks.Concat(touchZones).Select(c =>
        c.name + (c.disableGui ? "-hidden" : "") + (c.enableGetAxis || c.enableGetButton ? "" : "-dead")));
}
