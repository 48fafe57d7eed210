/*
 * Exercises the pet's battles in the field from start to end: an enemy locked by the detector, the
 * start of a battle, shots and battle modes, chips, dodging, blocking and poison, and what
 * winning, losing and fleeing leave behind. Most tests reach a battle through Trava and Luta.
 * Trava puts the pet two units left of a named enemy and steps once so that the trigger contact
 * forms. Luta then calls iniciaBatalha and lets 0.9 s pass. Inputs go in through PlayerPrefs keys,
 * public fields and Random.InitState seeds, and results are read back from the same places and
 * from the scene's script singletons. Each test ends by asserting that Engine.exceptions is empty,
 * so an error raised while the engine runs also fails it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : TesteDoMundo
{
    /// <summary>
    /// Both properties look their scripts up again on every read, so they follow whichever object
    /// Pet gives at that moment, including after a reload of the world.
    /// </summary>
    static BattleScript Batalha { get { return Pet.GetComponent<BattleScript>(); } }
    static DetectorDeInimigo Detector { get { return Batalha.detectorInimigo.GetComponent<DetectorDeInimigo>(); } }

    /// <summary>The pet walks up to an enemy in the field, which the detector locks; with idaEVolta
    /// it has been to the field and back to the city (a reload of the world) first.</summary>
    static GameObject Trava(string nome, bool idaEVolta = false)
    {
        Inicia();
        // The round trip makes the lock and the battle run on the world as it stands after leaving
        // the field and coming back through Viaja.
        if (idaEVolta)
        {
            VaiAoCampo();
            Viaja("Field");
        }
        VaiAoCampo();
        GameObject inimigo = Acha(nome);
        // Two units to the left on x is close enough for the detector to lock the enemy. The first
        // test shows that moving a further 20 units left drops the lock.
        Pet.transform.position = inimigo.transform.position + new Vector3(-2, 0, 0);
        // Only a step lets Physics2D.Simulate see the new overlap and send the enter messages;
        // setting the position by itself sends none.
        Engine.Step();
        return inimigo;
    }

    static MonsterStats Luta(string nome, bool idaEVolta = false)
    {
        var inimigo = Trava(nome, idaEVolta).GetComponent<MonsterStats>();
        Batalha.iniciaBatalha();
        // 0.9 s covers the loading overlay that iniciaBatalha shows first. The first test checks
        // iniciouBatalha only after this same wait.
        Engine.Run(0.9f);
        return inimigo;
    }

    [Fact]
    public void OInimigoPertoETravadoEABatalhaComeca()
    {
        GameObject inimigo = Trava("dragonEnemy");
        Assert.Same(inimigo, Detector.inimigoLocked);
        Assert.True(Detector.alvoSprite.activeSelf);
        Assert.True(Detector.iniciaBattle.activeSelf);
        // A second enemy moved onto the locked one's spot takes over the lock on the next step.
        GameObject outro = Acha("aquaticEnemy");
        Vector3 ondeOutro = outro.transform.position;
        outro.transform.position = inimigo.transform.position;
        Engine.Step();
        Assert.Same(outro, Detector.inimigoLocked);
        // Moving the first enemy 30 units away ends its contact, but the lock stays on the second
        // enemy and the start button stays shown.
        inimigo.transform.position += new Vector3(30, 0, 0);
        Engine.Step();
        Assert.Same(outro, Detector.inimigoLocked);
        Assert.True(Detector.iniciaBattle.activeSelf);
        // With both enemies back where they were, only the first is in range, and the lock returns
        // to it.
        inimigo.transform.position -= new Vector3(30, 0, 0);
        outro.transform.position = ondeOutro;
        Engine.Step();
        Assert.Same(inimigo, Detector.inimigoLocked);
        Vector3 perto = Pet.transform.position;
        // 20 units further left puts the pet out of range of both enemies, which clears the lock
        // and hides the start button.
        Pet.transform.position = perto + new Vector3(-20, 0, 0);
        Engine.Step();
        Assert.Null(Detector.inimigoLocked);
        Assert.False(Detector.iniciaBattle.activeSelf);
        // With nothing locked, iniciaBatalha starts no battle, even after a full second.
        Batalha.iniciaBatalha();
        Engine.Run(1);
        Assert.False(Batalha.iniciouBatalha);

        Pet.transform.position = perto;
        Engine.Step();
        // Back in range, the loading overlay shows at once, but the battle flag is only set after
        // the wait.
        Batalha.iniciaBatalha();
        Assert.True(LoadingScreenAnim.script.loadingOverlay.activeSelf);
        Engine.Run(0.9f);
        Assert.True(Batalha.iniciouBatalha);
        Assert.True(SectorManager.script.battleSector.gameObject.activeSelf);
        // The pet and the enemy are moved onto the battle positions kept by MainPetControler.
        Assert.Equal(MainPetControler.script.posBattlePet.transform.position, Pet.transform.position);
        Assert.Equal(MainPetControler.script.posBattleInimigo.transform.position, inimigo.transform.position);
        // The icons show the pet's type (baby sprite) and the enemy's type (dragon sprite).
        Assert.Same(MainPetControler.script.baby, BattleChipManager.script.aliadoIconTipo.GetComponent<Image>().sprite);
        Assert.Same(MainPetControler.script.dragon, BattleChipManager.script.enemyIconTipo.GetComponent<Image>().sprite);
        // These are the labels for the stats the pet has right after Inicia, with no points spent.
        Assert.Equal("Damage: 1", BattleChipManager.script.damageDisplay.text);
        Assert.Equal("Critical Chance: 1%", BattleChipManager.script.criticalDisplay.text);
        Assert.True(BattleChipManager.script.battleHud.activeSelf);
        Assert.Equal("battleMusic", MainMusic.script.GetComponent<AudioSource>().clip.name);
        Assert.True(inimigo.GetComponent<MonsterStats>().estaLutando);
        // The timer bar fills while the battle runs.
        Engine.Run(0.5f);
        Assert.True(BattleChipManager.script.timerBar.value > 0);
        CameraDaBatalhaSobreOPet();
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OTiroDoPetFereOInimigo()
    {
        // The seed fixes the random draws, so the damage stays inside the range checked below on
        // every run.
        Random.InitState(1);
        MonsterStats inimigo = Luta("dragonEnemy");
        int vida = inimigo.vida;
        // The dragon enemy enters the battle with 36 life.
        Assert.Equal(36, vida);
        // After 4.1 s of battle the enemy has lost between 3 and 5 life.
        Engine.Run(4.1f);
        Assert.InRange(inimigo.vida, vida - 5, vida - 3);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ModosMudamODanoDoTiroECriticosDobram()
    {
        MonsterStats inimigo = Luta("dragonEnemy");
        // Tiro fires once and returns the first active pooled shot. Earlier shots must therefore
        // be switched off first, or Find returns an old one.
        GameObject Tiro()
        {
            Batalha.atira();
            return Batalha.poolList.Find(t => t.activeSelf);
        }
        // Power mode gives a shot with base damage 9, and defense mode gives one with base damage
        // 4.
        PlayerPrefs.SetString("battleMode", "power");
        GameObject tiro = Tiro();
        Assert.Equal(9, tiro.GetComponent<DamageSkillScript>().danoBaseSkill);
        tiro.SetActive(false);
        PlayerPrefs.SetString("battleMode", "defense");
        Assert.Equal(4, Tiro().GetComponent<DamageSkillScript>().danoBaseSkill);
        Batalha.poolList.ForEach(t => t.SetActive(false));
        // In heal mode makeAction heals 5 (50 to 55) and also fires a shot with base damage 3.
        PlayerPrefs.SetString("battleMode", "heal");
        Pet.vidaAtual = 50;
        Batalha.makeAction();
        Assert.Equal(55, Pet.vidaAtual);
        Assert.Equal(3, Batalha.poolList.Find(t => t.activeSelf).GetComponent<DamageSkillScript>().danoBaseSkill);

        // With 80 luck points and dragonSlayer mode against the dragon enemy, the shot's base
        // damage is forced to 10 before it hits.
        PlayerPrefs.SetInt("luckPoints", 80);
        PlayerPrefs.SetString("battleMode", "dragonSlayer");
        Batalha.poolList.ForEach(t => t.SetActive(false));
        var golpe = Tiro();
        golpe.GetComponent<DamageSkillScript>().danoBaseSkill = 10;
        int vida = inimigo.vida;
        // The seed fixes whether this hit is a critical one.
        Random.InitState(2);
        inimigo.tomouDano(golpe);
        int dano = vida - inimigo.vida;
        // The assert accepts either the critical result, (20 − 2) × 2 = 36, or a normal hit from
        // (9 − 2) × 2 = 14 to (11 − 2) × 2 = 18.
        Assert.True(dano == (20 - 2) * 2 || dano >= (9 - 2) * 2 && dano <= (11 - 2) * 2, "dano " + dano);
        // A shot that has hit is switched off, which hands it back to the pool.
        Assert.False(golpe.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void VencerPagaExpChipsEVoltaAoCampo()
    {
        // This battle starts after a trip to the field and back, so the victory runs on the
        // reloaded world.
        MonsterStats inimigo = Luta("dragonEnemy", true);
        CameraDaBatalhaSobreOPet();
        PlayerPrefs.SetInt("playingMission", 1);
        Pet.expMax = 10000;
        // Pressing stopAim before the kill lets the test check afterwards that its button is shown
        // again.
        Acha("stopAim").GetComponent<StopAim>().OnPointerDown(null);
        // With 1 life left, the next hit in the 4.1 s run kills the enemy.
        inimigo.vida = 1;
        Engine.Run(4.1f);
        Assert.False(inimigo.gameObject.activeSelf);
        Assert.True(BattleChipManager.script.stopAimButton.activeSelf);
        // (5 + 100) × 3 = 315 exp, the same number that the floating label shows further down.
        Assert.Equal((5 + 100) * 3, Pet.expAtual);
        Assert.Equal(15, PlayerPrefs.GetInt("chips"));
        Assert.Equal(1, PlayerPrefs.GetInt("dragonKills"));
        Assert.Equal(1, PlayerPrefs.GetInt("battles"));
        Assert.False(Batalha.iniciouBatalha);
        Assert.False(SectorManager.script.battleSector.gameObject.activeSelf);
        Assert.True(Acha("Field").activeSelf);
        Assert.Equal("FieldMusic", MainMusic.script.somAmbiente.name);
        Assert.True(Pet.menuPrincipal.activeSelf);
        Assert.False(Pet.battleMenu.activeSelf);
        Assert.Null(Detector.inimigoLocked);
        // After one more second, a chip label clone exists, the exp number is visible, and the
        // main camera is back over the pet within 0.1 units on x and y.
        Engine.Run(1);
        Assert.NotNull(Engine.Find("chipGainedLabel(Clone)"));
        Assert.Equal("+ 315 exp", MonsterNumero().text);
        Assert.True(MonsterNumero().color.a > 0);
        Assert.True(((Vector2)Camera.main.transform.position - (Vector2)Pet.transform.position).magnitude < 0.1f);

        // Reactivated on day 6, the enemy has defense 1 + 1 and power 2 + 1 + 1. A second off and
        // on cycle leaves it at 1 and 2 + 1, and the asserts pin both results.
        TimeControler.script.diaAtual = 6;
        inimigo.gameObject.SetActive(true);
        Engine.Run(1.1f);
        Assert.Equal(1 + 1, inimigo.defense);
        Assert.Equal(2 + 1 + 1, inimigo.power);
        inimigo.gameObject.SetActive(false);
        inimigo.gameObject.SetActive(true);
        Engine.Run(1.1f);
        Assert.Equal(1, inimigo.defense);
        Assert.Equal(2 + 1, inimigo.power);
        Assert.Empty(Engine.exceptions);
    }

    /// <summary>During a battle the battle camera shows the active pet, and the main camera is off.</summary>
    static void CameraDaBatalhaSobreOPet()
    {
        Camera cameraBatalha = BattleChipManager.script.battleCamera;
        // The main camera is off during the battle, so Camera.main finds no enabled camera tagged
        // MainCamera. The battle camera sits over the pet's x and y at z = −10.
        Assert.True(cameraBatalha.gameObject.activeInHierarchy);
        Assert.Null(Camera.main);
        Assert.Equal(new Vector3(Pet.transform.position.x, Pet.transform.position.y, -10), cameraBatalha.transform.position);
    }

    static Text MonsterNumero()
    {
        // Each pooled number keeps its text two children down. The method gives the first text
        // ending in exp, or null when there is none.
        foreach (var n in PointsManagerPool.script.pool)
        {
            var texto = n.transform.GetChild(0).GetChild(0).GetComponent<PointsEffectAnimation>().texto;
            if (texto.text.EndsWith("exp")) return texto;
        }
        return null;
    }

    [Fact]
    public void OInimigoAtiraNoPet()
    {
        // The seed keeps the enemy's hits on the pet within the checked range: over 5.5 s the pet
        // loses 4 to 10 of its 100 life.
        Random.InitState(4);
        MonsterStats inimigo = Luta("dragonEnemy");
        Engine.Run(5.5f);
        Assert.InRange(Pet.vidaAtual, 100 - 10, 100 - 4);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void DefesaDoPetInvencivelBloqueioModosEsperancaEEsquiva()
    {
        Inicia();
        // Invincibility and blocking each leave a 10-damage hit at zero. Blocking also shows
        // blockPref.
        Pet.invencivel = true;
        Pet.tomouDano(10);
        Assert.Equal(100, Pet.vidaAtual);
        Pet.invencivel = false;
        Pet.blocking = true;
        Pet.tomouDano(10);
        Assert.Equal(100, Pet.vidaAtual);
        Assert.True(MainPetControler.script.blockPref.activeSelf);
        Pet.blocking = false;

        // From a seeded start, a 10-damage hit costs 6 to 8 life in defense mode and 19 to 21 in
        // speed mode.
        Random.InitState(5);
        PlayerPrefs.SetString("battleMode", "defense");
        Pet.tomouDano(10);
        Assert.InRange(Pet.vidaAtual, 100 - 8, 100 - 6);
        Pet.vidaAtual = 100;
        PlayerPrefs.SetString("battleMode", "speed");
        Pet.tomouDano(10);
        Assert.InRange(Pet.vidaAtual, 100 - 21, 100 - 19);

        PlayerPrefs.SetString("battleMode", "normal");
        // With esperancaCrest set, twenty hits in a row of 10 damage, each from 10 life, all leave
        // exactly 1 life.
        PlayerPrefs.SetInt("esperancaCrest", 1);
        for (int golpe = 0; golpe < 20; golpe++)
        {
            Pet.vidaAtual = 10;
            Pet.tomouDano(10);
            Assert.Equal(1, Pet.vidaAtual);
        }

        // At speed 300 evadeChance has to give true.
        Pet.speed = 300;
        Assert.True(Pet.evadeChance());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PerderApagaOPetEAbreOsOvos()
    {
        MonsterStats inimigo = Luta("dragonEnemy");
        // 40 chips, a running mission and 1 life make the pet's loss within 5.5 s wipe all three.
        PlayerPrefs.SetInt("chips", 40);
        PlayerPrefs.SetInt("playingMission", 1);
        Pet.vidaAtual = 1;
        // The object is kept in a variable because the asserts still read it after it has been
        // switched off.
        GameObject pet = Pet.gameObject;
        Engine.Run(5.5f);
        Assert.False(pet.activeSelf);
        Assert.False(Batalha.iniciouBatalha);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, PlayerPrefs.GetInt("chips"));
        Assert.Equal(1, TimeControler.script.diaAtual);
        Assert.Equal(0, PlayerPrefs.GetInt("playingMission"));
        Assert.True(pet.GetComponent<PlayerStats>().menuPrincipal.activeSelf);
        Assert.NotNull(Engine.Find("deletedAnim(Clone)"));
        AssertRelogioENomeDoSetor();
        // Three more seconds after the loss, the eggs are shown.
        Engine.Run(3);
        Assert.True(MainPetControler.script.eggs.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void FugirCustaAmorEFelicidade()
    {
        MonsterStats inimigo = Luta("dragonEnemy");
        // The shot fired first checks that cancelaBattle clears active shots at once, before any
        // step runs.
        Batalha.atira();
        Assert.Contains(Batalha.poolList, t => t.activeSelf);
        // Fleeing sets amor to 470 and felicidade to 0.
        Batalha.cancelaBattle();
        Assert.Equal(470, Pet.amor);
        Assert.Equal(0, Pet.felicidade);
        Assert.DoesNotContain(Batalha.poolList, t => t.activeSelf);
        // The field, the enemy and the clock are checked only after one step has run.
        Engine.Step();
        Assert.False(Batalha.iniciouBatalha);
        Assert.True(Acha("Field").activeSelf);
        Assert.True(inimigo.gameObject.activeSelf);
        Assert.False(inimigo.estaLutando);
        AssertRelogioENomeDoSetor();
        Assert.Empty(Engine.exceptions);
    }

    /// <summary>The clock and the sector name a battle hides show again once it ends.</summary>
    static void AssertRelogioENomeDoSetor()
    {
        // The clock is the first child of TimeControler's object.
        Assert.True(TimeControler.script.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(SectorManager.script.nameSectorCanvas.activeSelf);
    }

    [Fact]
    public void UmTiroReusadoNoMesmoLugarAcertaDeNovo()
    {
        MonsterStats inimigo = Luta("dragonEnemy");
        Batalha.atira();
        GameObject tiro = Batalha.poolList.Find(t => t.activeSelf);
        var voo = tiro.GetComponent<ProjetilDirecao>();
        // Switching the shot off ends its trigger contact at once. Reactivating it at the same
        // place then has to produce a new enter message and a second hit.
        for (int vez = 0; vez < 2; vez++)
        {
            tiro.SetActive(true);
            // The shot is placed behind the enemy by velocidade × direcao along its own path.
            tiro.transform.position = inimigo.transform.position - voo.velocidade * voo.direcao;
            int vida = inimigo.vida;
            Engine.Step();
            Assert.False(tiro.activeSelf);
            Assert.True(inimigo.vida < vida);
        }
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OsModosDeBatalhaGuardamONomeEReagem()
    {
        Luta("dragonEnemy");
        var modo = Acha("BattleMode").GetComponent<BattleMode>();
        // The battle mode script points at the pet's object, and the saved mode starts as normal.
        Assert.Same(Pet.gameObject, modo.digimon);
        Assert.Equal("normal", PlayerPrefs.GetString("battleMode"));
        // Power mode saves power, shows Full Power! on its label and spawns a newOrderFx clone.
        // The label hides again within 2.1 s.
        modo.ativaPowerMode();
        Assert.Equal("power", PlayerPrefs.GetString("battleMode"));
        Assert.Equal("Full Power!", modo.battleModeName.text);
        Assert.True(modo.labelBattleMode.activeSelf);
        Assert.NotNull(Engine.Find("newOrderFx(Clone)"));
        Engine.Run(2.1f);
        Assert.False(modo.labelBattleMode.activeSelf);
        // Five seconds after switching to aquaticSlayer, the extra attack button is shown.
        modo.ativaAquaticSlayer();
        Assert.Equal("aquaticSlayer", PlayerPrefs.GetString("battleMode"));
        Engine.Run(5);
        Assert.True(modo.extraAttackButton.activeSelf);
        // InscreaCharge adds 5 stamina, from 20 to 25.
        DogdeManager.script.atualStamina = 20;
        modo.InscreaCharge();
        Assert.Equal(25, DogdeManager.script.atualStamina);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AsCartasCarregamEAplicam()
    {
        // The seed and 5 meat make the chips drawn and the heal chip's cost repeatable.
        Random.InitState(6);
        PlayerPrefs.SetInt("meat", 5);
        Luta("dragonEnemy");
        var cartas = BattleChipManager.script;
        // After 2.2 + 1.3 s the chip row is shown, and slot1 holds a free chip.
        Engine.Run(2.2f + 1.3f);
        Assert.True(cartas.parentChips.activeSelf);
        var livre = cartas.slot1.transform.GetChild(0).GetComponent<BattleChipScript>();
        Assert.True(livre.gameObject.activeSelf);
        Assert.Equal(custoChip.free, livre.tipoCusto);

        // The chips[0] clone heals 20 + 50 (10 to 80), takes 2 meat, empties the timer bar and
        // fires trig on slot2's animator.
        var cura = Object.Instantiate(cartas.chips[0], cartas.slot2.transform).GetComponent<BattleChipScript>();
        cura.gameObject.SetActive(true);
        Pet.vidaAtual = 10;
        cura.useChip();
        Assert.Equal(10 + 20 + 50, Pet.vidaAtual);
        Assert.Equal(3, PlayerPrefs.GetInt("meat"));
        Assert.Equal(0, cartas.timerBar.value);
        Assert.Equal("trig", cartas.slot2.GetComponent<Animator>().lastTrigger);

        // With 0 chips the extra chip shows its cantUse image, and useChip leaves it unused.
        PlayerPrefs.SetInt("chips", 0);
        var extra = Object.Instantiate(cartas.chips[1], cartas.slot3.transform).GetComponent<BattleChipScript>();
        extra.gameObject.SetActive(true);
        Assert.True(extra.cantUseImage.activeSelf);
        extra.useChip();
        Assert.False(extra.used);

        // The chipsFree[1] clone blocks and shows the block icon. Both end within 20.1 s.
        var bloqueio = Object.Instantiate(cartas.chipsFree[1], cartas.slot1.transform).GetComponent<BattleChipScript>();
        bloqueio.gameObject.SetActive(true);
        bloqueio.useChip();
        Assert.True(Pet.blocking);
        Assert.True(cartas.blockIcon.activeSelf);
        Engine.Run(20.1f);
        Assert.False(Pet.blocking);
        Assert.False(cartas.blockIcon.activeSelf);

        // stopAim stops the aim pointer's animator (speed 0). Its speed is back to 1 after 5.1 s.
        Acha("stopAim").GetComponent<StopAim>().OnPointerDown(null);
        Assert.Equal(0, cartas.aimPointer.GetComponent<Animator>().speed);
        Engine.Run(5.1f);
        Assert.Equal(1, cartas.aimPointer.GetComponent<Animator>().speed);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void CadaCartaAplicaSeuEfeito()
    {
        PlayerPrefs.SetInt("chips", 100);
        MonsterStats inimigo = Luta("dragonEnemy");
        var cartas = BattleChipManager.script;
        // Usa reuses the chipsFree[0] prefab and overrides tipo, so each chip type runs through
        // the same chip object.
        void Usa(tipoBattleChip tipo)
        {
            var carta = Object.Instantiate(cartas.chipsFree[0], cartas.slot1.transform).GetComponent<BattleChipScript>();
            carta.tipo = tipo;
            carta.gameObject.SetActive(true);
            carta.useChip();
        }
        // The chips add 5 power, 10 speed and 20 luck, and raise the level to 2.
        Usa(tipoBattleChip.powerChip);
        Assert.Equal(5, Batalha.powerBonus);
        Usa(tipoBattleChip.speedChip);
        Assert.Equal(10, Pet.speedBonus);
        Usa(tipoBattleChip.aimChip);
        Assert.Equal(20, Batalha.luckBonus);
        Usa(tipoBattleChip.levelChip);
        Assert.Equal(2, Pet.level);

        // The extra chip costs 20 of the 100 chips and takes 5 × 8 to 5 × 12 life from the enemy
        // within 2.5 s.
        int vida = inimigo.vida;
        var extra = Object.Instantiate(cartas.chips[1], cartas.slot2.transform).GetComponent<BattleChipScript>();
        extra.gameObject.SetActive(true);
        extra.useChip();
        Assert.Equal(80, PlayerPrefs.GetInt("chips"));
        Engine.Run(2.5f);
        Assert.InRange(vida - inimigo.vida, 5 * 8, 5 * 12);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EsquivarGastaEstaminaEEsconde()
    {
        Luta("dragonEnemy");
        var esquiva = DogdeManager.script;
        // A fresh battle starts with 35 stamina.
        Assert.Equal(35, esquiva.atualStamina);
        // The dodge button is the first child of the battle menu's Panel.
        var botao = Pet.battleMenu.transform.Find("Panel").GetChild(0).GetComponent<DodgeButton>();
        // While dodging, the pet's collider is disabled. Colliders then skips it, so no trigger
        // can hit the pet. The dodge sprite is shown at posBattleMid.
        botao.OnPointerDown(null);
        Assert.True(esquiva.dodging);
        Assert.False(Pet.GetComponent<BoxCollider2D>().enabled);
        Assert.True(esquiva.petSpriteDodging.activeSelf);
        Assert.Equal(MainPetControler.script.posBattleMid.transform.position, esquiva.petSpriteDodging.transform.position);
        // Holding the dodge for 1.05 s costs 10 stamina (35 to 25).
        Engine.Run(1.05f);
        Assert.Equal(25, esquiva.atualStamina);
        botao.OnPointerUp(null);
        Assert.False(esquiva.dodging);
        Assert.True(Pet.GetComponent<BoxCollider2D>().enabled);
        // 20 speed points raise the stamina to 130 only once loadStats and then loadStaminaBar
        // have run.
        PlayerPrefs.SetInt("speedPoints", 20);
        Pet.loadStats();
        esquiva.loadStaminaBar();
        Assert.Equal(130, esquiva.atualStamina);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OBlocoClicadoLevaUmTiroEDaExp()
    {
        Inicia();
        VaiAoCampo();
        var bloco = Acha("block");
        // With expMax at 1000, the clicked block pays 1000 / 100 + 1 = 11 exp and is gone after
        // 0.1 s.
        Pet.expMax = 1000;
        bloco.GetComponent<DestroyBlockScript>().click();
        Engine.Run(0.1f);
        Assert.False(bloco.activeSelf);
        Assert.Equal(1000 / 100 + 1, Pet.expAtual);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OVenenoFereACadaSegundoEPodeMatar()
    {
        // At poisonArrowLevel 2 the poison takes 20 life in the first 1.01 s.
        PlayerPrefs.SetInt("poisonArrowLevel", 2);
        MonsterStats inimigo = Luta("aquaticEnemy");
        int vida = inimigo.vida;
        inimigo.ativaVenenoPoisonArrow();
        Engine.Run(1.01f);
        Assert.Equal(vida - 20, inimigo.vida);
        // A second poison with 15 life left kills the enemy within a second, which switches its
        // object off.
        inimigo.ativaVenenoPoisonArrow();
        inimigo.vida = 15;
        Engine.Run(1);
        Assert.False(inimigo.gameObject.activeSelf);
        inimigo.imunePoison = true;
        Assert.Empty(Engine.exceptions);
    }
}
