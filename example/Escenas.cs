// The scenes that the Unity editor holds for the game: the menu and "SampleScene", with each field
// that the scripts leave to the inspector. The numbers are plain scene data; the art and the
// effects are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects of the scene whose name the engine passes in. Only "SampleScene"
/// builds the game; every other name gives a scene holding one Menu object. The game scene has a
/// camera that carries the party, a Manager object with its GuardarCargar, three heroes and nine
/// enemy templates. The Manager's fields are then filled with prefabs, points, hidden panels,
/// texts, colours and clips, and a row of tagged triggers is laid out along x. The helpers at the
/// end make each kind of object, and Prefab takes an object out of the scene so that it serves only
/// as a template for Instantiate.
/// </summary>
public static class Escenas
{
    public static void Construir(string nombre)
    {
        // The comparison is exact, so a misspelled scene name also falls through to the menu.
        if (nombre == "SampleScene")
        {
            SampleScene();
        }
        else
        {
            // The menu scene has no object named "Manager", which is how the host's screen tells
            // the menu from the game.
            new GameObject("Menu").AddComponent<Menu>();
        }
    }

    static void SampleScene()
    {
        // The party walks with the camera, so the save's camera position is where it stands.
        GameObject camara = new GameObject("Main Camera");
        // Camera.main returns only an active object with this tag that also has a Camera, so both
        // the tag and the next line are needed.
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        // Camara is given the Animator on its own object; the assignment runs after
        // AddComponent<Animator>, so the field is never left null.
        camara.AddComponent<Camara>().animator = camara.AddComponent<Animator>();
        camara.AddComponent<Heroes>();
        // With the default size of 1 on both sides, the camera touches a path trigger when their x
        // positions differ by less than (1 + 1) / 2 = 1; for example, at x 2.5 it touches the
        // trigger at 3.
        camara.AddComponent<Collider>();

        GameObject objeto = new GameObject("Manager");
        Manager mg = objeto.AddComponent<Manager>();
        // This is the only AudioSource made in the scene.
        objeto.AddComponent<AudioSource>();
        // GuardarCargar shares the Manager's object, so a message sent to "Manager" reaches a
        // method of that name on either script.
        GuardarCargar guardarCargar = objeto.AddComponent<GuardarCargar>();

        // Arguments are name, vida, mana, debilidad and resistencia, in the order NuevoHeroe takes
        // them.
        Heroe wizard = NuevoHeroe("Wizard", 120, 60, "hielo", "fuego");
        Wizard magoHeroe = wizard.gameObject.AddComponent<Wizard>();
        magoHeroe.Ataquedamague = new Vector2Int(8, 13);
        magoHeroe.AtaqueFuego = magoHeroe.AtaqueHielo = magoHeroe.AtaqueElectro = new Vector2Int(25, 35);
        magoHeroe.costemanafuego = magoHeroe.costemanahielo = magoHeroe.costemanarayo = 10;
        magoHeroe.MagiaFuego = Prefab("MagiaFuego");
        magoHeroe.MagiaHielo = Prefab("MagiaHielo");
        magoHeroe.MagiaRayo = Prefab("MagiaRayo");

        Heroe warrior = NuevoHeroe("Warrior", 150, 50, "rayo", "");
        Warrior guerrera = warrior.gameObject.AddComponent<Warrior>();
        guerrera.Ataquedamage = new Vector2Int(12, 18);
        guerrera.Cura = 60;
        guerrera.Costecura = 10;
        guerrera.Costerevivir = 20;
        guerrera.CosteTecnica = 10;
        guerrera.CosteUltimate = 30;
        guerrera.ParticleCura = Prefab("ParticleCura");
        guerrera.Revivirprefab = Prefab("Revivirprefab");

        Heroe minotaur = NuevoHeroe("Minotaur", 200, 40, "fuego", "hielo");
        Minotaur minotauro = minotaur.gameObject.AddComponent<Minotaur>();
        minotauro.Ataquedamage = new Vector2Int(15, 22);
        minotauro.costeTecnica = 15;
        minotauro.costeMagia = 15;
        minotauro.Escudo = Prefab("Escudo");

        // The index order (Wizard 0, Warrior 1, Minotaur 2) matches the order of the three
        // per-hero panel arrays below.
        mg.heroes = new Heroe[] { wizard, warrior, minotaur };
        guardarCargar.Camara = camara.transform;
        // This is the same array object as mg.heroes, not a copy, so a change to an entry through
        // either field is seen by both.
        guardarCargar.heroe = mg.heroes;
        guardarCargar.mg = mg;

        // Enemies are templates outside the scene, and their copies carry every field value set
        // here because Instantiate clones the components.
        Villano goblin = Enemigo("Goblin", 40, 0, "fuego", "");
        Goblin iaGoblin = goblin.gameObject.AddComponent<Goblin>();
        // The script and the Villano point at one Animator, and on Instantiate Enlazar repoints
        // both fields at the copy's Animator.
        iaGoblin.animator = goblin.animator;
        iaGoblin.Ataquedamage = new Vector2Int(8, 12);

        Villano seta = Enemigo("Seta", 35, 0, "fuego", "hielo");
        Seta iaSeta = seta.gameObject.AddComponent<Seta>();
        iaSeta.animator = seta.animator;
        iaSeta.Ataquedamage = new Vector2Int(6, 10);

        Villano murcielago = Enemigo("Murcielago", 30, 0, "rayo", "");
        Murcielago iaMurcielago = murcielago.gameObject.AddComponent<Murcielago>();
        iaMurcielago.animator = murcielago.animator;
        iaMurcielago.Ataquedamage = new Vector2Int(5, 9);

        Villano esqueleto = Enemigo("skeleton", 70, 0, "fuego", "hielo");
        skeleton iaEsqueleto = esqueleto.gameObject.AddComponent<skeleton>();
        iaEsqueleto.animator = esqueleto.animator;
        iaEsqueleto.Ataquedamage = new Vector2Int(10, 15);

        Villano portador = Enemigo("bringerofdeath", 80, 100, "rayo", "");
        bringerofdeath iaPortador = portador.gameObject.AddComponent<bringerofdeath>();
        iaPortador.animator = portador.animator;
        iaPortador.Ataquedamage = new Vector2Int(10, 16);
        iaPortador.Ataquedamagemano = new Vector2Int(15, 22);
        iaPortador.costemanamano = 10;
        iaPortador.Muertemano = Prefab("Muertemano");

        Villano magoNegro = Enemigo("Evil_wizard", 60, 60, "rayo", "fuego");
        Evil_wizard iaMagoNegro = magoNegro.gameObject.AddComponent<Evil_wizard>();
        iaMagoNegro.animator = magoNegro.animator;
        iaMagoNegro.Ataquedamage = new Vector2Int(6, 10);
        iaMagoNegro.AtaqueFuego = iaMagoNegro.AtaqueHielo = iaMagoNegro.AtaqueElectro = new Vector2Int(15, 20);
        iaMagoNegro.costemanafuego = iaMagoNegro.costemanahielo = iaMagoNegro.costemanarayo = 15;
        // Each Prefab call makes a new object, so these templates share names with the Wizard's
        // but are separate objects.
        iaMagoNegro.MagiaFuego = Prefab("MagiaFuego");
        iaMagoNegro.MagiaHielo = Prefab("MagiaHielo");
        iaMagoNegro.MagiaRayo = Prefab("MagiaRayo");

        // Above 150 vida, so that it summons once it is hurt.
        Villano gusano = Enemigo("Worm", 250, 0, "hielo", "");
        Worm iaGusano = gusano.gameObject.AddComponent<Worm>();
        iaGusano.animator = gusano.animator;
        iaGusano.Ataquedamage = new Vector2Int(12, 18);
        iaGusano.Bolafuego = new Vector2Int(15, 22);
        iaGusano.Fireball = Prefab("Fireball");
        iaGusano.Bigfireball = Prefab("Bigfireball");

        // Above 100 vida, so that it uses Verguenza once it is hurt.
        Villano demonio = Enemigo("Demonboss", 220, 0, "", "fuego");
        Demonboss iaDemonio = demonio.gameObject.AddComponent<Demonboss>();
        iaDemonio.animator = demonio.animator;
        iaDemonio.Ataquedamage = new Vector2Int(12, 20);
        iaDemonio.AtaqueFuego = iaDemonio.AtaqueHielo = iaDemonio.AtaqueElectro = new Vector2Int(15, 22);
        iaDemonio.MagiaFuego = Prefab("MagiaFuego");
        iaDemonio.MagiaHielo = Prefab("MagiaHielo");
        iaDemonio.MagiaRayo = Prefab("MagiaRayo");
        iaDemonio.MagicVerguenza = Prefab("MagicVerguenza");

        // A template that is dead from the start, with vida 0 and estado "muerto", which its
        // copies keep.
        Villano falso = Enemigo("EnemigoFalso", 0, 0, "", "");
        falso.estado = "muerto";

        // Three ordinary enemies for each area, with one boss apiece on the next two lines.
        mg.enemigosbosque = new GameObject[] { goblin.gameObject, seta.gameObject, murcielago.gameObject };
        mg.enemigoscastillo = new GameObject[] { esqueleto.gameObject, portador.gameObject, magoNegro.gameObject };
        mg.Bossbosque = gusano.gameObject;
        mg.Bosscastillo = demonio.gameObject;
        mg.enemigoFalso = falso.gameObject;
        mg.Wolf = Prefab("Wolf");
        mg.Cofrepocionvida = Prefab("Cofrepocionvida");
        mg.Cofrepocionmana = Prefab("Cofrepocionmana");
        mg.Indicadordamage = new GameObject("Indicadordamage");
        // The child has to be attached before Engine.Prefab runs, because Prefab removes children
        // only through the transform's children list; attached afterwards, "Numero" would stay in
        // the scene.
        new GameObject("Numero").AddComponent<TextMesh>().transform.SetParent(mg.Indicadordamage.transform);
        Engine.Prefab(mg.Indicadordamage);

        // The four enemy points lie at x 6 to 9, the Wolf point at 10, the chest at 4 and the
        // MagicVerguenza point at 0, all with y and z at 0.
        mg.enemyposition = new Transform[] { Punto("Enemigo0", 6), Punto("Enemigo1", 7), Punto("Enemigo2", 8), Punto("Enemigo3", 9) };
        mg.Wolfposition = Punto("Wolfposition", 10);
        mg.Cofreposition = Punto("Cofreposition", 4);
        mg.MagicVerguenzaPosition = Punto("MagicVerguenzaPosition", 0);

        // Each array lists Wizard, Warrior and Minotauro in that order. All of these panels start
        // inactive, and the host prints only the active ones.
        mg.panelcontrol = new GameObject[] { Panel("PanelControlWizard"), Panel("PanelControlWarrior"), Panel("PanelControlMinotauro") };
        mg.PanelMagia = new GameObject[] { Panel("PanelMagiaWizard"), Panel("PanelMagiaWarrior"), Panel("PanelMagiaMinotauro") };
        mg.PanelTecnica = new GameObject[] { Panel("PanelTecnicaWizard"), Panel("PanelTecnicaWarrior"), Panel("PanelTecnicaMinotauro") };
        mg.PanelUltimate = Panel("PanelUltimate");
        mg.PanelObjeto = Panel("PanelObjetos");
        mg.Panelevento = Panel("Panelevento");
        // The text object stays active itself, but under an inactive panel it is not active in the
        // hierarchy, so Find cannot see it; the host reads it through GetComponentInChildren.
        new GameObject("TextoEvento").AddComponent<Text>().transform.SetParent(mg.Panelevento.transform);
        mg.Panelgameover = Panel("Panelgameover");
        mg.animatorgameover = mg.Panelgameover.AddComponent<Animator>();
        mg.Panelvictoria = Panel("Panelvictoria");
        mg.animatorvictory = mg.Panelvictoria.AddComponent<Animator>();
        mg.PanelPausa = Panel("PanelPausa");
        mg.botonx1 = Panel("Botonx1");
        mg.botonx2 = Panel("Botonx2");
        mg.botonx4 = Panel("Botonx4");
        mg.seleccionenemigo = Panel("SeleccionEnemigo");
        mg.seleccionheroe = Panel("SeleccionHeroe");
        mg.crystalselector = Panel("Crystalselector");
        mg.Pocionvida = Texto("Pocionvida");
        mg.Pocionmana = Texto("Pocionmana");
        // The party starts with two potions of each kind.
        mg.PocionVida = 2;
        mg.PocionMana = 2;

        // In RGB, ordinary damage shows white, critical hits red, resisted hits blue and healing
        // green.
        mg.Damague = new Color(1, 1, 1);
        mg.Critico = new Color(1, 0, 0);
        mg.Resist = new Color(0, 0, 1);
        mg.Cure = new Color(0, 1, 0);
        // A clip is only a name, and playing it adds that name to Engine.sounds.
        mg.castillomusic = Clip("castillomusic");
        mg.Combatmusic = Clip("Combatmusic");
        mg.Victoriamusic = Clip("Victoriamusic");
        mg.Derrotamusic = Clip("Derrotamusic");
        mg.hit = Clip("hit");
        mg.death = Clip("death");
        mg.herodeath = Clip("herodeath");
        mg.heal = Clip("heal");
        mg.goodbye = Clip("goodbye");

        // The way, met in this order by the party walking along x.
        string[] camino = { "guardar", "Batalla", "Batalla", "Batalla", "Boss", "Castillo", "Batalla", "Batalla", "Batalla", "guardar", "Boss" };
        for (int i = 0; i < camino.Length; i++)
        {
            GameObject trigger = new GameObject(camino[i]);
            // Name and tag are both the kind of stop, so six triggers share "Batalla", two share
            // "guardar", two share "Boss" and one is "Castillo".
            trigger.tag = camino[i];
            // Trigger i sits at x = 3 * (i + 1): the first "guardar" at 3, "Castillo" at 18 and
            // the last "Boss" at 33. With a spacing of 3 and a contact range of 1, the camera
            // never touches two triggers at once.
            trigger.transform.position = new Vector3(3 * (i + 1), 0, 0);
            trigger.AddComponent<Collider>();
        }
    }

