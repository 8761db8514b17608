using UnityEngine;
using UnityEngine.UI;

public class Heroe : MonoBehaviour {
	//Variables de vida, mana y susceptibilidades di danon en el heroe
	public int vida;
	public int vidamaxima;
	public int mana;
	public int manamaxima;
	public string debilidad;
	public string resistencia;
	public string estado="vivo";
	public Animator animator;
	public GameObject explosion;
	//Interfaz de estado del heroe
	public Text Vida;
	public Text VidaMaxima;
	public Text Mana;
	public Text ManaMaxima;
	public Slider Slidervida;
	public Slider Slidermana;
	private Manager mg;
	
	void Start () {
		mg=GameObject.Find("Manager").GetComponent<Manager>();
		//Corrige el slider por mal calculo de vida maxima del heroe al copiarla en el prefab
		Slidervida.maxValue=vidamaxima;
		Slidermana.maxValue=manamaxima;
		
	}
	
	//El estado cambia en el tiempo de ejecución
	void Update () {
		Vida.text=vida.ToString();
		VidaMaxima.text=vidamaxima.ToString();
		Mana.text=mana.ToString();
		ManaMaxima.text=manamaxima.ToString();
		Slidervida.value=vida;
		Slidermana.value=mana;

	}

	//Inicia ataque dado por el manager, envia info al enemigo(melee)
	public void Atacar(Villano villano){
		animator.SetTrigger("atacar");
		gameObject.SendMessage("Ataque",villano);
	}

	//reciben el daño del enemigo
	public void Hit(int damage){
		mg.musica.PlayOneShot(mg.hit);
		//recibe la mitad de damage
		if(mg.escudo>0){
			vida-=damage/2;
			animator.SetTrigger("hit");
			gameObject.SendMessage("Golpe");
			mg.Activaevento("El escudo reduce el golpeo a la mitad",-1f);
			mg.indicadordamage(damage/2,"Resist",transform.position);
		}
		//recibe el total del daño
		else{
			vida-=damage;
			animator.SetTrigger("hit");
			gameObject.SendMessage("Golpe");	
			mg.indicadordamage(damage,"Damage",transform.position);
		}
		// Dropping to zero or below clamps vida to 0, marks the hero "muerto" and notifies Muerte,
		// with the death sound delayed one second.
		if(vida<=0) {
			Invoke("muertemusic",1f);
			vida = 0;
			animator.SetBool("muerte", true);
			estado = "muerto";
			gameObject.SendMessage("Muerte");
		}
	}
	//golpe critico
	public void Criticalhit(int damage){
		mg.musica.PlayOneShot(mg.hit);
		//Es el doble de lo que ataca el melee
		vida-=damage;
		mg.indicadordamage(damage,"Critico",transform.position);
		mg.Activaevento("¡¡¡ GOLPE CRITICO !!!",-1f);
		animator.SetTrigger("hit");
		if(vida<=0) {
			Invoke("muertemusic",1f);
			vida = 0;
			animator.SetBool("muerte", true);
			estado = "muerto";
			gameObject.SendMessage("Muerte");
		}
	}

	private void muertemusic(){
		print ("sonido");
		mg.musica.PlayOneShot(mg.herodeath);
	}
	
	//reciben el daño del enemigo, fuego melee
	public void ExplosionHit(int damage){
		//Es el doble de lo que ataca el melee
		if(debilidad.Contains("fuego")){
			vida-=damage*2;
			animator.SetTrigger("hit");
			mg.Activaevento("¡¡¡ CRITICO !!!",-1f);
			mg.indicadordamage(damage*2,"Critico",transform.position);
			Destroy(Instantiate(explosion,transform.position,transform.rotation),2f);
		}else{
			if(resistencia.Contains("fuego")){
				vida-=damage/2;
				animator.SetTrigger("hit");
				mg.Activaevento("RESISTE A LA MAGIA",-1f);
				mg.indicadordamage(damage/2,"Resist",transform.position);
				Destroy(Instantiate(explosion,transform.position,transform.rotation),2f);
			}else{
				vida-=damage;
				animator.SetTrigger("hit");
				gameObject.SendMessage("Golpe");
				mg.indicadordamage(damage,"Damage",transform.position);
				Destroy(Instantiate(explosion,transform.position,transform.rotation),2f);
			}
		}
		if(vida<=0) {
			Invoke("muertemusic",1f);
			vida = 0;
			animator.SetBool("muerte", true);
			estado = "muerto";
			gameObject.SendMessage("Muerte");
		}
	}
	
	//reciben el daño del enemigo, fuego
	public void FuegoHit(int damage){
		//Es el doble de lo que ataca el melee
		if(debilidad.Contains("fuego")){
			vida-=damage*2;
			animator.SetTrigger("hit");
			mg.Activaevento("¡¡¡ CRITICO !!!",-1f);
			mg.indicadordamage(damage*2,"Critico",transform.position);
		}else{
			if(resistencia.Contains("fuego")){
				vida-=damage/2;
				animator.SetTrigger("hit");
				mg.Activaevento("RESISTE A LA MAGIA",-1f);
				mg.indicadordamage(damage/2,"Resist",transform.position);
			}else{
				vida-=damage;
				animator.SetTrigger("hit");
				gameObject.SendMessage("Golpe");
				mg.indicadordamage(damage,"Damage",transform.position);
			}
		}
		if(vida<=0) {
			Invoke("muertemusic",1f);
			vida = 0;
			animator.SetBool("muerte", true);
			estado = "muerto";
			gameObject.SendMessage("Muerte");
		}
	}

