/*
 * Serializable MonoBehaviour holding an enemy id, a level that defaults to 1, a count and a range
 * value.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGroup : MonoBehaviour {

	public int enemyId;
	public int level = 1;
	public int enemyNum;
	public float randomRange;
}