    /// <summary>
    /// Heroes stay in the scene, unlike enemies, and both vida and mana start at their maximum.
    /// </summary>
    static Heroe NuevoHeroe(string nombre, int vida, int mana, string debilidad, string resistencia)
    {
        Heroe heroe = new GameObject(nombre).AddComponent<Heroe>();
        heroe.vida = heroe.vidamaxima = vida;
        heroe.mana = heroe.manamaxima = mana;
        heroe.debilidad = debilidad;
        heroe.resistencia = resistencia;
        heroe.animator = heroe.gameObject.AddComponent<Animator>();
        heroe.explosion = Prefab("explosion");
        // Each hero's texts and sliders are separate objects named after the hero, for example
        // "WizardVida" and "WizardManaMaxima".
        heroe.Vida = Texto(nombre + "Vida");
        heroe.VidaMaxima = Texto(nombre + "VidaMaxima");
        heroe.Mana = Texto(nombre + "Mana");
        heroe.ManaMaxima = Texto(nombre + "ManaMaxima");
        heroe.Slidervida = new GameObject(nombre + "Slidervida").AddComponent<Slider>();
        heroe.Slidermana = new GameObject(nombre + "Slidermana").AddComponent<Slider>();
        return heroe;
    }

    static Villano Enemigo(string nombre, int vida, int mana, string debilidad, string resistencia)
    {
        // Because Villano is built on Prefab, it and its Animator belong to a template outside the
        // scene.
        Villano villano = Prefab(nombre).AddComponent<Villano>();
        villano.vida = vida;
        villano.mana = mana;
        villano.debilidad = debilidad;
        villano.resistencia = resistencia;
        villano.animator = villano.gameObject.AddComponent<Animator>();
        return villano;
    }

    static GameObject Prefab(string nombre)
    {
        // The constructor adds the object to the scene and Engine.Prefab removes it again, so
        // Find, Start and Update never reach it.
        GameObject prefab = new GameObject(nombre);
        Engine.Prefab(prefab);
        return prefab;
    }

    static GameObject Panel(string nombre)
    {
        GameObject panel = new GameObject(nombre);
        // Only the panel's own flag is cleared, so a child added later counts as inactive through
        // its parent.
        panel.SetActive(false);
        return panel;
    }

    static Transform Punto(string nombre, float x)
    {
        Transform punto = new GameObject(nombre).transform;
        // Only x is set, because the path and the contact checks use x alone.
        punto.position = new Vector3(x, 0, 0);
        return punto;
    }

    static Text Texto(string nombre)
    {
        return new GameObject(nombre).AddComponent<Text>();
    }

    static AudioClip Clip(string nombre)
    {
        return new AudioClip { name = nombre };
    }
}
