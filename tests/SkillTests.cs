/*
 * Play tests for the side-scrolling stage: movement and jumps, the elevator, sword, fire lance,
 * inferno, arrows, shield, PedraFilosofal and the skill tree screen. Skill levels and items are
 * seeded through PlayerPrefs before NaFase enters the granityCave stage. Input goes through
 * ButtonsManager the same way the on-screen buttons send it. Results are read from the player's
 * Rigidbody2D, from spawned clones found by name, and from the damage each DamageSkillScript
 * carries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SkillTests : TesteDoJogo
{
    /// <summary>
    /// Shortcuts to the stage's current player, its PlayerScript and the shared buttons manager.
    /// They look the objects up on every use rather than caching them.
    /// </summary>
    static GameObject Jogador { get { return StageManager.script.player; } }
    static PlayerScript Corpo { get { return Jogador.GetComponent<PlayerScript>(); } }
    static ButtonsManager Botoes { get { return ButtonsManager.script; } }

    static void NaFase()
    {
        Entra("granityCave");
        Engine.Run(1);
    }

    [Fact]
    public void AndaPulaEPulaDeNovo()
    {
        PlayerPrefs.SetInt("doubleJumpLevel", 1);
        NaFase();
        Assert.True(Corpo.isGrounded);
        float x = Jogador.transform.position.x;
        Botoes.apertaBotaoDireito();
        Engine.Run(1);
        // Holding right for one second moves 4.5 to 5.1 units. After release the player may slide
        // at most 0.11 in half a second.
        Assert.InRange(Jogador.transform.position.x - x, 4.5f, 5.1f);
        Assert.True(Corpo.playerMoving.activeSelf);
        Botoes.botaoMovimentoSoltado();
        x = Jogador.transform.position.x;
        Engine.Run(0.5f);
        Assert.InRange(Jogador.transform.position.x - x, 0, 0.11f);
        Botoes.apertaBotaoEsquerdo();
        Engine.Step();
        // Pressing left flips the x scale negative on the next step.
        Assert.True(Jogador.transform.localScale.x < 0);
        Botoes.botaoMovimentoSoltado();

        float y = Jogador.transform.position.y;
        Botoes.apertaBotaoPulo();
        // The first jump sets vertical speed 12. The double jump, allowed by doubleJumpLevel 1,
        // sets 9.6, which is 0.8 of the first, and clears canDoubleJump so a third press adds no
        // speed.
        Assert.Equal(12, Jogador.GetComponent<Rigidbody2D>().velocity.y, 2);
        Engine.Run(0.2f);
        Assert.True(Jogador.transform.position.y > y + 1);
        Assert.False(Corpo.isGrounded);
        Botoes.apertaBotaoPulo();
        Assert.Equal(9.6f, Jogador.GetComponent<Rigidbody2D>().velocity.y, 2);
        Assert.False(Corpo.canDoubleJump);
        Botoes.apertaBotaoPulo();
        Assert.True(Jogador.GetComponent<Rigidbody2D>().velocity.y < 9.6f);
        Engine.Run(2);
        Assert.True(Corpo.isGrounded);
        // After 2 seconds the player is back on the ground at the starting height, to one decimal.
        Assert.Equal(y, Jogador.transform.position.y, 1);

        PlayerPrefs.SetInt("wing", 1);
        PlayerPrefs.SetInt("wingStrikeLevel", 1);
        // With wing and wingStrikeLevel set, the double jump also spawns a wingStrike clone. The
        // extra press after it must not change the 9.6 speed.
        Botoes.apertaBotaoPulo();
        Engine.Run(0.2f);
        Botoes.apertaBotaoPulo();
        Botoes.apertaBotaoPulo();
        Assert.Equal(9.6f, Jogador.GetComponent<Rigidbody2D>().velocity.y, 2);
        Assert.NotNull(Engine.Find("wingStrike(Clone)"));

        Jogador.transform.position = new Vector3(50, 0, 0);
        // deNovo moves the player back to the stage start, expected at (5, -18, 0).
        StageManager.script.transform.parent.Find("start").GetComponent<PlayerStartPosition>().deNovo();
        Assert.Equal(new Vector3(5, -18, 0), Jogador.transform.position);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OElevadorVaiEVolta()
    {
        NaFase();
        var elevador = Engine.Find("elevator");
        float y = elevador.transform.position.y;
        // The elevator is expected to be more than 1 above its start after 1.5 s, and back below
        // that mark 2 s later.
        Engine.Run(1.5f);
        Assert.True(elevador.transform.position.y > y + 1);
        Engine.Run(2);
        Assert.True(elevador.transform.position.y < y + 1);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OGolpeDeEspadaComBonusEOVento()
    {
        PlayerPrefs.SetInt("swordMasteryLevel", 2);
        PlayerPrefs.SetInt("woodenAxe", 1);
        PlayerPrefs.SetInt("windSlashLevel", 1);
        NaFase();
        var espada = SlashSkillScript.script;
        Botoes.apertaBotaoSlash();
        GameObject golpe = Engine.Find("slash(Clone)");
        // The expected base damage is the sum 10 + 4 + 20 for these mastery and axe settings. A
        // second press while the slash still exists must not spawn another.
        Assert.Equal(10 + 4 + 20, golpe.GetComponent<DamageSkillScript>().danoBaseSkill);
        Botoes.apertaBotaoSlash();
        Assert.Single(Engine.FindAll<DamageSkillScript>(), d => d.name == "slash(Clone)");
        // Four more slashes 0.35 s apart lead to a wind slash, whose expected damage adds 15 to
        // the same three terms.
        for (int i = 0; i < 4; i++)
        {
            Engine.Run(0.35f);
            Botoes.apertaBotaoSlash();
        }
        GameObject vento = null;
        foreach (var d in Engine.FindAll<DamageSkillScript>())
            if (d.name.StartsWith("windSlash(Clone)")) vento = d.gameObject;
        Assert.NotNull(vento);
        Assert.Equal(10 + 4 + 15 + 20, vento.GetComponent<DamageSkillScript>().danoBaseSkill);

        Botoes.apertaBotaoEsquerdo();
        Botoes.botaoMovimentoSoltado();
        // After turning left, a forced wind slash must fly along Vector3.left.
        espada.usaWindSlash(true);
        var ventos = Engine.FindAll<ProjetilDirecao>();
        Assert.Contains(ventos, p => p.name.StartsWith("windSlash(Clone)") && p.direcao == Vector3.left);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OGolpeLongoComPunhalada()
    {
        PlayerPrefs.SetInt("longSlashLevel", 10);
        PlayerPrefs.SetInt("backstabLevel", 2);
        NaFase();
        Botoes.apertaBotaoSlash();
        // With longSlashLevel set, the slash button spawns longSlash instead of slash.
        // backstabLevel 2 adds a backstab clone with damage 10 + 50.
        Assert.NotNull(Engine.Find("longSlash(Clone)"));
        Assert.Null(Engine.Find("slash(Clone)"));
        Assert.Equal(10 + 50, Engine.Find("backstab(Clone)").GetComponent<DamageSkillScript>().danoBaseSkill);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ALancaDeFogoCarregaEAtira()
    {
        PlayerPrefs.SetInt("fireLanceLevel", 3);
        PlayerPrefs.SetInt("fireMasteryLevel", 1);
        NaFase();
        var fogo = Jogador.GetComponent<FireLanceSkill>();
        // Holding the button shows the cast bar and an aim clone. The charge level rises one step
        // every 1.05 s, to 2 and then 3, and holds at 3 with fireLanceLevel 3.
        Botoes.apertaBotaoFireLance();
        Assert.True(Corpo.canvasCastTime.activeSelf);
        Assert.NotNull(fogo.cloneMira);
        Engine.Run(1.05f);
        Assert.Equal(2, fogo.level);
        Assert.Equal("Level 2", fogo.skillLv.text);
        Engine.Run(1.05f);
        Assert.Equal(3, fogo.level);
        Engine.Run(0.5f);
        Assert.Equal(3, fogo.level);
        // Releasing fires three lances to the right, each with damage 15 + 10, then dims the icon
        // to alpha 0.25 and resets the level to 1. A press during cooldown makes no aim clone, and
        // the icon is back at alpha 1 after 2 s.
        Botoes.soltaBotaoFireLance();
        Assert.False(Corpo.canvasCastTime.activeSelf);
        Engine.Run(0.35f);
        var lancas = System.Array.FindAll(Engine.FindAll<ProjetilDirecao>(), p => p.name == "fireLance(Clone)");
        Assert.Equal(3, lancas.Length);
        Assert.Equal(Vector3.right, lancas[0].direcao);
        Assert.Equal(15 + 10, lancas[0].GetComponent<DamageSkillScript>().danoBaseSkill);
        Assert.Equal(0.25f, fogo.buttonIconCooldown.GetComponent<Image>().color.a);
        Assert.Equal(1, fogo.level);
        Botoes.apertaBotaoFireLance();
        Assert.True(fogo.cloneMira == null);
        Engine.Run(2);
        Assert.Equal(1, fogo.buttonIconCooldown.GetComponent<Image>().color.a);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ALancaNoNivelDezArmaFlechasEInferno()
    {
        PlayerPrefs.SetInt("fireLanceLevel", 10);
        PlayerPrefs.SetInt("infernoLevel", 2);
        PlayerPrefs.SetInt("flameArrowLevel", 2);
        PlayerPrefs.SetInt("fireBook", 1);
        NaFase();
        var fogo = Jogador.GetComponent<FireLanceSkill>();
        Botoes.apertaBotaoFireLance();
        // The level is forced to 10 after a short charge to reach the top tier without waiting.
        // Releasing then arms fire arrows and spawns an inferno.
        Engine.Run(0.65f);
        Assert.Equal(2, fogo.level);
        fogo.level = 10;
        Botoes.soltaBotaoFireLance();
        Assert.True(ArrowSkill.script.fireArrowAtivada.activeSelf);
        Assert.NotNull(Engine.Find("inferno(Clone)"));
        // The inferno drops an area with damage 20 on the next step. That area is gone after 1.05
        // s, and another infernoArea exists by then.
        Engine.Step();
        var area = Engine.Find("infernoArea(Clone)");
        Assert.Equal(20, area.GetComponent<DamageSkillScript>().danoBaseSkill);
        Engine.Run(1.05f);
        Assert.True(area == null);
        Assert.NotNull(Engine.Find("infernoArea(Clone)"));

        // With fire arrows armed, a shot spawns a fireArrow while the quiver reads 10. After the
        // second shot, fire arrows are no longer armed.
        Botoes.apertaBotaoAtiraFlecha();
        Assert.NotNull(Engine.Find("fireArrow(Clone)"));
        Assert.Equal(10, ArrowSkill.script.quantidade);
        Botoes.apertaBotaoAtiraFlecha();
        Assert.False(ArrowSkill.script.fireArrowAtivada.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemALancaNadaAcontece()
    {
        // Without any fireLanceLevel saved, the button makes no aim clone and the cooldown icon
        // stays fully transparent.
        NaFase();
        Botoes.apertaBotaoFireLance();
        Assert.Null(Jogador.GetComponent<FireLanceSkill>().cloneMira);
        Assert.Equal(0, Jogador.GetComponent<FireLanceSkill>().buttonIconCooldown.GetComponent<Image>().color.a);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void FlechasGastamEViram()
    {
        PlayerPrefs.SetInt("arrowQuiverLevel", 2);
        PlayerPrefs.SetInt("sharpArrow", 1);
        NaFase();
        var arco = ArrowSkill.script;
        // arrowQuiverLevel 2 gives a maximum of 20. One shot takes the count to 9, and sharpArrow
        // makes that arrow's damage 8 + 40. The counter text updates one step later.
        Assert.Equal(20, arco.quantidadeMax);
        Botoes.apertaBotaoAtiraFlecha();
        Assert.Equal(9, arco.quantidade);
        var flecha = Engine.Find("arrow(Clone)");
        Assert.Equal(8 + 40, flecha.GetComponent<DamageSkillScript>().danoBaseSkill);
        Engine.Step();
        Assert.Equal("9", Jogador.transform.Find("arrowCount").GetComponent<Text>().text);
        Botoes.apertaBotaoEsquerdo();
        // Facing left, arrows fly with direction x of -1.
        Botoes.apertaBotaoAtiraFlecha();
        Assert.Contains(Engine.FindAll<ProjetilDirecao>(), p => p.name == "arrow(Clone)" && p.direcao.x == -1);
        PlayerPrefs.SetInt("poisonArrowLevel", 1);
        PlayerPrefs.SetInt("doubleShotLevel", 10);
        // With doubleShotLevel 10 the shot makes two poison arrows yet spends one, 8 down to 7.
        // With the count at 0, a shot leaves it at 0.
        Botoes.apertaBotaoAtiraFlecha();
        Assert.Equal(2, System.Array.FindAll(Engine.FindAll<DamageSkillScript>(), d => d.name.StartsWith("poisonArrow(Clone)")).Length);
        Assert.Equal(7, arco.quantidade);
        arco.quantidade = 0;
        Botoes.apertaBotaoAtiraFlecha();
        Assert.Equal(0, arco.quantidade);

        PlayerPrefs.SetInt("eagleEye", 10);
        // With eagleEye set, dropaFlecha leaves an arrow5 package. It is pinned onto the player
        // with kinematic physics and zero velocity, and picking it up at 18 stops at the maximum
        // of 20.
        arco.dropaFlecha(Jogador.transform.position + new Vector3(3, 0, 0));
        var pacote = Engine.Find("arrow5(Clone)");
        Assert.NotNull(pacote);
        arco.quantidade = 18;
        pacote.transform.position = Jogador.transform.position;
        pacote.GetComponent<Rigidbody2D>().isKinematic = true;
        pacote.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Step();
        Engine.Step();
        Assert.Equal(20, arco.quantidade);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EscudoEPedra()
    {
        PlayerPrefs.SetInt("energyShieldLevel", 1);
        PlayerPrefs.SetInt("pedraFilosofalLevel", 1);
        NaFase();
        // Runs 4 s first so the invencivel check starts from false. The shield then keeps the
        // player invincible for about 5 s, true at 4.9 s and false at 5.1 s.
        Engine.Run(4);
        Assert.False(PlayerStats.script.invencivel);
        EnergyShield.script.chamaEscudo();
        Assert.True(PlayerStats.script.invencivel);
        Engine.Run(4.9f);
        Assert.True(PlayerStats.script.invencivel);
        Engine.Run(0.2f);
        Assert.False(PlayerStats.script.invencivel);
        // PedraFilosofal's effect stays on for about 30 s, on at 29.9 s and off at 30.1 s.
        PedraFilosofal.script.ativaPedra();
        Assert.True(PedraFilosofal.script.efeito.activeSelf);
        Engine.Run(29.9f);
        Assert.True(PedraFilosofal.script.efeito.activeSelf);
        Engine.Run(0.2f);
        Assert.False(PedraFilosofal.script.efeito.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AArvoreDeHabilidades()
    {
        PlayerPrefs.SetInt("wisdomPoints", 3);
        Carrega("stageSelect");
        // Skill points are set after the stage select loads and appear in the label on the next
        // step.
        PlayerStats.script.skillPoints = 4;
        Engine.Step();
        Assert.Equal("4", Engine.Find("skillPoints").GetComponent<Text>().text);
        var fogo = Engine.Find("fireTab").GetComponent<AbasSkillTree>();
        // Tabs scale to 1.3 while pressed. Releasing restores scale 1, shows the tab's panel,
        // hides the sword tab's panel, and tints the pressed tab dark grey.
        fogo.OnPointerDown(null);
        Assert.Equal(1.3f, fogo.transform.localScale.x, 3);
        fogo.OnPointerUp(null);
        Assert.Equal(1, fogo.transform.localScale.x);
        Assert.True(fogo.queVaiAtivar.activeSelf);
        Assert.False(Engine.Find("swordTab").transform.Find("panel").gameObject.activeSelf);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), fogo.GetComponent<Image>().color);
        var espada = Engine.Find("swordTab").GetComponent<AbasSkillTree>();
        // ativaEsseEDesligaTodos switches the panels directly, with no press.
        espada.ativaEsseEDesligaTodos();
        Assert.True(espada.queVaiAtivar.activeSelf);
        Assert.False(fogo.queVaiAtivar.activeSelf);
        espada.OnPointerDown(null);
        espada.OnPointerUp(null);
        Assert.Equal(1, espada.transform.localScale.x);
        fogo.OnPointerDown(null);
        fogo.OnPointerUp(null);
        // With 3 wisdom points saved, windSlashSkill, which shows Wis 5, stays locked with its
        // button disabled.
        var habilidade = fogo.queVaiAtivar.transform.Find("windSlashSkill").GetComponent<SkillButton>();
        Assert.True(habilidade.skillDesativada.activeSelf);
        Assert.False(habilidade.botao.enabled);
        Assert.Equal("Wis 5", habilidade.wisdomTx.text);
        Assert.Empty(Engine.exceptions);
    }
}
