/*
 * Battle actions for a wizard hero: a weak physical attack, plus fire, ice and lightning spells
 * against a Villano. Spell use is split in two. Magia spends the mana and spawns the effect at the
 * enemy slot chosen by mg.crystalPosition, while the Magia…Ataque methods only check mana and
 * schedule the elemental hit one second later. Verguenza and Ultihit set the hero dead, or back to
 * full life, directly.
 */
using UnityEngine;

public class Wizard : MonoBehaviour
{

    private Manager mg;
    private Villano villanoHit;
    public Vector2Int Ataquedamague;
    public Vector2Int AtaqueFuego;

    public Vector2Int AtaqueElectro;

    public Vector2Int AtaqueHielo;

    public GameObject MagiaHielo;
    public GameObject MagiaFuego;

    public GameObject MagiaRayo;

    public int costemanahielo;

    public int costemanafuego;

    public int costemanarayo;

    private Heroe hero;

    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
        hero = GetComponent<Heroe>();

    }

    void Update()
    {
    }

    public void Ataque(Villano villano)
    {
        mg.Activaevento("Un ataque magico debil",-1);

        villanoHit = villano;
        Invoke("VillanoHit", 1.0f);
    }
    void VillanoHit()
    {
        

        // No critical roll here, unlike the warrior's attack. The upper bound of the range is
        // excluded.
        villanoHit.Hit(Random.Range(Ataquedamague.x, Ataquedamague.y));
    }

    public void Golpe()
    {
        mg.Activaevento("Wizard golpeado",-1);
    }

    public void Magia(string tipo)
    {
        // The three checks are independent, but tipo matches at most one, so at most one spell is
        // paid for per call. An unknown tipo, or too little mana, does nothing and posts no
        // message.
        if(hero.mana >=costemanafuego && tipo == "fuego")
        {
            hero.mana -= costemanafuego;
            Destroy(Instantiate(MagiaFuego, mg.enemyposition[mg.crystalPosition].position, transform.rotation), 2);
            mg.Activaevento("Lanza magia de fuego",-1);

        }
        if (hero.mana >= costemanahielo && tipo == "hielo")
        {
            hero.mana -= costemanahielo;
            Destroy(Instantiate(MagiaHielo, mg.enemyposition[mg.crystalPosition].position, transform.rotation), 2);
            mg.Activaevento("Lanza magia de hielo",-1);

        }
        if (hero.mana >= costemanarayo && tipo == "rayo")
        {
            hero.mana -= costemanarayo;
            Destroy(Instantiate(MagiaRayo, mg.enemyposition[mg.crystalPosition].position, transform.rotation), 2);
            mg.Activaevento("Lanza magia de rayo",-1);
        }
    }

    /// <summary>
    /// Checks mana but does not subtract it; only Magia spends it.
    /// </summary>
    public void MagiaFuegoAtaque(Villano villano)
    {
        if (hero.mana >= costemanafuego)
        {
            villanoHit = villano;
            Invoke("Villanofuegohit", 1.0f);
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM",-1);
        }
    }
    public void Villanofuegohit()
    {
        // FuegoHit doubles, halves or keeps this roll depending on the target's debilidad and
        // resistencia.
        villanoHit.FuegoHit(Random.Range(AtaqueFuego.x, AtaqueFuego.y)) ;
    }

    public void MagiaHieloAtaque(Villano villano)
    {
        if (hero.mana >= costemanahielo)
        {
            villanoHit = villano;
            Invoke("Villanohielohit", 1.0f);
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM",-1);
        }
    }
    public void Villanohielohit()
    {
        villanoHit.HieloHit(Random.Range(AtaqueHielo.x, AtaqueHielo.y));
    }

    public void MagiaElectroAtaque(Villano villano)
    {
        if (hero.mana >= costemanarayo)
        {
            villanoHit = villano;
            Invoke("Villanoelectrohit", 1.0f);
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM",-1);
        }
    }
    public void Villanoelectrohit()
    {
        villanoHit.RayoHit(Random.Range(AtaqueElectro.x, AtaqueElectro.y));
    }

    public void Muerte()
    {
        mg.Activaevento("Wizard Derrotado",-1);
    }

    public void Verguenza()
    {
        // Kills the hero outright by setting vida, estado and the animator bool together.
        hero.vida = 0;
        hero.estado = "muerto";
        mg.indicadordamage(999, "Critico",transform.position);
        hero.animator.SetBool("muerte", true);
    }
    public void Ultihit()
    {

        // Reverses Verguenza: full life, animator out of the death pose, and estado back to
        // "vivo".
        hero.vida = hero.vidamaxima;
        mg.indicadordamage(999, "Cura",transform.position);
        hero.animator.SetBool("muerte", false);
        hero.estado = "vivo";
    }

    
}
