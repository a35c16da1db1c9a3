/// <summary>
/// Holds the interface strings for one language in a 66-slot array indexed by the Texto enum. Awake
/// fills it from the language saved under the PlayerPrefs key idioma, or English when none is
/// saved. Traduzir overwrites the slots for the chosen language and stores the choice, and GetTexto
/// reads one slot. GetTexto only works after Awake, since the array is null before that.
/// </summary>
[System.Serializable]
public class Textos : UnityEngine.MonoBehaviour
{

//----------VARIAVEIS

//PRIVADAS
	private string[] arrayDeTextos;

//----------METODOS

//PUBLICOS
	public virtual void  Awake (){
	
		// A size of 66 covers indices 0 to 65, the highest index either language writes.
		arrayDeTextos = new string[66];
		// The recognised values are ingles and portugues; when no language is saved, ingles is
		// passed.
		if(UnityEngine.PlayerPrefs.HasKey("idioma")) Traduzir(UnityEngine.PlayerPrefs.GetString("idioma"));
		else  Traduzir("ingles");
	}

	public virtual void  Traduzir (string idioma){
	
		// Any value other than the two cases matches nothing, so the slots keep whatever they
		// held, which is null on the first call from Awake. The value is still saved below.
		switch(idioma){
		
			// Both cases write the same set of indices, so switching language replaces every
			// filled slot and leaves no mix of languages.
			case "ingles":
			arrayDeTextos[0] = "Play";
			arrayDeTextos[1] = "Continue";
			arrayDeTextos[2] = "Level Select";
			arrayDeTextos[3] = "Survival Mode";
			arrayDeTextos[4] = "Store";
			arrayDeTextos[5] = "Follow us";
			arrayDeTextos[6] = "Options";
			arrayDeTextos[7] = "Audio On";
			arrayDeTextos[8] = "Audio Off";
			arrayDeTextos[9] = "Tips On";
			arrayDeTextos[10] = "Tips Off";
			arrayDeTextos[11] = "Calibrate";
			arrayDeTextos[12] = "Language";
            arrayDeTextos[13] = "Credits";
            arrayDeTextos[14] = "Your money";
            arrayDeTextos[15] = "Buy";
			arrayDeTextos[16] = "Successfully calibrated";
			arrayDeTextos[17] = "Are you sure want to quit?";
			arrayDeTextos[18] = "Quitting...";
			arrayDeTextos[19] = "Yes";
			arrayDeTextos[20] = "No";
			arrayDeTextos[21] = "Loading";
			arrayDeTextos[22] = "3D Design";
			arrayDeTextos[23] = "Level Design";
			arrayDeTextos[24] = "2D Design";
			arrayDeTextos[25] = "Sound Design";
			arrayDeTextos[26] = "Programming";
			arrayDeTextos[27] = "All Rights Reserved";
			arrayDeTextos[28] = "Press the button when ready";
			arrayDeTextos[29] = "Start";
			arrayDeTextos[30] = "Game paused";
			arrayDeTextos[31] = "Restart";
			arrayDeTextos[32] = "Quit";
			arrayDeTextos[33] = "Level";
			arrayDeTextos[34] = "Show tips during gameplay";
			arrayDeTextos[35] = "Equip";
			arrayDeTextos[36] = "Equipped";
			arrayDeTextos[37] = "Unequip";
			arrayDeTextos[38] = "Purchased";
			arrayDeTextos[39] = "Free";
            arrayDeTextos[40] = "Take";
            // The \n splits the message across two lines when shown.
            arrayDeTextos[41] = "Invalid data found.\nImpossible to load itens.";
            arrayDeTextos[42] = "Customize";
            arrayDeTextos[43] = "This is a premium exclusive item.";
            arrayDeTextos[44] = "Brains collected";
            arrayDeTextos[45] = "Time elapsed";
            arrayDeTextos[46] = "Integrity";
            arrayDeTextos[47] = "Total bonus";
            arrayDeTextos[48] = "Level complete";
            arrayDeTextos[49] = "Coming soon";
            arrayDeTextos[50] = "Congratulations";
            arrayDeTextos[51] = "You have Finished the farm world";
            arrayDeTextos[52] = "Survival mode is now unlocked";
            arrayDeTextos[53] = "A new game world is coming soon";
            arrayDeTextos[54] = "Game over";
            arrayDeTextos[55] = "Do you want to try again?";
			arrayDeTextos[56] = "New";
			arrayDeTextos[57] = "Illustrations";
			arrayDeTextos[58] = "The Farm";
			arrayDeTextos[59] = "The Forest";
			arrayDeTextos[60] = "You have finished the Forest world";
			// Index 61 is written by neither case, so GetTexto returns null for it.
			arrayDeTextos[62] = "No Ads";
			arrayDeTextos[63] = "2x Gold";
			arrayDeTextos[64] = "Exclusive items";
			arrayDeTextos[65] = "Loading Ads";
			break;



			case "portugues":			
			arrayDeTextos[0] = "Jogar";
			arrayDeTextos[1] = "Continuar";
			arrayDeTextos[2] = "Selecionar Nivel";
			arrayDeTextos[3] = "Modo Resistencia";
			arrayDeTextos[4] = "Loja";
			arrayDeTextos[5] = "Siga-nos";
			arrayDeTextos[6] = "Opcoes";
			arrayDeTextos[7] = "Som Ligado";
			arrayDeTextos[8] = "Som Desligado";
			arrayDeTextos[9] = "Dicas Ligado";
			arrayDeTextos[10] = "Dicas Desligado";
			arrayDeTextos[11] = "Calibrar";
			arrayDeTextos[12] = "Idioma";
            arrayDeTextos[13] = "Creditos";
            arrayDeTextos[14] = "Seu dinheiro";
            arrayDeTextos[15] = "Comprar";
			arrayDeTextos[16] = "Calibrado com sucesso";
			arrayDeTextos[17] = "Tem certeza que deseja sair?";
			arrayDeTextos[18] = "Saindo...";
			arrayDeTextos[19] = "Sim";
			arrayDeTextos[20] = "Nao";
			arrayDeTextos[21] = "Carregando";
			arrayDeTextos[22] = "Design 3D";
			arrayDeTextos[23] = "Design de nivel";
			arrayDeTextos[24] = "Design 2D";
			arrayDeTextos[25] = "Design de Som";
			arrayDeTextos[26] = "Programacao";
			arrayDeTextos[27] = "Todos os direitos reservados";
			arrayDeTextos[28] = "Pressione o botao quando estiver pronto";
			arrayDeTextos[29] = "Comecar";
			arrayDeTextos[30] = "Jogo em pausa";
			arrayDeTextos[31] = "Recomecar";
			arrayDeTextos[32] = "Sair";
			arrayDeTextos[33] = "Nivel";
			arrayDeTextos[34] = "Mostrar dicas durante o jogo";
			arrayDeTextos[35] = "Equipar";
			arrayDeTextos[36] = "Equipado";
			arrayDeTextos[37] = "Desequipar";
			arrayDeTextos[38] = "Comprado";
			arrayDeTextos[39] = "Gratis";
            arrayDeTextos[40] = "Pegar";
            arrayDeTextos[41] = "Dados invalidos encontrados.\nNao foi possivel carregar os itens.";
            arrayDeTextos[42] = "Customizar";
            arrayDeTextos[43] = "Este e um item exclusivo da versao premium";
            arrayDeTextos[44] = "Cerebros coletados";
            arrayDeTextos[45] = "Tempo decorrido";
            arrayDeTextos[46] = "Integridade";
            arrayDeTextos[47] = "Bonus total";
            arrayDeTextos[48] = "Nivel concluido";
            arrayDeTextos[49] = "Em breve";
            arrayDeTextos[50] = "Parabens";
            arrayDeTextos[51] = "Voce concluiu o mundo fazenda";
            arrayDeTextos[52] = "O modo resistencia foi desbloqueado";
            arrayDeTextos[53] = "Um novo mundo do jogo chega em breve";
            arrayDeTextos[54] = "Game over";
            arrayDeTextos[55] = "Deseja tentar novamente?";
			arrayDeTextos[56] = "Novo";
			arrayDeTextos[57] = "Ilustracoes";
			arrayDeTextos[58] = "A Fazenda";
			arrayDeTextos[59] = "A Floresta";
			arrayDeTextos[60] = "Voce concluiu o mundo Floresta";
			arrayDeTextos[62] = "Sem anuncios";
			arrayDeTextos[63] = "Dobro de Gold";
			arrayDeTextos[64] = "Itens exclusivos";
			arrayDeTextos[65] = "Carregando anúncio";
			break;
		}
		// Saved even when unrecognised, so the next Awake passes the same value back in.
		UnityEngine.PlayerPrefs.SetString("idioma", idioma);
	}

	public virtual string GetTexto (Texto texto){
		// The enum's numeric value is used directly as the index, so a value below 0 or above 65
		// throws IndexOutOfRangeException. For a value of 14, this returns Your money in English
		// or Seu dinheiro in Portuguese.
		return arrayDeTextos[(int)texto];
	}
}
