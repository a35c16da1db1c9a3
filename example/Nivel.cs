using UnityEngine;

public static class Nivel
{
	public static void Constroi() { }
}
