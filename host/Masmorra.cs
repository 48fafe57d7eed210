/*
 * Builds each stage scene from code when it loads, and lends the stage select its player, floor,
 * stage doors, workshop and skill tree. Fase first puts an event system, the persistent root with
 * a camera at the scene root, and a DungeonManager at the top level. It then builds a Stage object
 * holding the player and skills, the StageManager with its pools, an inactive holder of pickup
 * templates, an elevator, and either the boss room or the scenario templates and map. Preenche
 * runs last, so only references left empty get placeholders.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Cena;

/// <summary>
/// The dungeon: the stage scenes the stage doors load ("granityCave", "iceCave", their "…Boss"
/// rooms, "infernoCave", "theVoid"), and the parts the stage select shares with them: the player,
/// the ground and the stage doors. The persistent root comes from the stage select (a scene's copy
/// of it destroys itself).
/// </summary>
public static class Masmorra
{
    /// <summary>
    /// Tells Cena's scene hook which loaded scenes are stages. For example, "iceCave" ends with
    /// "Cave"; "granityCaveBoss" fails that test because it ends with "Boss", and passes the second
    /// one; "theVoid" matches only by its full name.
    /// </summary>
    public static bool EhFase(string nome)
    {
        return nome.EndsWith("Cave") || nome.EndsWith("CaveBoss") || nome == "theVoid";
    }

    public static void Fase(string nome)
    {
        Com<EventSystem>("EventSystem", null);
        // The camera is made at the scene root, not under Raiz's inactive Cameras holder, because
        // Jogador reaches it through Camera.main, which finds only an active camera tagged
        // MainCamera. It starts at the player's start point (5, -18), pulled back to z = -10.
        Mundo.Raiz(false, Mundo.CameraQueSegue(new Vector3(5, -18, -10)));
        Com<DungeonManager>("DungeonManager", null);
        GameObject fase = Objeto("Stage", null);
        GameObject jogador = Jogador(fase, new Vector3(5, -18, 0));
        Habilidades(jogador, jogador.GetComponent<PlayerScript>());
        var stage = Com<StageManager>("StageManager", fase);
        stage.player = jogador;
        stage.coinPool = Objeto("coinPool", stage.gameObject);
        stage.exp5Pool = Objeto("exp5Pool", stage.gameObject);
        stage.expBigPool = Objeto("exp15Pool", stage.gameObject);
        // The pickup templates sit under this inactive holder, so none of them is active in the
        // hierarchy while it stays here.
        GameObject moldes = Objeto("prefabs", fase, false);
        var moeda = Coleta<CoinScript>(moldes, "coin");
        moeda.quantidadeGold = 10;
        // Coleta returns the pickup child, so the StageManager is handed its parent, the whole
        // body. The crystals and the quiver below are handled the same way.
        stage.coin = moeda.transform.parent.gameObject;
        var exp5 = Coleta<ExpCristal>(moldes, "exp5");
        exp5.quantidadeExp = 5;
        stage.expCristal5 = exp5.transform.parent.gameObject;
        var exp15 = Coleta<ExpCristal>(moldes, "exp15");
        exp15.quantidadeExp = 15;
        stage.expCristal15 = exp15.transform.parent.gameObject;
        Objeto("start", fase).Em(5, -18).AddComponent<PlayerStartPosition>();
        Coleta<RubyScript>(moldes, "ruby").quantidadeRuby = 1;
        Coleta<ItensBuild>(moldes, "soulCristal").soulCristal = true;
        Coleta<ItensBuild>(moldes, "potion").potion = true;
        Coleta<ItensBuild>(moldes, "wing").wing = true;
        Coleta<ItensBuild>(moldes, "horn").horn = true;
        var aljava = Coleta<ArrowItemScript>(moldes, "arrow5");
        aljava.quantidadeFlechas = 5;
        stage.arrow5 = aljava.transform.parent.gameObject;
        // The platform is tagged "ground" like the floor and has a solid 3 by 0.5 box. Its end
        // marker is 4 units above its start (y -16 to -12), and both of its intervals are 1.
        var elevador = Com<PlataformaElevador>("elevator", fase).gameObject.Em(30, -16);
        elevador.tag = "ground";
        Caixa(elevador, 3, 0.5f, false);
        elevador.GetComponent<PlataformaElevador>().posFinal = Objeto("elevatorEnd", fase).Em(30, -12);
        elevador.GetComponent<PlataformaElevador>().intervaloParado = 1;
        elevador.GetComponent<PlataformaElevador>().intervaloAndando = 1;

        // Only names ending in "Boss" get the boss room. Every other stage, "theVoid" included,
        // gets the scenarios and the map.
        if (nome.EndsWith("Boss"))
        {
            // The floor is centred at x = 5 and is 80 wide, so it spans x = -35 to 45. That range
            // covers the exit door at 30 and the credits door at 40.
            Chao(fase, 5, -21, 80);
            GameObject saida = Porta(fase, "exitDoor", 30, -19);
            saida.SetActive(false);
            GameObject chefe = Monstro(fase, "boss", 20, -19);
            chefe.AddComponent<BossMonster>().porta = saida;
            // The boss's eyes are a 20 by 4 trigger area under the boss. They hold an inactive
            // glow and an inactive shot template set to direction left and speed 0.2.
            var tiroChefe = Com<GolemBossShot>("bossEyes", chefe);
            Caixa(tiroChefe.gameObject, 20, 4, true);
            tiroChefe.brilhoOlhos = Objeto("glow", tiroChefe.gameObject, false);
            tiroChefe.intervaloTiro = 1;
            tiroChefe.tiroPref = Objeto("bossShot", tiroChefe.gameObject, false);
            var direcao = tiroChefe.tiroPref.AddComponent<ProjetilDirecao>();
            direcao.velocidade = 0.2f;
            direcao.direcao = Vector3.left;
            Com<DoorScript>("creditsDoor", fase).gameObject.Em(40, -19);
        }
        else
        {
            var cenarios = Com<ScenarioManager>("ScenarioManager", fase);
            Cenario(cenarios.gameObject, "scenarioA", stage.coin);
            Cenario(cenarios.gameObject, "scenarioB", stage.coin);
            var mapa = Com<MapManager>("MapManager", fase);
            mapa.DungManager = Objeto("DungeonManagerPref", moldes);
            mapa.DungManager.AddComponent<DungeonManager>();
            mapa.rooms = new GameObject[5];
            // The assignment inside the call stores each room before its "position" child is made
            // under it. Rooms 0 to 4 each end up with one child named "position".
            for (int i = 0; i < 5; i++) Objeto("position", mapa.rooms[i] = Objeto("room" + i, mapa.gameObject));
        }
        if (nome == "infernoCave")
        {
            var corrida = Com<RecordInferno>("infernoRun", fase);
            corrida.quantidadeAtual = true;
            corrida.quantidadePortas = Texto("count", corrida.gameObject);
        }
        // Preenche walks only Stage and its descendants. Objects at the scene root are not visited
        // here, and Raiz already filled the root it built.
        Preenche(fase);
    }

    /// <summary>The player: its sprite first, the HUD child, its skills and a ground checker under its feet.</summary>
    public static GameObject Jogador(GameObject pai, Vector3 onde)
    {
        // The ButtonsManager goes on the caller's parent, beside the player, not on the player
        // itself.
        Com<ButtonsManager>("ButtonsManager", pai);
        // The player is built inactive and switched on only at the end. Its scripts therefore run
        // Awake and OnEnable once its fields and children are in place.
        GameObject jogador = Objeto("player", pai, false);
        jogador.transform.position = onde;
        // This is lowercase "player", unlike the "Player" tag on the world pets.
        jogador.tag = "player";
        jogador.AddComponent<Rigidbody2D>().gravityScale = 3;
        Caixa(jogador, 1, 1, false);
        var sprite = Com<SpriteRenderer>("sprite", jogador);
        sprite.gameObject.AddComponent<SpriteAnimScript>().sprites = Quadros("player", 2);
        sprite.GetComponent<SpriteAnimScript>().enabled = false;
        Objeto("HUD", Objeto("CanvasUI", jogador));
        var script = jogador.AddComponent<PlayerScript>();
        script.velocidadeMovimento = 5;
        script.forcaPulo = 600;
        script.playerIdle = Objeto("idle", jogador);
        script.playerMoving = Objeto("moving", jogador, false);
        script.playerJumping = Com<AudioSource>("jumping", jogador, false).gameObject;
        var stats = jogador.AddComponent<PlayerStats>();
        stats.nomePet = PlayerPrefs.GetString("petAtual");
        stats.vidaMax = 100; stats.expMax = 10; stats.level = 1;
        stats.power = stats.speed = stats.defense = stats.wisdom = stats.luck = 1;
        stats.playerIdle = sprite;
        stats.moodObject = Com<MoodIcon>("mood", jogador, false).gameObject;
        stats.moodObject.AddComponent<Image>();
        var batalha = jogador.AddComponent<BattleScript>();
        batalha.petSprite = sprite.gameObject;
        batalha.skillsParent = Objeto("skills", jogador);
        GameObject tiro = Objeto("shot", batalha.skillsParent, false);
        tiro.AddComponent<DamageSkillScript>();
        tiro.AddComponent<ProjetilDirecao>();
        tiro.AddComponent<EffectSkillPref>().pref = Objeto("hitEffect", tiro, false);
        tiro.GetComponent<EffectSkillPref>().pref.AddComponent<DestroiComTempo>();
        jogador.AddComponent<WingScript>();
        jogador.AddComponent<HornScript>();
        // The checker sits half a unit down, at the bottom edge of the 1 by 1 body. Its 0.8 by 0.2
        // trigger is narrower than the body.
        GameObject pes = Objeto("groundChecker", jogador).Em(0, -0.5f);
        pes.AddComponent<GroundChecker>();
        Caixa(pes, 0.8f, 0.2f, true);
        jogador.SetActive(true);
        // This needs the active MainCamera that Fase and EscolhaDeFase build before calling
        // Jogador; with no such camera, Camera.main is null.
        Camera.main.GetComponent<CameraMoviment>().seguindo = jogador;
        return jogador;
    }

    /// <summary>The player's skills: the slash holder (slash, long slash, backstab, wing strike, wind
    /// slash, in that order), the fire lance with its aim and inferno, the arrows, and the cast bar.</summary>
    static void Habilidades(GameObject jogador, PlayerScript script)
    {
        var espada = Com<SlashSkillScript>("slashSkill", jogador);
        foreach (var nome in new[] { "slash", "longSlash", "backstab", "wingStrike", "windSlash" })
            Golpe(jogador, espada.gameObject, nome, 10, 0.3f);
        // Child indices follow the loop's order: 2 is "backstab" and 4 is "windSlash". Reordering
        // the names would change which template each reference gets.
        espada.backStabPref = espada.transform.GetChild(2).gameObject;
        var vento = espada.transform.GetChild(4).gameObject.AddComponent<ProjetilDirecao>();
        vento.direcao = Vector3.right;
        vento.velocidade = 0.3f;

        // The cast bar starts off. Its children are the bar image, the level text and the skill
        // icon, in that order, and CastTimeScript receives the level text.
        script.canvasCastTime = Objeto("canvasCastTime", jogador, false);
        Com<Image>("barraCastTime", script.canvasCastTime);
        var nivel = Texto("levelSkill", script.canvasCastTime);
        Com<Image>("skillIcon", script.canvasCastTime);
        script.canvasCastTime.AddComponent<CastTimeScript>().levelSkillAtual = nivel.gameObject;

        GameObject moldes = Objeto("skillPrefabs", jogador, false);
        var fogo = jogador.AddComponent<FireLanceSkill>();
        // The fire lance has a 0.5 s cast, a 2 s cooldown and a shot speed of 0.5. Its template
        // deals 15 damage and lives 2 s, and its aim marker sits 5 units ahead in the inactive
        // holder.
        fogo.castTime = 0.5f;
        fogo.coolDown = 2;
        fogo.velocidadeTiro = 0.5f;
        fogo.fireLancePref = Golpe(jogador, moldes, "fireLance", 15, 2);
        fogo.fireLancePref.AddComponent<ProjetilDirecao>();
        fogo.mira = Objeto("aim", moldes).Em(5, 0);
        fogo.mira.AddComponent<MiraScript>();
        fogo.buttonIconCooldown = Com<Image>("fireLanceButton", jogador).gameObject;
        fogo.infernoPref = Com<InfernoSkill>("inferno", moldes).gameObject;
        fogo.infernoPref.GetComponent<InfernoSkill>().damagePref = Golpe(jogador, fogo.infernoPref, "infernoArea", 0, 1.5f);

        var flechas = jogador.AddComponent<ArrowSkill>();
        flechas.quantidade = 10;
        flechas.normalArrow = Golpe(jogador, moldes, "arrow", 8, 2);
        flechas.fireArrow = Golpe(jogador, moldes, "fireArrow", 16, 2);
        flechas.poisonArrow = Golpe(jogador, moldes, "poisonArrow", 4, 2);
        foreach (var flecha in new[] { flechas.normalArrow, flechas.fireArrow, flechas.poisonArrow })
        {
            flecha.AddComponent<ProjetilDirecao>().direcao = Vector3.right;
            flecha.GetComponent<ProjetilDirecao>().velocidade = 0.4f;
        }
        flechas.fireArrowAtivada = Objeto("fireArrowsOn", jogador, false);
        // Texto makes the count Text. Find then looks it up by name among the player's direct
        // children, and "arrowCount" is the only child with that name, so quantidadeTx is that
        // same Text.
        Texto("arrowCount", jogador).gameObject.AddComponent<ContadorDeFlechas>().quantidadeTx = jogador.transform.Find("arrowCount").GetComponent<Text>();
    }

    /// <summary>A skill template of the player's: damage, its sound, and a short life once cloned.</summary>
    static GameObject Golpe(GameObject dono, GameObject pai, string nome, int dano, float vida)
    {
        // Every template starts inactive and has a 1 by 1 trigger box. Its quemAtirou is set to
        // the owner passed in.
        GameObject golpe = Objeto(nome, pai, false);
        golpe.tag = "skill";
        golpe.AddComponent<DamageSkillScript>().danoBaseSkill = dano;
        golpe.GetComponent<DamageSkillScript>().quemAtirou = dono;
        golpe.AddComponent<AudioSource>();
        golpe.AddComponent<DestroiComTempo>().tempo = vida;
        Caixa(golpe, 1, 1, true);
        return golpe;
    }

    public static void Chao(GameObject pai, float x, float y, float largura)
    {
        GameObject chao = Objeto("ground", pai).Em(x, y);
        chao.tag = "ground";
        Caixa(chao, largura, 1, false);
    }

    /// <summary>A stage door: the stage's object, named as the stage, holds the door.</summary>
    public static void PortaDeFase(GameObject pai, string fase, float x, int ouro, string requerida)
    {
        GameObject palco = Objeto(fase, pai).Em(x, 0);
        var porta = Com<PortaEntraMundo>("door", palco);
        Caixa(porta.gameObject, 2, 2, true);
        porta.quantidadeGold = ouro;
        porta.buttonUnlock = Objeto("unlockButton", palco);
        Objeto("icon", porta.buttonUnlock);
        Texto("price", porta.buttonUnlock);
        // A required stage is looked up by name among pai's direct children, so its own
        // PortaDeFase call has to come first. If the name is not there, Find returns null and this
        // line throws.
        porta.portaRequerimento = requerida == null ? null : pai.transform.Find(requerida).gameObject;
    }

    /// <summary>The crafting panel: one item that needs each material once.</summary>
    public static void Oficina(GameObject pai)
    {
        var equipamentos = Com<EquipManager>("EquipManager", pai);
        equipamentos.canvasEquip = Objeto("equipCanvas", equipamentos.gameObject, false);
        // The list is created with a RectTransform because the cast below needs one. Objects made
        // by Objeto carry a plain Transform.
        GameObject lista = new GameObject("equipList", typeof(RectTransform));
        lista.transform.SetParent(equipamentos.canvasEquip.transform, false);
        var item = Com<EquipItemScript>("woodenAxe", lista);
        item.nomeItemString = "woodenAxe";
        item.requesitoAlmaCristalizada = item.requesitoCarnePodre = item.requesitoVenenoBrilhante = item.requesitoSalivaAcida = 1;
        item.gameObject.AddComponent<AudioSource>();
        item.iconPai = Objeto("icons", item.gameObject);
        Com<Image>("icon", item.iconPai).color = Color.black;
        var arrasta = Com<DragEquipButton>("dragArea", equipamentos.canvasEquip);
        arrasta.paiEquipsRectTransform = (RectTransform)lista.transform;
        arrasta.velocidade = 20;
    }

    /// <summary>The skill tree: two tabs, each holding its panel, and a skill that needs wisdom 5.</summary>
    public static void ArvoreDeHabilidades(GameObject pai)
    {
        var arvore = Com<GerenciadorDeSkills>("skillTree", pai);
        arvore.skillPointsTx = Texto("skillPoints", arvore.gameObject);
        var abas = new[] { Com<AbasSkillTree>("swordTab", arvore.gameObject), Com<AbasSkillTree>("fireTab", arvore.gameObject) };
        var paineis = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            abas[i].gameObject.AddComponent<Image>();
            abas[i].gameObject.AddComponent<AudioSource>();
            // Each panel sits under its tab, and only the sword tab's panel starts active. Both
            // tabs receive the same two-panel array.
            paineis[i] = abas[i].queVaiAtivar = Objeto("panel", abas[i].gameObject, i == 0);
        }
        foreach (var aba in abas) aba.todosObjetos = paineis;
        var habilidade = Com<SkillButton>("windSlashSkill", paineis[1]);
        habilidade.wisdomNecessaria = 5;
        habilidade.botao = habilidade.gameObject.AddComponent<Button>();
    }

    static GameObject Porta(GameObject pai, string nome, float x, float y)
    {
        var porta = Com<DoorScript>(nome, pai);
        porta.gameObject.Em(x, y);
        Caixa(porta.gameObject, 2, 2, true);
        porta.button = Objeto(nome + "Button", porta.gameObject);
        return porta.gameObject;
    }

    /// <summary>A pickup: a body that is thrown up, and a child that the player touches.</summary>
    static T Coleta<T>(GameObject pai, string nome) where T : Component
    {
        GameObject corpo = Objeto(nome, pai);
        corpo.AddComponent<Rigidbody2D>();
        corpo.AddComponent<AudioSource>();
        Caixa(corpo, 0.5f, 0.5f, false);
        var coleta = Com<T>("pickup", corpo);
        // The pickup's 0.6 trigger reaches 0.05 beyond each side of the body's solid 0.5 box.
        Caixa(coleta.gameObject, 0.6f, 0.6f, true);
        // The body ends up inactive whatever its parent is. A caller that shows it, as Cenario
        // does with the ruby, switches it back on.
        corpo.SetActive(false);
        return coleta;
    }

    static GameObject Monstro(GameObject pai, string nome, float x, float y)
    {
        GameObject monstro = Objeto(nome, pai).Em(x, y);
        monstro.tag = "monster";
        monstro.AddComponent<Rigidbody2D>();
        Caixa(monstro, 1, 1, false);
        var stats = monstro.AddComponent<MonsterStats>();
        stats.vida = 20; stats.exp = 3; stats.level = 1;
        stats.skillsPai = Objeto("skills", monstro);
        stats.digimonSprite = Com<SpriteRenderer>("sprite", monstro).gameObject;
        var andar = monstro.AddComponent<MonsterMoviment>();
        andar.velocidade = 1;
        andar.terrestre = true;
        return monstro;
    }

    /// <summary>A room template: ground, three doors (easy, medium, hard), the monsters (the slime
    /// sets a bat free where it dies), a ruby that stays 5% of the time, the hazards and the goblin
    /// that drops the stage's coin.</summary>
    static void Cenario(GameObject pai, string nome, GameObject moeda)
    {
        GameObject cenario = Objeto(nome, pai);
        // Each scenario has its own floor centred at x = 30 and 70 wide, spanning x = -5 to 65.
        // The three doors stand close together at x = 60, 62 and 64.
        Chao(cenario, 30, 1, 70);
        var script = cenario.AddComponent<ScenarioScript>();
        script.doors = Objeto("doors", cenario);
        Porta(script.doors, "easyDoor", 60, 3);
        Porta(script.doors, "mediumDoor", 62, 3);
        Porta(script.doors, "hardDoor", 64, 3);
        GameObject monstros = Objeto("monsters", cenario);
        monstros.AddComponent<MonsterManager>();
        // The freed bat sits under the scenario itself, not under "monsters", and starts inactive.
        // It flies, and the slime's InstanciaMonstroQuandoMorre receives it as alvo.
        GameObject solto = Monstro(cenario, "freedBat", 20, 3);
        solto.GetComponent<MonsterMoviment>().terrestre = false;
        solto.SetActive(false);
        Monstro(monstros, "slime", 20, 3).AddComponent<InstanciaMonstroQuandoMorre>().alvo = solto;
        Monstro(monstros, "bat", 25, 3).GetComponent<MonsterMoviment>().terrestre = false;
        GameObject espinhos = Com<Spikes>("spikes", cenario).gameObject.Em(40, 2);
        Caixa(espinhos, 2, 1, true);
        var olho = Com<GolemEyeShot>("golemEye", cenario);
        olho.gameObject.Em(50, 3);
        Caixa(olho.gameObject, 10, 4, true);
        olho.intervaloTiro = 1;
        olho.tiroPref = Objeto("eyeShot", olho.gameObject, false);
        olho.tiroPref.AddComponent<ProjetilDirecao>().velocidade = 0.2f;
        var goblin = Com<GoblinTesouro>("goblin", cenario);
        goblin.gameObject.Em(45, 3);
        Caixa(goblin.gameObject, 1, 1, true);
        goblin.coinPref = moeda;
        var rubi = Coleta<RubyScript>(cenario, "ruby");
        rubi.quantidadeRuby = 1;
        // Coleta left the ruby's body inactive. The chance script goes on that body, which is then
        // placed at (35, 3) and switched on.
        rubi.transform.parent.gameObject.AddComponent<ChanceDropRuby>();
        rubi.transform.parent.gameObject.Em(35, 3).SetActive(true);
    }
}
