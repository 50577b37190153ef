/*
 * Moves one enemy between random navigation points, chases the player when near, drains the
 * player's health when very near, and once Hp is zero or below sets a dying pose and hands the
 * object to Lean Pool. Awake caches the agent, the Animator, the player and its Moves component.
 * Update then picks a waypoint group from the tag on every frame and runs one of three near-copies
 * of the same block. Each block compares offsets on x and z only, against a 2.1 box for attack and
 * an 8 box for chase, and otherwise patrols.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Lean.Pool;

/// <summary>
/// Needs a NavMeshAgent and an Animator on the same object, because Awake reads both with
/// GetComponent and Update uses them without null checks. NavTiranfrom is never assigned in this
/// class, so it has to be filled in the Inspector with enough points for the group the tag selects.
/// </summary>
public class Enemy : MonoBehaviour
{
    
    /// <summary>
    /// Cached once in Awake by a name lookup. Every distance test in Update subtracts this object's
    /// position from the player's on x and z.
    /// </summary>
    private GameObject Player; 

    /// <summary>
    /// Speed is set to 4 in every chase branch and to 2.5 in every patrol branch. The attack
    /// branches leave speed alone, so it keeps the value from whichever branch ran last.
    /// </summary>
    private NavMeshAgent EnemyAgent;//NavMeshAgent 导航网格代理

    /// <summary>
    /// One array holds all three waypoint groups: indices 0 to 7 for untagged enemies, 8 to 15 for
    /// the _GruntHP tag, and 16 to 23 for the Grunt tag. An enemy reads only its own slice, but the
    /// array must still reach that slice. Indexing past its end throws IndexOutOfRangeException
    /// inside Update.
    /// </summary>
    public Transform[] NavTiranfrom;//List导航点

    /// <summary>
    /// Only the floats Run and Right are written, and every write in this class sets both to the
    /// same value: -1 while attacking, 1 while chasing, 0 while patrolling and -2 while dying.
    /// </summary>
    private Animator EnemyAnim;//敌人Animator动画

    /// <summary>
    /// Its Hps field is lowered by 0.01 on each frame the player stands inside the attack box of
    /// this enemy, whatever the group.
    /// </summary>
    private Moves moves;//玩家逻辑脚本
    
 
   //生命值
    public int Hp = 3;
    
    private bool FoundPlayer = false;
    
    /// <summary>
    /// Selects which of the three blocks in Update runs. It starts at 1, and Update sets 2 for the
    /// _GruntHP tag and 3 for the Grunt tag. Nothing here sets it back to 1, so an enemy keeps the
    /// last value its tag produced.
    /// </summary>
    private int WaypointGroup = 1;//敌人循环控制

    /// <summary>
    /// Index of the current patrol target for the _GruntHP group. It starts at 8, the first slot of
    /// that group, and stays within 8 to 15 because every redraw uses that range.
    /// </summary>
    private int GruntHPWaypoint = 8;//当前敌人位置

    /// <summary>
    /// Same role for the Grunt group. It is only ever redrawn within 16 to 23.
    /// </summary>
    private int GruntWaypoint = 16;//当前敌人位置

    /// <summary>
    /// Patrol index for the default group. An int field starts at 0, so an untagged enemy first
    /// walks to NavTiranfrom[0].
    /// </summary>
    private int DefaultWaypoint;//当前敌人位置
    
    /// <summary>
    /// Runs once before the first Update, so the cached references are ready in time. The scene
    /// needs an active object named exactly "Player": GameObject.Find returns null when none
    /// matches, and the GetComponent call below would then throw. A player without a Moves
    /// component leaves moves null, and the first attack frame would throw instead.
    /// </summary>
    void Awake()
    {
        EnemyAgent=GetComponent<NavMeshAgent>();//将敌人赋值给EnemyAgent

        EnemyAnim=GetComponent<Animator>();//将Animator给EnemyAnim;
        
        Player = GameObject.Find("Player");//找到玩家 附值给Player

        //访问 玩家脚本
        moves = Player.GetComponent<Moves>();

    }
    //敌人死亡倒下
    IEnumerator EnemyIdei()
    {
        // -2 is a value no other branch writes, which keeps the dying pose apart from attack (-1),
        // patrol (0) and chase (1).
        EnemyAnim.SetFloat("Run",-2f);
        EnemyAnim.SetFloat("Right",-2f);

        // During this two-second wait, Update keeps returning early, because Hp stays at or below
        // zero and the check comes before any movement code.
        yield return new WaitForSeconds(2f);
      // Removal goes through LeanPool.Despawn, which is passed this component. Lean Pool then acts
      // on the GameObject the component sits on.
      LeanPool.Despawn(this);//摧毁敌人
    }

    
    
    /// <summary>
    /// Each frame follows a fixed order: read the tag into WaypointGroup, stop if dead, then run
    /// the group's block. In that block the attack and chase branches return early, and only the
    /// patrol branch reaches the waypoint arrival check. None of the per-frame changes are scaled
    /// by Time.deltaTime, so their rate follows the frame rate.
    /// </summary>
    void Update()
    {
        // The tag is compared on every frame, so a tag given to the enemy after Awake still
        // selects its group on the next frame. A GameObject carries a single tag, so at most one
        // of these two tests can match.
        if (transform.tag == "Grunt")//对Grunt标签敌人赋值
        {
            WaypointGroup = 3;
        }

        if (transform.tag == "_GruntHP")//对_GruntHP标签敌人赋值
        {
            WaypointGroup = 2;
        }

        // Placed before the switch so a dead enemy neither attacks nor changes its destination.
        // Nothing here stops the NavMeshAgent, so the agent keeps the destination it was given
        // last. Zero counts as dead, and so does any negative value.
        if (Hp <= 0)
        {
          // Uses the string overload of StartCoroutine, which finds the coroutine by method name.
          // Renaming EnemyIdei without changing this string leaves the call with nothing to start.
          StartCoroutine("EnemyIdei");//执行调用
          return;
        }
        
    // Only the values 1, 2 and 3 have a case. The three cases share the same three-way test on the
    // player's offset and the same waypoint routine. They differ in the index field and range they
    // use, and in whether they touch the player's Rigidbody.
    switch (WaypointGroup)
    {
        // The attack test is an axis-aligned square, not a circle: the player must be within 2.1
        // on x and also within 2.1 on z, while y is ignored. An offset of (1.5, 10, -2.0) passes.
        // An offset of (2.1, 0, 0) fails because the bounds are strict. An offset of (2.0, 0, 2.0)
        // passes, though its straight-line distance is about 2.83.
        case 1://当玩家进入敌人检查范围4f时
        //区域4f敌人倒地被消灭
            if (Player.transform.position.x - transform.position.x < 2.1f && 
                Player.transform.position.x - transform.position.x > -2.1f &&
                Player.transform.position.z - transform.position.z < 2.1f && 
                Player.transform.position.z - transform.position.z > -2.1f)
            {
                //玩家 碰撞失效
                Player.GetComponent<Rigidbody>().isKinematic = true;
               //敌人设置 目的地 为玩家位置
                EnemyAgent.destination = Player.transform.position;
                //Animator 里面的 动画参数 Idle播放 怪物 站在原地举起双手攻击
                EnemyAnim.SetFloat("Run",-1);
                // Like the chase branch, this one returns, so the waypoint arrival check below
                // can't replace the attack's destination and pose in the same frame.
                EnemyAnim.SetFloat("Right",-1);
                // The drain is a fixed 0.01 per frame, so at 60 frames per second the player loses
                // 0.6 per second, and at 30 frames per second 0.3.
                moves.Hps -= 0.01f;
                return;
                
            }else
            //在4-8范围区域时 追踪玩家状态
            if (Player.transform.position.x - transform.position.x < 8f &&
                Player.transform.position.x - transform.position.x > -8f &&
                Player.transform.position.z - transform.position.z < 8f && 
                Player.transform.position.z - transform.position.z > -8f)
            {
                //发现玩家为true 追踪玩家
                FoundPlayer = true;
                //播放Blend Tree
                EnemyAnim.SetFloat("Run",1);
                // The chase box uses the same per-axis test with a strict limit of 8, and it is
                // reached only after the attack test failed. An offset of (3, 0, 7.9) chases. An
                // offset of (0, 0, 8) falls through to patrol because 8 is not below 8.
                EnemyAnim.SetFloat("Right",1);
                //跑向目的地 玩家位置
                EnemyAgent.destination = Player.transform.position;
                //速度加快
                EnemyAgent.speed = 4f;
                // This return keeps the patrol code below from overwriting the player destination
                // and the running pose in the same frame.
                return;
            }
            else//敌人不追踪
            {
                // The player's Rigidbody becomes non-kinematic again only here, when the player is
                // outside this enemy's 8 box. The chase branch leaves the flag alone. So a player
                // made kinematic in the attack box stays kinematic while still within 8 of this
                // enemy.
                Player.GetComponent<Rigidbody>().isKinematic = false;
                //敌人去往自己的目的地（NavTiranfrom）
                EnemyAgent.destination = NavTiranfrom[DefaultWaypoint].transform.position;
                // Patrol speed is written on every patrol frame, so a speed of 4 from a chase
                // drops back on the first frame after the player leaves the box.
                EnemyAgent.speed = 2.5f;
                EnemyAnim.SetFloat("Run",0);
                EnemyAnim.SetFloat("Right",0);
            }
        
            //入股碰撞范围为4f时
            if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
            {
                //随机在组里转换位置循环
                DefaultWaypoint = Random.Range(0, 8);
                // This draw runs only after the enemy came within 2.1 on both x and z of its
                // current waypoint. That box counts the enemy as arrived before the agent reaches
                // the exact point: a waypoint 2 units away on x and 1 on z already triggers the
                // draw.
                if (DefaultWaypoint>=7)
                {
                    DefaultWaypoint = 7;
                }
                // Every case takes the same steps. It aims the agent at the newly drawn waypoint
                // in this same frame and keeps the patrol pose. It then draws once more if the new
                // waypoint is also within 2.1 of the enemy, which covers the draw landing on the
                // point just reached.
                switch (DefaultWaypoint)
                {
                    // The literal index 0 equals DefaultWaypoint inside this case, so it targets
                    // the same point as the indexed form the other groups use.
                    case 0:
                        EnemyAgent.destination = NavTiranfrom[0].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                       // This player test is the exact negation of the chase box. Control only
                       // gets here from the patrol branch, where the chase box already failed
                       // within this frame, so the condition always holds at this point.
                       if (Player.transform.position.x - transform.position.x >= 8f ||
                           Player.transform.position.x - transform.position.x <= -8f ||
                           Player.transform.position.z - transform.position.z >= 8f ||
                           Player.transform.position.z - transform.position.z <= -8f)
                       {
                           // Example: the enemy stands at waypoint 0, and the draw above gives 0
                           // again. That point is within 2.1, so the index is drawn again, say to
                           // 5. The destination set above still points at waypoint 0 for this
                           // frame, and from the next frame the patrol branch aims at waypoint 5.
                           if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                               && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                               && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                               && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                           {
                               // If this second draw lands on a nearby point again, nothing more
                               // happens this frame. The arrival check on the next frame draws
                               // again, so the enemy goes on drawing until it gets a waypoint
                               // outside the 2.1 box.
                               DefaultWaypoint = Random.Range(0, 8);
                               if (DefaultWaypoint >= 7)
                               {
                                   DefaultWaypoint = 7;
                               }
                           }
 
                       }
 
                        break;
                    case 1:
                        // Setting the destination here, in the same frame as the draw, turns the
                        // agent toward the new waypoint at once instead of waiting for the next
                        // frame's patrol branch.
                        EnemyAgent.destination = NavTiranfrom[1].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f||
                            Player.transform.position.x - transform.position.x <= -8f||
                            Player.transform.position.z - transform.position.z >= 8f||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            // DefaultWaypoint still equals 1 here, so this tests waypoint 1, the
                            // point just made the destination.
                            if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                DefaultWaypoint = Random.Range(0, 8);
                                if (DefaultWaypoint >= 7)
                                {
                                    DefaultWaypoint = 7;
                                }
                            }
                        }
                        break;
                        case 2:
                            // Waypoints placed within 2.1 of each other on both axes can trigger
                            // the second draw even when the index changed. If the enemy is at
                            // waypoint 1 and waypoint 2 lies 1 unit away on x and z, drawing 2
                            // leads straight into another draw.
                            EnemyAgent.destination = NavTiranfrom[2].transform.position;
                            EnemyAnim.SetFloat("Run",0);
                            EnemyAnim.SetFloat("Right",0);

                           if (Player.transform.position.x - transform.position.x >= 8f ||
                               Player.transform.position.x - transform.position.x <= -8f ||
                               Player.transform.position.z - transform.position.z >= 8f ||
                               Player.transform.position.z - transform.position.z <= -8f)
                           {
                               if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                               {
                                   DefaultWaypoint = Random.Range(0, 8);
                                   if (DefaultWaypoint >= 7)
                                   {
                                       DefaultWaypoint = 7;
                                   }
                               }
 
                           }
                            break;
                        case 3:
                            EnemyAgent.destination = NavTiranfrom[3].transform.position;
                            EnemyAnim.SetFloat("Run",0);
                            EnemyAnim.SetFloat("Right",0);

                            if (Player.transform.position.x - transform.position.x >= 8f ||
                                Player.transform.position.x - transform.position.x <= -8f ||
                                Player.transform.position.z - transform.position.z >= 8f ||
                                Player.transform.position.z - transform.position.z <= -8f)
                            {
                                if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                                {
                                    // Random here resolves to UnityEngine.Random, because the file
                                    // imports UnityEngine and not System. Its integer Range leaves
                                    // out the upper bound.
                                    DefaultWaypoint = Random.Range(0, 8);
                                    if (DefaultWaypoint >= 7)
                                    {
                                        DefaultWaypoint = 7;
                                    }
                                }
 
                            }
                            break;
                        case 4:
                            EnemyAgent.destination = NavTiranfrom[4].transform.position;
                            EnemyAnim.SetFloat("Run",0);
                            EnemyAnim.SetFloat("Right",0);

                            if (Player.transform.position.x - transform.position.x >= 8f ||
                                Player.transform.position.x - transform.position.x <= -8f ||
                                Player.transform.position.z - transform.position.z >= 8f ||
                                Player.transform.position.z - transform.position.z <= -8f)
                            {
                                // All eight indices are equally likely, so on average one draw in
                                // eight repeats the waypoint just reached, and this test catches
                                // that case.
                                if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                                    {
                                    // As in the other cases, this roll yields 0 to 7.
                                    DefaultWaypoint = Random.Range(0, 8);
                                    if (DefaultWaypoint >= 7)
                                    {
                                        DefaultWaypoint = 7;
                                    }
                                    }
                            }
                            break;
                        case 5:
                            EnemyAgent.destination = NavTiranfrom[5].transform.position;
                            EnemyAnim.SetFloat("Run",0);
                            EnemyAnim.SetFloat("Right",0);

                           if (Player.transform.position.x - transform.position.x >= 8f ||
                               Player.transform.position.x - transform.position.x <= -8f ||
                               Player.transform.position.z - transform.position.z >= 8f ||
                               Player.transform.position.z - transform.position.z <= -8f)
                           {
                               if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                               {
                                   DefaultWaypoint = Random.Range(0, 8);
                                   if (DefaultWaypoint >= 7)
                                   {
                                       DefaultWaypoint = 7;
                                   }
                               }
                           }
                            break;
                        case 6:
                            EnemyAgent.destination = NavTiranfrom[6].transform.position;
                            EnemyAnim.SetFloat("Run",0);
                            EnemyAnim.SetFloat("Right",0);

                           if (Player.transform.position.x - transform.position.x >= 8f ||
                               Player.transform.position.x - transform.position.x <= -8f ||
                               Player.transform.position.z - transform.position.z >= 8f ||
                               Player.transform.position.z - transform.position.z <= -8f)
                           {
                               if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                   && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                               {
                                   DefaultWaypoint = Random.Range(0, 8);
                                   if (DefaultWaypoint >= 7)
                                   {
                                       DefaultWaypoint = 7;
                                   }
                               }
                           }
                            break;
                        case 7:
                            // Case 7 closes the default group's switch. With draws limited to 0 to
                            // 7, no draw can leave this switch without a matching case.
                            EnemyAgent.destination = NavTiranfrom[7].transform.position;
                            EnemyAnim.SetFloat("Run",0);
                            EnemyAnim.SetFloat("Right",0);

                            if (Player.transform.position.x - transform.position.x >= 8f ||
                                Player.transform.position.x - transform.position.x <= -8f ||
                                Player.transform.position.z - transform.position.z >= 8f ||
                                Player.transform.position.z - transform.position.z <= -8f)
                            {
                                if (NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x < 2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.x - transform.position.x > -2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z < 2.1f
                                    && NavTiranfrom[DefaultWaypoint].transform.position.z - transform.position.z > -2.1f)
                                {
                                    DefaultWaypoint = Random.Range(0, 8);
                                    if (DefaultWaypoint >= 7)
                                    {
                                        DefaultWaypoint = 7;
                                    }
                                }
                            }
                            break;
                            
                }
            }
            // Control reaches this break only through the patrol branch, whether or not the enemy
            // has just picked a new waypoint.
            break;
        // "_GruntHP" group. It behaves like the default group but patrols waypoints 8 to 15
        // through GruntHPWaypoint.
        case 2:
            // Unlike the default group, this attack branch does not make the player's Rigidbody
            // kinematic, and the patrol branch below does not clear it either. So only
            // default-group enemies change that flag.
            if (Player.transform.position.x - transform.position.x < 2.1f &&
                Player.transform.position.x - transform.position.x > -2.1f &&
                Player.transform.position.z - transform.position.z < 2.1f && 
                Player.transform.position.z - transform.position.z > -2.1f)
            {
                // The destination is still set to the player during the attack, so the agent keeps
                // moving toward the player inside the 2.1 box. Speed is not changed here, so it
                // stays at whatever the last chase or patrol branch set.
                EnemyAgent.destination = Player.transform.position;
                //播放动画
                EnemyAnim.SetFloat("Run",-1);
                EnemyAnim.SetFloat("Right",-1);
                //玩家受伤
                moves.Hps -= 0.01f;
                return;
                
            }else
            //在4-8范围区域时 追踪玩家状态
            if (Player.transform.position.x - transform.position.x < 8f &&
                Player.transform.position.x - transform.position.x > -8f &&
                Player.transform.position.z - transform.position.z < 8f && 
                Player.transform.position.z - transform.position.z > -8f)
            {
                //发现玩家为true 追踪玩家
                FoundPlayer = true;
                //播放Blend Tree
                EnemyAnim.SetFloat("Run",1);
                EnemyAnim.SetFloat("Right",1);
                //跑向目的地 玩家位置
                EnemyAgent.destination = Player.transform.position;
                //速度加快
                EnemyAgent.speed = 4f;
                return;
            }
            else//敌人不追踪
            {
                //敌人去往自己的目的地（NavTiranfrom）
                EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                // Patrol speed and pose reset on each frame the player is outside the 8 box on at
                // least one axis. An offset of (8, 0, 1) patrols even though z is close.
                EnemyAgent.speed = 2.5f;
                EnemyAnim.SetFloat("Run",0);
                EnemyAnim.SetFloat("Right",0);
            }
        
            //入股碰撞范围为4f时
            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
            {
                //随机在组里转换位置循环
                GruntHPWaypoint = Random.Range(8, 16);
                // Random.Range(8, 16) yields 8 to 15, so GruntHPWaypoint stays inside this group's
                // cases.
                if (GruntHPWaypoint>=15)
                {
                    // When the arrival check fires, the draw replaces only GruntHPWaypoint.
                    // DefaultWaypoint and GruntWaypoint are untouched, so each group's index moves
                    // on its own.
                    GruntHPWaypoint = 15;
                }
                // Each case reads NavTiranfrom[GruntHPWaypoint] rather than a literal index. The
                // two are equal inside their own case, so cases 8 to 15 differ only in their
                // label.
                switch (GruntHPWaypoint)
                {
                    case 8:
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        // As in the default group, this player test cannot fail here, because only
                        // the patrol branch leads into this switch.
                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                // The new GruntHPWaypoint is used as the destination from the next
                                // frame on.
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
 
                        }
                        break;
                    case 9:
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
                        }
                        break;
                    case 10:
                        // Example for this case: the enemy reaches waypoint 9 and draws 10. The
                        // agent is sent to waypoint 10 at once, and unless waypoint 10 also lies
                        // within 2.1 of the enemy on both axes, no second draw happens.
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
 
                        }
                        break;
                    case 11:
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
 
                        }
                        break;
                    case 12:
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
 
                        }
                        break;
                    case 13:
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
                        }
                        break;
                    case 14:
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }
 
                        }
                            
                        break;
                    case 15:
                        // 15 is the highest index of this group, so a _GruntHP enemy needs an
                        // array of at least 16 entries.
                        EnemyAgent.destination = NavTiranfrom[GruntHPWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if (Player.transform.position.x - transform.position.x >= 8f ||
                            Player.transform.position.x - transform.position.x <= -8f ||
                            Player.transform.position.z - transform.position.z >= 8f ||
                            Player.transform.position.z - transform.position.z <= -8f)
                        {
                            if (NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.x - transform.position.x > -2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z < 2.1f
                                && NavTiranfrom[GruntHPWaypoint].transform.position.z - transform.position.z > -2.1f)
                            {
                                GruntHPWaypoint = Random.Range(8, 16);
                                if (GruntHPWaypoint >= 15)
                                {
                                    GruntHPWaypoint = 15;
                                }
                            }


                        }
                        break;
                }
            }
            // Like the default block, this block reaches its break only from the patrol branch.
            break;
        // "Grunt" group. It patrols through GruntWaypoint, which starts at 16.
        case 3:
            // Grunt enemies use the same 2.1 attack box and per-frame drain as the other groups.
            // Like _GruntHP enemies, they leave the player's Rigidbody alone.
            if (Player.transform.position.x - transform.position.x < 2.1f &&
                Player.transform.position.x - transform.position.x > -2.1f &&
                Player.transform.position.z - transform.position.z < 2.1f && 
                Player.transform.position.z - transform.position.z > -2.1f)
            {
                EnemyAgent.destination = Player.transform.position;
                EnemyAnim.SetFloat("Run",-1);
                EnemyAnim.SetFloat("Right",-1);
                // Each enemy runs its own Update, so drains add up. Three enemies with the player
                // inside their attack boxes take 0.03 off Hps per frame.
                moves.Hps -= 0.01f;
                return;
                
            }else
            //在4-8范围区域时 追踪玩家状态
            if (Player.transform.position.x - transform.position.x < 8f &&
                Player.transform.position.x - transform.position.x > -8f &&
                Player.transform.position.z - transform.position.z < 8f && 
                Player.transform.position.z - transform.position.z > -8f)
            {
                //发现玩家为true 追踪玩家
                FoundPlayer = true;
                //播放Blend Tree
                EnemyAnim.SetFloat("Run",1);
                // Chase covers offsets that miss the 2.1 box but stay under 8 on both axes. An
                // offset of (-7.5, 0, 4) chases at speed 4.
                EnemyAnim.SetFloat("Right",1);
                //跑向目的地 玩家位置
                EnemyAgent.destination = Player.transform.position;
                //速度加快
                EnemyAgent.speed = 4f;
                return;
            }
            else//敌人不追踪
            {
                //敌人去往自己的目的地（NavTiranfrom）
                EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                // Both Animator floats go to 0 and the speed to 2.5 on every patrol frame, so pose
                // and pace recover on the first frame after a chase ends.
                EnemyAgent.speed = 2.5f;
                EnemyAnim.SetFloat("Run",0);
                EnemyAnim.SetFloat("Right",0);
            }
        
            //入股碰撞范围为4f时
            if (NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f
                && NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f
                && NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f
                && NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
            {
                //随机在组里转换位置循环
                GruntWaypoint = Random.Range(16, 24);
                // Random.Range(16, 24) yields 16 to 23, the cases of the switch below.
                if (GruntWaypoint>=23)
                {
                    GruntWaypoint = 23;
                }
                // In this switch the player test and the waypoint test are joined with && in one
                // condition instead of nested ifs. The outcome is the same, since the second draw
                // needs both to hold.
                switch (GruntWaypoint)
                {
                    case 16:
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        // The player part always holds when this code runs, so the condition
                        // reduces to whether waypoint GruntWaypoint is within 2.1 of the enemy on
                        // x and z.
                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            // The rerolled GruntWaypoint is used from the next frame on through the
                            // patrol branch.
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 17:
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 18:
                        // Example: the enemy stands at (10, 0, 5) and waypoint 18 is at (11, 0,
                        // 6.5). The offsets are 1 on x and 1.5 on z, both under 2.1, so the index
                        // is drawn again.
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 19:
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 20:
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 21:
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 22:
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        break;
                    case 23:
                        // 23 is the highest index used anywhere in this class, so an array of 24
                        // entries covers all three groups.
                        EnemyAgent.destination = NavTiranfrom[GruntWaypoint].transform.position;
                        EnemyAnim.SetFloat("Run",0);
                        EnemyAnim.SetFloat("Right",0);

                        if ((Player.transform.position.x - transform.position.x >= 8f ||
                             Player.transform.position.x - transform.position.x <= -8f ||
                             Player.transform.position.z - transform.position.z >= 8f ||
                             Player.transform.position.z - transform.position.z <= -8f) &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.x - transform.position.x > -2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z < 2.1f &&
                             NavTiranfrom[GruntWaypoint].transform.position.z - transform.position.z > -2.1f)
                        {
                            GruntWaypoint = Random.Range(16, 24);
                            if (GruntWaypoint >= 23)
                            {
                                GruntWaypoint = 23;
                            }
                        }
                        // Leaves the inner switch. The outer break that follows ends the Grunt
                        // block for this frame.
                        break;
                }
            }
            // Ends the "Grunt" group. Any WaypointGroup value other than 1, 2 or 3 would fall
            // through the switch and do nothing.
            break;
    }
    }
}
