/*
 * Tracks the player head's life, points, brains and money, and handles its death. Life starts at
 * vidaMax, or at the saved "vida" value in survival mode outside level 1. It drains over time
 * while apodrecer is set, scaled by any active AdversidadeTerrestre, and the head's texture offset
 * steps through four UV frames as it falls. Damage, healing and spending change it directly, and
 * at zero Morre disables control, plays the death sound and loads GameOver after three seconds.
 */
using UnityEngine;
using System.Collections;

public class CabecaStatus : MonoBehaviour {

	public float vida = 100;
    public float taxaRedVida = 1;
	public float vidaMax = 100;
	public Vector2 uvUm, uvDois, uvTres, uvQuatro;
	public int pontos = 0;
	Transform cabeca;
	public bool apodrecer;
	private bool morreu = false;

	private CabecaControlador controlador;
	private SonsZumbi sons;
	private bool somAvisoEnergia = false;

	private int delayDaColisao;
	private string tagObjetoColidiu;

	private AdversidadeTerrestre adversidade;
	public int cerebros = 0;
	public int dinheiro = 0;

	void Awake () {
		controlador = GetComponent (typeof(CabecaControlador)) as CabecaControlador;
		cabeca = transform;
		sons = GetComponent (typeof(SonsZumbi)) as SonsZumbi;
		pontos = 0;
		cerebros = 0;
		delayDaColisao = (int)Time.time;
		tagObjetoColidiu = string.Empty;
		vida = vidaMax;
		if (PlayerPrefs.HasKey("sobrevivencia") && PlayerPrefs.GetInt("sobrevivencia") == 1) {
			if (PlayerPrefs.HasKey("vida") && Application.loadedLevel != 1) {
				vida = PlayerPrefs.GetInt("vida");
			}
		}
		if (PlayerPrefs.HasKey ("dinheiro")) {
			dinheiro = PlayerPrefs.GetInt("dinheiro");
		}
	}

	void Update () {
		if (vida > 0) {
			if(apodrecer) ReduzVidaPorTempo();//apodrece o cerebro
			
			TrocaTextura();
		}else{
			// Runs every frame while life is zero or below; the morreu flag lets only the first
			// coroutine act.
			StartCoroutine(Morre());
		}
	}

	void ReduzVidaPorTempo (){
		if (adversidade) {
			// With taxaRedVida 1 and mApodrecimento 2, life drains 2 per second.
			vida -= taxaRedVida * adversidade.mApodrecimento * Time.deltaTime;
		} else {
			vida -= taxaRedVida * Time.deltaTime;
		}

		// The warning plays once below 15; AddVida clears the flag so it can sound again.
		if (vida < 15&&!somAvisoEnergia) {
			sons.EnergiaBaixa();
			somAvisoEnergia = true;
		}
	}

	void TrocaTextura(){
		// Nested thresholds: at life 30 uvDois is set, then uvTres, so uvTres is shown; offsets
		// are assigned only when they differ.
		if (vida < 50) {
			if(cabeca.renderer.material.mainTextureOffset != uvDois)cabeca.renderer.material.mainTextureOffset = uvDois;
			if(vida < 35){
				if(cabeca.renderer.material.mainTextureOffset != uvTres)cabeca.renderer.material.mainTextureOffset = uvTres;
				if(vida < 20){
					if(cabeca.renderer.material.mainTextureOffset != uvQuatro)cabeca.renderer.material.mainTextureOffset = uvQuatro;
				}
			}
		} else {
			if(cabeca.renderer.material.mainTextureOffset != uvUm)cabeca.renderer.material.mainTextureOffset = uvUm;
		}
	}

	public void AddVida (int valor){
		if (vida > 0) {
			vida += valor;
			if (vida > vidaMax)
				vida = vidaMax;
			somAvisoEnergia = false;
		}
	}

	public int GetVida (){
		return (int)vida;
	}

	public int GetCerebros (){
		return cerebros;
	}

	public void AplicaDano (int valor){
		sons.Colisao();
		vida -= valor;

		if (vida <= 0) {
			vida = 0;
			StartCoroutine(Morre());
		}
	}

	public void GastaEnergia (int valor){
		vida -= valor;
	}

	public IEnumerator Morre (){
		if(!morreu){
			morreu = true;
			controlador.controlavel = false;
			sons.Morreu ();

			PlayerPrefs.SetInt("nivelJogado", Application.loadedLevel);
			yield return new WaitForSeconds (3);
			Application.LoadLevel ("GameOver");
		}
	}

	public void ComecaApodrecer (){
		apodrecer = true;
	}

	public void ParaDeApodrecer (){
		apodrecer = false;
	}

	public void SetAdversidade (AdversidadeTerrestre ad){
		adversidade = ad;
		// Each call multiplies forca again; RemoveAdversidade restores it through ResetaForca.
		controlador.forca = controlador.forca * adversidade.mVelocidade;
	}

	public AdversidadeTerrestre PossuiAdversidade (){
		return adversidade;
	}

	public void RemoveAdversidade (){
		controlador.ResetaForca ();
		adversidade = null;
	}

	public void AddDinheiro (int vl){
		dinheiro = dinheiro + vl;
	}

	public void RemoveDinheiro (int vl){
		dinheiro = dinheiro - vl;
	}

	public int GetDinheiroTotal (){
		return dinheiro;
	}
}
