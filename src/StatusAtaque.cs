/// <summary>
/// The state of an ArmaInimigo attack: none yet, swinging, hit the player or missed.
/// </summary>
public enum StatusAtaque
{
	NAO_HOUVE,
	ATACANDO,
	ACERTOU,
	ERROU
}
