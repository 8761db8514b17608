/*
 * Mushroom enemy: IA attacks 70 in 100 times and otherwise flees. On death it has even odds of
 * dropping a chest 2 seconds later.
 */
using UnityEngine;

public class Seta : MonoBehaviour
{
    Manager mg;
    public Animator animator;
    public Vector2Int Ataquedamage;
    Heroe heroehit;
    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
    }

    void Update()
    {
        
    }

    public void IA(Heroe heroe)
    {
       if (UnityEngine.Random.Range(0,100) < 70)
       {
            Ataque(heroe);
       }
       else
       {
            Huir();
       }
    }
    public void Ataque(Heroe heroe)
    {
        heroehit = heroe;
        animator.SetTrigger("atacar");
        mg.Activaevento("Ataca la seta");
        Invoke("Heroehit", 1);
    }
    public void Heroehit()
    {
        heroehit.Hit(UnityEngine.Random.Range(Ataquedamage.x, Ataquedamage.y));
    }
    /// <summary>
    /// Fleeing moves the Manager cursor and turns the mushroom around. It also marks its Villano
    /// "huir", so Combate counts the slot as out, and destroys the object after 0.5 seconds.
    /// </summary>
    public void Huir()
    {
        mg.musica.PlayOneShot(mg.goodbye);
        GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
        animator.SetTrigger("huir");
        transform.eulerAngles = new Vector3(0, 180, 0);
        Destroy(gameObject, 0.5f);
        GetComponent<Villano>().estado = "huir";
    }
    public void Golpe()
    {
        mg.Activaevento("Seta golpeada");
    }
    public void Muerte()
    {
        mg.Activaevento("Seta derrotada");
        print("cofre");
        if (UnityEngine.Random.Range(0,100) < 50)
        {
            Invoke("lanzacofre", 2);
        }
    }
    void lanzacofre()
    {
        mg.Cofre();
    }

}
