/*
 * Battle actions for a warrior hero: a delayed sword attack, a two-hit technique that costs mana,
 * healing and revival spells, and an ultimate that also affects hero slots 0 and 2. Attacks store
 * the target in villanoHit and apply damage one second later through Invoke, so that field must
 * keep the same target in between. Mana is read from, and spent on, the Heroe component on the
 * same object.
 */
using UnityEngine;

public class Warrior : MonoBehaviour
{

    private Manager mg;

    private Villano villanoHit;

    public Vector2Int Ataquedamage;

    private Heroe heroe;

    public GameObject ParticleCura;
    public GameObject Revivirprefab;

    public int Cura;
    public int Revivir;

    public int Costecura;
    public int Costerevivir;

    public int CosteTecnica;

    public int CosteUltimate;


    void Start()
    {
        mg = GameObject.Find("Manager").GetComponent<Manager>();
        heroe = GetComponent<Heroe>();
    }

    void Update()
    {
        
    }

    public void Ataque(Villano villano)
    {
        mg.Activaevento("Warrior ataca con su espada",-1);
        villanoHit = villano;
        Invoke("VillanoHit",1.0f);
    }

    void VillanoHit()
    {
        // Random.Range with ints excludes the upper bound, so this is a 15% chance. With
        // Ataquedamage (10, 20), a normal hit deals 10 to 19 and a critical hit deals 20 to 38.
        if(Random.Range(0,100)< 15)
        {
            villanoHit.Criticalhit(Random.Range(Ataquedamage.x, Ataquedamage.y)*2);
        }
        else
        {
            villanoHit.Hit(Random.Range(Ataquedamage.x, Ataquedamage.y));

        }
    }

    public void Golpe()
    {
        mg.Activaevento("Warrior golpeada",-1);
    }

    public void MagiaCura(Heroe _heroe)
    {
        if(heroe.mana >= Costecura)
        {
            // Mana is spent before the heal, and only when the check above passes.
            Manacura();
            mg.Activaevento("Usa Magia Curacion",-1);
            _heroe.Cura(Cura);
            // The effect appears at the hero slot indexed by mg.crystalPosition, not at _heroe,
            // and is removed after two seconds.
            Destroy(Instantiate(ParticleCura, mg.heroes[mg.crystalPosition].transform.position, transform.rotation), 2);
            
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM",-1);

        }
        

    }
    public void MagicRevivir(Heroe _heroe)
    {
        if (heroe.mana >= Costerevivir)
        {
            Manarevivir();
            mg.Activaevento("Has revivido a tu aliado",-1);
            _heroe.Revivir();
            Destroy(Instantiate(Revivirprefab, mg.heroes[mg.crystalPosition].transform.position, transform.rotation), 2);
            
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM",-1);

        }


    }

    public void Manacura()
    {
        heroe.mana -= Costecura;
    }

    public void Manarevivir()
    {
        heroe.mana -= Costerevivir;
    }

    public void Tecnica(Villano villano)
    {
        mg.Activaevento("Dos potentes espadazos", -1);
        villanoHit = villano;
        Invoke("TecnicaHit",1.0f);

        
        
    }
    public void TecnicaHit()
    {

        // The mana check runs when the delayed hit lands, not when Tecnica is chosen. If mana is
        // short, the turn ends with only a message.
        if(heroe.mana >= CosteTecnica)
        {
            // A 35% critical chance, against 15% for the plain attack. Mana is spent on both
            // branches.
            if (Random.Range(0, 100) < 35)
            {
                heroe.mana -= CosteTecnica;
                
                villanoHit.Criticalhit(Random.Range(Ataquedamage.x, Ataquedamage.y) * 2);
            }
            else
            {
                heroe.mana -= CosteTecnica;
                villanoHit.Hit(Random.Range(Ataquedamage.x, Ataquedamage.y));

            }
           
        }
        else
        {
            mg.Activaevento("No tienes suficientes PM",-1);
        }

    }

    public void Muerte()
    {
        mg.Activaevento("Warrior Derrotada",-1);
    }
    public void Verguenza()
    {
        // Leaves the hero at 1 life while showing a 999 critical number.
        heroe.vida = 1;
        mg.indicadordamage(999, "Critico",transform.position);
    }
    public void Ulti()
    {

        
        if (heroe.mana >= CosteUltimate)
        {

            Destroy(Instantiate(ParticleCura, transform.position, transform.rotation), 2);
            Destroy(Instantiate(Revivirprefab, mg.heroes[0].transform.position, transform.rotation), 2);
            Destroy(Instantiate(Revivirprefab, mg.heroes[2].transform.position, transform.rotation), 2);
            mg.indicadordamage(999, "Cura", transform.position);
            // Restores this hero to full life. The heroes in slots 0 and 2 are handled by their
            // own Ultimatehit.
            heroe.vida = heroe.vidamaxima;
            mg.Activaevento("Desatas un gran poder que cura a todos tus aliados",-1);
            mg.heroes[0].Ultimatehit();
            mg.heroes[2].Ultimatehit();


        }
        else
        {
            mg.Activaevento("No has ahorrado suficientes PM, vas a morir",-1);

        }
    }
}
