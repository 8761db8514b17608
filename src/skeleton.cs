/*
 * Decision logic for the skeleton enemy, called as IA through Villano.Turno. On 75% of turns it
 * attacks and lowers its shield; otherwise it raises the shield. The shield is the escudo flag on
 * the Villano component, reached by SendMessage.
 */
using UnityEngine;

public class skeleton : MonoBehaviour
{
    private Manager mg;

    public Animator animator;

    public Vector2Int Ataquedamage;

    private Heroe heroehit;

    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
    }

    void Update()
    {

    }
    public void IA(Heroe heroe)
    {
        if (Random.Range(0, 100) < 75)
        {
            Ataque(heroe);
            // The shield stays as set until the next IA call, so a raised shield lasts through the
            // heroes' following attacks. It halves only Villano.Hit, not critical or elemental
            // hits.
            gameObject.SendMessage("activaescudo", false);
        }
        else
        {
            gameObject.SendMessage("activaescudo", true);

            Escudo();
        }
    }

    public void Ataque(Heroe heroe)
    {
        heroehit = heroe;
        animator.SetTrigger("atacar");

        mg.Activaevento("Ataca skeleton",-1);
        Invoke("Heroehit",1.0f);

    }

    public void Heroehit()
    {
        heroehit.Hit(Random.Range(Ataquedamage.x, Ataquedamage.y));
    }

    public void Escudo()
    {
        animator.SetTrigger("escudo");

        mg.Activaevento("Skeleton se protege de golpes fisicos",-1);
    }

    public void Golpe()
    {
        mg.Activaevento("Skeleton golpeado", -1);
    }

    public void Muerte()
    {
        mg.Activaevento("Skeleton derrotado", -1);
        // A 35% chance of a chest two seconds after death.
        if (Random.Range(0, 100) < 35)
        {
            Invoke("lanzacofre",2.0f);
        }
    }

    private void lanzacofre()
    {
        mg.Cofre();
    }

}
