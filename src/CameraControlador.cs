/*
 * Keeps the camera above the Player-tagged object at a fixed height, pitched down by angulo
 * degrees.
 */
using UnityEngine;

public class CameraControlador : MonoBehaviour {

	public Vector3 distancia = new Vector3 (0, 6, 0);
	public float angulo = 90;
	private GameObject cabeca;

	private float yEstatico;

	void Awake () {
		cabeca = GameObject.FindGameObjectWithTag ("Player");
	}

	void Start () {
		
		transform.rotation = Quaternion.identity;
		Quaternion rotacao = transform.rotation;
		Vector3 euler = rotacao.eulerAngles;
		euler.x = angulo;
		rotacao.eulerAngles = euler;
		transform.rotation = rotacao;
		
		//verificação de resolução
		float width = Screen.width;
		float height = Screen.height;
		float aspectWidth = width / height;
		//16:9 = 1.7;
		//4:3 = 1.333;
		if (aspectWidth > 1.6f) {
			distancia.y = 6.5f;
		}else{
			distancia.y = 7.5f;
		}

		yEstatico = cabeca.transform.position.y + distancia.y;
	}

	void Update () {
		transform.position = cabeca.transform.position + distancia;
		Vector3 posicao = transform.position;
		// Height stays at the player's starting y plus the offset, so only x and z follow the
		// player.
		posicao.y = yEstatico;
		transform.position = posicao;
	}

	public void RemoveScript (){
		Destroy (this);
	}
}