	//reciben el daño de magia hielo
	public void HieloHit(int damage){
		//Es el doble de lo que ataca el melee
		if(debilidad.Contains("hielo")){
			vida-=damage*2;
			animator.SetTrigger("hit");
			mg.Activaevento("¡¡¡ CRITICO !!!",-1f);
			mg.indicadordamage(damage*2,"Critico",transform.position);

		}else{
			if(resistencia.Contains("hielo")){
				vida-=damage/2;
				animator.SetTrigger("hit");
				mg.Activaevento("RESISTE A LA MAGIA",-1f);
				mg.indicadordamage(damage/2,"Resist",transform.position);
			}else{
				vida-=damage;
				animator.SetTrigger("hit");
				gameObject.SendMessage("Golpe");
				mg.indicadordamage(damage,"Damage",transform.position);
			}
		}
		if(vida<=0) {
			Invoke("muertemusic",1f);
			vida = 0;
			animator.SetBool("muerte", true);
			estado = "muerto";
			gameObject.SendMessage("Muerte");
		}
	}

	//reciben el daño de magia rayo
	public void Rayohit(int damage){
		///Es el doble de lo que ataca el melee
		if(debilidad.Contains("rayo")){
			vida-=damage*2;
			animator.SetTrigger("hit");
			mg.Activaevento("¡¡¡ CRITICO !!!",-1f);
			mg.indicadordamage(damage*2,"Critico",transform.position);
		}else{
			if(resistencia.Contains("rayo")){
				vida-=damage/2;
				animator.SetTrigger("hit");
				mg.Activaevento("RESISTE A LA MAGIA",-1f);
				mg.indicadordamage(damage/2,"Resist",transform.position);
			}else{
				vida-=damage;
				animator.SetTrigger("hit");
				gameObject.SendMessage("Golpe");
				mg.indicadordamage(damage,"Damage",transform.position);
			}
		}
		if(vida<=0) {
			Invoke("muertemusic",1f);
			vida = 0;
			animator.SetBool("muerte", true);
			estado = "muerto";
			gameObject.SendMessage("Muerte");
		}
	}
	
	//Usa magia de tipo enviado
	public void Magic(Villano villano,string tipo){
		animator.SetTrigger("magic");
		//Magias/susceptibilidades
		if(tipo=="fuego"){
			gameObject.SendMessage("MagiaFuegoAtaque",villano);
		}
		if(tipo=="hielo"){
			gameObject.SendMessage("MagiaHieloAtaque",villano);
		}
		if(tipo=="rayo"){
			gameObject.SendMessage("MagiaElectroAtaque",villano);
		}
		gameObject.SendMessage("Magia",tipo);
	}
	//Magias/susceptibilidades al aliado
	public bool MagicCura(Heroe heroe,string tipo){
		animator.SetTrigger("magic");
		//Magias/susceptibilidades
		if(tipo=="cura"){
			gameObject.SendMessage("MagiaCura",heroe);
			return true;
		}
		if(tipo=="revivir"){
			if(heroe.estado!="vivo"){
				gameObject.SendMessage("MagicRevivir",heroe);
				return true;
			}
			else{
				mg.Activaevento("No puedes revivir un vivo",-1f);
				return false;
			}
		}
		if(tipo=="escudo"){
			gameObject.SendMessage("MagiaEscudo",heroe);
			return true;
		}
		return false;
	}
	//Recibe cura
	public void Cura(int cura){
		vida+=cura;
		mg.indicadordamage(cura,"Cura",transform.position);
		if(vida>=vidamaxima){
			vida=vidamaxima;
		}
	}
	//Revivor de aliado caido
	public void Revivir(){
		// Revival restores half the maximum with integer division: 151 becomes 75.
		vida=vidamaxima/2;
		estado="vivo";
		animator.SetBool("muerte",false);
		mg.indicadordamage(vidamaxima/2,"Cura",transform.position);

	}
	//Usa tecnica de tipo enviado
	public void Tecnic(Villano villano){
		animator.SetTrigger("tecnica");
		gameObject.SendMessage("Tecnica",villano);
	}
	//Usa pociones
	public bool Pocion(Heroe heroe,string tipo){
		if(tipo=="vida"){
			//Pocion de vida a heroe
			if(mg.PocionVida>0){
				mg.musica.PlayOneShot(mg.heal);
				mg.Activaevento("Has usado pocion de vida",-1f);
				mg.PocionVida--;
				heroe.vida+=100;
				mg.indicadordamage(100,"Cura",heroe.transform.position);
				if(heroe.vida>=heroe.vidamaxima){
					heroe.vida=heroe.vidamaxima;
				}
				return true;
			}else{
				mg.Activaevento("No tienes Pocion de Vida",-1f);	
				return false;
			}
		}else{
			if(tipo=="mana"){
				//Pocion de mana a heroe
				if(mg.PocionMana>0){
					mg.musica.PlayOneShot(mg.heal);
					mg.Activaevento("Has usado Pocion de Mana",-1f);
					mg.PocionMana--;
					heroe.mana+=100;
					// The mana amount is shown with the "Resist" indicator style.
					mg.indicadordamage(100,"Resist",heroe.transform.position);
					if(heroe.mana>=heroe.manamaxima){
						heroe.mana=heroe.manamaxima;
					}
					return true;
				}else{
					mg.Activaevento("No tienes Pocion de Mana",-1f);
					return false;
				}
			}
		}

		return false;
	}
	//Gran daño a enemigo de tipo Goliat(Boss)
	public void VerguenzaHit(){
		animator.SetTrigger("hit");
		gameObject.SendMessage("Verguenza");
	}
	
	//Animacion de inicio de ulti
	public void Ultimate(){
		gameObject.SendMessage("Ulti");
	}
	
	//Hit de ultimate
	public void Ultimatehit(){
		gameObject.SendMessage("Ultihit");
	}
}
