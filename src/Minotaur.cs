/*
 * Gives the Minotaur hero three actions. One is a delayed axe hit on a single villain, another a
 * mana-paid shield for the party through Manager.escudo, and the third a mana-paid spin that hits
 * every living villain. It also has helpers to kill and revive this hero. Start finds the Manager
 * by object name and reads mana and vida from its own Heroe.
 */
using UnityEngine;

public class Minotaur : MonoBehaviour
{
    Manager mg;
    Villano villanoHit;
    
    public int costeTecnica;
    public int costeMagia;
    public Vector2Int Ataquedamage;
    Heroe heroe;
    public GameObject Escudo;
    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
        heroe = GetComponent<Heroe>();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// The hit lands 1 second later so the message shows first; Random.Range excludes
    /// Ataquedamage.y, so (4, 8) deals 4–7.
    /// </summary>
    public void Ataque(Villano villano)
    {
        mg.Activaevento("Potente ataque con su hacha");
        villanoHit = villano;
        Invoke("VillanoHit", 1);
    }
    void VillanoHit()
    {
        villanoHit.Hit(UnityEngine.Random.Range(Ataquedamage.x,Ataquedamage.y));
    }
    public void Golpe()
    {
        mg.Activaevento("Minotauro golpeado");
    }
    /// <summary>
    /// Sets escudo to 3, which Manager counts down once per hero turn, and shows a shield for 2
    /// seconds on each living hero.
    /// </summary>
    public void MagiaEscudo(Heroe _heroe)
    {
        mg.Activaevento("Todos reciben un escudo, reduccion del golpe");
        if (heroe.mana >= costeMagia)
        {
            Mana();
            mg.escudo = 3;
            for (int i=0;i < mg.heroes.Length; i++)
            {
                if (mg.heroes[i].estado =="vivo")
                {
                    GameObject shield = Instantiate(Escudo, mg.heroes[i].transform.position, transform.rotation);
                    Destroy(shield, 2);
                }
            }
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM");
        }
    }
    public void Mana()
    {
        heroe.mana -= costeMagia;
    }
    public void Tecnica(Villano villano)
    {
        mg.Activaevento("Gira y golpea a todos los enemigos");
        Invoke("TecnicaHit", 1);
    }
    /// <summary>
    /// Mana is checked when the hit lands, 1 second after Tecnica. Random.Range(0,100) &lt; 1 gives
    /// a 1-in-100 critical that deals double damage to every living villain.
    /// </summary>
    public void TecnicaHit()
    {
        if (heroe.mana >= costeTecnica)
        {
           if(UnityEngine.Random.Range(0,100) < 1)
            {
                heroe.mana -= costeTecnica;
                mg.Activaevento("¡¡¡ INCREIBLE CRITICO A TODOS !!!");
                for (int i = 0; i < mg.villanos.Length; i++)
                {
                    if (mg.villanos[i].estado == "vivo")
                    {
                        mg.villanos[i].Criticalhit(UnityEngine.Random.Range(Ataquedamage.x, Ataquedamage.y)*2);
                    }
                }
            }
            else
            {
                heroe.mana -= costeTecnica;
                for (int i = 0; i < mg.villanos.Length; i++)
                {
                    if (mg.villanos[i].estado == "vivo")
                    {
                        mg.villanos[i].Hit(UnityEngine.Random.Range(Ataquedamage.x, Ataquedamage.y));
                    }
                }
            }
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM");
        }
    }
    public void Muerte()
    {
        mg.Activaevento("Minotauro Derrotado");
    }
    /// <summary>
    /// Kills this hero at once and shows 999 as a critical.
    /// </summary>
    public void Verguenza()
    {
        heroe.vida = 0;
        heroe.estado = "muerto";
        mg.indicadordamage(999, "Critico", transform.position);
        heroe.animator.SetBool("muerte", true);
    }
    /// <summary>
    /// Brings this hero back with full vida and "vivo".
    /// </summary>
    public void Ultihit()
    {
        heroe.vida = heroe.vidamaxima;
        heroe.estado = "vivo";
        mg.indicadordamage(999, "Cura", transform.position);
        heroe.animator.SetBool("muerte", false);
    }

}
