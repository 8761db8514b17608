/*
 * Checks the damage, healing and mana rules in two ways. Direct calls such as Hit, HieloHit or
 * MagicCura test a rule on its own. Button presses through battle turns show how a rule fits the
 * turn order. Each case starts from the new, seeded SampleScene that Partida builds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, and their error paths.
/// </summary>
public class ReglasTests : Partida
{
    [Fact]
    public void Elementos_LaDebilidadDoblaYLaResistenciaReduceALaMitad()
    {
        // The Wizard is weak to ice and resists fire; the Minotaur is weak to fire.
        wizard.HieloHit(10);
        // The Wizard starts at 120: ice doubles 10 to 20, leaving 100; fire is halved to 5,
        // leaving 95; lightning takes the plain 10, leaving 85.
        Assert.Equal(100, wizard.vida);
        wizard.FuegoHit(10);
        Assert.Equal(95, wizard.vida);
        wizard.Rayohit(10);
        Assert.Equal(85, wizard.vida);
        minotaur.ExplosionHit(10);
        // The Minotaur starts at 200, and fire doubles 10 to 20.
        Assert.Equal(180, minotaur.vida);

        // The Seta is weak to fire and resists ice.
        Contra(mg.enemigosbosque[1], 100);
        Esperar(0.1f);
        enemigo.FuegoHit(10);
        // From 100: fire doubles 10 to 20, ice halves it to 5 and lightning takes the plain 10.
        Assert.Equal(80, enemigo.vida);
        enemigo.HieloHit(10);
        Assert.Equal(75, enemigo.vida);
        enemigo.RayoHit(10);
        Assert.Equal(65, enemigo.vida);
    }

    [Fact]
    public void Escudos_ElDelEsqueletoYElDeLosHeroesReducenALaMitad()
    {
        Contra(mg.enemigoscastillo[0], 100);
        Esperar(0.1f);
        enemigo.activaescudo(true);
        enemigo.Hit(15);
        // Half of 15 is 7.5, and only 7 is lost, so the half point is dropped.
        Assert.Equal(93, enemigo.vida);
        enemigo.activaescudo(false);
        enemigo.Hit(15);
        Assert.Equal(78, enemigo.vida);

        // One hero action is left on the heroes' shield.
        mg.escudo = 1;
        warrior.Hit(15);
        // The Warrior starts at 150 and also loses only 7.
        Assert.Equal(143, warrior.vida);
        Turno(0);
        Pulsar("BotonAtacar");
        // The Wizard's attack uses up that last shielded action, so the full 15 lands.
        warrior.Hit(15);
        Assert.Equal(128, warrior.vida);
    }

    [Fact]
    public void CuraDeLaGuerrera_HastaElMaximoYSinManaNoCura()
    {
        Contra(mg.enemigosbosque[2], 100);
        Turno(0);
        Pulsar("BotonAtacar");
        Turno(1);
        wizard.vida = 100;
        Pulsar("PanelMagiaWarrior");
        Pulsar("BotonMagiaWarriorAccion cura");
        // The Wizard's 120 maximum caps the heal, and the spell takes 10 of the Warrior's 50 mana.
        Assert.Equal(120, wizard.vida);
        Assert.Equal(40, warrior.mana);

        wizard.vida = 100;
        warrior.mana = 5;
        // With 5 mana the cure is refused before it changes any life or mana.
        warrior.MagicCura(wizard, "cura");
        Assert.Equal("No tienes suficientes PM", Evento);
        Assert.Equal(100, wizard.vida);
        Assert.Equal(5, warrior.mana);
    }

    [Fact]
    public void SinMana_NiEscudoNiTecnicasNiUltimate()
    {
        Contra(mg.enemigosbosque[2], 100);
        for (int i = 0; i < 2; i++)
        {
            Turno(i);
            Pulsar("BotonAtacar");
        }
        Turno(2);
        int vida = enemigo.vida;
        minotaur.mana = 10;
        Pulsar("PanelMagiaMinotauro");
        Pulsar("BotonMagiaMinotauroaccion escudo");
        // The shield costs 25 elsewhere, so it is refused at 10 mana; the full 15 the Warrior then
        // takes shows no shield was raised.
        Assert.Equal("No tienes suficientes PM", Evento);
        Assert.Equal(10, minotaur.mana);
        warrior.Hit(15);
        Assert.Equal(135, warrior.vida);

        warrior.mana = 5;
        // The techniques cost 10 and 25, so both are refused at these amounts. After waiting past
        // their hit delay, the enemy's life and both manas are unchanged.
        warrior.Tecnic(enemigo);
        minotaur.Tecnic(enemigo);
        Esperar(1.1f);
        Assert.Equal("No tienes suficientes PM", Evento);
        Assert.Equal(vida, enemigo.vida);
        Assert.Equal(new[] { 5, 10 }, new[] { warrior.mana, minotaur.mana });
        // The Ultimate reports its lack of mana with its own message.
        warrior.Ultimate();
        Assert.Equal("No has ahorrado suficientes PM, vas a morir", Evento);
    }

    [Fact]
    public void Turnos_DeHeroesAEnemigosYVueltaSaltandoALosCaidos()
    {
        Contra(mg.enemigosbosque[2], 100);
        // Overkill damage stops life at 0 rather than below it and marks the hero dead.
        wizard.Hit(1000);
        Assert.Equal("muerto", wizard.estado);
        Assert.Equal(0, wizard.vida);
        for (int i = 1; i < 3; i++)
        {
            Turno(i);
            Assert.False(mg.panelcontrol[0].activeSelf);
            Pulsar("BotonAtacar");
        }
        // After the enemies act, the next round opens on the Warrior, because the fallen Wizard's
        // panel is skipped; the hero death sound has played by then.
        Hasta(() => mg.CombateTurno == "Villanos");
        Hasta(() => mg.CombateTurno == "Heroes");
        Turno(1);
        Assert.Equal(0, wizard.vida);
        Assert.Contains("herodeath", Engine.sounds);
    }
}
