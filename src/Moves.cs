using UnityEngine;

/// <summary>
/// Player script. Enemy drains Hps while it attacks.
/// </summary>
public class Moves : MonoBehaviour
{
    //玩家生命值
    public float Hps = 100f;
}
