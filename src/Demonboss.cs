/*
 * Runs the boss enemy's turn. IA picks the move, and each attack stores the target in heroehit,
 * fires the animation trigger, posts an event text through the Manager and schedules the damage
 * one second later by Invoke. Once the Villano on the same object has 100 life or less, the next
 * turn casts the shame attack instead, which hits three heroes in mg.heroes after ten seconds;
 * later turns never repeat it. Muerte ends the fight by setting the Manager state to Victoria.
 */
using UnityEngine;

public class Demonboss : MonoBehaviour {
	private Manager mg;
	public Animator animator;
	public Vector2Int Ataquedamage;
	public Vector2Int AtaqueFuego;
	public Vector2Int AtaqueElectro;
	public Vector2Int AtaqueHielo;
	public GameObject MagiaHielo;
	public GameObject MagiaFuego;
	public GameObject MagiaRayo;
	public GameObject MagicVerguenza;
	private Heroe heroehit;
	private Villano villano;
	/// <summary>
	/// Set in Start and cleared on first use, so the shame attack fires at most once per boss.
	/// </summary>
	private bool verguenza;

	void Start () {
		mg=GameObject.Find("Manager").GetComponent<Manager>();
		villano=GetComponent<Villano>();
		verguenza=true;
	}

	void Update () {
		
	}

	public void IA(Heroe heroe){
		//Vida
		if(villano.vida<=100 && verguenza==true){
			animator.SetTrigger("atacar");
			Invoke("Verguenza",1f);
			verguenza=false;
		}
		else{

			// Values run from 0 to 99, so below 60 gives a 60% chance of a physical attack and 40%
			// of magic.
			int suerte=Random.Range(0,100);
			if(suerte<60){
				Ataque(heroe);
			}else{
				Magic(heroe);
			}
		}
	}

	public void Ataque(Heroe heroe){
		int suerte=Random.Range(0,100);
		if(suerte<15){
			heroehit=heroe;
			animator.SetTrigger("atacar");
			mg.Activaevento("¡¡¡Ataca el DEMONIO CON FUERZA!!!",-1f);
			Invoke("Heroecriticalhit",1f);
		}else{
			//Inicia ataque y lo envia al heroe que golpea
			heroehit=heroe;
			animator.SetTrigger("atacar");
			mg.Activaevento("¡¡Ataca el demonio",-1f);
			Invoke("Heroehit",1f);
		}

	}
	//envia daño al heroe participante
	public void Heroehit(){
		heroehit.Hit(Random.Range(Ataquedamage.x,Ataquedamage.y));
	}

	public void Heroecriticalhit(){
		// Int Random.Range excludes the upper bound, so with Ataquedamage (10,20) the base is 10
		// to 19 and the critical deals 20 to 38.
		heroehit.Criticalhit((Random.Range(Ataquedamage.x,Ataquedamage.y))*2);
	}

	//Usar magia susceptible a daño
	public void Magic(Heroe heroe){
		int suerte=Random.Range(0,100);
		if(suerte<15){
			//Inicia ataque y lo envia al heroe que golpea
			heroehit=heroe;
			animator.SetTrigger("atacar");
			Destroy(Instantiate(MagiaHielo,heroe.transform.position,transform.rotation),2f);
			mg.Activaevento("Lanza magia de hielo",-1f);
			Invoke("Hielo",1f);
		}else{
			suerte=Random.Range(0,100);
			// This second roll happens only when the 15% ice case fails, so lightning is 0.85 ×
			// 30% = 25.5% of magic turns and fire is 59.5%.
			if(suerte<30){
				//Inicia ataque y lo envia al heroe que golpea
				heroehit=heroe;
				animator.SetTrigger("atacar");
				Destroy(Instantiate(MagiaRayo,heroe.transform.position,transform.rotation),2f);
				mg.Activaevento("Lanza magia de rayo",-1f);
				Invoke("Rayo",1f);
			}
			else{
				//Inicia ataque y lo envia al heroe que golpea
				heroehit=heroe;
				animator.SetTrigger("atacar");
				Destroy(Instantiate(MagiaFuego,heroe.transform.position,transform.rotation),2f);
				mg.Activaevento("Lanza magia de fuego",-1f);
				Invoke("Fuego",1f);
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

	public void Golpe(){
		mg.Activaevento("Demonio golpeado",-1f);
	}

	public void Verguenza(){
		Destroy(Instantiate(MagicVerguenza,mg.MagicVerguenzaPosition.position,transform.rotation),10f);
		Invoke("Verguenzahit",10f);
		// Sets the Manager's turn counter to ten, matching the ten-second effect and hit delay
		// here.
		mg.ContadorTurno=10f;
		mg.Activaevento("¡¡¡¡ Usa ataque de la Verguenza !!!",-1f);
		Camera.main.SendMessage("Movimiento");
	}

	public void Verguenzahit(){
		// Expects mg.heroes to hold at least three heroes; each one gets VerguenzaHit whether it
		// is alive or dead.
		mg.heroes[0].VerguenzaHit();
		mg.heroes[1].VerguenzaHit();
		mg.heroes[2].VerguenzaHit();
	}

	public void Muerte(){
		mg.estado="Victoria";
	}
}
