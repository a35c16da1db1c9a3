/*
 * Tracks frame rate while time runs at normal speed and draws the current, minimum and maximum
 * values as labels. The minimum is reset three seconds after Start, so slow startup frames are
 * dropped. When animacaoLenta is set, every attached animation is slowed to 0.05 speed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FPSScript : MonoBehaviour {

	private float delayFps;
	private int fps;
	private int minFps;
	private int maxFps;
		
	public bool animacaoLenta;
	
	public FPSScript(){
		minFps = 1000;
	}
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		if(animacaoLenta){
		  	foreach (AnimationState state in animation){
				state.speed = 0.05f;
			}
		}			
		
		yield return new WaitForSeconds(3);
		minFps = 1000;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Time.timeScale == 1){
		   delayFps += Time.deltaTime;
		   // The value is truncated: a frame of 0.016 seconds gives 1/0.016 = 62.5, which is
		   // stored as 62.
		   int fpsAtual = (int)(1/Time.deltaTime);
		   
		   if(fpsAtual > maxFps)
				maxFps = fpsAtual;
			if(fpsAtual < minFps)
				minFps = fpsAtual;
					
		   if(delayFps > 1 ){
			  delayFps = 0;
			  fps = (int)(1/Time.deltaTime);			  
			} 
		} 
	}
	
	public virtual void OnGUI(){		
		GUI.Label(new Rect(80,260+00,200,30),"atual: " + fps + " fps");	
		GUI.Label(new Rect(80,260+20,200,30),"minimo: " + minFps + " fps");		
		GUI.Label(new Rect(80,260+40,200,30),"maximo: " + maxFps + " fps");	
	}
	
	public virtual void Main(){}
	
}
