/*
 * Bat enemy: IA always attacks the hero it is given, dealing damage in the Ataquedamage range 1
 * second after the attack animation starts. On death it has 45-in-100 odds of dropping a chest 2
 * seconds later.
 */
using UnityEngine;

public class Murcielago : MonoBehaviour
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
        Ataque(heroe);
    }
    public void Ataque(Heroe heroe)
    {
        heroehit = heroe;
        animator.SetTrigger("atacar");
        mg.Activaevento("Ataca el murcielago");
        Invoke("Heroehit", 1);
    }
    public void Heroehit()
    {
        heroehit.Hit(UnityEngine.Random.Range(Ataquedamage.x, Ataquedamage.y));
    }
    public void Golpe()
    {
        mg.Activaevento("Murcielago golpeado");
    }
    public void Muerte()
    {
        mg.Activaevento("Murcielago derrotado");
        if (UnityEngine.Random.Range(0, 100) < 45)
        {
            Invoke("lanzacofre", 2);
        }
    }
    void lanzacofre()
    {
        mg.Cofre();
    }

}
