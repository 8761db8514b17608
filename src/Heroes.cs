using UnityEngine;

public class Heroes : MonoBehaviour {
	private Manager mg;

	void Start () {
		mg=GameObject.Find("Manager").GetComponent<Manager>();
	}

	void Update () {
		//Si el estado cambia a "caminando" activa movimiento del heroe por la escena
		if(mg.estado=="caminando"){
			transform.Translate(1*Time.deltaTime, 0,0);
			GameObject.Find("Manager").SendMessage("Caminando");
		}
	}

	//al chocar con tag, toman una accion diferente
	void OnTriggerEnter(Collider other){
		print (other.name);
		// Each "Batalla" trigger starts combat only half the time.
		if(other.gameObject.tag=="Batalla" &&Random.Range(0.0f,1.0f)<0.5f){
			GameObject.Find("Manager").SendMessage("IniciaCombate");
		}
		if(other.gameObject.tag=="Boss"){
			GameObject.Find("Manager").SendMessage("IniciaCombateBoss");
		}
		if(other.gameObject.tag=="Castillo"){
			GameObject.Find("Manager").SendMessage("EventoCastillo");
		}
		if(other.gameObject.tag=="guardar"){
			GameObject.Find("Manager").SendMessage("Load");

		}
	}
}
