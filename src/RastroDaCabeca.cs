/*
 * Each frame moves this object to the position of the object tagged "Player", with y fixed at
 * 0.05, until Desliga stops the following half a second after it is called; PodeDesligar turns
 * false once Desliga has begun.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RastroDaCabeca : MonoBehaviour
{
	private bool seguir;
	private GameObject cabeca;
	private TrailRenderer trail;
	private bool iniciouDesligamento;

	public void Awake()
	{
		cabeca = GameObject.FindGameObjectWithTag("Player");
		trail = GetComponent<TrailRenderer>();		
	}

	public void Start () {
		seguir = true;
	}

	public void Update () {
		if (seguir)
		{
			transform.position = cabeca.transform.position;
			Vector3 posicao = transform.position;
			posicao.y = 0.05f;
			transform.position = posicao;
		}
	}
	
	public bool PodeDesligar()
	{
		return !iniciouDesligamento;
	}
	
	public IEnumerator Desliga()
	{
		iniciouDesligamento = true;
		yield return new WaitForSeconds(0.5f);
		seguir = false;
	}
}
