using UnityEngine;

public class Goblin : MonoBehaviour
{
    private Manager mg;
    public Animator animator;
    public Vector2Int Ataquedamage;
    
    private Heroe heroehit;

    // Start is called before the first frame update
    void Start()
    {
        mg=GameObject.Find("Manager").GetComponent<Manager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// 85% attack and 15% flee.
    /// </summary>
    public void IA(Heroe heroe){
        int suerte=Random.Range(0,100);
        if(suerte<85){
            Ataque(heroe);
        }
        else{
            Huir();
        }
    }

    public void Ataque(Heroe heroe){
        //Inicia ataque y lo envia al heroe que golpea
        heroehit=heroe;
        animator.SetTrigger("atacar");
        mg.Activaevento("Ataca el Goblin",-1f);
        Invoke("Heroehit",1f);
    }

    //envia daño al heroe participante
    public void Heroehit(){
        heroehit.Hit(Random.Range(Ataquedamage.x,Ataquedamage.y));
    }
    
    //El goblin huye de la batalla
    public void Huir(){
        mg.musica.PlayOneShot(mg.goodbye);
        GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
        animator.SetTrigger("huir");
        //Gira
        transform.eulerAngles = new Vector3(0, 180, 0);
        //Se van alejando
        transform.Translate(1*Time.deltaTime, 0,0);
        //Se destruye
        Destroy(gameObject,0.5f);
        
        // Marks the Villano as "huir" so it is no longer treated as a live enemy in battle.
        GetComponent<Villano>().estado="huir";
      
    }
    
    public void Golpe(){
        mg.Activaevento("Goblin Golpeado",-1f);
    }
    /// <summary>
    /// Drops a chest with 50% chance, two seconds after death.
    /// </summary>
    public void Muerte(){
        mg.Activaevento("Goblin derrotado",-1f);
        int suerte=Random.Range(0,100);
        //Probabilidad 50% de que deje tras morir el enemigo cofre
        if(suerte<50){
            Invoke("lanzacofre",2f);
        }
    }

    private void lanzacofre(){
        mg.Cofre();
    }
}
