using UnityEngine;

/// <summary>
/// The one builder that every level 1-40 uses. The head starts at the origin; from there each
/// part of the level lies along a straight line that a tilt rolls the head down:
/// ahead (+z) a tip, brains, haystack, money bag, bacon and the level's end; left (-x) mud, dung,
/// the bear trap and water; right (+x) the farmer; behind (-z) the taco man and a DeathZone;
/// behind-right the lumberjack and his waypoints; behind-left the alligator; ahead-right the cow.
/// A second tip lies off those lines, ahead-left.
/// </summary>
public static class Nivel
{
	public static void Constroi()
	{
		GameObject terreno = Cenas.Objeto("Terreno", new Vector3(0, -0.5f, 0), "Terreno");
		Caixa(terreno, new Vector3(100, 1, 100), false);
		GameObject camera = Cenas.Objeto("Main Camera", new Vector3(0, 7, 0), "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraControlador>();

		// The fps overlay is updated before the head's HUD, which may end a pause in its Update.
		Cenas.Objeto("FPS", Vector3.zero).AddComponent<FPSScript>();
		GameObject cabeca = Cabeca();
		GameObject musica = Cenas.Objeto("Musica", Vector3.zero, "Musica");
		musica.AddComponent<AudioSource>();
		TrilhaSonora trilha = musica.AddComponent<TrilhaSonora>();
		trilha.trilhas = new[] { Cenas.Som("trilha", 120) };
		trilha.sons = new[] { Cenas.Som("corvo", 2) };

		// Ahead: the tip, brains, the haystack, the money bag, bacon and the level's end.
		Dica(new Vector3(0, 0.5f, 2.5f), CodDicas.CEREBROS);
		Dica(new Vector3(-3, 0.5f, 6), CodDicas.FENO);
		Cerebro(new Vector3(0, 0.5f, 4.5f));
		Cerebro(new Vector3(0, 0.5f, 5.5f));
		GameObject saco = Saco(new Vector3(0, 0.5f, 11));
		Bacon bacon = Cenas.Objeto("Bacon", new Vector3(0, 0.5f, 13)).AddComponent<Bacon>();
		Caixa(bacon.gameObject, new Vector3(0.6f, 1, 0.6f), true);
		bacon.gameObject.AddComponent<MeshRenderer>();
		bacon.som = new[] { Cenas.Som("bacon") };
		bacon.sombra = Cenas.Objeto("SombraBacon", new Vector3(0, 0.01f, 13));
		bacon.particulas = bacon.gameObject.AddComponent<ParticleEmitter>();
		bacon.color0 = new Color(1, 0.5f, 0.5f);
		bacon.color1 = new Color(1, 1, 0.5f);
		GameObject feno = Cenas.Objeto("Feno", new Vector3(0, 0.75f, 8.5f), "ColliderDestrutivel");
		Caixa(feno, new Vector3(2, 1.5f, 1), false);
		feno.AddComponent<AudioSource>().clip = Cenas.Som("palha");
		ObstaculoDestrutivel obstaculo = feno.AddComponent<ObstaculoDestrutivel>();
		obstaculo.explosao = feno.AddComponent<ParticleEmitter>();
		obstaculo.explosao.emit = false;
		obstaculo.filhos = new[] { Filho(feno, "PalhaDoFeno", Vector3.zero) };
		GameObject fim = Cenas.Objeto("FimDoNivel", new Vector3(0, 0.5f, 17));
		Caixa(fim, new Vector3(4, 1, 1), true);
		fim.AddComponent<AudioSource>().clip = Cenas.Som("vitoria", 3);
		FimDoNivel fimDoNivel = fim.AddComponent<FimDoNivel>();
		fimDoNivel.somDeClique = Cenas.Som("clique");
		fimDoNivel.ultimaFase = Application.loadedLevel == 20 || Application.loadedLevel == 40;
		fimDoNivel.cenaACarregar = Application.loadedLevel == 20 ? "FimDeMundo" : "FimDeMundoFloresta";

		// Left: the hazards.
		Adversidade("Lama", new Vector3(-4, 0.5f, 0), 2, 0.5f, false);
		Adversidade("Esterco", new Vector3(-8, 0.5f, 0), 3, 0.4f, false);
		GameObject armadilha = Cenas.Objeto("ArmadilhaDeUrso", new Vector3(-11, 0.2f, 0));
		Caixa(armadilha, new Vector3(0.8f, 0.4f, 0.8f), true);
		armadilha.AddComponent<MeshRenderer>();
		ArmadilhaDeUrso urso = armadilha.AddComponent<ArmadilhaDeUrso>();
		urso.dano = 30;
		urso.som = Cenas.Som("armadilha");
		urso.armadilhaAnimada = Asset("ArmadilhaAnimada");
		Caixa(Filho(urso.armadilhaAnimada, "_collider", Vector3.zero), new Vector3(0.8f, 0.4f, 0.8f), false);
		Hospedeiro.MarcaComoAsset(urso.armadilhaAnimada);
		GameObject agua = Adversidade("Agua", new Vector3(-15, 0.5f, 0), 1, 1, true);

		// Right: the farmer with his pitchfork, voices and drop.
		GameObject fazendeiro = Inimigo("Fazendeiro", new Vector3(6, 1, 0), -90, "caminhando", "parado", "pre_ataque", "ataque", "desesperado");
		fazendeiro.GetComponent<Rigidbody>().isKinematic = true;
		FazendeiroAI ai = fazendeiro.AddComponent<FazendeiroAI>();
		ai.distanciaDePatrulha = 1.5f;
		ai.arma = Arma(fazendeiro, "Forcado", 20, 1, new Vector3(1.5f, 2, 2));

		// Behind: the taco man with his damage collider, then a DeathZone.
		// His pivot is at his eyes' height plus 1.2, where his script looks from.
		GameObject taco = Inimigo("CaraDoTaco", new Vector3(0, 1.6f, -6), 0, "caminhando", "parado", "pre_ataque", "ataque", "desesperado");
		taco.GetComponent<Rigidbody>().isKinematic = true;
		taco.GetComponent<CapsuleCollider>().center = new Vector3(0, -0.6f, 0);
		CaraDoTacoAI caraDoTaco = taco.AddComponent<CaraDoTacoAI>();
		caraDoTaco.distanciaDePatrulha = 1.5f;
		caraDoTaco.danoCollider = Caixa(Filho(taco, "Taco", new Vector3(0, -0.6f, 1)), new Vector3(1, 2, 1.5f), true);
		GameObject morte = Cenas.Objeto("DeathZone", new Vector3(0, 0.5f, -14));
		Caixa(morte, new Vector3(10, 2, 2), true);
		morte.AddComponent<DeathZone>();

		// Behind-right: the lumberjack's chain of waypoints and the lumberjack.
		Waypoints primeiro = Waypoint(new Vector3(6, 1, -8), TipoWayPoint.PRIMEIRO);
		Waypoint(new Vector3(9, 1, -8), TipoWayPoint.INTERMEDIARIO);
		Waypoint(new Vector3(12, 1, -8), TipoWayPoint.ULTIMO);
		GameObject lenhador = Inimigo("Lenhador", new Vector3(9, 1, -8), -90, "caminhando", "ameacando", "ataque", "preso", "idle", "voando");
		lenhador.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		// His drag stops him within the half unit at which his script counts a waypoint reached.
		lenhador.GetComponent<Rigidbody>().drag = 5;
		LenhadorAI lenhadorAI = lenhador.AddComponent<LenhadorAI>();
		lenhadorAI.wayPointRaiz = primeiro;
		lenhadorAI.velocidade = 2;
		lenhadorAI.arma = Arma(lenhador, "Machado", 30, 0.8f, new Vector3(0.8f, 2, 0.8f));

		// Behind-left: the alligator, its parent's lunge, its jaw and mouth.
		GameObject jacarePai = Cenas.Objeto("JacarePai", new Vector3(-6, 0.5f, -6));
		Animacao(jacarePai, "ataqueJacare");
		GameObject jacare = Filho(jacarePai, "Jacare", Vector3.zero);
		Animacao(jacare, "atacando", "mordeu", "errou", "idle");
		jacare.AddComponent<AudioSource>().clip = Cenas.Som("rosnado", 2);
		CapsuleCollider capsula = jacare.AddComponent<CapsuleCollider>();
		capsula.isTrigger = true;
		capsula.radius = 2;
		Caixa(jacare, new Vector3(1.5f, 1, 1.5f), true).enabled = false;
		JacareAI jacareAI = jacare.AddComponent<JacareAI>();
		jacareAI.jacareParent = jacarePai;
		jacareAI.jacare = jacare;
		jacareAI.boca = Filho(jacare, "Boca", new Vector3(0, 0, 1)).transform;
		jacareAI.sonsDeAtaque = new[] { Cenas.Som("mordida") };

		// Ahead-right: the cow and its gas. Her pivot lies 4 below the head's height, where her
		// script aims the gas from, so that it pushes along the ground.
		GameObject vaca = Cenas.Objeto("Vaca", new Vector3(6, -3.5f, 6));
		Animacao(vaca, "atacando", "idle");
		vaca.AddComponent<AudioSource>().clip = Cenas.Som("gas", 1.5f);
		CapsuleCollider gas = vaca.AddComponent<CapsuleCollider>();
		gas.isTrigger = true;
		gas.radius = 2;
		gas.center = new Vector3(0, 4.5f, 0);
		VacaAI vacaAI = vaca.AddComponent<VacaAI>();
		vacaAI.particulas = Filho(vaca, "Gas", Vector3.zero).AddComponent<ParticleEmitter>();
		vacaAI.mugido = Cenas.Som("mugido", 2);

		// The scene helpers.
		FollowTransform luz = Cenas.Objeto("Luz", Vector3.zero).AddComponent<FollowTransform>();
		luz.targetTransform = cabeca.transform;
		GameObject reflexo = Cenas.Objeto("CameraReflexo", new Vector3(-15, 5, -3));
		reflexo.AddComponent<Camera>();
		reflexo.AddComponent<ObliqueNear>().plane = agua.transform;
		GameObject cenario = Cenas.Objeto("Cenario", new Vector3(0, 0, 20));
		cenario.isStatic = true;
		cenario.AddComponent<MeshRenderer>().lightmapIndex = 0;
		Cenas.Objeto("Lightmaps", Vector3.zero).AddComponent<DesativaLightmaps>();
		GameObject cerca = Cenas.Objeto("Cerca", new Vector3(3, 0, 14));
		cerca.transform.localScale = new Vector3(4, 1.5f, 1);
		cerca.AddComponent<MeshRenderer>();
		cerca.AddComponent<MeshFilter>().mesh = Quadrado();
		cerca.AddComponent<MeshSplit>();
	}

	static GameObject Cabeca()
	{
		GameObject cabeca = Cenas.Objeto("Cabeca", new Vector3(0, 0.5f, 0), "Player");
		cabeca.AddComponent<SphereCollider>();
		cabeca.AddComponent<Rigidbody>();
		cabeca.AddComponent<MeshRenderer>();
		cabeca.AddComponent<AudioSource>();
		CabecaControlador controlador = cabeca.AddComponent<CabecaControlador>();
		GameObject sombra = Asset("SombraDaCabeca");
		sombra.AddComponent<Projector>();
		sombra.AddComponent<ProjecaoDeSombra>().texturaDaSombra = Cenas.Textura("sombra");
		controlador.sombra = sombra;
		controlador.audioListener = Asset("AudioListener");
		GameObject particulas = Filho(cabeca, "ParticulasDash", Vector3.zero);
		particulas.tag = "Dash";
		Caixa(particulas, new Vector3(0.4f, 0.4f, 0.4f), true);
		controlador.particulas = particulas.AddComponent<ParticleEmitter>();
		controlador.particulas.emit = false;
		CabecaStatus status = cabeca.AddComponent<CabecaStatus>();
		status.uvDois = new Vector2(0.25f, 0);
		status.uvTres = new Vector2(0.5f, 0);
		status.uvQuatro = new Vector2(0.75f, 0);
		GameHUD hud = cabeca.AddComponent<GameHUD>();
		hud.somDeClique = Cenas.Som("clique");
		hud.sonsInicioPartida = new[] { Cenas.Som("grunhido") };
		SonsZumbi sons = cabeca.AddComponent<SonsZumbi>();
		sons.poucaEnergia = Cenas.Som("poucaEnergia");
		sons.colisao = new[] { Cenas.Som("colisao") };
		sons.cabecada = Cenas.Som("cabecada");
		sons.fimDeJogo = Cenas.Som("fimDeJogo", 3);
		cabeca.AddComponent<Acessorios>();
		return cabeca;
	}

	static BoxCollider Caixa(GameObject g, Vector3 tamanho, bool gatilho)
	{
		BoxCollider caixa = g.AddComponent<BoxCollider>();
		caixa.size = tamanho;
		caixa.isTrigger = gatilho;
		return caixa;
	}

	static GameObject Filho(GameObject pai, string nome, Vector3 posicaoLocal)
	{
		GameObject filho = new GameObject(nome);
		filho.transform.parent = pai.transform;
		filho.transform.localPosition = posicaoLocal;
		filho.transform.localRotation = Quaternion.identity;
		return filho;
	}

	static GameObject Asset(string nome)
	{
		GameObject asset = new GameObject(nome);
		Hospedeiro.MarcaComoAsset(asset);
		return asset;
	}

	static void Animacao(GameObject g, params string[] estados)
	{
		Animation animacao = g.AddComponent<Animation>();
		foreach (string estado in estados) Hospedeiro.EstadoDeAnimacao(animacao, estado, estado == "ataque" || estado == "atacando" ? 0.8f : 1);
	}

	static void Dica(Vector3 posicao, CodDicas codigo)
	{
		Tutorial dica = Cenas.Objeto("Dica", posicao, "Dicas").AddComponent<Tutorial>();
		Caixa(dica.gameObject, new Vector3(3, 1, 0.5f), true);
		dica.codigo = codigo;
		dica.somDeClique = Cenas.Som("clique");
	}

	static GameObject Cerebro(Vector3 posicao)
	{
		GameObject cerebro = Cenas.Objeto("Cerebro", posicao, "Cerebro");
		Caixa(cerebro, new Vector3(0.6f, 1, 0.6f), true);
		Cerebro script = cerebro.AddComponent<Cerebro>();
		script.valorDeRegeneracao = 20;
		script.som = new[] { Cenas.Som("cerebro") };
		return cerebro;
	}

	static GameObject Saco(Vector3 posicao)
	{
		GameObject saco = Cenas.Objeto("SacoDeDinheiro", posicao);
		Caixa(saco, new Vector3(0.6f, 1, 0.6f), true);
		SacosDinheiro script = saco.AddComponent<SacosDinheiro>();
		script.valor = 50;
		script.particulas = Asset("EfeitoDinheiro");
		script.particulas.AddComponent<ParticleEmitter>();
		script.elementoGUI = Asset("InfoDinheiro");
		script.elementoGUI.AddComponent<MeshRenderer>();
		script.elementoGUI.AddComponent<InfoDinheiro>();
		script.somDrop = Cenas.Som("saco");
		script.somColetar = Cenas.Som("moedas");
		return saco;
	}

	static GameObject Adversidade(string nome, Vector3 posicao, float apodrecimento, float velocidade, bool mata)
	{
		GameObject g = Cenas.Objeto(nome, posicao);
		Caixa(g, mata ? new Vector3(3, 1, 6) : new Vector3(2, 1, 2), true);
		g.AddComponent<AudioSource>().clip = Cenas.Som(nome.ToLower(), 2);
		AdversidadeTerrestre adversidade = g.AddComponent<AdversidadeTerrestre>();
		adversidade.mApodrecimento = apodrecimento;
		adversidade.mVelocidade = velocidade;
		adversidade.mataNaHora = mata;
		if (!mata)
		{
			adversidade.rastro = Asset("Rastro" + nome);
			adversidade.rastro.AddComponent<TrailRenderer>();
			adversidade.rastro.AddComponent<RastroDaCabeca>();
		}
		return g;
	}

	// An enemy's body: capsule, rigidbody, animation states, voices and a brain to drop.
	static GameObject Inimigo(string nome, Vector3 posicao, float direcao, params string[] estados)
	{
		GameObject g = Cenas.Objeto(nome, posicao);
		g.transform.rotation = Quaternion.Euler(0, direcao, 0);
		CapsuleCollider capsula = g.AddComponent<CapsuleCollider>();
		capsula.radius = 0.4f;
		g.AddComponent<Rigidbody>();
		Animacao(g, estados);
		g.AddComponent<AudioSource>();
		AudioInimigo sons = g.AddComponent<AudioInimigo>();
		sons.sonsDeAviso = new[] { Cenas.Som(nome + "Aviso", 2) };
		sons.sonsDeAtaque = new[] { Cenas.Som(nome + "Ataque") };
		sons.sonsDeResposta = new[] { Cenas.Som(nome + "Resposta") };
		sons.sonsDeBerro = new[] { Cenas.Som(nome + "Berro") };
		DropaItem dropa = g.AddComponent<DropaItem>();
		GameObject cerebro = Cerebro(Vector3.zero);
		Hospedeiro.MarcaComoAsset(cerebro);
		dropa.objetos = new[] { cerebro };
		dropa.dropRate = new[] { 100f };
		return g;
	}

	static ArmaInimigo Arma(GameObject dono, string nome, int dano, float distancia, Vector3 tamanho)
	{
		GameObject arma = Filho(dono, nome, new Vector3(0, 0, distancia));
		Caixa(arma, tamanho, true);
		arma.AddComponent<MeshFilter>().mesh = Quadrado();
		ArmaInimigo script = arma.AddComponent<ArmaInimigo>();
		script.dano = dano;
		script.boneco = dono.transform;
		script.som = Cenas.Som(nome);
		return script;
	}

	static Waypoints Waypoint(Vector3 posicao, TipoWayPoint tipo)
	{
		Waypoints w = Cenas.Objeto("Waypoint", posicao, "Waypoint").AddComponent<Waypoints>();
		w.tipoWayPoint = tipo;
		w.codigoDaCadeia = 1;
		return w;
	}

	// A unit square of two triangles with normals, uv and lightmap uv.
	static Mesh Quadrado()
	{
		Mesh mesh = new Mesh();
		mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) };
		mesh.normals = new[] { -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward };
		mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
		mesh.uv2 = mesh.uv;
		mesh.triangles = new[] { 0, 1, 2, 0, 2, 3 };
		return mesh;
	}
}
