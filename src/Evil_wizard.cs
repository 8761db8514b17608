using UnityEngine;

public class Evil_wizard : MonoBehaviour {
	private Manager mg;
	public Animator animator;
	public Vector2Int Ataquedamage;
	public Vector2Int AtaqueFuego;
	public Vector2Int AtaqueElectro;
	public Vector2Int AtaqueHielo;
	public GameObject MagiaHielo;
	public GameObject MagiaFuego;
	public GameObject MagiaRayo;
	public int costemanahielo;
	public int costemanafuego;
	public int costemanarayo;
	private Heroe heroehit;
	private Villano villano;
	
	void Start () {
		mg=GameObject.Find("Manager").GetComponent<Manager>();
		villano=GetComponent<Villano>();
	}

	void Update () {

	}

	/// <summary>
	/// 5% melee and 95% magic.
	/// </summary>
	public void IA(Heroe heroe){
		int suerte=Random.Range(0,100);
		if(suerte<5){
			Ataque(heroe);
		}else{
			Magic(heroe);
		}
	}

	public void Ataque(Heroe heroe){
		//Inicia ataque y lo envia al heroe que golpea
		heroehit=heroe;
		animator.SetTrigger("atacar");
		mg.Activaevento("Ataca el mago negro",-1f);
		Invoke("Heroehit",1f);
	}
	//envia daño al heroe participante
	public void Heroehit(){
		heroehit.Hit(Random.Range(Ataquedamage.x,Ataquedamage.y));
	}

	//Usar magia susceptible a daño
	public void Magic(Heroe heroe){
		// Fire 30%. Of the remaining 70%, ice 30% (21% overall) and lightning the rest (49%).
		int suerte=Random.Range(0,100);
		if(suerte<30){
			// Mana is checked before spending. If there is too little, the turn passes with only a
			// message and no other spell is tried.
			if(villano.mana>=costemanafuego){
				//Inicia ataque y lo envia al heroe que golpea
				heroehit=heroe;
				animator.SetTrigger("magia");
				villano.mana-=costemanafuego;
				Destroy(Instantiate(MagiaFuego,heroe.transform.position,transform.rotation),2f);
				mg.Activaevento("Lanza magia de fuego",-1f);
				Invoke("Fuego",1f);
			}else{
				mg.Activaevento("No tiene suficiente mana",-1f);
			}
		}else{
			suerte=Random.Range(0,100);
			if(suerte<30){
				if(villano.mana>=costemanahielo){
					//Inicia ataque y lo envia al heroe que golpea
					heroehit=heroe;
					animator.SetTrigger("magia");
					villano.mana-=costemanahielo;
					Destroy(Instantiate(MagiaHielo,heroe.transform.position,transform.rotation),2f);
					mg.Activaevento("Lanza magia de hielo",-1f);
					Invoke("Hielo",1f);
				}else{
					mg.Activaevento("No tiene suficiente mana",-1f);
				}
			}
			else{
				if(villano.mana>=costemanarayo){
					//Inicia ataque y lo envia al heroe que golpea
					heroehit=heroe;
					animator.SetTrigger("magia");
					villano.mana-=costemanarayo;
					Destroy(Instantiate(MagiaRayo,heroe.transform.position,transform.rotation),2f);
					mg.Activaevento("Lanza magia de rayo",-1f);
					Invoke("Rayo",1f);
				}else{
					mg.Activaevento("No tiene suficiente mana",-1f);
				}
			}
		}
	}
	//envia daño susceptible al heroe escogido
	public void Fuego(){
		//Envia susceptibilidad y daño al heroe
		heroehit.FuegoHit(Random.Range(AtaqueFuego.x,AtaqueFuego.y));
	}

	public void Hielo(){
		heroehit.HieloHit(Random.Range(AtaqueHielo.x,AtaqueHielo.y));
	}

	public void Rayo(){
		heroehit.Rayohit(Random.Range(AtaqueElectro.x,AtaqueElectro.y));
	}
	/// <summary>
	/// Drops a chest with 15% chance, two seconds after death.
	/// </summary>
	public void Muerte(){
		mg.Activaevento("Evil Wizard derrotado",-1f);
		int suerte=Random.Range(0,100);
		//Probabilidad 15% de que deje tras morir el enemigo cofre
		if(suerte<15){
			Invoke("lanzacofre",2f);
		}
	}

	private void lanzacofre(){
		mg.Cofre();
	}

	public void Golpe(){
		mg.Activaevento("Evil Wizard golpeado",-1f);
	}
}
