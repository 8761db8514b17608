using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new "SampleScene" built by the example's own code, with its chance
/// seeded, and plays it as the example does: frames, clicks and keys.
/// </summary>
public abstract class Partida
{
    protected static readonly string Carpeta = Path.Combine(Path.GetTempPath(), "juego-tests");
    protected static readonly string Archivo = Path.Combine(Carpeta, "partida.txt");

    protected Partida()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Carpeta);
        Directory.CreateDirectory(Carpeta);
        File.Delete(Archivo);
        UnityEngine.Random.InitState(1);
        Time.timeScale = 1;
        Engine.quit = false;
        Engine.buildScene = Escenas.Construir;
        Manager.continuar = false;
        Cargar("SampleScene");
    }

    protected Manager mg => GameObject.Find("Manager").GetComponent<Manager>();
    protected Heroe wizard => mg.heroes[0];
    protected Heroe warrior => mg.heroes[1];
    protected Heroe minotaur => mg.heroes[2];
    protected Villano enemigo => mg.villanos[0];
    protected string Evento => mg.Panelevento.GetComponentInChildren<Text>().text;

    protected static void Cargar(string escena)
    {
        SceneManager.LoadScene(escena);
        Esperar(0.1f);
        Engine.sounds.Clear();
    }

    protected static void Pulsar(string linea)
    {
        Juego.Linea(linea);
    }

    protected static void Esperar(float segundos)
    {
        Juego.Esperar(segundos);
    }

    protected static void Hasta(Func<bool> condicion)
    {
        for (int frames = 0; !condicion(); frames++)
        {
            Assert.True(frames < 2000, "the game never got there");
            Engine.Frame(Juego.Fotograma);
        }
    }

    /// <summary>
    /// A battle against one clone of the prefab, set up as IniciaCombateBoss sets up a boss.
    /// </summary>
    protected void Contra(GameObject prefab, int vida)
    {
        mg.Bossbosque = prefab;
        mg.IniciaCombateBoss();
        enemigo.vida = vida;
    }

    /// <summary>
    /// Waits until the hero's panel shows and no message holds the battle.
    /// </summary>
    protected void Turno(int heroe)
    {
        Hasta(() => mg.panelcontrol[heroe].activeSelf && !mg.Panelevento.activeSelf);
    }

    protected T Script<T>(Heroe heroe)
    {
        return heroe.GetComponent<T>();
    }
}
