/// <summary>
/// The place of a waypoint in its chain: the first, one between, or the last.
/// </summary>
public enum TipoWayPoint
{
	PRIMEIRO,
	INTERMEDIARIO,
	ULTIMO
}
