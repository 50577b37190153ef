using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Does the engine's part: makes the scene and runs its frames at 60 a second. The enemy patrols,
/// then the player is put inside the 8 square, then inside the 2.1 square, then Hp is set to 0.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The player must exist before the enemy wakes and looks it up.
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(100f, 0f, 100f);
        Rigidbody body = player.AddComponent<Rigidbody>();
        Moves moves = player.AddComponent<Moves>();

        // Three groups of 8 waypoints, one row each: 0-7, 8-15, 16-23.
        Transform[] waypoints = new Transform[24];
        for (int k = 0; k < waypoints.Length; k++)
        {
            waypoints[k] = new GameObject("Waypoint" + k).transform;
            waypoints[k].position = new Vector3(k % 8 * 3f, 0f, k / 8 * 3f);
        }

        GameObject enemyObject = new GameObject("Enemy");
        enemyObject.tag = args.Length > 0 ? args[0] : "Untagged";
        enemyObject.transform.position = new Vector3(-3f, 0f, 0f);
        NavMeshAgent agent = enemyObject.AddComponent<NavMeshAgent>();
        Animator animator = enemyObject.AddComponent<Animator>();
        Enemy enemy = enemyObject.AddComponent<Enemy>();
        enemy.NavTiranfrom = waypoints;

        Console.WriteLine("Enemy tagged " + enemyObject.tag);
        for (int frame = 1; enemyObject.activeSelf; frame++)
        {
            Vector3 at = enemyObject.transform.position;
            if (frame == 6 * 60)
            {
                Console.WriteLine("The player steps inside the 8 square");
                player.transform.position = new Vector3(at.x + 6f, 0f, at.z);
            }
            if (frame == 7 * 60)
            {
                Console.WriteLine("The player steps inside the 2.1 square");
                player.transform.position = new Vector3(at.x + 1f, 0f, at.z);
            }
            if (frame == 9 * 60)
            {
                Console.WriteLine("The enemy's Hp drops to 0");
                enemy.Hp = 0;
            }
            Engine.Frame(1f / 60f);
            if (frame % 30 == 0)
            {
                Console.WriteLine($"{Engine.time,5:F1}s enemy {enemyObject.transform.position} to {agent.destination}" +
                    $" speed {agent.speed} Run {animator.GetFloat("Run")} Right {animator.GetFloat("Right")}" +
                    $" | player Hps {moves.Hps:F2} kinematic {body.isKinematic}");
            }
        }
        Console.WriteLine($"{Engine.time,5:F1}s the enemy is despawned to the pool");
    }
}
