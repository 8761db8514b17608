/*
 * Decision logic for the worm boss, called as IA through Villano.Turno. Once its life falls to 150
 * or below, it summons two minions, once only. Otherwise it picks between a melee strike and one
 * of two fireballs. Damage lands later through Invoke, on the hero stored in heroehit.
 */
using UnityEngine;

public class Worm : MonoBehaviour
{
    private Manager mg;

    public Animator animator;

    public Vector2Int Ataquedamage;
    public Vector2Int Bolafuego;

    public GameObject Fireball;
    public GameObject Bigfireball;

    private Heroe heroehit;

    private Villano villano;

    bool llamada;

    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
        villano = GetComponent<Villano>();
        // Stays true until the summon has been used, which limits each worm to one summon.
        llamada = true;
    }

    void Update()
    {
        
    }
    public void IA(Heroe heroe)
    {
        // The summon replaces the whole turn, so no attack is made that round.
        if (llamada == true && villano.vida <= 150)
        {
            Invoke("Llamada",1);
            llamada = false;
        }
        else
        {

            // 45% melee and 55% magic. Within magic, 60% single fireball and 40% big fireball, so
            // overall 33% single and 22% big.
            if (Random.Range(0, 100) < 45)
            {
                Ataque(heroe);
            }
            else
            {
                Magic(heroe);
            }
        }
    }

    public void Ataque(Heroe heroe)
    {
        heroehit = heroe;
        animator.SetTrigger("atacar");

        mg.Activaevento("Ataca el gusano",-1);
        Invoke("Heroehit",1.0f);

    }

    public void Heroehit()
    {
        heroehit.Hit(Random.Range(Ataquedamage.x, Ataquedamage.y));
    }

    public void Magic(Heroe heroe)
    {
        if (Random.Range(0, 100) < 60)
        {
            heroehit = heroe;
            animator.SetTrigger("magia");
            mg.Activaevento("Bola de fuego",-1);
            Destroy(Instantiate(Fireball, transform.position, transform.rotation), 2);
            // The single fireball's damage lands two seconds later, when its two-second effect is
            // removed.
            Invoke("HeroefireHit",2.0f);
        }
        else
        {
            heroehit = heroe;
            animator.SetTrigger("magia");
            mg.Activaevento("Bola de fuego",-1);
            Destroy(Instantiate(Bigfireball, transform.position, transform.rotation), 2);
            Invoke("HeroeMultipleHit", 1.0f);
        }

       
    }
    public void HeroefireHit()
    {
        heroehit.ExplosionHit(Random.Range(Bolafuego.x, Bolafuego.y));
    }

    public void HeroeMultipleHit()
    {
        // Hits every hero whose estado is "vivo", each with its own damage roll.
        for (int i = 0; i < mg.heroes.Length; i++)
        {
            if (mg.heroes[i].estado == "vivo")
            {
                mg.heroes[i].ExplosionHit(Random.Range(Bolafuego.x, Bolafuego.y));
            }
        }
    }

    public void Llamada()
    {

        mg.Activaevento("Llama a dos esbirros",-1);
        // Fills enemy slots 2 and 3 with random forest enemies, overwriting whatever those slots
        // held.
        mg.villanos[2] = Instantiate(mg.enemigosbosque[Random.Range(0, mg.enemigosbosque.Length)], mg.enemyposition[2].position, transform.rotation).GetComponent<Villano>();
        mg.villanos[3] = Instantiate(mg.enemigosbosque[Random.Range(0, mg.enemigosbosque.Length)], mg.enemyposition[3].position, transform.rotation).GetComponent<Villano>();
    }
    public void Golpe()
    {
        mg.Activaevento("Gusano golpeado",-1);
    }

    /// <summary>
    /// Empty, but it gives Villano's Muerte message a receiver.
    /// </summary>
    public void Muerte()
    {
        
    }

}
