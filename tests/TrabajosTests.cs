/*
 * Plays each part of the game through its menus, buttons, keys and passing frames. It covers
 * walking, saving and continuing, every battle command, the enemy turn, chests, both bosses,
 * victory, defeat, pause and game speed. Each case inherits a new seeded SampleScene from Partida,
 * then often trims the enemy lists or fixes a damage range so the numbers come out exact. Random
 * int ranges exclude their top, so a range such as (10, 11) always draws 10. Waits of about 1.1
 * seconds let a hit that lands after a delay reach its target before it is checked.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played as the example plays it.
/// </summary>
public class TrabajosTests : Partida
{
    /// <summary>
    /// Unity gives clones these names; every forest battle draws its four slots from these prefabs.
    /// </summary>
    static readonly string[] Bosque = { "Goblin(Clone)", "Seta(Clone)", "Murcielago(Clone)", "EnemigoFalso(Clone)" };

    /// <summary>
    /// With every hero at full life this is 120 + 150 + 200 = 470.
    /// </summary>
    int VidaHeroes => wizard.vida + warrior.vida + minotaur.vida;

    [Fact]
    public void Menu_NuevaPartidaContinuarSinGuardadoYSalir()
    {
        Cargar("Menu");
        Pulsar("BotonJugar");
        // Jugar starts a new game: continuar stays false, and the party walks with the starting
        // 120 life and 2 health potions.
        Assert.False(Manager.continuar);
        Assert.Equal("caminando", mg.estado);
        Assert.Equal(new[] { "120", "2" }, new[] { wizard.Vida.text, mg.Pocionvida.text });

        Cargar("Menu");
        // The base constructor deletes the save file, so Continuar still sets continuar but leaves
        // the starting values and keeps the camera near its start.
        Pulsar("BotonContinuar");
        Esperar(0.1f);
        Assert.True(Manager.continuar);
        Assert.Equal(120, wizard.vida);
        Assert.InRange(Camera.main.transform.position.x, 0f, 0.5f);

        Cargar("Menu");
        Pulsar("BotonSalir");
        // Salir only raises Engine.quit, the flag that Application.Quit sets.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Caminar_ElGrupoCorreYLaInterfazMuestraLosValores()
    {
        Esperar(1);
        // One second of walking moves the camera about one unit.
        Assert.InRange(Camera.main.transform.position.x, 0.9f, 1.3f);
        Assert.True(warrior.animator.GetBool("correr"));

        warrior.vida = 99;
        warrior.mana = 7;
        mg.PocionVida = 5;
        mg.PocionMana = 6;
        // One more frame is enough for every text and slider to show the new values.
        Esperar(Juego.Fotograma);
        Assert.Equal(new[] { "99", "150", "7", "50", "5", "6" }, new[] { warrior.Vida.text, warrior.VidaMaxima.text, warrior.Mana.text, warrior.ManaMaxima.text, mg.Pocionvida.text, mg.Pocionmana.text });
        Assert.Equal(new float[] { 99, 150, 7, 50 }, new[] { warrior.Slidervida.value, warrior.Slidervida.maxValue, warrior.Slidermana.value, warrior.Slidermana.maxValue });
    }

    [Fact]
    public void PuntoDeGuardado_GuardaYContinuarLoRecupera()
    {
        wizard.vida = 77;
        minotaur.vida = 0;
        minotaur.estado = "muerto";
        minotaur.mana = 3;
        mg.PocionMana = 4;
        mg.lugar = "castillo";
        // With no input, the walk reaches a save point, which writes the file and opens the event
        // panel.
        Hasta(() => mg.Panelevento.activeSelf);
        Assert.Equal("Partida Guardada", Evento);
        string[] guardado = File.ReadAllLines(Archivo);
        // After three lines not checked here come each hero's life and mana in order, the two
        // potion counts, the place and the three states; the Wizard's 60 mana and the Warrior's
        // 150 and 50 are starting values.
        Assert.Equal(new[] { "77", "60", "150", "50", "0", "3", "2", "4", "castillo", "vivo", "vivo", "muerto" }, guardado[3..]);
        float x = Camera.main.transform.position.x;

        Cargar("Menu");
        Pulsar("BotonContinuar");
        Esperar(0.1f);
        Assert.Equal(new[] { 77, 60, 150, 50, 0, 3, 2, 4 }, new[] { wizard.vida, wizard.mana, warrior.vida, warrior.mana, minotaur.vida, minotaur.mana, mg.PocionVida, mg.PocionMana });
        Assert.Equal(new[] { "castillo", "vivo", "vivo", "muerto" }, new[] { mg.lugar, wizard.estado, warrior.estado, minotaur.estado });
        // Continuing puts the camera at, or just past, where it was when the game was saved.
        Assert.InRange(Camera.main.transform.position.x, x, x + 0.2f);

        // A save from before lugar and estado were kept: they stay as the scene sets them.
        File.WriteAllLines(Archivo, guardado[..11]);
        // Eleven lines keep the three unchecked ones and the eight numbers, so the file ends
        // before the place.
        Cargar("Menu");
        Pulsar("BotonContinuar");
        Assert.Equal(new[] { "bosque", "vivo" }, new[] { mg.lugar, wizard.estado });
    }

    [Fact]
    public void BatallaDelBosque_TurnosDeHeroesYEnemigosHastaSeguirCaminando()
    {
        // Walking on brings a forest battle with no input.
        Hasta(() => mg.estado == "combate");
        Assert.All(mg.villanos, villano => Assert.Contains(villano.name, Bosque));
        Assert.Equal("vivo", enemigo.estado);
        int vida = VidaHeroes;
        for (int i = 0; i < 3; i++)
        {
            Turno(i);
            Pulsar("BotonAtacar");
        }
        Hasta(() => mg.CombateTurno == "Villanos");
        Hasta(() => mg.CombateTurno == "Heroes");
        // The extra 1.5 seconds let the enemies' delayed hits land.
        Esperar(1.5f);
        Assert.True(VidaHeroes < vida);

        foreach (Villano villano in mg.villanos)
        {
            // Setting every enemy's state to dead is enough to end the battle and resume walking.
            villano.estado = "muerto";
        }
        Hasta(() => mg.estado == "caminando");
        Assert.True(wizard.animator.GetBool("correr"));
    }

    [Fact]
    public void Atacar_DanoEnElColorDelGolpeYMuerteDelEnemigo()
    {
        // Only the Goblin prefab is left to draw from.
        mg.enemigosbosque = new[] { mg.enemigosbosque[0] };
        mg.IniciaCombate();
        // The new name lets the dead enemy's object be looked up afterwards.
        enemigo.name = "Objetivo";
        Script<Wizard>(wizard).Ataquedamague = new Vector2Int(10, 11);
        Turno(0);
        Pulsar("BotonAtacar");
        Esperar(1.1f);
        // The Wizard's fixed 10 leaves the first enemy at 30, so it started at 40.
        Assert.Equal(30, enemigo.vida);
        TextMesh numero = GameObject.Find("Indicadordamage(Clone)").GetComponentInChildren<TextMesh>();
        Assert.Equal("10", numero.text);
        // The floating number shows the damage in the manager's Damague color.
        Assert.Equal(mg.Damague, numero.color);

        enemigo.vida = 1;
        Turno(1);
        Pulsar("BotonAtacar");
        Esperar(1.1f);
        Assert.Equal("muerto", enemigo.estado);
        // The kill marks the enemy dead at once and moves the selector to position 1.
        Assert.Equal(1, mg.crystalPosition);
        Esperar(1);
        Assert.Contains("death", Engine.sounds);
        // The body is still there about a second after the death sound and is removed within the
        // following second.
        Assert.NotNull(GameObject.Find("Objetivo"));
        Esperar(1);
        Assert.Null(GameObject.Find("Objetivo"));
    }

    [Fact]
    public void MagiaDelMago_CosteDebilidadYSinMana()
    {
        Contra(mg.enemigosbosque[2], 100);
        Script<Wizard>(wizard).AtaqueElectro = new Vector2Int(20, 21);
        wizard.mana = 10;
        Turno(0);
        Pulsar("PanelMagiaWizard");
        Assert.True(mg.PanelMagia[0].activeSelf);
        Pulsar("BotonMagia rayo");
        Assert.Equal("Lanza magia de rayo", Evento);
        Esperar(1.1f);
        // The fixed 20 of lightning is doubled to 40 against this enemy, leaving 60, and the spell
        // takes all 10 of the Wizard's mana.
        Assert.Equal(60, enemigo.vida);
        Assert.Equal(0, wizard.mana);

        for (int i = 1; i < 3; i++)
        {
            Turno(i);
            Pulsar("BotonAtacar");
        }
        Turno(0);
        int vida = enemigo.vida;
        // On the Wizard's next turn, with 0 mana, fire is refused; after the hit delay, neither
        // the enemy's life nor the mana has changed.
        Pulsar("BotonMagia fuego");
        Assert.Equal("No tienes suficientes PM", Evento);
        Esperar(1.1f);
        Assert.Equal(vida, enemigo.vida);
        Assert.Equal(0, wizard.mana);
    }

    [Fact]
    public void MagiaDeLaGuerrera_ReviveAlCaidoYNoAUnVivo()
    {
        Contra(mg.enemigosbosque[2], 100);
        Turno(0);
        Pulsar("BotonAtacar");
        Turno(1);
        minotaur.vida = 0;
        minotaur.estado = "muerto";
        Pulsar("PanelMagiaWarrior");
        Pulsar("BotonMagiaWarriorAccion revivir");
        // The hero selector starts on a living hero, so the revive is refused and the turn stays
        // with the Warrior.
        Assert.Equal("No puedes revivir un vivo", Evento);
        Assert.Equal(1, mg.TurnoHeroe);

        // One step up selects the fallen Minotaur. The revive gives it 100 life, costs 20 of the
        // Warrior's 50 mana and passes the turn.
        Pulsar("BotonFlechaArribaWArrior");
        Pulsar("BotonMagiaWarriorAccion revivir");
        Assert.Equal(100, minotaur.vida);
        Assert.Equal("vivo", minotaur.estado);
        Assert.Equal(30, warrior.mana);
        Assert.Equal(2, mg.TurnoHeroe);
    }

    [Fact]
    public void EscudoDelMinotauro_LosGolpesDeLosEnemigosHacenLaMitad()
    {
        Contra(mg.enemigosbosque[2], 100);
        // The enemy's attack is fixed at 20, so a shielded hit is exactly 10.
        enemigo.GetComponent<Murcielago>().Ataquedamage = new Vector2Int(20, 21);
        for (int i = 0; i < 2; i++)
        {
            Turno(i);
            Pulsar("BotonAtacar");
        }
        Turno(2);
        Pulsar("PanelMagiaMinotauro");
        Pulsar("BotonMagiaMinotauroaccion escudo");
        // The shield costs 25 of the Minotaur's 50 mana.
        Assert.Equal(25, minotaur.mana);
        int vida = VidaHeroes;
        Hasta(() => VidaHeroes < vida);
        // Only the first drop is checked: one hit of 20, halved to 10.
        Assert.Equal(vida - 10, VidaHeroes);
    }

    [Fact]
    public void Tecnicas_EspadazosAlObjetivoYGiroATodos()
    {
        mg.enemigosbosque = new[] { mg.enemigosbosque[2] };
        mg.IniciaCombate();
        // Both techniques' damage is fixed so every drop in life can be matched.
        Script<Warrior>(warrior).Ataquedamage = new Vector2Int(10, 11);
        Script<Minotaur>(minotaur).Ataquedamage = new Vector2Int(5, 6);
        Turno(0);
        Pulsar("BotonAtacar");
        Turno(1);
        int vida = enemigo.vida;
        Pulsar("PanelTecnicaWarrior");
        Assert.True(mg.PanelTecnica[1].activeSelf);
        Pulsar("BotonTecnica");
        Esperar(1.1f);
        // The sword technique lands one or two 10-point hits on the target and costs 10 mana.
        Assert.Contains(vida - enemigo.vida, new[] { 10, 20 });
        Assert.Equal(40, warrior.mana);

        Turno(2);
        int[] vidas = System.Array.ConvertAll(mg.villanos, villano => villano.vida);
        Pulsar("PanelTecnicaMinotauro");
        Pulsar("BotonTecnicaMinotauro");
        Esperar(1.1f);
        for (int i = 0; i < 4; i++)
        {
            // The spin takes 5 from every enemy except EnemigoFalso, which loses nothing, and
            // costs 25 mana.
            Assert.Equal(mg.villanos[i].name == "EnemigoFalso(Clone)" ? 0 : 5, vidas[i] - mg.villanos[i].vida);
        }
        Assert.Equal(25, minotaur.mana);
    }

    [Fact]
    public void Objetos_PocionHastaElMaximoYSinPocionesSeConservaElTurno()
    {
        Contra(mg.enemigosbosque[2], 100);
        Turno(0);
        warrior.vida = 100;
        Pulsar("PanelObjetos");
        // One step down moves the selection from the Wizard to the Warrior, whose 100 life the
        // potion fills only up to its 150 maximum.
        Pulsar("BotonFlechaAbajoWarrior");
        Pulsar("BotonObjetos vida");
        Assert.Equal(150, warrior.vida);
        Assert.Equal(1, mg.PocionVida);

        Turno(1);
        mg.PocionMana = 0;
        Pulsar("PanelObjetos");
        // With no mana potions the item is refused and the Warrior keeps the turn; Volver then
        // closes the item panel while the battle goes on.
        Pulsar("BotonObjetos mana");
        Assert.Equal("No tienes Pocion de Mana", Evento);
        Assert.Equal(1, mg.TurnoHeroe);
        Pulsar("BotonVolver");
        Assert.False(mg.PanelObjeto.activeSelf);
        Assert.Equal("combate", mg.estado);
    }

    [Fact]
    public void Selector_SoloEnemigosVivosYDaLaVuelta()
    {
        mg.IniciaCombate();
        // Only living enemies can be selected. From 0, down skips the fleeing and dead slots to
        // reach 3, and down again wraps to 0. Up wraps back to 3, then skips to 0.
        string[] estados = { "vivo", "huir", "muerto", "vivo" };
        for (int i = 0; i < 4; i++)
        {
            mg.villanos[i].estado = estados[i];
        }
        int[] posiciones = { 3, 0, 3, 0 };
        string[] botones = { "BotonFlechaAbajo", "BotonFlechaAbajo", "BotonFlechaArriba", "BotonFlechaArriba" };
        for (int i = 0; i < 4; i++)
        {
            Pulsar(botones[i]);
            Assert.Equal(posiciones[i], mg.crystalPosition);
        }
    }

    [Fact]
    public void TurnoEnemigo_CadaEnemigoActuaPorSuIA()
    {
        // The three forest enemies and the three castle enemies are each faced alone, with 1000
        // life so they survive the party's attacks.
        GameObject[] enemigos = { mg.enemigosbosque[0], mg.enemigosbosque[1], mg.enemigosbosque[2], mg.enemigoscastillo[0], mg.enemigoscastillo[1], mg.enemigoscastillo[2] };
        foreach (GameObject prefab in enemigos)
        {
            foreach (Heroe heroe in mg.heroes)
            {
                // Life is refilled first, so 470, the party's full total, means no damage was
                // taken.
                heroe.vida = heroe.vidamaxima;
            }
            Contra(prefab, 1000);
            for (int i = 0; i < 3; i++)
            {
                Turno(i);
                Pulsar("BotonAtacar");
            }
            Hasta(() => mg.CombateTurno == "Villanos");
            // Walking resumes if the enemy flees, so that also ends the wait.
            Hasta(() => mg.CombateTurno == "Heroes" || mg.estado == "caminando");
            Esperar(1.5f);
            // An enemy's turn counts if it hurt a hero, fled or raised its shield; the prefab name
            // labels a failure.
            Assert.True(VidaHeroes < 470 || enemigo.estado == "huir" || enemigo.escudo, prefab.name);
        }
    }

    [Fact]
    public void Cofre_UnaPocionYElCombateEsperaDosSegundos()
    {
        mg.enemigosbosque = new[] { mg.enemigosbosque[0] };
        mg.IniciaCombate();
        enemigo.vida = 1;
        Turno(0);
        // Reseeding with 2 just before the kill fixes the chest's draw.
        UnityEngine.Random.InitState(2);
        Pulsar("BotonAtacar");
        Hasta(() => mg.estado == "cofre");
        Assert.StartsWith("Has conseguido UNA POCION DE", Evento);
        // The party's 2 + 2 potions become 5.
        Assert.Equal(5, mg.PocionVida + mg.PocionMana);
        Hasta(() => !mg.Panelevento.activeSelf);
        // After the message closes, the chest state lasts two seconds before combat returns.
        Esperar(1.9f);
        Assert.Equal("cofre", mg.estado);
        Esperar(0.2f);
        Assert.Equal("combate", mg.estado);
    }

    [Fact]
    public void JefeDelBosque_GusanoSoloQueLlamaADosEsbirros()
    {
        // Moving the camera to 13.5 brings the walk to the forest boss.
        Camera.main.transform.position = new Vector3(13.5f, 0, 0);
        Hasta(() => mg.estado == "combate");
        Assert.Contains("Combatmusic", Engine.sounds);
        Assert.Equal("Worm(Clone)", enemigo.name);
        // The worm fights alone: slots 1 to 3 start dead.
        Assert.All(mg.villanos[1..], villano => Assert.Equal("muerto", villano.estado));

        // 150 life keeps the worm alive through three attacks, so it survives to act.
        enemigo.vida = 150;
        for (int i = 0; i < 3; i++)
        {
            Turno(i);
            Pulsar("BotonAtacar");
        }
        // Its summons fill slots 2 and 3 with forest enemies.
        Hasta(() => mg.villanos[3].estado == "vivo");
        Assert.Equal("Llama a dos esbirros", Evento);
        Assert.Contains(mg.villanos[2].name, Bosque);
        Assert.Contains(mg.villanos[3].name, Bosque);
    }

    [Fact]
    public void Castillo_MusicaPocionesYEnemigosDelCastillo()
    {
        // Past the worm's place, the walk enters the castle.
        Camera.main.transform.position = new Vector3(16.5f, 0, 0);
        Hasta(() => mg.lugar == "castillo");
        Assert.Contains("castillomusic", Engine.sounds);
        Assert.StartsWith("Has derrotado al gusano gigante", Evento);
        // Entering the castle raises both potion counts from 2 to 4.
        Assert.Equal(4, mg.PocionVida);
        Assert.Equal(4, mg.PocionMana);

        Hasta(() => mg.estado == "combate");
        string[] castillo = { "skeleton(Clone)", "bringerofdeath(Clone)", "Evil_wizard(Clone)", "EnemigoFalso(Clone)" };
        Assert.All(mg.villanos, villano => Assert.Contains(villano.name, castillo));
    }

    [Fact]
    public void JefeDelCastillo_VerguenzaYUltimate()
    {
        // The castle's "Boss", with the party already in the castle.
        mg.lugar = "castillo";
        // The walk meets the Demon boss at 31.5.
        Camera.main.transform.position = new Vector3(31.5f, 0, 0);
        Hasta(() => mg.estado == "combate");
        Assert.Equal("Demonboss(Clone)", enemigo.name);
        enemigo.vida = 100;
        for (int i = 0; i < 3; i++)
        {
            Turno(i);
            Pulsar("BotonAtacar");
        }
        // The Verguenza attack is announced and sets the camera animator moving. It leaves the
        // Wizard and Minotaur dead and the Warrior at 1 life, which opens the Ultimate.
        Hasta(() => mg.Panelevento.activeSelf && Evento == "¡¡¡¡ Usa ataque de la Verguenza !!!");
        Assert.True(Camera.main.GetComponent<Animator>().GetBool("mover"));
        Hasta(() => mg.estado == "ultimate");
        Assert.Equal(new[] { "muerto", "vivo", "muerto" }, System.Array.ConvertAll(mg.heroes, heroe => heroe.estado));
        Assert.Equal(1, warrior.vida);
        Assert.True(mg.PanelUltimate.activeSelf);

        Pulsar("BotonUltimate");
        // The Ultimate brings every hero back at full life (120, 150 and 200) and returns to
        // combat.
        Assert.Equal(new[] { 120, 150, 200 }, new[] { wizard.vida, warrior.vida, minotaur.vida });
        Assert.All(mg.heroes, heroe => Assert.Equal("vivo", heroe.estado));
        Assert.Equal("combate", mg.estado);
    }

    [Fact]
    public void VictoriaYFinDelJuego_PanelesMusicaYBotones()
    {
        // The castle boss at 1 life falls to the Wizard's first attack, which wins the game.
        Contra(mg.Bosscastillo, 1);
        Turno(0);
        Pulsar("BotonAtacar");
        Hasta(() => mg.Panelvictoria.activeSelf);
        Assert.Equal("Victoria", mg.estado);
        Assert.Contains("Victoriamusic", Engine.sounds);
        Assert.True(Camera.main.GetComponent<Animator>().GetBool("victoria"));
        // Nueva partida starts afresh, so continuar stays false.
        Pulsar("BotonNuevapartida");
        Esperar(0.1f);
        Assert.False(Manager.continuar);
        Assert.Equal("caminando", mg.estado);

        Contra(mg.enemigosbosque[2], 100);
        foreach (Heroe heroe in mg.heroes)
        {
            // 1000 damage to each hero ends in game over.
            heroe.Hit(1000);
        }
        Hasta(() => mg.Panelgameover.activeSelf);
        Assert.Equal("gameover", mg.estado);
        Assert.Contains("Derrotamusic", Engine.sounds);
        // From the game-over panel, Continuar starts a continued game and Salir quits.
        Pulsar("BotonContinuar");
        Esperar(0.1f);
        Assert.True(Manager.continuar);
        Assert.Equal("caminando", mg.estado);
        Pulsar("BotonSalir");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Pausa_EscapeMuestraYOcultaElPanel()
    {
        // Escape toggles the pause panel, and Volver also closes it.
        string[] lineas = { "tecla Escape", "tecla Escape", "tecla Escape", "BotonVolverPausa", "tecla Escape" };
        bool[] mostrado = { true, false, true, false, true };
        for (int i = 0; i < 5; i++)
        {
            Pulsar(lineas[i]);
            Assert.Equal(mostrado[i], mg.PanelPausa.activeSelf);
        }
    }

    [Fact]
    public void Velocidad_F1YLosBotonesRecorren1x2x4x()
    {
        string[] lineas = { "tecla F1", "tecla F1", "tecla F1", "Botonx1", "Botonx2", "Botonx4" };
        // F1 steps through 1x, 2x and 4x, then back to 1x. Only the button for the current speed
        // is shown, and pressing it steps to the next speed.
        float[] escalas = { 2, 4, 1, 2, 4, 1 };
        for (int i = 0; i < 6; i++)
        {
            Pulsar(lineas[i]);
            Assert.Equal(escalas[i], Time.timeScale);
            Assert.Equal(new[] { escalas[i] == 1, escalas[i] == 2, escalas[i] == 4 }, new[] { mg.botonx1.activeSelf, mg.botonx2.activeSelf, mg.botonx4.activeSelf });
        }

        // A new scene starts again at 1x.
        Pulsar("Botonx1");
        // Botonx1 first raises the speed to 2x, so the reset to 1x can be seen.
        Pulsar("BotonNuevapartida");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Evento_ElTextoSeMuestraYLaBatallaEsperaSuLargoEntreDiez()
    {
        Contra(mg.enemigosbosque[2], 100);
        // Thirty characters hold the battle for 3 seconds, a tenth of a second per character.
        mg.Activaevento("Un mensaje de treinta letras!!");
        // The dead Wizard makes the turn pass to the Warrior once the message ends.
        wizard.estado = "muerto";
        Esperar(2.9f);
        Assert.Equal("Un mensaje de treinta letras!!", Evento);
        Assert.Equal(0, mg.TurnoHeroe);
        Esperar(0.2f);
        Assert.False(mg.Panelevento.activeSelf);
        Assert.Equal(1, mg.TurnoHeroe);
    }
}
