/// <summary>
/// The tips of TextosDicas; each value is the slot of its title and text there.
/// </summary>
public enum CodDicas
{
	MOVIMENTACAO,
	CEREBROS,
	ESTERCO,
	EMPURRAO,
	FENO,
	HUMANOS,
	ATACAR,
	VACAS,
	VIDA,
	LAMA,
	ARMADILHA,
	AGUA,
	JACARE,
	LENHADOR,
	FLORESTA,
	BACON
}
