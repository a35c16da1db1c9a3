/*
 * Plays the game's levels through Tela the way a user would. Each test starts a scene and taps the
 * drawn Start button, steers the head with tilts and drags, and lets time pass with waits. It then
 * checks the head's components, named scene objects, PlayerPrefs and the "som:" and "cena:" lines
 * printed into Tela.Saida. The static properties look up the Player-tagged object on every read,
 * so after a restart or reload they follow the new head. Movement helpers turn a target into tilts
 * and frame-counted waits at 60 frames a second, and Ate polls a condition one frame at a time.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The level's gameplay jobs (shared/JOBS.md 7-20, 24, 25), played in the example's level with its
/// commands: taps on drawn buttons, tilts, drags on the head and waits.
/// </summary>
public class NivelTests
{
	static GameObject Cabeca { get { return GameObject.FindGameObjectWithTag("Player"); } }
	static CabecaStatus Status { get { return Cabeca.GetComponent<CabecaStatus>(); } }
	static CabecaControlador Controle { get { return Cabeca.GetComponent<CabecaControlador>(); } }
	/// <summary>
	/// Vector3 is a struct, so Pos and Vel are copies taken at the moment of the read; keep one to
	/// compare before and after a wait.
	/// </summary>
	static Vector3 Pos { get { return Cabeca.transform.position; } }
	static Vector3 Vel { get { return Cabeca.rigidbody.velocity; } }
	/// <summary>
	/// Matches the exact name, so instantiated prefabs are asked for with Unity's "(Clone)" suffix.
	/// The tests read a null result as the object being destroyed or inactive.
	/// </summary>
	static GameObject Objeto(string nome) { return Hospedeiro.ObjetosAtivos().Find(g => g.name == nome); }
	/// <summary>
	/// Distance in the ground plane. a and b are copies, so zeroing y leaves the caller's vectors
	/// alone: (1, 5, 0) and (4, 0, 4) give 5.
	/// </summary>
	static float Dist(Vector3 a, Vector3 b) { a.y = b.y = 0; return Vector3.Distance(a, b); }

	/// <summary>
	/// The 0.1 s wait lets a frame draw the Start button before Toca looks for it. Toca then runs
	/// another 0.02 s, so the level is already playing on return.
	/// </summary>
	static void Comeca(string nivel = "Nivel01")
	{
		Tela.Inicia(nivel);
		Tela.Executa("wait 0.1");
		Tela.Toca("Start");
	}

	/// <summary>
	/// The invariant culture keeps a dot as the decimal separator in command text on any machine.
	/// </summary>
	static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }

	/// <summary>
	/// Adds half a frame so the wait covers n whole frames at 60 per second: n = 15 waits 15.5 / 60
	/// ≈ 0.258 s.
	/// </summary>
	static void Quadros(int n) { Tela.Executa("wait " + F((n + 0.5f) / 60)); }

	/// <summary>
	/// The tilt stays in force until the next call, so each helper that tilts ends by setting it
	/// back to (0, 0).
	/// </summary>
	static void Inclina(float x, float z) { Tela.Executa("tilt " + F(x) + " " + F(z)); }

	// Rolls the resting head to (x, z) and stops it there: a tilt toward the point for t seconds,
	// then the opposite tilt as long (t a multiple of 0.1 s, so both halves get the same steps).
	static void Vai(float x, float z, float t = 1)
	{
		// A tilt of 1 accelerates the head at 10 units/s². Accelerating at A for t and then
		// braking at A for t covers A·t², so the tilt is distance / (10 t²). From (0, 0) to (-2,
		// -1) with t = 1, ax = -0.2 and az = -0.1, which is 2 units/s² along x and 1 unit covered
		// in each half.
		float ax = (x - Pos.x) / (10 * t * t), az = (z - Pos.z) / (10 * t * t);
		// Frames per half; t = 0.7 gives 42.
		int n = (int)Math.Round(t * 60);
		Inclina(ax, az);
		Quadros(n);
		Inclina(-ax, -az);
		Quadros(n);
		Inclina(0, 0);
	}

	// Presses on the head (the screen's centre) and releases 2 units away toward (x, z).
	static void Dash(float x, float z)
	{
		// Normalises the direction, so only its ratio and signs matter and it must not be (0, 0).
		float m = Mathf.Sqrt(x * x + z * z);
		// Screen y grows downward, so +z subtracts from y: Dash(0, -1) drags from (512, 300) to
		// (512, 450), and Dash(1, 0) drags to (662, 300).
		Tela.Executa("drag 512 300 " + (int)(512 + 150 * x / m) + " " + (int)(300 - 150 * z / m));
	}

	// Runs frame by frame until the condition holds, for at most this many seconds.
	static bool Ate(Func<bool> condicao, float segundos)
	{
		// The condition is tested before each frame, so one that is already true runs no frame.
		// Otherwise at most segundos × 60 frames run (120 for 2 s), and the last check still
		// counts a condition met on the final frame.
		for (int i = 0; i < segundos * 60 && !condicao(); i++) Quadros(1);
		return condicao();
	}

	// Tilts against the head's motion along z until it stops.
	static void Para()
	{
		// Mathf.Sign gives 1 for zero, so a head already still along z meets the condition at once
		// and no frame runs.
		float s = Mathf.Sign(Vel.z);
		Inclina(0, -s);
		// Only z motion is braked and x velocity is left as it is. After 3 s the tilt is cleared
		// whether or not the head stopped.
		Ate(() => Vel.z * s <= 0, 3);
		Inclina(0, 0);
	}

	[Fact]
	public void Acessorio_OItemEquipadoVaiPresoNaCabeca()
	{
		Tela.Inicia("Nivel01");
		// These are set after Inicia clears state and before any frame runs, so the level finds
		// the equipped item when it starts.
		PlayerPrefs.SetString("itemEquipado", "a");
		PlayerPrefs.SetString("itemCod", "bone");
		Tela.Executa("wait 0.1");
		Tela.Toca("Start");
		Vai(-2, -1);
		GameObject bone = Objeto("bone(Clone)");
		Assert.Same(Cabeca.transform, bone.transform.parent);
		// After the roll the accessory sits on the head's centre, so it moved with the head as a
		// child.
		Assert.True(Vector3.Distance(Pos, bone.transform.position) < 0.01f);
	}

	[Fact]
	public void HUD_IniciaRelogioPausaCalibraSomFundoRecomecaESai()
	{
		Tela.Inicia("Nivel01");
		Tela.Executa("wait 1");
		Tela.Acha("Press the button when ready", "mensagemInicial");
		Assert.Equal(100, Status.vida);
		Assert.DoesNotContain("som: trilha", Tela.Saida);
		Tela.Toca("Start");
		Assert.Contains("som: trilha (Musica)", Tela.Saida);
		Assert.True(Controle.controlavel);
		Tela.Executa("wait 65");
		Tela.Acha("01:05", "tempo");
		Tela.Acha("0/2", "nCerebros");
		Tela.Acha("0", "dinheiro");
		// The cast applies to vida alone, and the rest is integer arithmetic: with life 35.4 the
		// bar must be 35 × 114 / 100 = 39 tall.
		Assert.Equal((int)Status.vida * 114 / 100, (int)Tela.Acha("", "barraDeVida").Retangulo.height);

		Tela.Toca("", "btPause");
		Tela.Acha("Game paused", "pausado");
		Tela.Acha("Level 1", "mensagemInicial");
		// Life is taken while paused and must be unchanged after the calibrate and audio taps,
		// which shows that decay stops during the pause.
		float vida = Status.vida;
		// The tilt is set before Calibrate, so 0.3 is stored as level. That is why the head later
		// stays at the origin under the same tilt.
		Inclina(0, 0.3f);
		Tela.Toca("Calibrate");
		Assert.Contains("som: clique (ponto, pausado)", Tela.Saida);
		Tela.Acha("Successfully calibrated", "mensagemInicial");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("inclinacao"));
		Tela.Executa("wait 1.1");
		Tela.Toca("Audio On");
		// Turning audio off mutes the listener, saves 0 under "audio" and relabels the button.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("audio"));
		Tela.Acha("Audio Off");
		Assert.Equal(vida, Status.vida);
		Tela.Toca("Continue");
		Tela.Executa("wait 1");
		Assert.True(Status.vida < vida);
		Assert.True(Dist(Pos, Vector3.zero) < 0.01f, "the calibrated tilt still pushes: " + Pos);

		Tela.Executa("background");
		// "background" must freeze time, and Restart must reload the scene with time running
		// again.
		Assert.Equal(0, Time.timeScale);
		Tela.Toca("Restart");
		// Saida holds this test's first load and the restart's load, so the scene line appears
		// exactly twice.
		Assert.Equal(2, Tela.Saida.Split("cena: Nivel01 (1)").Length - 1);
		Tela.Acha("Start");
		Assert.Equal(1, Time.timeScale);

		Comeca();
		Tela.Executa("back", "wait 0.02");
		Tela.Toca("Quit");
		Tela.Executa("wait 0.2");
		// Quit goes through the "anuncios" scene to the main menu.
		Assert.Contains("cena: anuncios", Tela.Saida);
		Assert.Equal("MenuPrincipal", Tela.Cena);
	}

	[Fact]
	public void Rolar_AInclinacaoEmpurraGiraESombraOuvinteECameraSeguem()
	{
		Comeca();
		Inclina(0.5f, 0);
		Tela.Executa("wait 0.5");
		// Tilt 0.5 gives 5 units/s², so after 0.5 s the speed is about 2.5. The opposite tilt
		// brakes the head to rest at x ≈ 1.25, covering 0.625 in each half.
		Assert.InRange(Vel.x, 2.4f, 2.6f);
		Inclina(-0.5f, 0);
		Tela.Executa("wait 0.5");
		Assert.InRange(Pos.x, 1.2f, 1.3f);
		// The head's up axis leans toward +x only if it turned while rolling that way.
		Assert.True((Cabeca.transform.rotation * Vector3.up).x > 0.5f, "the head did not turn as it rolled");
		Transform camera = Objeto("Main Camera").transform;
		// The camera sits 6.5 above the head looking straight down, the shadow projector sits 1.5
		// above it, and the listener sits on it.
		Assert.True(Vector3.Distance(Pos + new Vector3(0, 6.5f, 0), camera.position) < 0.01f);
		Assert.True(Vector3.Distance(camera.rotation * Vector3.forward, new Vector3(0, -1, 0)) < 0.01f);
		Assert.True(Vector3.Distance(Pos + new Vector3(0, 1.5f, 0), Objeto("SombraDaCabeca(Clone)").transform.position) < 0.01f);
		Assert.True(Vector3.Distance(Pos, Objeto("AudioListener(Clone)").transform.position) < 0.01f);

		// Off the phone the keyboard's axes roll it.
		Comeca();
		// On a desktop platform the keyboard axis drives z at the same rate as a 0.5 tilt, and the
		// x tilt has no effect.
		Hospedeiro.Plataforma(RuntimePlatform.WindowsEditor);
		Hospedeiro.Eixo("Vertical", 0.5f);
		Inclina(0.5f, 0);
		Tela.Executa("wait 0.5");
		Assert.InRange(Vel.z, 2.4f, 2.6f);
		Assert.Equal(0, Vel.x);
	}

	[Fact]
	public void Dash_SoNaCabecaGastaEnergiaEmpurraEQuebraOFeno()
	{
		Comeca();
		// Rolls forward until the tip window opens, closes it, coasts, then brakes with the
		// opposite tilt so the head rests short of the hay.
		Inclina(0, 0.5f);
		Tela.Executa("wait 0.9");
		Tela.Toca("", "btFechar");
		Inclina(0, 0);
		Tela.Executa("wait 0.8");
		Inclina(0, -0.5f);
		Tela.Executa("wait 0.84");
		Inclina(0, 0);
		float vida = Status.vida;
		// A drag that starts away from the screen's centre misses the head. No dash happens, so
		// only normal decay (under 1) is lost and no headbutt sound plays.
		Tela.Executa("drag 700 300 700 100");
		Assert.InRange(vida - Status.vida, 0, 1);
		Assert.DoesNotContain("cabecada", Tela.Saida);

		GameObject feno = Objeto("Feno");
		vida = Status.vida;
		Tela.Executa("drag 512 300 512 100");
		// A dash costs 10 life, pushes the head at about 4 along z and removes control. Meanwhile
		// the hay becomes a trigger so the head passes through it.
		Assert.InRange(vida - Status.vida, 10, 11);
		Assert.Contains("som: cabecada (Cabeca)", Tela.Saida);
		Assert.InRange(Vel.z, 3.5f, 4.5f);
		Assert.False(Controle.controlavel);
		Assert.True(feno.collider.isTrigger);
		Tela.Executa("wait 0.3");
		Assert.Contains("som: palha (Feno)", Tela.Saida);
		Assert.Null(Objeto("PalhaDoFeno"));
		Tela.Executa("wait 0.3");
		// Control and the hay's solid collider return within 0.6 s of the dash, and the hay itself
		// is gone 4 s later.
		Assert.True(Controle.controlavel);
		Assert.False(feno.collider.isTrigger);
		Tela.Executa("wait 4");
		Assert.Null(Objeto("Feno"));
	}

	[Fact]
	public void Vida_ApodreceTrocaATexturaAvisaEMorreIndoAoGameOver()
	{
		Tela.Inicia("Nivel01");
		// Decay waits for Start: 5 s on the start screen leave life at 100, and after that life
		// falls about 1 per second (90 after 10 s).
		Tela.Executa("wait 5");
		Assert.Equal(100, Status.vida);
		Tela.Toca("Start");
		Tela.Executa("wait 10");
		Assert.InRange(Status.vida, 89.5f, 90.5f);
		Tela.Executa("wait 45");
		// The texture strip moves on as life falls: offset 0.25 by 55 s of play, 0.5 by 75 s, and
		// 0.75 with the low-energy sound by 86 s.
		Assert.Equal(new Vector2(0.25f, 0), Cabeca.renderer.material.mainTextureOffset);
		Tela.Executa("wait 20");
		Assert.Equal(new Vector2(0.5f, 0), Cabeca.renderer.material.mainTextureOffset);
		Assert.DoesNotContain("poucaEnergia", Tela.Saida);
		Tela.Executa("wait 11");
		Assert.Equal(new Vector2(0.75f, 0), Cabeca.renderer.material.mainTextureOffset);
		Assert.Contains("som: poucaEnergia (Cabeca)", Tela.Saida);
		Tela.Executa("wait 14.2");
		// By 100.2 s life is gone. Control and music stop, and GameOver loads between 2.5 and 3 s
		// later, with 1 saved as the level played.
		Assert.Contains("som: fimDeJogo", Tela.Saida);
		Assert.False(Controle.controlavel);
		Assert.Null(Objeto("Musica"));
		Tela.Executa("wait 2.5");
		Assert.Equal("Nivel01", Tela.Cena);
		Tela.Executa("wait 0.5");
		Assert.Equal("GameOver", Tela.Cena);
		Assert.Equal(1, PlayerPrefs.GetInt("nivelJogado"));
	}

	[Fact]
	public void Coletaveis_CerebroCuraEContaSacoDaDinheiroBaconCuraAceleraEParaDeApodrecer()
	{
		Comeca();
		// 45 s of decay leave room below the cap of 100, so the healing from the two brains can be
		// measured.
		Tela.Executa("wait 45");
		Inclina(0, 0.5f);
		Tela.Executa("wait 0.9");
		Tela.Toca("", "btFechar");
		float vida = Status.vida;
		// The forward roll passes over both brains within 2 s, for a net gain of 39 to 40 after
		// decay.
		Assert.True(Ate(() => Status.cerebros == 2, 2));
		Assert.InRange(Status.vida - vida, 39, 40);
		Tela.Acha("2/2", "nCerebros");
		Assert.Contains("som: cerebro (ponto)", Tela.Saida);
		Para();

		Inclina(0, 0.2f);
		// A gentle tilt rolls onto the money bag, which adds 50.
		Assert.True(Ate(() => Status.dinheiro == 50, 3));
		Inclina(0, 0);
		Assert.Contains("som: moedas (ponto)", Tela.Saida);
		Assert.NotNull(Objeto("EfeitoDinheiro(Clone)"));
		Transform info = Objeto("InfoDinheiro(Clone)").transform;
		Vector3 p0 = info.position;
		Tela.Executa("wait 0.6");
		// The money label rises and moves toward +z while it fades, and it is destroyed within a
		// further 0.5 s.
		Assert.True(info.position.y > p0.y + 0.5f && info.position.z > p0.z + 0.5f);
		Assert.True(info.renderer.material.color.a < 1);
		Tela.Acha("50", "dinheiro");
		Tela.Executa("wait 0.5");
		Assert.Null(Objeto("InfoDinheiro(Clone)"));

		// Rolling on reaches the bacon, which heals to 100. Its effect raises force from 10 to 12
		// and music pitch to 1.5, holds life at 100 and tints the head for at least 5 s, and all
		// of it ends by 20 s.
		Assert.True(Ate(() => Status.vida == 100, 1));
		Para();
		Assert.Contains("som: bacon (ponto)", Tela.Saida);
		Assert.Equal(12, Controle.forca, 3);
		AudioSource musica = Objeto("Musica").audio;
		Assert.Equal(1.5f, musica.pitch);
		Color cor = Cabeca.renderer.material.color;
		Tela.Executa("wait 5");
		Assert.Equal(100, Status.vida);
		Assert.NotEqual(cor, Cabeca.renderer.material.color);
		Tela.Executa("wait 15");
		Assert.Equal(10, Controle.forca);
		Assert.Equal(1, musica.pitch);
		Tela.Executa("wait 1");
		Assert.True(Status.vida < 100);
	}

	[Fact]
	public void Perigos_LamaEEstercoFreiamEDeixamRastroArmadilhaPrendeEAguaMata()
	{
		Comeca();
		Inclina(-0.3f, 0);
		Assert.True(Ate(() => Pos.x < -3, 3));
		Assert.Contains("som: lama (Lama)", Tela.Saida);
		// Rolling west into the mud halves force to 5 and leaves a trail under the head.
		Assert.Equal(5, Controle.forca);
		Transform rastro = Objeto("RastroLama(Clone)").transform;
		float vida = Status.vida;
		Quadros(15);
		// 15 frames are 0.25 s, so a loss of about 0.5 means mud drains about 2 life per second,
		// against about 1 outside it.
		Assert.InRange(vida - Status.vida, 0.45f, 0.55f);
		Assert.True(Dist(rastro.position, Pos) < 0.01f && rastro.position.y < 0.1f);
		// Past x = -6 the head is out of the mud (force 10 again). Past -7.5 it is in dung (force
		// 4, with its own trail).
		Assert.True(Ate(() => Pos.x < -6, 2));
		Assert.Equal(10, Controle.forca);
		Assert.True(Ate(() => Pos.x < -7.5f, 2));
		Assert.Equal(4, Controle.forca);
		Assert.NotNull(Objeto("RastroEsterco(Clone)"));

		Transform armadilha = Objeto("ArmadilhaDeUrso").transform;
		// The bear trap becomes a child of the head and costs 30 within 0.15 s. The mud trail
		// stays where the head left the mud.
		Assert.True(Ate(() => armadilha.parent == Cabeca.transform, 2));
		Assert.Contains("som: armadilha (ponto)", Tela.Saida);
		vida = Status.vida;
		Tela.Executa("wait 0.15");
		Assert.InRange(vida - Status.vida, 30, 31);
		Assert.True(rastro.position.x > Pos.x + 1, "the mud's trail still follows the head");

		// Still rolling west, the head reaches the water, which brings life to zero and ends the
		// game.
		Assert.True(Ate(() => Tela.Saida.Contains("som: agua (Agua)"), 3));
		Assert.True(Status.vida <= 0, "the water left the head alive with " + Status.vida);
		Assert.Contains("som: fimDeJogo", Tela.Saida);
	}

	[Fact]
	public void DeathZone_MataACabeca()
	{
		Comeca();
		Inclina(0, -1);
		Assert.True(Ate(() => Pos.z < -12.5f, 3));
		Assert.True(Tela.Saida.Contains("som: fimDeJogo"), "the DeathZone left the head alive with " + Status.vida);
		Assert.False(Controle.controlavel);
	}

	[Fact]
	public void Fazendeiro_VeAtacaEmpurraPatrulhaEVoaComODashDropandoCerebro()
	{
		Comeca();
		float vida = Status.vida;
		Inclina(0.3f, 0);
		// Rolling east into the farmer, his pitchfork hit costs 20 to 22 and throws the head back
		// toward -x faster than 10.
		Assert.True(Ate(() => Status.vida < vida - 15, 4));
		Assert.InRange(vida - Status.vida, 20, 22);
		Assert.True(Vel.x < -10, "the hit did not push the head: " + Vel);
		Assert.Contains("som: Forcado (ponto)", Tela.Saida);

		Comeca();
		Vai(0, 1.2f, 0.5f);
		Vai(5.5f, 1.2f);
		Transform fazendeiro = Objeto("Fazendeiro").transform;
		float min = 99, max = 0;
		// The condition always returns false, so Ate runs the full 8 s (480 frames) while
		// recording his patrol range, about 4.5 to 7.5.
		Ate(() => { min = Mathf.Min(min, fazendeiro.position.x); max = Mathf.Max(max, fazendeiro.position.x); return false; }, 8);
		Assert.InRange(min, 4.4f, 4.6f);
		Assert.InRange(max, 7.4f, 7.6f);
		// Once he lines up with the head in x, a dash toward -z hits him. He yells, flies above y
		// = 3, drops his pitchfork and a brain, and is destroyed within 1.1 s.
		Assert.True(Ate(() => Mathf.Abs(fazendeiro.position.x - Pos.x) < 0.2f, 8));
		Dash(0, -1);
		Tela.Executa("wait 0.5");
		Assert.Contains("som: FazendeiroBerro (Fazendeiro)", Tela.Saida);
		Assert.True(fazendeiro.position.y > 3);
		Assert.Null(Objeto("Forcado").transform.parent);
		Assert.Equal(1, Status.cerebros);
		Tela.Executa("wait 0.6");
		Assert.Null(Objeto("Fazendeiro"));
	}

	[Fact]
	public void CaraDoTaco_PatrulhaAtacaComOTacoEVoaComODash()
	{
		Comeca();
		Transform taco = Objeto("CaraDoTaco").transform;
		Tela.Executa("wait 1.5");
		// After 1.5 s the bat man is at z ≈ -4.5. The head then waits at (0, -2.5) until his bat's
		// collider turns on, which marks an attack.
		Assert.InRange(taco.position.z, -4.6f, -4.4f);
		Vai(0, -2.5f, 0.7f);
		Collider dano = taco.FindChild("Taco").collider;
		Assert.False(dano.enabled);
		Assert.True(Ate(() => dano.enabled, 4), "the taco man never attacked");
		Dash(0, -1);
		Tela.Executa("wait 0.4");
		Assert.Contains("som: CaraDoTacoBerro (CaraDoTaco)", Tela.Saida);
		// The dash throws him upward faster than 5, and he is destroyed within 1.4 s.
		Assert.True(taco.rigidbody.velocity.y > 5);
		Tela.Executa("wait 1");
		Assert.Null(Objeto("CaraDoTaco"));
	}

	[Fact]
	public void Jacare_AvancaMordeECarregaACabeca()
	{
		Comeca();
		Vai(0, -2, 0.7f);
		Vai(-6, -2, 1.1f);
		Inclina(0, -0.3f);
		Assert.True(Ate(() => Cabeca.transform.parent != null, 4));
		Inclina(0, 0);
		// The head becomes a child of the mouth, loses control and velocity, and is still held 4 s
		// later.
		Assert.Same(Objeto("Boca").transform, Cabeca.transform.parent);
		Assert.Contains("som: rosnado (Jacare)", Tela.Saida);
		Assert.Contains("som: mordida (ponto)", Tela.Saida);
		Assert.False(Controle.controlavel);
		Assert.Equal(Vector3.zero, Vel);
		Tela.Executa("wait 4");
		Assert.Same(Objeto("Boca").transform, Cabeca.transform.parent);
	}

	// Parked in its range behind the bite it missed, the head is attacked again after each rest.
	[Fact]
	public void Jacare_AtacaDeNovoAposDescansarQuemFicouNoAlcance()
	{
		Comeca();
		Vai(0, -2, 0.7f);
		Vai(-7.5f, -2, 1.1f);
		Vai(-7.5f, -6, 1);
		// Splitting on the sound text gives one more piece than there are occurrences, so more
		// than 2 pieces means at least two bites within 12 s.
		Assert.True(Ate(() => Tela.Saida.Split("som: mordida").Length > 2, 12), "attacks: " + (Tela.Saida.Split("som: mordida").Length - 1));
		Assert.Null(Cabeca.transform.parent);
	}

	[Fact]
	public void Vaca_SoltaGasQueEmpurraEFereEMuge()
	{
		Comeca();
		Assert.True(Ate(() => Tela.Saida.Contains("som: mugido (ponto)"), 16));
		Vai(3.5f, 1.5f);
		Vai(5, 5);
		// The gas is the first thing that moves the parked head faster than 1. It must push toward
		// -x and -z, cost 2 to 2.5 over 0.3 s and keep the head above y = 0.4.
		Assert.True(Ate(() => Vel.magnitude > 1, 12));
		Assert.Contains("som: gas (Vaca)", Tela.Saida);
		float vida = Status.vida;
		Assert.True(Vel.x < -1 && Vel.z < -1, "the gas did not push the head away: " + Vel);
		Tela.Executa("wait 0.3");
		Assert.InRange(vida - Status.vida, 2, 2.5f);
		Assert.True(Pos.y > 0.4f, "the gas pushed the head into the ground: " + Pos);
	}
	[Fact]
	public void Lenhador_PatrulhaACadeiaAmeacaOlhandoACabecaEAcertaOMachado()
	{
		Comeca();
		Transform lenhador = Objeto("Lenhador").transform;
		float min = 99, max = 0;
		// Runs the full 20 s while recording his x range, which must span his waypoints at 6 and
		// 12.
		Ate(() =>
		{
			min = Mathf.Min(min, lenhador.position.x);
			max = Mathf.Max(max, lenhador.position.x);
			return false;
		}, 20);
		Assert.True(min > 5.5f && min < 6.5f && max > 11.5f && max < 12.5f, "his walk went from x " + min + " to " + max + ", not waypoint 6 to 12");

		DianteDoLenhador();
		float vida = Status.vida;
		// From in front of him, a westward roll meets the axe, which costs 30 to 32 and throws the
		// head toward +x faster than 10.
		Inclina(-0.3f, 0);
		Assert.True(Ate(() => Status.vida < vida - 25, 3), "the axe never hit");
		Inclina(0, 0);
		Assert.InRange(vida - Status.vida, 30, 32);
		Assert.Contains("som: Machado (ponto)", Tela.Saida);
		Assert.True(Vel.x > 10, "the hit did not push the head away: " + Vel);
	}

	// The lumberjack waits at his middle waypoint when the level starts; the head stops 4.5 off in
	// his sight, so he stays to threaten it, turned to face it, until his wait ends and he looks
	// back along his chain (+x). The head then goes round to stand 3 ahead of him.
	static Transform DianteDoLenhador()
	{
		// Starts its own level, so each caller works in a fresh scene.
		Comeca();
		Vai(5, -6, 0.9f);
		Transform lenhador = Objeto("Lenhador").transform;
		// Within 1.5 s his facing must come within 10° of the ground-plane line to the head, and
		// afterwards he turns to +x while standing still.
		Assert.True(Ate(() => Vector3.Angle(lenhador.forward, new Vector3(Pos.x - lenhador.position.x, 0, Pos.z - lenhador.position.z)) < 10, 1.5f), "he does not face the head he threatens");
		Assert.True(Ate(() => lenhador.forward.x > 0.99f, 5));
		Assert.True(lenhador.rigidbody.velocity.magnitude < 0.01f, "he does not stop to threaten the head");
		Vai(12, -5, 0.9f);
		Vai(12, -8, 0.6f);
		return lenhador;
	}

	// From 3 ahead the head comes 1.9 off him, where he swings but his axe falls short.
	static Transform LenhadorErraOMachado()
	{
		Transform lenhador = DianteDoLenhador();
		Vai(10.9f, -8, 0.6f);
		// The axe collider switching on within 1 s marks the swing.
		Assert.True(Ate(() => Objeto("Machado").collider.enabled, 1), "he does not swing at the head");
		return lenhador;
	}

	[Fact]
	public void Lenhador_ErrandoFicaPresoEMorreAoDashDropandoCerebro_AntesChutaQuemOEmpurraDeFrente()
	{
		Transform lenhador = LenhadorErraOMachado();
		float vida = Status.vida;
		// A miss freezes his rigidbody completely, and the head must have lost under 5 life.
		Assert.True(Ate(() => lenhador.rigidbody.constraints == RigidbodyConstraints.FreezeAll, 2), "the miss did not leave him stuck");
		Assert.True(Status.vida > vida - 5, "the axe hit");
		// Dash normalises his ground-plane offset from the head, so the head drives straight at
		// him.
		Dash(lenhador.position.x - Pos.x, lenhador.position.z - Pos.z);
		Tela.Executa("wait 0.5");
		Assert.Contains("som: LenhadorBerro (Lenhador)", Tela.Saida);
		// When killed, his collider turns off, the axe is unparented and a brain drops, and he is
		// destroyed within 2.5 s.
		Assert.False(lenhador.collider.enabled);
		Assert.Null(Objeto("Machado").transform.parent);
		Assert.Equal(1, Status.cerebros);
		Tela.Executa("wait 2");
		Assert.Null(Objeto("Lenhador"));

		lenhador = LenhadorErraOMachado();
		// This time the dash waits for the swing to end. He kicks the head along his facing faster
		// than 30 and survives.
		Assert.True(Ate(() => !Objeto("Machado").collider.enabled, 1));
		Dash(lenhador.position.x - Pos.x, lenhador.position.z - Pos.z);
		Assert.True(Ate(() => Vector3.Dot(Vel, lenhador.forward) > 30, 0.5f), "he did not kick the head that bumped him from the front: " + Vel);
		Assert.NotNull(Objeto("Lenhador"));
	}

	[Fact]
	public void Dicas_PausamNoIdiomaEscolhidoFecharRetomaECaixaDesligaDeVez()
	{
		Tela.Inicia("MenuPrincipal");
		PlayerPrefs.SetString("idioma", "portugues");
		Tela.Executa("wait 0.1");
		// Null text matches any text, so this taps the first drawn control styled "botao".
		Tela.Toca(null, "botao");
		Tela.Executa("wait 0.1");
		Tela.Toca("Comecar");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Dicas").Length);
		Inclina(0, 0.5f);
		Assert.True(Ate(() => Tela.Mostra("", "btFechar"), 2));
		Tela.Acha("Cerebros", "janela");
		Tela.Acha("voce pode coletar alguns cerebros para curar a sua vida", "texto");
		// While the tip is shown, the pause button is hidden and the head does not move.
		Assert.False(Tela.Mostra("", "btPause"));
		Vector3 p = Pos;
		Tela.Executa("wait 1");
		Assert.Equal(p, Pos);
		Tela.Toca("", "checked");
		// Ticking the box saves 0 under "mostrarDicas". After the close, the head rolls on, the
		// tip objects are gone, and a restart brings none back.
		Assert.Equal(0, PlayerPrefs.GetInt("mostrarDicas"));
		Tela.Toca("", "btFechar");
		Tela.Acha("", "btPause");
		Assert.True(Pos.z > p.z);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Dicas"));
		Tela.Toca("", "btPause");
		Tela.Toca("Recomecar");
		Tela.Executa("wait 0.1");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Dicas"));
	}

	/// <summary>
	/// Rolls straight forward at full tilt, closes the tip window, waits up to 4 s for the end
	/// screen, and returns its bonus total as an integer.
	/// </summary>
	static int ChegaAoFim(string nivel)
	{
		Comeca(nivel);
		Inclina(0, 1);
		Assert.True(Ate(() => Tela.Mostra("", "btFechar"), 1));
		Tela.Toca("", "btFechar");
		Assert.True(Ate(() => Tela.Mostra("", "btContinue"), 4));
		return int.Parse(Tela.Acha(null, "bonusTotal").Texto);
	}

	[Fact]
	public void FimDoNivel_PlacarSalvaOProgressoEBotoesDeMenuRepetirEProximo()
	{
		int total = ChegaAoFim("Nivel01");
		Assert.Contains("som: vitoria (FimDoNivel)", Tela.Saida);
		Assert.Null(Objeto("Musica"));
		// Finishing removes the music and the head's GameHUD.
		Assert.Null(Cabeca.GetComponent<GameHUD>());
		Tela.Acha("Level complete");
		Tela.Acha("2/2", "infoPontos");
		Tela.Acha("100%", "infoPontos");
		int tempo = int.Parse(Hospedeiro.Desenhos.Find(d => d.Texto.EndsWith(" s")).Texto.Split(' ')[0]);
		// The time shown as "<n> s" feeds the bonus: 20 + (120 − time) × 5 + 500, so 3 s give 20 +
		// 585 + 500 = 1105.
		Assert.Equal(20 + (120 - tempo) * 5 + 500, total);
		// Saved money ends 50 above the bonus, and the level reached and the level to continue
		// both become 2.
		Assert.Equal(50 + total, PlayerPrefs.GetInt("dinheiro"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivelAlcancado"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivelContinuar"));
		Tela.Toca("", "btContinue");
		Tela.Executa("wait 0.2");
		Assert.Contains("cena: anuncios", Tela.Saida);
		Assert.Equal("Nivel02", Tela.Cena);

		ChegaAoFim("Nivel01");
		Tela.Toca("", "btPlayAgain");
		// ChegaAoFim's Comeca reset Saida, so two scene lines mean Play Again reloaded Nivel01
		// once.
		Assert.Equal(2, Tela.Saida.Split("cena: Nivel01").Length - 1);
		Tela.Acha("Start");

		ChegaAoFim("Nivel01");
		Tela.Toca("", "btSair");
		Tela.Executa("wait 0.2");
		Assert.Contains("cena: anuncios", Tela.Saida);
		Assert.Equal("MenuPrincipal", Tela.Cena);

		ChegaAoFim("Nivel20");
		Tela.Toca("", "btContinue");
		Tela.Executa("wait 0.2");
		Assert.Equal("FimDeMundo", Tela.Cena);
		// From the last level, Continue opens FimDeMundo and saves 21 as the level reached.
		Assert.Equal(21, PlayerPrefs.GetInt("nivelAlcancado"));
	}

	[Fact]
	public void TrilhaSonora_TocaDeUmPontoSorteadoComSonsDeAmbiente()
	{
		Comeca();
		Assert.Contains("som: trilha (Musica)", Tela.Saida);
		AudioSource musica = Objeto("Musica").audio;
		Assert.True(musica.isPlaying);
		// The track must be playing from a point between 0.05 and 60.05 s.
		Assert.InRange(musica.time, 0.05f, 60.05f);
		Tela.Executa("wait 3.9");
		// The crow call must not come before 3.9 s, but must have come by 10.1 s.
		Assert.DoesNotContain("som: corvo", Tela.Saida);
		Tela.Executa("wait 6.2");
		Assert.Contains("som: corvo (ponto)", Tela.Saida);
	}

	[Fact]
	public void Auxiliares_LuzSegueSombraReflexoLightmapsMalhaDivididaEFps()
	{
		Comeca();
		Vai(-2, -1);
		Assert.True(Vector3.Distance(Pos, Objeto("Luz").transform.position) < 0.01f);
		Material sombra = Objeto("SombraDaCabeca(Clone)").GetComponent<Projector>().material;
		// Material keeps its textures in a private dictionary named "texturas", read here by
		// reflection to check the one under _ShadowTex.
		object texturas = typeof(Material).GetField("texturas", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sombra);
		Assert.Equal("sombra", ((System.Collections.Generic.Dictionary<string, Texture>)texturas)["_ShadowTex"].name);
		Matrix4x4 normal = Objeto("Main Camera").camera.projectionMatrix, obliqua = Objeto("CameraReflexo").camera.projectionMatrix;
		// Matrix4x4 indices run down columns, so element 0 is m00 and element 10 is m22. The
		// oblique reflection projection keeps the horizontal scale but changes m22, which must
		// stay finite.
		Assert.Equal(normal[0], obliqua[0]);
		Assert.NotEqual(normal[10], obliqua[10]);
		Assert.False(float.IsNaN(obliqua[10]) || float.IsInfinity(obliqua[10]));
		// Tilted sideways and back, the reflection camera has the projection it had before.
		Transform reflexo = Objeto("CameraReflexo").transform;
		reflexo.rotation = Quaternion.Euler(0, 0, 10);
		Quadros(1);
		reflexo.rotation = Quaternion.identity;
		Quadros(1);
		// After the reflection camera is tilted and set back, one frame each, its projection must
		// match the earlier one to 4 decimals.
		for (int i = 0; i < 16; i++) Assert.Equal(obliqua[i], reflexo.camera.projectionMatrix[i], 4);
		MeshRenderer cenario = Objeto("Cenario").GetComponent<MeshRenderer>();
		Assert.Equal(255, cenario.lightmapIndex);
		Assert.False(cenario.gameObject.isStatic);
		// The fence is replaced by two triangles of three vertices each.
		Assert.Null(Objeto("Cerca"));
		for (int i = 0; i < 2; i++)
			Assert.Equal(3, Objeto("Triangle " + i).GetComponent<MeshFilter>().mesh.vertices.Length);
		// The fence's corner (1, 1) of its 4 x 1.5 square stays where it was.
		Transform triangulo = Objeto("Triangle 0").transform;
		Assert.Equal(new Vector3(7, 1.5f, 14), triangulo.TransformPoint(triangulo.GetComponent<MeshFilter>().mesh.vertices[2]));
		Tela.Acha("atual: 59 fps");
		// Two "back" presses with waits follow, and the fps maximum then shown must be at most 60.
		Tela.Executa("back", "wait 0.5", "back", "wait 0.5");
		string maximo = Hospedeiro.Desenhos.Find(d => d.Texto.StartsWith("maximo: ")).Texto;
		Assert.True(int.Parse(maximo.Split(' ')[1]) <= 60, maximo);
	}
}
