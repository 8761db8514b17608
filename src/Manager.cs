/*
 * Runs a turn-based party battle and its screen. Each frame, Update reads the string estado and
 * dispatches to walking, combat, hero-target choice, a chest pause, the ultimate prompt, victory
 * or game over. IniciaCombate and IniciaCombateBoss fill four villain slots and switch to combate.
 * Combate then alternates between two phases: hero turns, where UI panels and Boton handlers act
 * through Heroe and advance TurnoHeroe, and villain turns, which call Villano.Turno on random
 * living heroes. crystalPosition is the one cursor shared by enemy and hero selection, and
 * Activaevento freezes all of Update while a message shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Manager : MonoBehaviour
{
    /// <summary>
    /// Static so it survives SceneManager.LoadScene; Menu and BotonContinuar set it true before
    /// loading, and Start then asks for the saved game to be loaded.
    /// </summary>
    public static bool continuar = false;
    /// <summary>
    /// Prefab for villain slots 2 and up that get no real enemy; Combate and the arrow buttons
    /// judge a slot only by its Villano.estado, so this prefab's state decides how the slot is
    /// treated.
    /// </summary>
    public GameObject enemigoFalso;

    public GameObject[] enemigosbosque;
    public GameObject[] enemigoscastillo;

    public GameObject crystalselector;
    /// <summary>
    /// Shared cursor index: a villain slot 0–3 during combate, a hero index 0–2 during cura; the
    /// arrow buttons and the action buttons all read it.
    /// </summary>
    public int crystalPosition = 0;
    /// <summary>
    /// Four slots: Combate ends the fight only when all four are out, and the arrow buttons wrap
    /// between 3 and 0.
    /// </summary>
    public Villano[] villanos=new Villano[4];
    /// <summary>
    /// One spawn point per villain slot; the Inicia methods loop over its length, so it must not
    /// hold more than four entries.
    /// </summary>
    public Transform[] enemyposition;

    public GameObject Bossbosque;
    public GameObject Bosscastillo;
    public Heroe[] heroes;

    /// <summary>
    /// Villain whose turn it is, 0–3; reset to 0 when the turn goes back to the heroes.
    /// </summary>
    public int TurnoVillano = 0;
    /// <summary>
    /// Hero whose turn it is; 3 means every hero has acted and Combate hands the turn to the
    /// villains.
    /// </summary>
    public int TurnoHeroe = 0;
    /// <summary>
    /// Either "Heroes" or "Villanos"; Combate switches between them.
    /// </summary>
    public string CombateTurno = "Heroes";
    /// <summary>
    /// Seconds before the next hero panel opens or the next villain acts; reset to 2 after each,
    /// and counted with scaled time, so the speed buttons shorten it.
    /// </summary>
    public float ContadorTurno = 0;
    public GameObject[] panelcontrol;
    public GameObject seleccionenemigo;

    public GameObject seleccionheroe;
    public GameObject[] PanelMagia;
    public GameObject[] PanelTecnica;
    public GameObject PanelUltimate;
    public GameObject PanelObjeto;

    public GameObject Panelevento;
    public GameObject Panelgameover;
    public GameObject Panelvictoria;

    public GameObject PanelPausa;
    public GameObject botonx1;
    public GameObject botonx2;
    public GameObject botonx4;

    public GameObject Indicadordamage;
    public Color Damague;
    public Color Critico;
    public Color Resist;
    public Color Cure;

    /// <summary>
    /// Seconds the "cofre" state lasts before Update returns to combate; Cofre sets it to 2.
    /// </summary>
    float tiempocofre;
    public GameObject Cofrepocionvida;
    public GameObject Cofrepocionmana;

    public int PocionVida;
    public int PocionMana;

    public Text Pocionvida;
    public Text Pocionmana;

    /// <summary>
    /// Shield turns left: MagiaEscudo sets it to 3, and each hero action or skipped hero subtracts
    /// one, so it keeps falling below zero.
    /// </summary>
    public int escudo = 0;

    /// <summary>
    /// Update reacts to "caminando", "combate", "cura", "cofre", "ultimate", "Victoria" and
    /// "gameover".
    /// </summary>
    public string estado = "caminando";
    /// <summary>
    /// "bosque" or "castillo"; picks the enemy pool and the boss, and EventoCastillo switches it.
    /// </summary>
    public string lugar = "bosque";
    /// <summary>
    /// GameOver and Victory run every frame in their state; this flag lets their clip play only
    /// once.
    /// </summary>
    bool playmusic = true;

    public GameObject Wolf;
    public Transform Wolfposition;

    public Transform MagicVerguenzaPosition;

    public Transform Cofreposition;
    /// <summary>
    /// Set only by the castle boss fight; lets Combate open the ultimate prompt once, then is
    /// cleared.
    /// </summary>
    bool ultimate = false;

    public Animator animatorgameover;
    public Animator animatorvictory;

    bool pause = false;

    public AudioClip castillomusic;
    public AudioClip Combatmusic;
    public AudioClip Victoriamusic;
    public AudioClip Derrotamusic;
    public AudioClip hit;
    public AudioClip death;
    public AudioClip herodeath;
    public AudioClip heal;
    public AudioClip goodbye;
    public AudioSource musica;

    /// <summary>
    /// True while an Activaevento message shows; Update returns at once, so combat, Escape and F1
    /// all wait until Quitarevento clears it.
    /// </summary>
    bool pausaMensaje = false;
    /// <summary>
    /// Speed step where 0, 1 and 2 give 1x, 2x and 4x; F1 and the x buttons step it and wrap after
    /// 2.
    /// </summary>
    int velocidad = 0;

    // Start is called before the first frame update
    void Start()
    {
        musica = GetComponent<AudioSource>();
        // The handler for Cargar on this GameObject receives the save file name; this runs only
        // when the previous scene asked to continue.
        if (continuar)
        {
            gameObject.SendMessage("Cargar", "/partida.txt");
        }
        crystalselector.SetActive(false);
        for (int i = 0; i < panelcontrol.Length; i++)
        {
            panelcontrol[i].SetActive(false);
        }
        for (int i = 0; i < PanelTecnica.Length; i++)
        {
            PanelTecnica[i].SetActive(false);
        }
        seleccionenemigo.SetActive(false);
        seleccionheroe.SetActive(false);
        Panelevento.SetActive(false);
        PanelObjeto.SetActive(false);
        Panelgameover.SetActive(false);
        Panelvictoria.SetActive(false);
        PanelPausa.SetActive(false);
        botonx1.SetActive(true);
        botonx2.SetActive(false);
        botonx4.SetActive(false);
        // timeScale is global and carries over scene loads, so a game left paused or sped up would
        // otherwise start that way.
        Time.timeScale = 1;
        ultimate = false;
    }

    void Update()
    {
        // Returning here also stops the chest timer and Combate, so message time adds to every
        // wait.
        if (pausaMensaje)
        {
            return;
        }
        Pocionvida.text = PocionVida.ToString();
        Pocionmana.text = PocionMana.ToString();

        // Walking hides every hero command panel each frame.
        if (estado == "caminando")
        {
            for (int i = 0; i < panelcontrol.Length; i++)
            {
                panelcontrol[i].SetActive(false);
            }
        }
        if (estado == "combate")
        {
            Combate();
        }
        // "cura" keeps the cursor on the chosen hero until a heal or potion button succeeds or
        // BotonVolver returns to combate.
        if (estado == "cura")
        {
            Cura();
        }
        // Combat is suspended for tiempocofre seconds, and the count starts only after the message
        // from Cofre has closed.
        if (estado == "cofre")
        {
            tiempocofre -= Time.deltaTime;
            if (tiempocofre <= 0)
            {
                estado = "combate";
            }
        }
        if (estado == "ultimate")
        {
            Ultimate();
        }
        // Victory and GameOver run on every frame while their state holds; playmusic limits the
        // clip to one play, while the animator trigger is set again each frame.
        if (estado == "Victoria")
        {
            Victory();
            Panelvictoria.SetActive(true);
        }
        if (estado == "gameover")
        {
            GameOver();
            Panelgameover.SetActive(true);
        }
        // Escape toggles pause; timeScale 0 also freezes deltaTime countdowns and pending Invoke
        // calls.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (pause)
            {
                pause = false;
                BotonVolverPausa();
                
            }
            else
            {    
                pause = true;
                PanelPausa.SetActive(true);
                Time.timeScale = 0;
            }
        }
        // F1 steps the speed like the x buttons: velocidad 1 gives 2x, 2 gives 4x, and 3 wraps to
        // 0 and 1x.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            velocidad++;
            if (velocidad==1)
            {
                botonx1.SetActive(false);
                botonx2.SetActive(true);
                Time.timeScale = 2;
            }
            if (velocidad == 2)
            {
                botonx2.SetActive(false);
                botonx4.SetActive(true);
                Time.timeScale = 4;
            }
            if (velocidad == 3)
            {
                botonx4.SetActive(false);
                botonx1.SetActive(true);
                velocidad = 0;
                Time.timeScale = 1;
            }
        }
    }
    
    /// <summary>
    /// Stop comes before PlayOneShot, so the defeat clip replaces the music instead of mixing with
    /// it.
    /// </summary>
    void GameOver()
    {
        if (playmusic)
        {
            musica.Stop();
            musica.PlayOneShot(Derrotamusic);
        }
        playmusic = false;
        animatorgameover.SetTrigger("gameover");
    }
    void Victory()
    {
        if (playmusic)
        {
            musica.Stop();
            musica.PlayOneShot(Victoriamusic);
        }
        playmusic = false;
        // Called every frame of this state, so the main camera's Victoria handler gets the message
        // repeatedly.
        Camera.main.SendMessage("Victoria");
        animatorvictory.SetTrigger("victoria");
    }
    public void Load()
    {
        // Sends Guardar with the same file name that Start passes to Cargar, then reports it on
        // the event panel.
        gameObject.SendMessage("Guardar", "/partida.txt");
        Activaevento("Partida Guardada");
    }
    /// <summary>
    /// Shows text and pauses Update for tiempo seconds. The default is the text length over 10 in
    /// integer division: a 33-character message stays 3 seconds, and one under 10 characters gets
    /// 0.
    /// </summary>
    public void Activaevento(string text,float tiempo = -1)
    {
        Panelevento.SetActive(true);
        Panelevento.GetComponentInChildren<Text>().text = text;
        if (tiempo == -1)
        {
            tiempo = text.Length / 10;
        }
        pausaMensaje = true;
        // Invoke runs on scaled time, so at 4x a 3-second message closes after about 0.75 real
        // seconds, and a pause holds it open.
        Invoke("Quitarevento", tiempo);
    }
    public void Quitarevento()
    {
        Panelevento.SetActive(false);
        pausaMensaje = false;
    }
    /// <summary>
    /// Entering the castle swaps the music and enemy pool and gives two of each potion.
    /// </summary>
    public void EventoCastillo()
    {
        Music(castillomusic);
        lugar = "castillo";
        PocionVida = PocionVida + 2;
        PocionMana = PocionMana + 2;
        Activaevento("Has derrotado al gusano gigante y vas de camino hacia el castillo. Dos pociones de vida y de mana por la victoria");
    }
    /// <summary>
    /// Spawns a floating number at posicion, tinted by tipo ("Damage", "Critico", "Resist" or
    /// "Cura"); any other tipo keeps the prefab's colour. The object is destroyed after 2 seconds.
    /// </summary>
    public void indicadordamage(int damage, string tipo, Vector3 posicion)
    {
        GameObject indicador = Instantiate(Indicadordamage, posicion, transform.rotation);
        indicador.GetComponentInChildren<TextMesh>().text = damage.ToString();

        if (tipo == "Damage")
        {
            indicador.GetComponentInChildren<TextMesh>().color = Damague;
        }
        if (tipo == "Critico")
        {
            indicador.GetComponentInChildren<TextMesh>().color = Critico;
        }
        if (tipo == "Resist")
        {
            indicador.GetComponentInChildren<TextMesh>().color = Resist;
        }
        if (tipo == "Cura")
        {
            indicador.GetComponentInChildren<TextMesh>().color = Cure;
        }
        Destroy(indicador, 2);
    }
    /// <summary>
    /// Starts a normal encounter: stops the run animation, refills the four slots from the current
    /// place's pool and switches to combate.
    /// </summary>
    public void IniciaCombate()
    {
        for (int i=0; i < heroes.Length; i++)
        {
            heroes[i].animator.SetBool("correr", false);
        }

        // A fresh array each fight, so slots from the last fight are never reused.
        villanos = new Villano[4];
        if (lugar == "bosque")
        {
            // Half the forest fights also spawn a wolf that is destroyed after 3 seconds; it is
            // not put in any slot.
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                GameObject wolf = Instantiate(Wolf, Wolfposition.position, transform.rotation);
                Destroy(wolf, 3);
            }
            // Slots 0 and 1 always get a real enemy; Random.Range with ints excludes the upper
            // bound, so each prefab index from 0 to Length-1 can come up.
            villanos[0] = Instantiate(enemigosbosque[UnityEngine.Random.Range(0, enemigosbosque.Length)], enemyposition[0].position, transform.rotation).GetComponent<Villano>();
            villanos[1] = Instantiate(enemigosbosque[UnityEngine.Random.Range(0, enemigosbosque.Length)], enemyposition[1].position, transform.rotation).GetComponent<Villano>();
            // Each later slot gets a real enemy or the placeholder at even odds, so a forest fight
            // has two, three or four real enemies.
            for (int i = 2; i < enemyposition.Length; i++)
            {
                if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
                {
                    villanos[i] = Instantiate(enemigosbosque[UnityEngine.Random.Range(0, enemigosbosque.Length)], enemyposition[i].position, transform.rotation).GetComponent<Villano>();
                }
                else {
                    villanos[i] = Instantiate(enemigoFalso, enemyposition[i].position, transform.rotation).GetComponent<Villano>();
                }
            }
        }
        else if (lugar == "castillo")
        {
            villanos[0] = Instantiate(enemigoscastillo[UnityEngine.Random.Range(0, enemigoscastillo.Length)], enemyposition[0].position, transform.rotation).GetComponent<Villano>();
            villanos[1] = Instantiate(enemigoscastillo[UnityEngine.Random.Range(0, enemigoscastillo.Length)], enemyposition[1].position, transform.rotation).GetComponent<Villano>();
            for (int i = 2; i < enemyposition.Length; i++)
            {
                if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
                {
                    villanos[i] = Instantiate(enemigoscastillo[UnityEngine.Random.Range(0, enemigoscastillo.Length)], enemyposition[i].position, transform.rotation).GetComponent<Villano>();
                }
                else
                {
                    villanos[i] = Instantiate(enemigoFalso, enemyposition[i].position, transform.rotation).GetComponent<Villano>();
                }
            }
        }
        // The cursor keeps its value from the last fight; if that slot was spawned as "muerto",
        // move it to a living enemy.
        if (villanos[crystalPosition].estado == "muerto")
        {
            BotonFlechaAbajo();
        }
        estado = "combate";
    }
    /// <summary>
    /// The boss stands in slot 0 and is drawn at position 0, where the selector and the spell
    /// effects for slot 0 show, since they use enemyposition[crystalPosition].
    /// </summary>
    public void IniciaCombateBoss()
    {
        for (int i = 0; i < heroes.Length; i++)
        {
            heroes[i].animator.SetBool("correr", false);
        }
        villanos = new Villano[4];
        Music(Combatmusic);
        if (lugar == "bosque")
        {
            villanos[0] = Instantiate(Bossbosque, enemyposition[0].position, transform.rotation).GetComponent<Villano>();
            villanos[1] = Instantiate(enemigoFalso, enemyposition[1].position, transform.rotation).GetComponent<Villano>();
            for (int i = 2; i < enemyposition.Length; i++)
            {
                villanos[i] = Instantiate(enemigoFalso, enemyposition[i].position, transform.rotation).GetComponent<Villano>();
            }
            estado = "combate";
        }
        if (lugar == "castillo")
        {
            // Only the castle boss arms the ultimate prompt.
            ultimate = true;
            villanos[0] = Instantiate(Bosscastillo, enemyposition[0].position, transform.rotation).GetComponent<Villano>();
            villanos[1] = Instantiate(enemigoFalso, enemyposition[1].position, transform.rotation).GetComponent<Villano>();
            for (int i = 2; i < enemyposition.Length; i++)
            {
                villanos[i] = Instantiate(enemigoFalso, enemyposition[i].position, transform.rotation).GetComponent<Villano>();
            }
            estado = "combate";
        }
        if (villanos[crystalPosition].estado == "muerto")
        {
            BotonFlechaAbajo();
        }
    }
    /// <summary>
    /// Runs every frame in combate. The checks go in a fixed order: defeat first, then a cleared
    /// field, then the hero phase, then the villain phase. Because of that order, a fight that has
    /// ended never hands out another turn.
    /// </summary>
    void Combate()
    {
        int contadorheroes = 0;
        foreach (Heroe heroe in heroes)
        {
            if(heroe.estado == "muerto")
            {
                contadorheroes++;
            }
        }

        // Game over comes at three dead heroes; with a party of three, this also means the target
        // loop below always has a living hero to find.
        if (contadorheroes == 3)
        {
            estado = "gameover";
            print("Game over");
            return;
        }
        int contadorenemigos = 0;
        foreach (Villano villano in villanos)
        {
            // Counts every slot that is not "vivo", including fled and placeholder slots.
            if(villano.estado == "huir" || villano.estado != "vivo")
            {
                contadorenemigos++;
            }
        }

        // All four slots are out, so the fight is won and the party walks on after 1 second.
        if (contadorenemigos == 4)
        {
            TurnoHeroe = 0;
            // Runs every frame until Caminando changes estado, so it schedules the call only when
            // none is pending.
            if (!IsInvoking("Caminando"))
            {
                Invoke("Caminando", 1);
            }
            return;
        }
        
        if (CombateTurno == "Heroes")
        {
            // The countdown sets when the current hero's panel opens; the panel stays until a
            // Boton handler advances TurnoHeroe.
            ContadorTurno -= Time.deltaTime;
            if (ContadorTurno <= 0)
            {
                if (TurnoHeroe < 3)
                {
                    panelcontrol[TurnoHeroe].SetActive(true);
                    seleccionenemigo.SetActive(true);
                    ContadorTurno = 2;
                }
            }

            // Keeps the cursor off slots that died or fled during the turn.
            if (villanos[crystalPosition].estado != "vivo")
            {
                BotonFlechaAbajo();
            }

            // Once the third hero has acted, the turn passes to the villains with a 2-second
            // delay.
            if (TurnoHeroe == 3)
            {
                TurnoHeroe = 0;
                panelcontrol[TurnoHeroe].SetActive(false);
                seleccionenemigo.SetActive(false);
                ContadorTurno = 2;
                CombateTurno = "Villanos";
            }

            // This runs after the hand-over check, so the selector also moves on the frame the
            // turn passes.
            crystalselector.SetActive(true);
            crystalselector.transform.position = enemyposition[crystalPosition].position;
            // A hero who is not alive is skipped, and the skip still counts down escudo as an
            // action does.
            if (heroes[TurnoHeroe].estado != "vivo")
            {
                panelcontrol[TurnoHeroe].SetActive(false);
                escudo--;
                TurnoHeroe += 1;
                // The castle ultimate opens when a skip brings the turn to hero 1 while ultimate
                // is armed and hero 1 has exactly 1 vida.
                if (TurnoHeroe == 1 && ultimate && heroes[1].vida == 1)
                {
                    estado = "ultimate";
                    ultimate = false;
                }
                if (TurnoHeroe == 3)
                {
                    TurnoHeroe = 0;
                    CombateTurno = "Villanos";
                }
            }
        }

        // This is not an else: when the hero phase hands over, the villains start on the same
        // frame.
        if (CombateTurno == "Villanos")
        { 
            crystalselector.SetActive(false);
            // Slots that are not alive, placeholders included, are passed over at one per frame
            // with no wait.
            if (villanos[TurnoVillano].estado != "vivo")
            {
                TurnoVillano++;
                if (TurnoVillano == 4)
                {
                    CombateTurno = "Heroes";
                    TurnoVillano = 0;
                }
                return;
            }
            ContadorTurno -= Time.deltaTime;
            if (ContadorTurno <= 0)
            {
                // Draws heroes at random until one is alive.
                int objetivo;
                do
                {
                    objetivo = UnityEngine.Random.Range(0, heroes.Length);
                } while (heroes[objetivo].estado != "vivo");
                villanos[TurnoVillano].Turno(heroes[objetivo]);
                ContadorTurno = 2;
                TurnoVillano++;
                
                // After slot 3 the turn returns to the heroes, starting with hero 0.
                if (TurnoVillano == 4)
                {
                    CombateTurno = "Heroes";
                    TurnoVillano = 0;
                }
            }
        }
    }
    /// <summary>
    /// Invoked 1 second after the field is cleared; leaving combate stops Combate from scheduling
    /// it again.
    /// </summary>
    void Caminando()
    {
        crystalselector.SetActive(false);
        for (int i = 0; i < heroes.Length; i++)
        {
            heroes[i].animator.SetBool("correr", true);
        }
        estado = "caminando";
    }
    /// <summary>
    /// Runs every frame in cura, so the selector follows crystalPosition as the Warrior arrows
    /// change it.
    /// </summary>
    void Cura()
    {
        crystalselector.SetActive(true);
        crystalselector.transform.position = heroes[crystalPosition].transform.position;
        seleccionenemigo.SetActive(false);
        seleccionheroe.SetActive(true);
    }
    /// <summary>
    /// Moves the cursor back to the previous living villain, wrapping from 0 to 3, and only while
    /// fewer than four slots are dead or fled. From slot 1 with slot 0 dead, it lands on 3.
    /// </summary>
    public void BotonFlechaArriba()
    {
        int fueraDeCombate = 0;
        foreach (Villano villano in villanos)
        {
            if (villano.estado == "muerto" || villano.estado == "huir")
            {
                fueraDeCombate = fueraDeCombate + 1;
            }
        }
        if (fueraDeCombate < 4)
        {
            do
            {
                crystalPosition -= 1;
                if (crystalPosition == -1)
                {
                    crystalPosition = 3;
                }
            } while (villanos[crystalPosition].estado != "vivo");
        }
    }
    /// <summary>
    /// Same as BotonFlechaArriba but forward, wrapping from 3 to 0: from slot 2 with slot 3 fled,
    /// it lands on 0.
    /// </summary>
    public void BotonFlechaAbajo()
    {
        int fueraDeCombate = 0;
        foreach (Villano villano in villanos)
        {
            if (villano.estado == "muerto" || villano.estado == "huir")
            {
                fueraDeCombate = fueraDeCombate + 1;
            }
        }
        if (fueraDeCombate < 4)
        {
            do
            {
                crystalPosition += 1;
                if (crystalPosition == 4)
                {
                    crystalPosition = 0;
                }
            } while (villanos[crystalPosition].estado != "vivo");
        }
    }
    /// <summary>
    /// Hero cursor for cura; it steps through heroes 0–2 without skipping dead ones and wraps from
    /// 0 to 2.
    /// </summary>
    public void BotonFlechaArribaWArrior()
    {
        crystalPosition -= 1;
        if (crystalPosition== -1)
        {
            crystalPosition = 2;
        }
    }
    public void BotonFlechaAbajoWarrior()
    {
        crystalPosition += 1;
        if (crystalPosition== 3)
        {
            crystalPosition = 0;
        }
    }
    /// <summary>
    /// The action buttons share one pattern: act on the target at crystalPosition, hide the hero's
    /// panels, advance TurnoHeroe and count down escudo. Combate opens the next panel once
    /// ContadorTurno runs out.
    /// </summary>
    public void BotonAtacar()
    {
        heroes[TurnoHeroe].Atacar(villanos[crystalPosition]);
        panelcontrol[TurnoHeroe].SetActive(false);
        seleccionenemigo.SetActive(false);
        crystalselector.SetActive(false);
        TurnoHeroe += 1;
        escudo--;
    }
    public void PanelMagiaWizard()
    {
        PanelMagia[0].SetActive(true);
    }
    /// <summary>
    /// Opens the heal menu and switches to cura with the cursor on hero 0.
    /// </summary>
    public void PanelMagiaWarrior()
    {
        PanelMagia[1].SetActive(true);
        crystalPosition = 0;
        estado = "cura";
    }
    public void PanelTecnicaWarrior()
    {
        PanelTecnica[1].SetActive(true);
    }
    public void PanelTecnicaMinotauro()
    {
        PanelTecnica[2].SetActive(true);
    }
    public void PanelMagiaMinotauro()
    {
        PanelMagia[2].SetActive(true);
    }
    /// <summary>
    /// Potions also target a hero, so this switches to cura starting from hero 0.
    /// </summary>
    public void PanelObjetos()
    {
        PanelObjeto.SetActive(true);
        crystalPosition = 0;
        estado = "cura";
    }
    /// <summary>
    /// Called every frame in "ultimate"; keeps the current hero's command panel and the ultimate
    /// panel open.
    /// </summary>
    public void Ultimate()
    {
        panelcontrol[TurnoHeroe].SetActive(true);
        PanelUltimate.SetActive(true);
        seleccionenemigo.SetActive(false);
    }
    /// <summary>
    /// PanelMagia is indexed by TurnoHeroe, so hero order in heroes must match the panel order.
    /// </summary>
    public void BotonMagia(string tipo)
    {
        heroes[TurnoHeroe].Magic(villanos[crystalPosition], tipo);
        PanelMagia[TurnoHeroe].SetActive(false);
        panelcontrol[TurnoHeroe].SetActive(false);
        seleccionenemigo.SetActive(false);
        crystalselector.SetActive(false);
        TurnoHeroe += 1;
        escudo--;
    }
    public void BotonTecnica()
    {
        heroes[TurnoHeroe].Tecnic(villanos[crystalPosition]);
        panelcontrol[TurnoHeroe].SetActive(false);
        PanelTecnica[TurnoHeroe].SetActive(false);
        seleccionenemigo.SetActive(false);
        crystalselector.SetActive(false);
        TurnoHeroe += 1;
        escudo--;
    }
    /// <summary>
    /// Targets slot 0 whatever the cursor holds.
    /// </summary>
    public void BotonTecnicaMinotauro()
    {
        heroes[TurnoHeroe].Tecnic(villanos[0]);
        panelcontrol[TurnoHeroe].SetActive(false);
        PanelTecnica[TurnoHeroe].SetActive(false);
        seleccionenemigo.SetActive(false);
        crystalselector.SetActive(false);
        TurnoHeroe += 1;
        escudo--;
    }
    public void BotonMagiaWarriorAccion(string tipo)
    {
        // The turn is spent only when MagicCura returns true; otherwise estado stays cura so the
        // player can choose again.
        if (heroes[TurnoHeroe].MagicCura(heroes[crystalPosition], tipo))
        {
            PanelMagia[TurnoHeroe].SetActive(false);
            panelcontrol[TurnoHeroe].SetActive(false);
            seleccionheroe.SetActive(false);
            crystalselector.SetActive(false);
            TurnoHeroe += 1;
            escudo--;
            estado = "combate";
            // Moves the selector to the healed hero if alive, otherwise onto a living villain.
            if (heroes[crystalPosition].estado == "vivo")
            {
                crystalselector.transform.position = heroes[crystalPosition].transform.position;
            }
            else
            {
                BotonFlechaAbajo();
            }
        }
    }
    /// <summary>
    /// Targets hero 0 and spends the turn whatever MagicCura returns.
    /// </summary>
    public void BotonMagiaMinotauroaccion(string tipo)
    {
        heroes[TurnoHeroe].MagicCura(heroes[0], tipo);
        panelcontrol[TurnoHeroe].SetActive(false);
        PanelMagia[TurnoHeroe].SetActive(false);
        seleccionenemigo.SetActive(false);
        crystalselector.SetActive(false);
        TurnoHeroe += 1;
    }
    /// <summary>
    /// Works like BotonMagiaWarriorAccion but with Heroe.Pocion: a false return keeps the hero's
    /// turn and the cura state.
    /// </summary>
    public void BotonObjetos(string tipo)
    {
        if(heroes[TurnoHeroe].Pocion(heroes[crystalPosition], tipo))
        {
            PanelObjeto.SetActive(false);
            panelcontrol[TurnoHeroe].SetActive(false);
            seleccionheroe.SetActive(false);
            crystalselector.SetActive(false);
            TurnoHeroe += 1;
            escudo--;
            estado = "combate";

            if (heroes[crystalPosition].estado == "vivo")
            {
                crystalselector.transform.position = heroes[crystalPosition].transform.position;
            }
            else
            {
                BotonFlechaAbajo();
            }
        }
    }
    /// <summary>
    /// Backs out of any sub-menu to combate without spending the turn.
    /// </summary>
    public void BotonVolver()
    {
        PanelObjeto.SetActive(false);
        PanelTecnica[TurnoHeroe].SetActive(false);
        PanelMagia[TurnoHeroe].SetActive(false);
        estado = "combate";
        seleccionheroe.SetActive(false);
        seleccionenemigo.SetActive(false);
        PanelUltimate.SetActive(false);
    }
    public void BotonVolverPausa()
    {
        pause = false;
        PanelPausa.SetActive(false);
        // Back to the speed that velocidad 0, 1, 2 stands for: 1x, 2x, 4x.
        Time.timeScale = 1 << velocidad;
    }
    /// <summary>
    /// Runs the current hero's ultimate and returns to combate, spending the turn.
    /// </summary>
    public void BotonUltimate()
    {
        heroes[TurnoHeroe].Ultimate();
        panelcontrol[TurnoHeroe].SetActive(false);
        PanelUltimate.SetActive(false);
        estado = "combate";
        TurnoHeroe += 1;
        escudo--;
    }
    public void BotonNuevapartida()
    {
        // Clearing the static flag makes Start in the reloaded scene skip loading.
        continuar = false; 
        SceneManager.LoadScene("SampleScene");
    }
    public void BotonContinuar()
    {
        continuar = true;
        SceneManager.LoadScene("SampleScene");
    }
    public void BotonSalir()
    {
        Application.Quit();
    }
    /// <summary>
    /// Only one speed button shows at a time; each sets the next speed and shows the button for it,
    /// matching the F1 cycle.
    /// </summary>
    public void Botonx1()
    {
        velocidad++;
        botonx1.SetActive(false);
        botonx2.SetActive(true);
        Time.timeScale = 2;
    }
    public void Botonx2()
    {
        velocidad++;
        botonx2.SetActive(false);
        botonx4.SetActive(true);
        Time.timeScale = 4;
    }
    public void Botonx4()
    {
        velocidad++;
        velocidad = 0;
        botonx4.SetActive(false);
        botonx1.SetActive(true);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Enters "cofre" for 2 seconds and grants a life or mana potion at even odds. The 33-character
    /// message shows for 3 seconds first, since Update stays paused until it closes.
    /// </summary>
    public void Cofre()
    {
        estado = "cofre";
        if (UnityEngine.Random.Range(0,100)<50)
        {
            GameObject cofre = Instantiate(Cofrepocionvida, Cofreposition.position, transform.rotation);
            Destroy(cofre, 2);
            Activaevento("Has conseguido UNA POCION DE VIDA");
            PocionVida++;
        }
        else
        {
            GameObject cofre = Instantiate(Cofrepocionmana, Cofreposition.position, transform.rotation);
            Destroy(cofre, 2);
            Activaevento("Has conseguido UNA POCION DE MANA");
            PocionMana++;
        }
        tiempocofre = 2;
    }

    /// <summary>
    /// Stops the current track before swapping the clip, then plays the new one.
    /// </summary>
    public void Music(AudioClip audio)
    {
        musica.Stop();
        musica.clip = audio;
        musica.Play();
    }
}
