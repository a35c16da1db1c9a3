/*
 * Serializable 2D min/max range, both corners defaulting to zero.
 */
using UnityEngine;

[System.Serializable]
public class Boundary  
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
