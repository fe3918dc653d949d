/*
 * Asset listing the enemies that GameManager spawns together as one wave.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Wave", menuName = "LD42/New Wave")]
public class EnemyWaves : ScriptableObject
{
	public List<Enemy> enemy;
}
