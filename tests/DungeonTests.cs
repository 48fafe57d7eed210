/*
 * Drives the dungeon flow through scene loads, simulated time and direct calls on game scripts,
 * then checks PlayerPrefs and object state. DungeonTests covers the stage-select doors and the
 * rooms built when a cave loads. DungeonRunTests follows a run through doors to the boss and the
 * credits, and also covers pickups, hazards, monsters, healing and crafting. Each test reads
 * static script instances such as StageManager.script and DungeonManager.script after a scene has
 * been loaded with Carrega or Entra. Every test ends by asserting that Engine.exceptions is empty,
 * so any exception collected there fails it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DungeonTests : TesteDoJogo
{
    /// <summary>
    /// When StageManager.script is null, this falls back to searching for an object named "player",
    /// so stage-select tests can reach the player either way.
    /// </summary>
    static GameObject Jogador { get { return StageManager.script != null ? StageManager.script.player : Engine.Find("player"); } }
    static string CenaAtiva { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>
    /// Finds the child named "door" under the stage object with the given name. There is no null
    /// check, so a missing stage or child fails the test with an exception here.
    /// </summary>
    static PortaEntraMundo PortaDe(string fase)
    {
        return Engine.Find(fase).transform.Find("door").GetComponent<PortaEntraMundo>();
    }

    [Fact]
    public void AsPortasDeFaseDesbloqueiamComOuroEEntram()
    {
        // 600 gold covers the ice unlock, whose label below reads "x 500", which leaves 100.
        PlayerPrefs.SetInt("gold", 600);
        Carrega("stageSelect");
        // Loading stage select is expected to mark granityCave as unlocked without any purchase.
        Assert.Equal(1, PlayerPrefs.GetInt("granityCave"));
        var gelo = PortaDe("iceCave");
        // Holds the right button for Run(2) and then releases it. After that, the ice door's stage
        // image and the gold canvas are expected to be showing.
        Engine.Run(3);
        ButtonsManager.script.apertaBotaoDireito();
        Engine.Run(2);
        ButtonsManager.script.botaoMovimentoSoltado();
        Assert.True(gelo.imagemFase.activeSelf);
        Assert.True(GoldDisplayManager.script.canvas.activeSelf);
        Assert.Equal("x 500", gelo.buttonUnlock.transform.GetChild(1).GetComponent<Text>().text);
        // Unlocking leaves 600 − 500 = 100 gold, sets the ice flag to 1 and hides the unlock
        // button.
        gelo.unlockStage();
        Assert.Equal(100, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("iceCave"));
        Assert.False(gelo.buttonUnlock.activeSelf);
        var inferno = PortaDe("infernoCave");
        // With only 100 gold the inferno unlock is refused and its flag stays 0. After gold is
        // raised to 1000, the same call succeeds and a sound effect clone appears.
        inferno.unlockStage();
        Assert.Equal(0, PlayerPrefs.GetInt("infernoCave"));
        PlayerPrefs.SetInt("gold", 1000);
        inferno.unlockStage();
        Assert.Equal(1, PlayerPrefs.GetInt("infernoCave"));
        Assert.NotNull(Engine.Find("soundEffect(Clone)"));
        // Moving the player 10 units up and stepping once is expected to hide the ice door's image
        // again.
        Jogador.transform.position += new Vector3(0, 10, 0);
        Engine.Step();
        Assert.False(gelo.imagemFase.activeSelf);

        // Entering a stage is expected to reset the dungeon counter and the current inferno record
        // to 0 and to show the energy shield. The scene only switches after Run(1.5f).
        DungeonManager.script.dungeonsCompletadas = 3;
        PlayerPrefs.SetInt("infernoRecordAtual", 4);
        gelo.entraStage();
        Assert.Equal(0, DungeonManager.script.dungeonsCompletadas);
        Assert.Equal(0, PlayerPrefs.GetInt("infernoRecordAtual"));
        Assert.True(EnergyShield.script.sprite.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal("iceCave", CenaAtiva);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemAPortaRequeridaNaoAbre()
    {
        PlayerPrefs.SetInt("gold", 600);
        Carrega("stageSelect");
        // Renames the granity stage and stores 0 under the new name. With that, the ice unlock is
        // expected to refuse: gold stays at 600 and iceCave stays 0.
        Engine.Find("granityCave").name = "lockedCave";
        PlayerPrefs.SetInt("lockedCave", 0);
        PortaDe("iceCave").unlockStage();
        Assert.Equal(600, PlayerPrefs.GetInt("gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("iceCave"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TresSalasComPortasDiferentes()
    {
        // Seed 4 fixes Random, so the generated rooms and their doors repeat from run to run.
        Random.InitState(4);
        // With energyShieldLevel 2, the shield sprite and player invincibility are expected to be
        // on in the cave.
        PlayerPrefs.SetInt("energyShieldLevel", 2);
        Carrega("stageSelect");
        Carrega("granityCave");
        Engine.Step();
        int quantas = 0;
        var tipos = new System.Collections.Generic.HashSet<string>();
        // After Run(5.1f) the cave should hold exactly three rooms, at x = 5, 76.5 and 148, which
        // are 71.5 apart.
        Engine.Run(5.1f);
        foreach (var s in Engine.FindAll<ScenarioScript>())
        {
            quantas++;
            Assert.Contains(s.transform.position.x, new[] { 5f, 76.5f, 148f });
            int abertas = 0;
            // Only active doors are counted. Each room must show exactly one, and the HashSet of
            // their names must reach 3, so no two rooms offer the same door.
            foreach (Transform porta in s.doors.transform) if (porta.gameObject.activeSelf) { abertas++; tipos.Add(porta.name); }
            Assert.Equal(1, abertas);
        }
        Assert.Equal(3, quantas);
        Assert.Equal(3, tipos.Count);
        Assert.True(EnergyShield.script.sprite.activeSelf);
        Assert.True(PlayerStats.script.invencivel);
        // The first room's map marker is expected to be active.
        Assert.True(Engine.Find("MapManager").GetComponent<MapManager>().rooms[0].transform.Find("position").gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }
}

public class DungeonRunTests : TesteDoJogo
{
    static string CenaAtiva { get { return SceneManager.GetActiveScene().name; } }
    /// <summary>
    /// There is no fallback here: StageManager.script being null throws, so this is only used after
    /// Entra has loaded a cave.
    /// </summary>
    static GameObject Jogador { get { return StageManager.script.player; } }

    /// <summary>
    /// Returns the first DoorScript in FindAll order whose name contains the given text, using an
    /// ordinal, case-sensitive match, or null when none does. Callers dereference the result
    /// directly.
    /// </summary>
    static DoorScript PortaAberta(string tipo)
    {
        foreach (var porta in Engine.FindAll<DoorScript>()) if (porta.name.Contains(tipo)) return porta;
        return null;
    }

    [Fact]
    public void PortasLevamAQuatroSalasEAoChefe()
    {
        // Seed 1 fixes the doors offered in each room. The 600 gold and 5 rubies pay for the
        // medium and hard doors later on.
        Random.InitState(1);
        PlayerPrefs.SetInt("gold", 600);
        PlayerPrefs.SetInt("ruby", 5);
        Entra("granityCave");
        Assert.Equal("granityCave", CenaAtiva);
        Engine.Run(5.1f);
        DoorScript facil = PortaAberta("easy");
        // Placing the player on the door and stepping once is expected to show the door's button.
        Jogador.transform.position = facil.transform.position;
        Engine.Step();
        Assert.True(facil.button.activeSelf);
        // The first easy door counts one completed dungeon and sets savedGame. After Run(1.5f) the
        // same cave scene is active and the second room's map marker is on.
        facil.entraEasyDoor();
        Assert.Equal(1, DungeonManager.script.dungeonsCompletadas);
        Assert.Equal(1, PlayerPrefs.GetInt("savedGame"));
        Engine.Run(1.5f);
        Assert.Equal("granityCave", CenaAtiva);
        Assert.True(Engine.Find("MapManager").GetComponent<MapManager>().rooms[1].transform.Find("position").gameObject.activeSelf);

        // Run(5.1f) lets the new room build before a door is looked up. The later waits of 6.6 are
        // the 1.5 scene change plus these 5.1.
        Engine.Run(5.1f);
        PortaAberta("medium").entraMediumDoor();
        // The medium door sets difficulty to 2 and takes 500 gold, so 600 becomes 100.
        Assert.Equal(2, DungeonManager.script.dificuldade);
        Assert.Equal(100, PlayerPrefs.GetInt("gold"));
        Engine.Run(6.6f);
        PortaAberta("hard").entraHardDoor();
        // The hard door sets difficulty to 8 and spends all 5 rubies, so 5 becomes 0.
        Assert.Equal(8, DungeonManager.script.dificuldade);
        Assert.Equal(0, PlayerPrefs.GetInt("ruby"));
        Engine.Run(6.6f);
        PortaAberta("easy").entraEasyDoor();
        // Easy, medium, hard and easy again make four completed dungeons. The next room then
        // offers only easy doors, and entering one loads granityCaveBoss with difficulty back at
        // 1.
        Assert.Equal(4, DungeonManager.script.dungeonsCompletadas);
        Engine.Run(6.6f);
        var portas = Engine.FindAll<DoorScript>();
        Assert.All(portas, p => Assert.Contains("easy", p.name));
        portas[0].entraEasyDoor();
        Engine.Run(1.5f);
        Assert.Equal("granityCaveBoss", CenaAtiva);
        Assert.Equal(1, DungeonManager.script.dificuldade);

        // Two steps after the player stands 6 units to its left, the boss eye is expected to glow
        // with no shot yet. It should have a shot after 1.05 more, keep that same object for 2.5
        // more, and replace it within the following 1.
        var olhos = Engine.FindAll<GolemBossShot>()[0];
        Jogador.transform.position = olhos.transform.position + new Vector3(-6, 0, 0);
        Engine.Step();
        Engine.Step();
        Assert.True(olhos.brilhoOlhos.activeSelf);
        Assert.Null(olhos.clone);
        Engine.Run(1.05f);
        GameObject tiro = olhos.clone;
        Assert.NotNull(tiro);
        Engine.Run(2.5f);
        Assert.Same(tiro, olhos.clone);
        Engine.Run(1);
        Assert.NotSame(tiro, olhos.clone);

        // exitDoor is a sibling of the StageManager object. Disabling the boss is expected to
        // activate it at once, with no Step in between, and using it returns to stage select.
        GameObject saida = StageManager.script.transform.parent.Find("exitDoor").gameObject;
        Assert.False(saida.activeSelf);
        Engine.Find("boss").SetActive(false);
        Assert.True(saida.activeSelf);
        saida.GetComponent<DoorScript>().entraEasyDoor();
        Engine.Run(1.5f);
        Assert.Equal("stageSelect", CenaAtiva);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OInfernoContaOsRecordes()
    {
        // Starting from a best of 1, the first door sets the current count to 1 and leaves the
        // best at 1. The second door is expected to raise the best to 2.
        PlayerPrefs.SetInt("infernoRecord", 1);
        Entra("infernoCave");
        Engine.Run(5.1f);
        Engine.FindAll<DoorScript>()[0].entraProxDungeon();
        Assert.Equal(1, PlayerPrefs.GetInt("infernoRecordAtual"));
        Assert.Equal(1, PlayerPrefs.GetInt("infernoRecord"));
        Engine.Run(6.6f);
        Assert.Equal("infernoCave", CenaAtiva);
        // The in-run counter shows the current count with an "x" prefix, here "x1".
        Assert.Equal("x1", Engine.Find("infernoRun").GetComponent<RecordInferno>().quantidadePortas.text);
        Engine.FindAll<DoorScript>()[0].entraProxDungeon();
        Assert.Equal(2, PlayerPrefs.GetInt("infernoRecord"));
        Engine.Run(1.5f);

        // Back on stage select, the best shows as "x2". The prize barrier is still there at 2 and
        // is gone once the best is 3 and the scene reloads.
        Carrega("stageSelect");
        Assert.Equal("x2", Engine.Find("infernoRecord").GetComponent<RecordInferno>().quantidadePortas.text);
        Assert.NotNull(Engine.Find("infernoPrizeBarrier"));
        PlayerPrefs.SetInt("infernoRecord", 3);
        Carrega("stageSelect");
        Assert.Null(Engine.Find("infernoPrizeBarrier"));

        // Enters granityCave and then loads the boss scene directly. The credits door hides the
        // main UI canvas at once and switches to credits after Run(1.5f).
        Entra("granityCave");
        Carrega("granityCaveBoss");
        Engine.Find("creditsDoor").GetComponent<DoorScript>().entraCredits();
        Assert.False(MainScript.script.canvasUI.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal("credits", CenaAtiva);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ColetasPagamOJogador()
    {
        Entra("granityCave");
        Engine.Run(1);
        Vector3 aqui = Jogador.transform.position;
        // Coins pulled at the player's position pay 10 gold after one step and open the gold
        // canvas. The shown number counts up, reading "6" after 0.55 and the full 10 after a
        // further 1, and the canvas closes within 6 more.
        StageManager.script.puxaCoinPool(aqui);
        Engine.Step();
        Assert.Equal(10, PlayerPrefs.GetInt("gold"));
        Assert.True(GoldDisplayManager.script.canvas.activeSelf);
        Engine.Run(0.55f);
        Assert.Equal("6", GoldDisplayManager.script.goldTx.text);
        Engine.Run(1);
        Assert.Equal(10, GoldDisplayManager.script.quantidadeAtual);
        Engine.Run(6);
        Assert.False(GoldDisplayManager.script.canvas.activeSelf);

        // At difficulty 3, one experience drop is expected to give between 14 and 16 points.
        DungeonManager.script.dificuldade = 3;
        int exp = PlayerStats.script.expAtual;
        PlayerStats.script.expMax = 1000;
        StageManager.script.criaExp(Jogador.transform.position);
        Engine.Step();
        Assert.InRange(PlayerStats.script.expAtual - exp, 14, 16);

        // Clones a named prefab from the "prefabs" object beside StageManager, places it on the
        // player and activates it. It then steps once so the pickup resolves before the caller
        // checks prefs.
        GameObject Solta(string nome)
        {
            var item = Object.Instantiate(StageManager.script.transform.parent.Find("prefabs").Find(nome).gameObject, Jogador.transform.position, Quaternion.identity);
            item.SetActive(true);
            Engine.Step();
            return item;
        }
        Solta("ruby");
        Assert.Equal(1, PlayerPrefs.GetInt("ruby"));
        Engine.Run(0.5f);
        Assert.Equal("1", RubyDisplayManager.script.rubyTx.text);
        Solta("soulCristal");
        Assert.Equal(1, PlayerPrefs.GetInt("almaCristalizada"));
        // With one potion already stored, picking up another leaves the count at 1.
        PlayerPrefs.SetInt("potion", 1);
        Solta("potion");
        Assert.Equal(1, PlayerPrefs.GetInt("potion"));
        // The level is read before the wing; after the wing and the horn it is expected to be two
        // higher. A second wing clone is expected to end inactive.
        int nivel = PlayerStats.script.level;
        Solta("wing");
        Assert.Equal(1, PlayerPrefs.GetInt("wing"));
        Assert.True(WingScript.script.wing1.activeSelf);
        Solta("horn");
        Assert.True(HornScript.script.horn3.activeSelf);
        Assert.Equal(nivel + 2, PlayerStats.script.level);
        Assert.False(Solta("wing").activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void MonstrosEPerigosDasSalas()
    {
        Random.InitState(2);
        Entra("granityCave");
        Engine.Run(1);
        // With seed 2, each MonsterManager is expected to have exactly one active child.
        foreach (var sala in Engine.FindAll<MonsterManager>())
        {
            int vivos = 0;
            foreach (Transform m in sala.transform) if (m.gameObject.activeSelf) vivos++;
            Assert.Equal(1, vivos);
        }
        var espinhos = Engine.FindAll<Spikes>()[0];
        var stats = PlayerStats.script;
        stats.invencivel = false;
        int vida = stats.vidaAtual;
        // A kinematic body keeps the player on the spikes. With invincibility off, three steps
        // should cost at least 38 health.
        Jogador.GetComponent<Rigidbody2D>().isKinematic = true;
        Jogador.transform.position = espinhos.transform.position;
        Engine.Step();
        Engine.Step();
        Engine.Step();
        Assert.True(stats.vidaAtual <= vida - 38);

        var olho = Engine.FindAll<GolemEyeShot>()[0];
        // With the player 3 units left of the eye, its shot travels toward −x, so direction.x must
        // be −1 to 3 decimal places.
        Jogador.transform.position = olho.transform.position + new Vector3(-3, 0, 0);
        Engine.Step();
        Engine.Step();
        Assert.True(olho.brilhoOlhos.activeSelf);
        Engine.Run(1);
        Assert.NotNull(olho.clone);
        Assert.Equal(-1, olho.clone.GetComponent<ProjetilDirecao>().direcao.x, 3);

        var monstro = Engine.FindAll<MonsterMoviment>()[0];
        Assert.True(monstro.direcao == Vector3.left || monstro.direcao == Vector3.right);
        // Setting fixo is expected to bring horizontal velocity to 0 within two steps.
        monstro.fixo = true;
        Engine.Step();
        Engine.Step();
        Assert.Equal(0, monstro.body.velocity.x);
        // Centring the camera on the monster and setting animacaoLevel is expected to deactivate
        // it within two steps and raise the "chips" pref.
        Camera.main.transform.position = new Vector3(monstro.transform.position.x, monstro.transform.position.y, -10);
        stats.animacaoLevel = true;
        int ouro = PlayerPrefs.GetInt("chips");
        Engine.Step();
        Engine.Step();
        Assert.False(monstro.gameObject.activeSelf);
        Assert.True(PlayerPrefs.GetInt("chips") > ouro);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void GoblinRubiSorteioEMonstroSolto()
    {
        Random.InitState(5);
        Entra("granityCave");
        Engine.Run(1);
        var goblin = Engine.FindAll<GoblinTesouro>()[0];
        // Standing half a unit left of the goblin, one slash is expected to yield gold within 0.5.
        Jogador.transform.position = goblin.transform.position + new Vector3(-0.5f, 0, 0);
        ButtonsManager.script.apertaBotaoSlash();
        Engine.Run(0.5f);
        Assert.True(PlayerPrefs.GetInt("gold") > 0);

        GameObject rubi = Engine.FindAll<ChanceDropRuby>()[0].gameObject;
        int guardados = 0;
        // Spawns 200 ruby drops far away at x = −100. A copy still non-null after a step counts as
        // kept; Unity's overloaded == makes a destroyed object read as null. Keeping 2 to 25 means
        // roughly 1% to 12.5% survive.
        for (int i = 0; i < 200; i++)
        {
            var copia = Object.Instantiate(rubi, new Vector3(-100, 0, 0), Quaternion.identity);
            Engine.Step();
            if (copia != null) guardados++;
            Object.Destroy(copia);
        }
        Assert.InRange(guardados, 2, 25);

        var drop = Cena.Com<DropItens>("dropper", StageManager.script.gameObject);
        drop.item = new GameObject("drop");
        // Rate 100 is expected to make sorteia instantiate the item, which is then found as
        // "drop(Clone)".
        drop.rate = 100;
        drop.sorteia();
        Assert.NotNull(Engine.Find("drop(Clone)"));

        // Killing the cage is expected to activate its hidden target one step later at the cage's
        // x position.
        var jaula = Engine.FindAll<InstanciaMonstroQuandoMorre>()[0];
        Assert.False(jaula.alvo.activeSelf);
        jaula.GetComponent<MonsterStats>().morreu();
        Engine.Step();
        Assert.True(jaula.alvo.activeSelf);
        Assert.Equal(jaula.transform.position.x, jaula.alvo.transform.position.x);

        // The spawner is activated only after quantidade is set to 3. After 0.7, all three are
        // expected to be spawned, leaving 0.
        var criador = Cena.Com<MonsterCriator>("spawner", StageManager.script.gameObject, false);
        criador.quantidade = 3;
        criador.gameObject.SetActive(true);
        Engine.Run(0.7f);
        Assert.Equal(0, criador.quantidade);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void APortaDaCuraEAOficina()
    {
        // 150 gold pays for one heal, which restores full health and leaves 50. A second heal
        // right after leaves health at 10, and podeComprar is true again after Run(3.1f).
        PlayerPrefs.SetInt("gold", 150);
        Carrega("stageSelect");
        var cura = Engine.Find("healDoor").GetComponent<PortaHeal>();
        Engine.Find("player").transform.position = cura.transform.position;
        Engine.Step();
        Assert.True(cura.buttonHeal.activeSelf);
        Assert.True(GoldDisplayManager.script.canvas.activeSelf);
        PlayerStats.script.vidaAtual = 10;
        cura.heal();
        Assert.Equal(PlayerStats.script.vidaMax, PlayerStats.script.vidaAtual);
        Assert.Equal(50, PlayerPrefs.GetInt("gold"));
        PlayerStats.script.vidaAtual = 10;
        cura.heal();
        Assert.Equal(10, PlayerStats.script.vidaAtual);
        Engine.Run(3.1f);
        Assert.True(cura.podeComprar);

        var oficina = Engine.Find("EquipManager").GetComponent<EquipManager>();
        oficina.canvasEquip.SetActive(true);
        // The wooden axe starts at "0/1" in red. Without salivaAcida the build is refused and
        // almaCristalizada stays 1. With 2 saliva it succeeds and uses one (2 → 1), and the acid
        // label reads "1/1" in green.
        var machado = oficina.canvasEquip.transform.Find("equipList").Find("woodenAxe").GetComponent<EquipItemScript>();
        Assert.Equal("0/1", machado.textoCristal.text);
        Assert.Equal(Color.red, machado.textoCristal.color);
        PlayerPrefs.SetInt("almaCristalizada", 1);
        PlayerPrefs.SetInt("carnePodre", 1);
        PlayerPrefs.SetInt("venenoBrilhante", 1);
        machado.tentaConstruir();
        Assert.Equal(1, PlayerPrefs.GetInt("almaCristalizada"));
        PlayerPrefs.SetInt("salivaAcida", 2);
        Engine.Step();
        machado.tentaConstruir();
        Assert.Equal(1, PlayerPrefs.GetInt("woodenAxe"));
        Assert.Equal(1, PlayerPrefs.GetInt("salivaAcida"));
        Assert.True(machado.checkIcon.activeSelf);
        Assert.Equal(Color.white, machado.iconPai.transform.GetChild(0).GetComponent<Image>().color);
        Assert.Equal("1/1", machado.textoAcido.text);
        Assert.Equal(Color.green, machado.textoAcido.color);

        var arrasta = oficina.canvasEquip.transform.Find("dragArea").GetComponent<DragEquipButton>();
        var lista = arrasta.paiEquipsRectTransform;
        // A 50-pixel upward drag, from y 100 to 150, is expected to move the list by 20. Dragging
        // down past the start and stepping leaves it at 0, not below.
        arrasta.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(0, 100) });
        arrasta.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(0, 150) });
        Assert.Equal(20, lista.anchoredPosition.y, 3);
        arrasta.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(0, 50) });
        arrasta.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(0, 0) });
        Engine.Step();
        Assert.Equal(0, lista.anchoredPosition.y, 3);
        Assert.Empty(Engine.exceptions);
    }
}
