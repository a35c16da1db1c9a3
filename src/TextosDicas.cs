/*
 * Stores gameplay tip titles and bodies in two parallel 16-slot arrays, where the same index gives
 * a tip's heading and its text. Awake reads the language from the PlayerPrefs key idioma, the key
 * that Textos.Traduzir saves, and falls back to ingles. Consumir then fills both arrays for that
 * language. GetTitulo and GetTexto turn a CodDicas value into an index into the matching array.
 */
using System;
[System.Serializable]
public class TextosDicas : UnityEngine.MonoBehaviour
{

//PRIVADAS
	private String[] titulos;
	/// <summary>
	/// Kept the same length as titulos, so each index pairs with its title.
	/// </summary>
	private String[] textos;


//MÉTODOS NATIVOS
	public virtual void  Awake (){
		
		// Sixteen slots match the indices 0 to 15 filled in each language case.
		titulos = new String[16];
		textos = new String[16];
		// Calling Consumir again later, as a language change would, overwrites both arrays in
		// place.
		if(UnityEngine.PlayerPrefs.HasKey("idioma")) Consumir(UnityEngine.PlayerPrefs.GetString("idioma"));
		else Consumir("ingles");
	}

	/// <summary>
	/// Casts the CodDicas value straight to an index, so values outside 0 to 15 throw
	/// IndexOutOfRangeException.
	/// </summary>
	public virtual String GetTitulo (CodDicas codigo){
		return titulos[(int)codigo];
	}
	
	public virtual String GetTexto(CodDicas codigo){
		return textos[(int)codigo];
	}

	/// <summary>
	/// Unlike Textos.Traduzir, this does not save the language, so it only follows whatever idioma
	/// already holds.
	/// </summary>
	public virtual void  Consumir (String idioma){
	
	// Any other string matches no case and leaves both arrays unchanged, which right after Awake
	// means every slot stays null.
	switch(idioma){	
		// Each case writes the title and then the text for every index from 0 to 15, so switching
		// language replaces all 32 entries.
		case "ingles":
		titulos[0] = "Movement";
		textos[0] = "tilt your device to a direction to start rolling the head.";
		titulos[1] = "Brains";
		textos[1] = "you can collect some brains to heal your life";
		titulos[2] = "Dung";
		textos[2] = "Try to avoid the dung piles. They can slow you down and increase rotting speed.";
		titulos[3] = "Dash";
		textos[3] = "To do a dash attack you have to touch the zombie head, then slide and release your finger in the direction you want to attack. Be careful, dash costs energy.";
		titulos[4] = "Haystack";
		textos[4] = "Look that haystack blocking the way. You can destroy it with a dash.";
		titulos[5] = "Humans";
		textos[5] = "The humans are hunting down all zombies. They can hurt you or even kill.";
		titulos[6] = "Dash to Attack";
		textos[6] = "You can use your dash attack to get rid of humans but do not try it when they are facing you or you could get hurt.";
		titulos[7] = "Cows";
		textos[7] = "Be carefull with the cows. They are a little bit toxic.";
		titulos[8] = "Life";
		textos[8] = "This bar shows your life and like any dead body you are rotting. So your life decreases by time.";
		titulos[9] = "Mud";
		textos[9] = "Avoid the mud. It can slow you down and increase rottenness.";
		titulos[10] = "Trap";
		textos[10] = "It hurts a lot and can stop your movement for a while also.";
		titulos[11] = "Water";
		textos[11] = "Don't try to dive. Water doesn't mean life for zombies.";
		titulos[12] = "Alligator";
		textos[12] = "Stay away from it or it will have zombie for lunch.";
		titulos[13] = "Lumberjack";
		textos[13] = "A Stronger angry human. Attack it at the right time or you can get hurt.";
		titulos[14] = "The Forest";
		textos[14] = "Welcome to this new adventure. The sun is setting and you still need to find the zombie head body but this forest brings new challenges to your way. Be fast because the zombie head is rotting.";
		titulos[15] = "Bacon";
		textos[15] = "The bacon completely heals your life and temporarily raises the rolling speed and inhibits the rotting process.";
		break;
		
		// The Portuguese entries keep the same index order as the English ones, so a CodDicas
		// value picks the same tip in either language.
		case "portugues":
		titulos[0] = "Movimentacao";
		textos[0] = "incline seu aparelho para que a cabeca comece a rolar no mesmo sentido";
		titulos[1] = "Cerebros";
		textos[1] = "voce pode coletar alguns cerebros para curar a sua vida";
		titulos[2] = "Esterco";
		textos[2] = "Tente evitar as pilhas de esterco. Elas podem atrasar voce e fazer a cabeca apodrecer rapidamente.";
		titulos[3] = "Empurrao";
		textos[3] = "Para realizar um empurrao voce deve tocar a cabeca zumbi deslizando e soltando seu dedo na direcao que voce quer atacar. Seja cauteloso, empurroes gastam energia.";
		titulos[4] = "Pilhas de feno";
		textos[4] = "Veja aquela pilha de feno bloqueando o caminho. Voce pode destrui-la com um empurrao";
		titulos[5] = "Humanos";
		textos[5] = "Os humanos estao perseguindo todos os zumbis. Eles podem atacar voce. Evite-os";
		titulos[6] = "Atacar";
		textos[6] = "Voce pode usar o empurrao para se livrar dos humanos, mas nao tente isso quando ele estiverem olhando para voce. Isso pode machucar.";
		titulos[7] = "Vacas";
		textos[7] = "Tenha cuidado com as vacas. Elas podem ser um tanto toxicas.";
		titulos[8] = "Vida";
		textos[8] = "Essa barra mostra a sua vida e voce apodrece como todo corpo morto. Entao sua vida diminui com o tempo.";
		titulos[9] = "Lama";
		textos[9] = "Evite a lama pois ela podera atrasa-lo alem de aumentar o apodrecimento.";
		titulos[10] = "Armadilha";
		textos[10] = "A armadilha machuca bastante e pode impedir o movimento por alguns instantes.";
		titulos[11] = "Agua";
		textos[11] = "Nao tente mergulhar. Agua nao significa vida para um zumbi.";
		titulos[12] = "Jacare";
		textos[12] = "Fique longe dele ou ele tera zumbi para o almoco.";
		titulos[13] = "Lenhador";
		textos[13] = "Um humano fortao. Ataque-o no momento certo ou voce vai se dar mal.";
		titulos[14] = "A Floresta";
		textos[14] = "Bem-vindo a esta nova aventura. O sol esta se pondo e voce ainda precisa encontrar o corpo do zumbi mas a floresta traz novos desafios para a sua jornada. Ande logo pois a cabeca zumbi esta apodrecendo.";
		titulos[15] = "Bacon";
		textos[15] = "O bacon regenera totalmente sua vida e temporariamente aumenta a velocidade de rolamento e impede o apodrecimento.";
		break;
	}
	}
}
