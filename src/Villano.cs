/*
 * Holds an enemy's stats and turns each incoming attack into damage, on-screen numbers, animation
 * triggers and sound through the shared Manager. Turno hands the turn to a sibling component's IA
 * method, and each hit method reports back to sibling components with Golpe and, once vida reaches
 * zero, with Muerte. All five hit methods end in the same death sequence: a death sound one second
 * later, a BotonFlechaAbajo message to the Manager object, the "muerte" trigger, estado set to
 * "muerto", and removal of the object two seconds later.
 */
using UnityEngine;

public class Villano : MonoBehaviour
{
    public int vida;
    public int mana;
    /// <summary>
    /// Text state read by Update. "huir" makes the enemy walk off to the left, and every death
    /// sequence sets "muerto".
    /// </summary>
    public string estado = "vivo";
    public string debilidad;
    public string resistencia;
    public Animator animator;

    /// <summary>
    /// Set through activaescudo. While it is true, Hit halves the damage, but Criticalhit and the
    /// three elemental hits ignore it.
    /// </summary>
    public bool escudo;

    private Manager mg;

    void Start()
    {
        // Looks up the scene object named "Manager". Every hit method uses mg, so none of them
        // work until Start has run.
        mg = GameObject.Find("Manager").GetComponent<Manager>();
        

    }

    void Update()
    {
        if (estado == "huir")
        {
            // Moves left at one unit per second, scaled by frame time so the speed does not depend
            // on frame rate.
            transform.Translate(-1 * Time.deltaTime, 0, 0);
        }
        if (debilidad == "destruir")
        {
            Destroy(gameObject);
        }
        
    }


    public void Turno(Heroe heroe)
    {
        // SendMessage reaches every component on this GameObject, so whichever enemy behaviour
        // defines IA (worm, skeleton, bringer of death) picks the action.
        gameObject.SendMessage("IA", heroe);
    }

    public void activaescudo(bool activa)
    {

        escudo = activa;

    }
    public void Hit(int damage)
    {
        mg.musica.PlayOneShot(mg.hit);
        if (escudo)
        {
            // Integer division rounds down, so a 7-point hit against a raised shield removes 3.
            vida -= (damage / 2);
            mg.indicadordamage(damage / 2, "Resist", transform.position);
            animator.SetTrigger("escudo");
            gameObject.SendMessage("Golpe");
        }
        else
        {
            vida -= damage;
            mg.indicadordamage(damage, "Damage", transform.position);
            animator.SetTrigger("hit");
            gameObject.SendMessage("Golpe");
        }
        // Checked after every hit, so overkill damage leaves vida below zero.
        if (vida <= 0)
        {
            // Starts the death sound one second after the hit sound above.
            Invoke("muertemusic",1.0f);
            GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
            animator.SetTrigger("muerte");
            estado = "muerto";
            gameObject.SendMessage("Muerte");
            // Leaves two seconds for the death animation before the object is removed.
            Destroy(gameObject, 2f);
        }
    }

    void muertemusic()
    {
        mg.musica.PlayOneShot(mg.death);
    }
    public void Criticalhit(int damage)
    {
        mg.musica.PlayOneShot(mg.hit);
        // The warrior passes in a roll that is already doubled. This method makes no shield check
        // and sends no Golpe message.
        vida -= damage;
        mg.indicadordamage(damage, "Critico",transform.position);
        mg.Activaevento("¡¡¡ GOLPE CRITICO !!!",-1);
        animator.SetTrigger("hit");

        if (vida <= 0)
        {
            Invoke("muertemusic", 1.0f);
            GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
            animator.SetTrigger("muerte");
            estado = "muerto";
            gameObject.SendMessage("Muerte");
            Destroy(gameObject, 2f);
        }
    }
    public void FuegoHit(int damage)
    {
        animator.SetTrigger("hit");
        gameObject.SendMessage("Golpe");

        // Contains tests for a substring, so a debilidad such as "fuego,hielo" counts for both
        // elements. Weakness is checked before resistance, so an element listed in both fields is
        // doubled. Example: 15 damage becomes 30 if weak, 7 if resistant, and stays 15 otherwise.
        if (debilidad.Contains("fuego")) {
            vida -= damage * 2;
            mg.Activaevento("¡¡¡ CRITICO !!!",-1);
            mg.indicadordamage(damage*2, "Critico", transform.position);


        } else if (resistencia.Contains("fuego")) {
            vida -= damage / 2;
            mg.Activaevento("RESISTE A LA MAGIA",-1);
            mg.indicadordamage(damage / 2, "Resist", transform.position);
        } else {
            vida -= damage;
            mg.indicadordamage(damage, "Damage", transform.position);
        }
        if (vida <= 0)
        {
            Invoke("muertemusic", 1.0f);
            GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
            animator.SetTrigger("muerte");
            estado = "muerto";
            gameObject.SendMessage("Muerte");
            Destroy(gameObject, 2f);
        }
    }

    public void RayoHit(int damage)
    {
        animator.SetTrigger("hit");
        gameObject.SendMessage("Golpe");

        // Same rule as FuegoHit, matched on "rayo".
        if (debilidad.Contains("rayo"))
        {
            vida -= damage * 2;
            mg.Activaevento("¡¡¡ CRITICO !!!",-1);
            mg.indicadordamage(damage * 2, "Critico", transform.position);


        }
        else if (resistencia.Contains("rayo"))
        {
            vida -= damage / 2;
            mg.Activaevento("RESISTE A LA MAGIA",-1);
            mg.indicadordamage(damage / 2, "Resist", transform.position);
        }
        else
        {
            vida -= damage;
            mg.indicadordamage(damage, "Damage", transform.position);
        }
        if (vida <= 0)
        {
            Invoke("muertemusic", 1.0f);
            GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
            animator.SetTrigger("muerte");
            estado = "muerto";
            gameObject.SendMessage("Muerte");
            Destroy(gameObject, 2f);
        }
    }
    public void HieloHit(int damage)
    {
        animator.SetTrigger("hit");
        gameObject.SendMessage("Golpe");

        // Same rule as FuegoHit, matched on "hielo".
        if (debilidad.Contains("hielo"))
        {
            vida -= damage * 2;
            mg.Activaevento("¡¡¡ CRITICO !!!",-1);
            mg.indicadordamage(damage * 2, "Critico", transform.position);


        }
        else if (resistencia.Contains("hielo"))
        {
            vida -= damage / 2;
            mg.Activaevento("RESISTE A LA MAGIA",-1);
            mg.indicadordamage(damage / 2, "Resist", transform.position);
        }
        else
        {
            vida -= damage;
            mg.indicadordamage(damage, "Damage", transform.position);
        }
        if (vida <= 0)
        {
            Invoke("muertemusic", 1.0f);
            GameObject.Find("Manager").SendMessage("BotonFlechaAbajo");
            animator.SetTrigger("muerte");
            estado = "muerto";
            gameObject.SendMessage("Muerte");
            Destroy(gameObject, 2f);
        }
    }









}
