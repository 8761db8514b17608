// The start: does the engine's part for the game's scripts. It builds the scenes (Escenas), runs
// the frames, turns each typed line into a click, a key or time passing, and prints the screen.
//   esperar S      S seconds pass, in frames of Juego.Fotograma
//   tecla NAME     the key (Escape, F1) is down in the next frame
//   NAME [ARG]     a click on the button whose OnClick calls NAME on the Manager or the Menu
// An optional first argument seeds the game's chance.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Juego
{
    public const float Fotograma = 0.05f;

    public static void Linea(string linea)
    {
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0)
        {
            return;
        }
        if (partes[0] == "esperar")
        {
            Esperar(float.Parse(partes[1], CultureInfo.InvariantCulture));
            return;
        }
        if (partes[0] == "tecla")
        {
            Engine.Press(Enum.Parse<KeyCode>(partes[1]));
        }
        else
        {
            GameObject botones = GameObject.Find("Manager") ?? GameObject.Find("Menu");
            if (partes.Length > 1)
            {
                botones.SendMessage(partes[0], partes[1]);
            }
            else
            {
                botones.SendMessage(partes[0]);
            }
            Engine.Frame(Fotograma);
            if ((GameObject.Find("Manager") ?? GameObject.Find("Menu")) != botones)
            {
                // The click loaded a scene: it is shown after its first frame.
                Engine.Frame(Fotograma);
            }
            return;
        }
        Engine.Frame(Fotograma);
    }

    public static void Esperar(float segundos)
    {
        for (int i = 0; i < Math.Round(segundos / Fotograma) && !Engine.quit; i++)
        {
            Engine.Frame(Fotograma);
        }
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        Engine.buildScene = Escenas.Construir;
        SceneManager.LoadScene("Menu");
        Engine.Frame(Juego.Fotograma);
        Pantalla();
        string linea;
        while (!Engine.quit && (linea = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + linea);
            try
            {
                Juego.Linea(linea);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + e.Message);
            }
            Pantalla();
        }
    }

    static void Pantalla()
    {
        GameObject objeto = GameObject.Find("Manager");
        if (objeto == null)
        {
            Console.WriteLine("[menu] BotonJugar | BotonContinuar | BotonSalir");
        }
        else
        {
            Manager mg = objeto.GetComponent<Manager>();
            Console.WriteLine("[" + mg.estado + "] " + mg.lugar + ", turno " + mg.CombateTurno + ", x " + Camera.main.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture));
            if (mg.Panelevento.activeSelf)
            {
                Console.WriteLine("  evento: " + mg.Panelevento.GetComponentInChildren<UnityEngine.UI.Text>().text);
            }
            List<GameObject> paneles = new List<GameObject>(mg.panelcontrol);
            paneles.AddRange(mg.PanelMagia);
            paneles.AddRange(mg.PanelTecnica);
            paneles.AddRange(new GameObject[] { mg.PanelUltimate, mg.PanelObjeto, mg.Panelgameover, mg.Panelvictoria, mg.PanelPausa, mg.botonx1, mg.botonx2, mg.botonx4, mg.seleccionenemigo, mg.seleccionheroe });
            Console.WriteLine("  paneles: " + string.Join(", ", paneles.FindAll(panel => panel.activeSelf).ConvertAll(panel => panel.name)));
            foreach (Heroe heroe in mg.heroes)
            {
                Console.WriteLine("  " + heroe.name + ": PV " + heroe.Vida.text + "/" + heroe.VidaMaxima.text + ", PM " + heroe.Mana.text + "/" + heroe.ManaMaxima.text);
            }
            for (int i = 0; i < mg.villanos.Length; i++)
            {
                if (mg.villanos[i] != null)
                {
                    Console.WriteLine("  " + (i == mg.crystalPosition ? "*" : " ") + i + " " + mg.villanos[i].name + ": vida " + mg.villanos[i].vida + ", " + mg.villanos[i].estado);
                }
            }
            // The Manager's own counters: it leaves their texts as they were while a message shows.
            Console.WriteLine("  selector " + mg.crystalPosition + ", pociones: vida " + mg.PocionVida + ", mana " + mg.PocionMana);
        }
        if (Engine.sounds.Count > 0)
        {
            Console.WriteLine("  sonidos: " + string.Join(", ", Engine.sounds));
            Engine.sounds.Clear();
        }
    }
}
