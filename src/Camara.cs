using UnityEngine;

public class Camara : MonoBehaviour {
	public Animator animator;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Sets the "mover" flag and clears it through Para ten seconds later, the same span as the
	/// boss's Verguenza effect.
	/// </summary>
	public void Movimiento(){
		animator.SetBool("mover",true);
		Invoke("Para",10f);
	}
	public void Para(){
		animator.SetBool("mover",false);
	}
	public void Victoria(){
		animator.SetTrigger("victoria");
	}
}
