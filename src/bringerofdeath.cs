/*
 * Decision logic for the bringer of death enemy, called as IA through Villano.Turno. 30% of turns
 * are a melee strike and 70% a death-hand spell; both hit the stored hero one second later. On
 * death it may drop a chest through the Manager.
 */
using UnityEngine;

public class bringerofdeath : MonoBehaviour
{
    private Manager mg;

    public Animator animator;

    public Vector2Int Ataquedamage;
    public Vector2Int Ataquedamagemano;

    private Heroe heroehit;

    private Villano villano;

    public GameObject Muertemano;

    public int costemanamano;

    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
        villano = GetComponent<Villano>();
        
    }

    void Update()
    {

    }
    public void IA(Heroe heroe)
    {
        if (Random.Range(0, 100) < 30)
        {
            Ataque(heroe);
        }
        else
        {
            Magia(heroe);
        }
    }

    public void Ataque(Heroe heroe)
    {
        heroehit = heroe;
        animator.SetTrigger("atacar");

        mg.Activaevento("Ataca el portador de la muerte",-1);
        Invoke("Heroehit", 1.0f);

    }

    public void Heroehit()
    {
        heroehit.Hit(Random.Range(Ataquedamage.x, Ataquedamage.y));
    }

    public void Magia(Heroe heroe)
    {
        heroehit = heroe;
        animator.SetTrigger("magia");
        // No mana check is made before casting.
        villano.mana -= costemanamano;
        Destroy(Instantiate(Muertemano, heroe.transform.position, transform.rotation), 2);
        mg.Activaevento("La mano de la muerte aparece",-1);
        Invoke("Magiahit", 1.0f);

    }
    public void Magiahit()
    {
        heroehit.Hit(Random.Range(Ataquedamagemano.x, Ataquedamagemano.y));
    }

    public void Golpe()
    {
        mg.Activaevento("Portador de los muertos golpeado",-1);
    }

    public void Muerte()
    {
        mg.Activaevento("Portador de los muertos derrotado", -1);
        // A 40% chance; the chest appears two seconds later through lanzacofre.
        if (Random.Range(0, 100) < 40)
        {
            Invoke("lanzacofre", 2.0f);
        }
    }

    private void lanzacofre()
    {
        mg.Cofre();
    }
}
