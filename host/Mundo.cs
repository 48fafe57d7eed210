/*
 * Builds the persistent MainScript root used by the world scene, the stage select and the stages;
 * in the world scene an event system stands beside it. Raiz lays out inactive holders for cameras,
 * managers, sectors, pets and the HUD. It then fills them in order: HUD texts and bars, managers,
 * the four sectors with their teleporters and pickups, the pets sharing one HUD panel, the egg
 * screen and codex, the care menus, shop and quiz, and the battle HUD. Preenche runs last over the
 * whole root.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Cena;

/// <summary>
/// The "world" scene. Under the persistent root (MainScript) live the cameras, the managers, the
/// sectors, the pets and the HUD, so a reload of the world keeps them and the stage scenes reach
/// them too; the event system stands beside it. MainScript's children start inactive: the first
/// MainScript turns them on.
/// </summary>
public static class Mundo
{
    public static void Constroi()
    {
        Com<EventSystem>("EventSystem", null);
        // With the defaults, Raiz builds the pets and makes its own main camera under the Cameras
        // holder.
        Raiz();
    }

    /// <summary>The main camera, which follows what it is given to follow, with the effect and the
    /// move-to marker under it.</summary>
    public static Camera CameraQueSegue(Vector3 onde, GameObject pai = null)
    {
        // With no parent, the camera stands at the scene root. The effect and marker children sit
        // under the camera, so they move with it.
        var camera = Com<Camera>("Main Camera", pai);
        camera.tag = "MainCamera";
        camera.transform.position = onde;
        var seguir = camera.gameObject.AddComponent<CameraMoviment>();
        seguir.smoothX = seguir.smoothY = 0.1f;
        Objeto("cameraFx", camera.gameObject);
        Objeto("moveToMarker", camera.gameObject);
        return camera;
    }

    /// <summary>The persistent root with everything under it. The dungeon scenes' copy holds no pets
    /// (there the player stands in for the pet) and its scene's camera stands beside it.</summary>
    public static void Raiz(bool comPets = true, Camera camera = null)
    {
        GameObject main = Objeto("MainScript", null);
        var mainScript = main.AddComponent<MainScript>();
        // The battle camera stands beside the main camera, which a battle switches off.
        GameObject cameras = Objeto("Cameras", main, false);
        // The root makes its own camera only when none is passed in. It goes under the inactive
        // Cameras holder at (100, -2), which is the City's start marker built below: the City is
        // at x = 100 and its start is at local (0, -2).
        if (camera == null) camera = CameraQueSegue(new Vector3(100, -2, -10), cameras);
        var cameraBatalha = Com<Camera>("Battle Camera", cameras, false);
        cameraBatalha.gameObject.AddComponent<FollowMainPet>();

        // All four holders and the Canvas start inactive. Scripts added beneath them do not run
        // Awake until the holders are switched on, so the fields set below are in place by then.
        GameObject managers = Objeto("Managers", main, false);
        GameObject setores = Objeto("Sectors", main, false);
        GameObject pets = Objeto("Pets", main, false);
        GameObject hud = Objeto("Canvas", main, false);
        mainScript.canvasUI = hud;

        // HUD: what the active pet shows, the menus, and the screens the buttons open.
        GameObject stats = Objeto("statsHud", hud);
        // dayText is also handed to TimeControler, and the two name texts go to every sector.
        Text dia = Texto("dayText", stats), nomeSetor = Texto("sectorName", stats), nomeMundo = Texto("worldName", stats);
        Text chips = Texto("chipsText", stats);
        // The chips text is the target of its own ChipsDisplay.
        chips.gameObject.AddComponent<ChipsDisplay>().chipsTx = chips;
        // One panel serves every pet: each PlayerStats from Cria receives these same texts and
        // bars. The bar maxima match Cria's numbers: hp 100 for vidaMax 100, exp 10 for expMax 10,
        // and 1000 for hunger, happiness and love, which start at 500, halfway.
        var painelPet = new PainelPet
        {
            level = Texto("levelText", stats), vida = Texto("hpText", stats), hp = Barra("hpBar", stats, 100), exp = Barra("expBar", stats, 10),
            fome = Barra("hungerBar", stats, 1000), felicidade = Barra("happinessBar", stats, 1000), amor = Barra("loveBar", stats, 1000),
            mood = Com<MoodIcon>("moodIcon", stats)
        };
        painelPet.mood.gameObject.AddComponent<Image>();
        painelPet.mood.happySprite = new Sprite { name = "happy" };
        painelPet.mood.normalSprite = new Sprite { name = "normal" };
        painelPet.mood.sadSprite = new Sprite { name = "sad" };
        painelPet.mood.angrySprite = new Sprite { name = "angry" };
        GameObject menuPrincipal = Objeto("mainMenu", hud);
        GameObject painelMenu = Objeto("Panel", menuPrincipal);
        // The battle menu, lock marker, battle button and quiz button start off. Cria hands them
        // to each pet's stats, battle script and detector.
        GameObject battleMenu = Objeto("battleMenu", hud, false);
        GameObject painelBatalha = Objeto("Panel", battleMenu);
        GameObject alvo = Objeto("lockMarker", hud, false);
        GameObject botaoBatalha = Objeto("battleButton", hud, false);
        GameObject botaoQuiz = Objeto("quizButton", hud, false);

        var controle = Com<MainPetControler>("MainPetControler", pets);

        // Managers.
        var tempo = Com<TimeControler>("TimeControler", managers);
        tempo.diaAtual = 1;
        GameObject relogio = Objeto("clock", tempo.gameObject);
        // The clock hand is made with a RectTransform, unlike the plain Transform that Objeto
        // gives.
        tempo.ponteiro = new GameObject("hand", typeof(RectTransform));
        tempo.ponteiro.transform.SetParent(relogio.transform, false);
        tempo.diaAtualText = dia;
        tempo.CanvasSleepAnimation = Objeto("sleepAnimation", tempo.gameObject, false);
        // The sleep animation's day text and event text live under its own inactive canvas,
        // separate from the HUD's dayText.
        tempo.sleepAnimDayText = Texto("dayText", tempo.CanvasSleepAnimation);
        tempo.eventoDiaText = Texto("dayEvent", tempo.CanvasSleepAnimation);
        var anuncio = tempo.gameObject.AddComponent<videoAdScript>();
        // The time controller also carries an ad script marked as belonging to it, with no prize.
        anuncio.timeControlerPrefab = true;
        anuncio.prize = prizeType.none;
        var noite = Com<NightEffectScript>("NightEffect", managers);
        // The night overlay is dark blue, (0, 0, 0.2), at alpha 0.6.
        noite.gameObject.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0.2f, 0.6f);
        tempo.nightTimeScript = noite;

        var pontos = Com<PointsManagerPool>("PointsManagerPool", managers);
        // Floating numbers use a pool of 10 and an inactive template. DestroiComTempo, with
        // desativa set, times that template at 1 second. Its Text sits two levels down, on
        // "number" under "canvas".
        pontos.tamanhoPool = 10;
        pontos.expColor = Color.yellow;
        pontos.pref = Objeto("floatingNumber", managers, false);
        pontos.pref.AddComponent<DanoFlutuante>();
        pontos.pref.AddComponent<DestroiComTempo>().desativa = true;
        pontos.pref.GetComponent<DestroiComTempo>().tempo = 1;
        var numero = Com<PointsEffectAnimation>("number", Objeto("canvas", pontos.pref));
        numero.texto = numero.gameObject.AddComponent<Text>();
        Com<PoolManager>("PoolManager", managers);
        var sons = Com<SoundEffectsManager>("SoundEffectsManager", managers);
        sons.soundEffectPref = Objeto("soundEffect", managers, false);
        sons.soundEffectPref.AddComponent<AudioSource>();
        sons.soundEffectPref.AddComponent<DestroiComTempo>();
        sons.levelUpPref = Com<AudioSource>("levelUpSound", managers, false).gameObject;
        var musica = Com<MainMusic>("MainMusic", managers);
        musica.gameObject.AddComponent<AudioSource>();
        // This clip also becomes the Battle sector's music below.
        musica.somBattle = new AudioClip { name = "battleMusic" };
        var carregando = Com<LoadingScreenAnim>("LoadingScreenAnim", managers);
        carregando.loadingOverlay = Objeto("loadingOverlay", carregando.gameObject, false);
        var missoes = Com<MissionControler>("MissionControler", managers);
        missoes.missionsPai = Objeto("missions", hud);
        missoes.missionIcon = Objeto("missionIcon", hud, false);
        // Each of the four food missions asks for 10 in 3 days, for 50 chips and 2 medals. The
        // battle mission asks for 5 in 2 days, for 100 chips and 3 medals.
        Missao(missoes.missionsPai, MissionType.eatMeat, 10, 3, 50, 2);
        Missao(missoes.missionsPai, MissionType.eatChicken, 10, 3, 50, 2);
        Missao(missoes.missionsPai, MissionType.eatLeaf, 10, 3, 50, 2);
        Missao(missoes.missionsPai, MissionType.eatMush, 10, 3, 50, 2);
        Missao(missoes.missionsPai, MissionType.battle, 5, 2, 100, 3);

        // Sectors in order: 0 a field with enemies, 1 the city, the market, the battle arena.
        var sectorManager = Com<SectorManager>("SectorManager", managers);
        sectorManager.paiSectors = setores;
        sectorManager.nameSectorCanvas = nomeSetor.gameObject;
        sectorManager.canvasButtonAcessWarp = Objeto("warpButton", hud, false);
        // Setor places each sector at x = ordem × 100: Field 0, City 100, Market 200, Battle 300,
        // all inactive. Child order under Sectors follows these calls, and the green teleporter
        // below reads the Market as child 2.
        SectorScript campo = Setor(setores, "Field", 0, nomeSetor, nomeMundo);
        SectorScript cidade = Setor(setores, "City", 1, nomeSetor, nomeMundo);
        Setor(setores, "Market", 2, nomeSetor, nomeMundo);
        sectorManager.battleSector = Setor(setores, "Battle", 3, nomeSetor, nomeMundo);
        sectorManager.battleSector.musicSector = musica.somBattle;
        // The dungeon's copy has no world to move the pet in: its sectors stand still, so the
        // player stays where its stage puts it.
        if (!comPets) foreach (Transform setor in setores.transform) setor.GetComponent<SectorScript>().enabled = false;
        GameObject telaWarp = Objeto("warpDecideScreen", hud, false);
        telaWarp.AddComponent<WarpDecideScreen>().imageSectorsParent = Objeto("sectorImages", telaWarp);
        GameObject telaAtivar = Objeto("activateTeleporterScreen", hud, false);
        telaAtivar.AddComponent<ActivateTeleporterScreen>().precoText = Texto("price", telaAtivar);
        // The City's teleporter at x = 3 leads to the Field, and the Field's at x = -3 leads back
        // to the City. Every teleporter shares the two warp screens.
        Teleportador(cidade, campo, 3, telaWarp, telaAtivar);
        Teleportador(campo, cidade, -3, telaWarp, telaAtivar);
        // This teleporter stands in the City at x = -3 and leads to child 2 of Sectors, the
        // Market. Its unlockWithLastEgg is set.
        Teleportador(cidade.gameObject, "greenTeleporter", setores.transform.GetChild(2).GetComponent<SectorScript>(), -3, telaWarp, telaAtivar).unlockWithLastEgg = true;
        GameObject placa = Com<PlacaTvText>("sign", cidade.gameObject).gameObject.Em(-6, -2);
        placa.GetComponent<PlacaTvText>().button = Objeto("signButton", hud, false);
        Caixa(placa, 1, 1, true);
        GameObject caminhoBloqueado = Objeto("wall", cidade.gameObject).Em(0, -6);
        caminhoBloqueado.tag = "blockingPath";
        // The City's wall is a solid 10 by 1 box, tagged "blockingPath" on the "block" layer, 6
        // units below the sector's centre.
        caminhoBloqueado.layer = LayerMask.NameToLayer("block");
        Caixa(caminhoBloqueado, 10, 1, false);
        // The two Field enemies stand at x = 6 and x = -6, 3 units up.
        Inimigo(campo.gameObject, "dragonEnemy", natures.dragon, 6);
        Inimigo(campo.gameObject, "aquaticEnemy", natures.aquatic, -6);
        // These pickups are bare tagged triggers with no script. The City holds a separate
        // EggInCity object with the same name, "blueEgg".
        Coleta(campo.gameObject, "blueEgg", "EggUnlocker", 3);
        Coleta(campo.gameObject, "crestLuzAmizade", "crestUnlocker", -3);
        Com<EggInCity>("blueEgg", cidade.gameObject);
        var barreira = Com<CrestBlocker>("luzCrest", campo.gameObject);
        // The crest barrier is a black sprite 10 units up, with a solid 4 by 1 box.
        barreira.barrier = Com<SpriteRenderer>("barrier", barreira.gameObject).gameObject.Em(0, 10);
        barreira.barrier.GetComponent<SpriteRenderer>().color = Color.black;
        Caixa(barreira.barrier, 4, 1, false);
        GameObject bloco = Com<DestroyBlockScript>("block", campo.gameObject).gameObject.Em(0, -8);
        Caixa(bloco, 1, 1, false);
        Caixa(Com<EggsScript>("egg", campo.gameObject).gameObject.Em(-6, -5), 1, 1, true);

        // The pets: two egg lines, the blue one locked behind its egg, and the numemon pet.
        GameObject pinico = Objeto("pinicoPref", managers, false);
        pinico.tag = "pinico";
        Caixa(pinico, 1, 1, true);
        // Bundles the shared controller, panel and menus, so each Cria call passes only what
        // differs between pets.
        var pet = new PetsDoMundo { controle = controle, painel = painelPet, menuPrincipal = menuPrincipal, battleMenu = battleMenu, alvo = alvo, botaoBatalha = botaoBatalha, botaoQuiz = botaoQuiz };
        PlayerStats redBaby = null, blueBaby = null, redRookie = null, blueRookie = null, redChampion = null;
        // Pets exist only with comPets; otherwise these variables stay null. Every Entrada call
        // that reads them sits under the same test, since Entrada reads pet.nomePet.
        if (comPets)
        {
            // The numemon pet comes first: a new save opens the egg screen over it.
            controle.numemonPet = pet.Cria("numemon", eggLine.numemonLine, natures.dark, stages.champion, comidas.mush, comidas.meat).gameObject;
            redBaby = pet.Cria("redBaby", eggLine.redEgg, natures.baby, stages.training, comidas.meat, comidas.leaf);
            blueBaby = pet.Cria("blueBaby", eggLine.blueEgg, natures.baby, stages.training, comidas.chicken, comidas.mush);
            redRookie = pet.Cria("redRookie", eggLine.redEgg, natures.dragon, stages.rookie, comidas.meat, comidas.mush);
            blueRookie = pet.Cria("blueRookie", eggLine.blueEgg, natures.aquatic, stages.rookie, comidas.chicken, comidas.leaf);
            redChampion = pet.Cria("redChampion", eggLine.redEgg, natures.dragon, stages.champion, comidas.meat, comidas.chicken);
        }
        // The poop template is inactive under Managers. It has an active "idle" child, an inactive
        // "cleaning" child and a 1 by 1 trigger.
        controle.cocoPref = Objeto("coco", managers, false);
        var coco = controle.cocoPref.AddComponent<CocoPref>();
        coco.cocoParado = Objeto("idle", controle.cocoPref);
        coco.cocoLimpando = Objeto("cleaning", controle.cocoPref, false);
        Caixa(controle.cocoPref, 1, 1, true);
        controle.getItemAnim = Objeto("getItemAnim", hud, false);
        var itemAnim = controle.getItemAnim.AddComponent<GetItemAnimScript>();
        itemAnim.spriteItem = Com<SpriteRenderer>("item", controle.getItemAnim).gameObject;
        itemAnim.quantText = Texto("quantity", controle.getItemAnim);
        // Adds five blank frames, "food0" to "food4".
        itemAnim.imageList.AddRange(Quadros("food", 5));
        controle.getItemAnim.AddComponent<DestroiComTempo>().desativa = true;
        controle.getItemAnim.GetComponent<DestroiComTempo>().tempo = 2;
        controle.chipGainedLabel = Rotulo("chipGainedLabel", hud);
        controle.expGainedLabel = Rotulo("expGainedLabel", hud);
        // These positions are relative to the Battle sector at x = 300. In world terms the pet
        // stands at (297, 0), the enemy at (303, 0), mid at (297, -1) and bot at (297, -2).
        controle.posBattlePet = Objeto("posBattlePet", sectorManager.battleSector.gameObject).Em(-3, 0);
        controle.posBattleInimigo = Objeto("posBattleEnemy", sectorManager.battleSector.gameObject).Em(3, 0);
        controle.posBattleMid = Objeto("posBattleMid", sectorManager.battleSector.gameObject).Em(-3, -1);
        controle.possBattleBot = Objeto("posBattleBot", sectorManager.battleSector.gameObject).Em(-3, -2);
        // Prefabs the scripts clone and never switch on themselves stand active in an inactive holder.
        GameObject prefabs = Objeto("prefabs", managers, false);
        controle.autoPilotButton = Objeto("autoPilotButton", prefabs);
        controle.autoPilotButton.AddComponent<AutoPilot>();
        controle.buttonPressedSound = Com<AudioSource>("buttonSound", managers).gameObject;
        // The auto-pilot warps from the City, which its warp switches off; it is reached by its button, not walked on.
        controle.autoPilotTeleporter = Teleportador(cidade.gameObject, "autoPilotTeleporter", campo, 0, telaWarp, telaAtivar, false).gameObject;

        // The egg screen: a base entry per egg line, opened over the first pet on a new save.
        controle.eggs = Objeto("eggs", hud, false);
        if (comPets)
        {
            // The egg screen holds one base entry per egg line. Red starts unlocked; blue carries
            // the egg name "blueEgg", so Entrada marks it locked.
            Entrada(controle.eggs, redBaby, null, true, "");
            Entrada(controle.eggs, blueBaby, null, true, "blueEgg");
        }
        var fechaOvos = Com<CloseEggsFirst>("closeButton", controle.eggs);
        fechaOvos.gameObject.AddComponent<Button>();
        fechaOvos.label = Texto("label", fechaOvos.gameObject);

        // The codex: the egg-line panels of evolution entries, and how much of it is filled.
        var hudManager = Com<HudCanvasManager>("HudCanvasManager", hud);
        hudManager.statsScreen = Objeto("statsScreen", hud, false);
        // Mostra runs here so the stats screen, not the manager's own object, holds the manager's
        // missing Texts, Sliders and Images. Preenche's later pass over the HUD finds them set and
        // leaves them alone.
        Mostra(hudManager, hudManager.statsScreen);
        hudManager.setAllTrainingPoints = Com<Toggle>("allPoints", hudManager.statsScreen);
        Com<StatsUpButton>("statsUp", hudManager.statsScreen).button = Objeto("button", hudManager.statsScreen);
        foreach (bool gosta in new[] { true, false })
        {
            var comida = Com<FoodDisplay>(gosta ? "likes" : "hates", hudManager.statsScreen);
            comida.gameObject.AddComponent<Image>();
            comida.isLikeDisplay = gosta;
        }
        Com<StatsScreenButton>("statsButton", hud);
        var pocao = Com<PotionManager>("potions", hud);
        pocao.quantidade = Texto("quantity", pocao.gameObject);
        Com<PedraFilosofal>("philosopherStone", hud);
        Com<EnergyShield>("energyShield", hud);
        // Each line panel holds its entries in a "content" child: an evolution closes the panel.
        GameObject codex = Objeto("codex", hud);
        // Both line panels start inactive. Their "content" children hold the evolution entries.
        hudManager.redEggLine = Objeto("redEggLine", codex, false);
        hudManager.blueEggLine = Objeto("blueEggLine", codex, false);
        GameObject red = Objeto("content", hudManager.redEggLine), blue = Objeto("content", hudManager.blueEggLine);
        if (comPets)
        {
            Entrada(red, redBaby, null, true, "");
            // The red line runs baby, then rookie at level 5 from the baby, then champion at level
            // 15 from the rookie. The blue line runs baby, then rookie at level 5.
            Entrada(red, redRookie, redBaby, false, "").levelEvo = 5;
            Entrada(red, redChampion, redRookie, false, "").levelEvo = 15;
            Entrada(blue, blueBaby, null, true, "blueEgg");
            Entrada(blue, blueRookie, blueBaby, false, "").levelEvo = 5;
        }
        Com<ConfirmReversion>("confirmReversion", codex);
        GameObject evoAnim = Objeto("evoAnimation", hud, false);
        var evoSprite = Com<SpriteRenderer>("sprite", evoAnim).gameObject.AddComponent<SpriteAnimScript>();
        evoSprite.sprites = Quadros("evolution", 2);
        // The flash starts inactive and DestroiComTempo times it at 0.2 s. The sprite animates two
        // frames, "evolution0" and "evolution1".
        evoAnim.AddComponent<EvoAnimation>().flash = Objeto("flash", evoAnim, false);
        evoAnim.GetComponent<EvoAnimation>().flash.AddComponent<DestroiComTempo>().tempo = 0.2f;
        var crestCoragem = Com<coragemCrest>("coragemCrestImage", hud);
        crestCoragem.gameObject.AddComponent<Image>().color = Color.black;
        crestCoragem.nomeCrest = "coragemCrest";
        // The completion bar sits on the red line panel. Its evoParent is that panel's "content",
        // which holds the red entries.
        var completo = Com<EvoCompletitionBar>("evoCompletition", hudManager.redEggLine);
        completo.gameObject.AddComponent<Slider>();
        completo.evoParent = red.transform;

        // Feeding, potty, petting, cleaning and walking, from the main menu.
        var menuComida = Com<ShowButtonsFeedMenu>("feedMenu", painelMenu);
        // Makes one drag button for each food, potion included. Comida builds each button's
        // templates beside it in the feed menu.
        menuComida.buttons = new[] { Comida(menuComida.gameObject, comidas.meat), Comida(menuComida.gameObject, comidas.chicken),
            Comida(menuComida.gameObject, comidas.leaf), Comida(menuComida.gameObject, comidas.mush), Comida(menuComida.gameObject, comidas.potion) };
        var botaoPinico = Com<PinicoButtonDrag>("pinicoButton", painelMenu);
        botaoPinico.pinicoPref = pinico;
        botaoPinico.pinicoDragIcon = Objeto("pinicoDragIcon", hud, false);
        var carinho = Com<PetButtonDrag>("petButton", painelMenu);
        carinho.pinicoDragIcon = Objeto("handDragIcon", hud, false);
        var mao = carinho.pinicoDragIcon.AddComponent<PetHandEffectArea>();
        // The happiness template is inactive under Managers, tagged "felicidade", with a 1 by 1
        // trigger and a 1 s timer.
        mao.felicidadePref = Objeto("happinessPref", managers, false);
        mao.felicidadePref.tag = "felicidade";
        mao.felicidadePref.AddComponent<DestroiComTempo>().tempo = 1;
        Caixa(mao.felicidadePref, 1, 1, true);
        var limpa = Com<CleanCocoIcon>("cleanIcon", hud, false);
        limpa.detector = Objeto("broomDetector", managers, false);
        limpa.detector.tag = "cleanBroom";
        Caixa(limpa.detector, 1, 1, true);
        limpa.detector.AddComponent<DestroiComTempo>().tempo = 0.2f;
        // The clean button the main menu adds to its panel: held down, it shows the broom.
        var botaoLimpa = Com<PetButtonDrag>("cleanButton", prefabs);
        // The clean button's held icon is the clean icon itself. The button waits in the inactive
        // prefabs holder and is handed to CleanButtonAdd.
        botaoLimpa.pinicoDragIcon = limpa.gameObject;
        menuPrincipal.AddComponent<CleanButtonAdd>().cleanButton = botaoLimpa.gameObject;
        var andar = Com<MoveToButton>("moveToButton", hud, false);
        andar.movingToIcon = Objeto("movingToIcon", managers, false);
        andar.movingToIcon.AddComponent<MoveToChecker>();
        Caixa(andar.movingToIcon, 0.5f, 0.5f, true);
        andar.movingToIcon.AddComponent<DestroiComTempo>().tempo = 1;

        // The shop, the gift, the achievements, the tamer stats, the pen drive and the quiz block.
        foreach (var comida in new[] { comidas.meat, comidas.chicken, comidas.leaf, comidas.mush, comidas.potion })
        {
            // One inactive stall is made per food, named from the enum value (such as
            // "meatVending"), each at price 5.
            var loja = Com<FoodVending>(comida + "Vending", hud, false);
            loja.comidaVendida = comida;
            loja.preco = 5;
        }
        var presente = Com<TanemonGift>("gift", hud, false);
        presente.quantidadeRecebida = 3;
        presente.tanemonGetPrize = Objeto("claimButton", presente.gameObject, false);
        presente.tanemonTomorrow = Objeto("comeBackTomorrow", presente.gameObject, false);
        // The gift button's listener only switches the gift panel on.
        Com<Button>("giftButton", hud).onClick.AddListener(() => presente.gameObject.SetActive(true));
        GameObject conquistas = Objeto("achievements", hud, false);
        foreach (var nome in new[] { "10days", "50days", "100days", "500days", "level50", "level150", "level300", "dragonKillsAchiev", "florestKillsAchiev" })
        {
            var conquista = Com<Achievment>(nome, conquistas);
            conquista.buttonAchiev = Com<Button>("button", conquista.gameObject);
            conquista.buttonAchiev.gameObject.AddComponent<Image>();
        }
        Com<TamerStatsControler>("tamerStats", hud, false);
        GameObject penDrive = Objeto("penDrive", hud, false);
        var slot0 = Com<PenDriveSlot>("slot0", penDrive);
        var slot1 = Com<PenDriveSlot>("slot1", penDrive);
        // slot0 keeps the slotNum the script starts with; only slot1 is set, to 1.
        slot1.slotNum = 1;
        penDrive.AddComponent<PenDriveManager>().slots = new[] { slot0.gameObject, slot1.gameObject };
        foreach (var premio in new[] { prizeType.levelUp, prizeType.timeWarp })
            Com<videoAdScript>(premio + "Ad", hud).prize = premio;
        // The golden apple stands in the City at (4, -2). It is a tagged trigger carrying a
        // level-up ad.
        GameObject maca = Objeto("goldenApple", cidade.gameObject).Em(4, -2);
        maca.tag = "goldenApple";
        maca.AddComponent<videoAdScript>().prize = prizeType.levelUp;
        Caixa(maca, 1, 1, true);
        var quizControle = Com<QuizBlockControler>("QuizBlockControler", hud);
        quizControle.quizMusic = new AudioClip { name = "quizMusic" };
        var quiz = Com<QuizBlockScript>("quizBlock", campo.gameObject);
        quiz.gameObject.Em(0, 6).tag = "QuizBlock";
        Caixa(quiz.gameObject, 1, 1, false);
        quiz.quizBlockName = "quizBlock1";
        quiz.prizeChips = 5;
        quiz.canvasMiniGame = Objeto("quizGame", hud, false);
        // Nine stamps sit in the inactive minigame canvas and are stored in order in stamps[0] to
        // stamps[8]. Each animates two frames at speed 0.3.
        quiz.stamps = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            var carimbo = Com<SpriteRenderer>("stamp" + i, quiz.canvasMiniGame).gameObject.AddComponent<SpriteAnimScript>();
            carimbo.sprites = Quadros("stamp", 2);
            carimbo.velocidade = 0.3f;
            quiz.stamps[i] = carimbo.gameObject;
        }
        quiz.dificultySlider = Com<Slider>("difficulty", quiz.canvasMiniGame);
        quiz.dificultySlider.minValue = 0.5f;
        quiz.dificultySlider.maxValue = 2;
        // The quiz block sits in the Field, outside the HUD, so Preenche would give its empty
        // Texts, Sliders and Images only hidden placeholders. Mostra builds them on the minigame
        // canvas instead, and the difficulty slider set above, ranging from 0.5 to 2, is left as
        // it is.
        Mostra(quiz, quiz.canvasMiniGame);

        // What the dungeon run shows over any scene: loading, gold and rubies.
        var telaDeCarga = Com<LoadingScreen>("LoadingScreen", managers);
        // The loading canvas starts inactive, and its bar is an Image.
        telaDeCarga.canvas = Objeto("loadingCanvas", telaDeCarga.gameObject, false);
        telaDeCarga.bar2 = Com<Image>("bar", telaDeCarga.canvas);
        var ouro = Com<GoldDisplayManager>("goldDisplay", hud);
        ouro.goldTx = Texto("gold", ouro.gameObject);
        var rubis = Com<RubyDisplayManager>("rubyDisplay", hud);
        rubis.rubyTx = Texto("rubies", rubis.gameObject);
        // The battle HUD receives the battle camera and battle menu built above.
        BatalhaHud(hud, cameraBatalha, battleMenu);
        // This runs after everything above is set, over the whole root with the HUD as its screen,
        // so only references that are still empty get filled.
        Preenche(main, hud);
    }

    /// <summary>
    /// Holds the HUD texts, bars and mood icon that every pet built by Cria shares.
    /// </summary>
    class PainelPet
    {
        public Text level, vida;
        public Slider hp, exp, fome, felicidade, amor;
        public MoodIcon mood;
    }

    class PetsDoMundo
    {
        public MainPetControler controle;
        public PainelPet painel;
        public GameObject menuPrincipal, battleMenu, alvo, botaoBatalha, botaoQuiz;

        public PlayerStats Cria(string nome, eggLine linha, natures tipo, stages stage, comidas gosta, comidas odeia)
        {
            // Each pet is an inactive child of the MainPetControler, in creation order.
            GameObject pet = Objeto(nome, controle.gameObject, false);
            pet.tag = "Player";
            var corpo = pet.AddComponent<Rigidbody2D>();
            // Gravity scale is 0, where the dungeon player has 3.
            corpo.gravityScale = 0;
            Caixa(pet, 1, 1, false);
            var stats = pet.AddComponent<PlayerStats>();
            stats.nomePet = nome; stats.eggEvoLine = linha; stats.tipo = tipo; stats.stageAtual = stage;
            stats.comidaFavorita = gosta; stats.comidaOdiada = odeia;
            stats.vidaMax = 100; stats.expMax = 10; stats.level = 1; stats.fome = 500; stats.felicidade = 500; stats.amor = 500;
            stats.power = stats.speed = stats.defense = stats.wisdom = stats.luck = 1;
            stats.body = corpo;
            // Each pet writes to the same shared texts and bars in the panel.
            stats.levelTx = painel.level; stats.vidaAtualTx = painel.vida;
            stats.hpBar = painel.hp; stats.expBar = painel.exp; stats.fomeBar = painel.fome; stats.felicidadeBar = painel.felicidade; stats.amorBar = painel.amor;
            stats.moodObject = painel.mood.gameObject;
            stats.battleMenu = battleMenu; stats.menuPrincipal = menuPrincipal;
            var batalha = pet.AddComponent<BattleScript>();
            var andar = pet.AddComponent<PlayerMoviment>();
            andar.velocidade = 1;
            andar.playerTransform = pet.transform;
            var sprite = Com<SpriteRenderer>("sprite", pet);
            Objeto("HUD", Objeto("CanvasUI", pet));
            Objeto("CanvasMiniBar", pet);
            var anim = sprite.gameObject.AddComponent<SpriteAnimScript>();
            // The frames are named after the pet, such as "redBaby0" and "redBaby1". Frame 0 is
            // shown while the animation stays disabled.
            anim.sprites = Quadros(nome, 2);
            anim.velocidade = 0.2f;
            anim.enabled = false;
            sprite.sprite = anim.sprites[0];
            stats.playerIdle = sprite;
            andar.spriteObject = batalha.petSprite = sprite.gameObject;
            batalha.menuPrincipal = menuPrincipal; batalha.battleMenu = battleMenu;
            batalha.acaoRate = 5;
            batalha.skillsParent = Objeto("skills", pet);
            // The pet's shot deals 5 damage at speed 0.1.
            Tiro(batalha.skillsParent, 5, 0.1f);
            var detector = Com<DetectorDeInimigo>("detector", pet);
            // The detector is an 8 by 8 trigger around the pet. It is given the lock marker and
            // the battle and quiz buttons.
            Caixa(detector.gameObject, 8, 8, true);
            detector.alvoSprite = alvo; detector.iniciaBattle = botaoBatalha; detector.iniciaQuizBlockButton = botaoQuiz;
            batalha.detectorInimigo = detector.gameObject;
            return stats;
        }
    }

    /// <summary>The shot template a pet or an enemy fires: child 0 of its skills.</summary>
    static GameObject Tiro(GameObject pai, int dano, float velocidade)
    {
        // The template starts inactive and is set to direction right, with a 1 by 1 hit effect
        // lasting 0.5 s and a 0.5 by 0.5 trigger.
        GameObject tiro = Objeto("shot", pai, false);
        tiro.tag = "skill";
        tiro.AddComponent<DamageSkillScript>().danoBaseSkill = dano;
        var direcao = tiro.AddComponent<ProjetilDirecao>();
        direcao.velocidade = velocidade;
        direcao.direcao = Vector3.right;
        var efeito = tiro.AddComponent<EffectSkillPref>();
        efeito.pref = Objeto("hitEffect", tiro, false);
        efeito.pref.AddComponent<DestroiComTempo>().tempo = 0.5f;
        Caixa(tiro, 0.5f, 0.5f, true);
        return tiro;
    }

    static SectorScript Setor(GameObject setores, string nome, int ordem, Text nomeSetor, Text nomeMundo)
    {
        // Each sector is 100 units further right than the one before it and starts inactive.
        GameObject setor = Objeto(nome, setores, false).Em(ordem * 100, 0);
        var script = setor.AddComponent<SectorScript>();
        script.sectorName = nome;
        script.worldName = "Green Island";
        script.sectorNameTx = nomeSetor;
        script.worldNameTx = nomeMundo;
        // The start marker sits at local (0, -2); for the City that is (100, -2).
        script.posInicialSector = Objeto("start", setor).Em(0, -2);
        script.musicSector = new AudioClip { name = nome + "Music" };
        return script;
    }

    static Teleporter Teleportador(SectorScript de, SectorScript para, float x, GameObject telaWarp, GameObject telaAtivar)
    {
        return Teleportador(de.gameObject, "teleporter", para, x, telaWarp, telaAtivar);
    }

    /// <summary>A teleporter in de that warps to para; one the pet can step on has a trigger box.</summary>
    static Teleporter Teleportador(GameObject de, string nome, SectorScript para, float x, GameObject telaWarp, GameObject telaAtivar, bool pisavel = true)
    {
        // Each teleporter stands 2 units up at the given local x. It has an inactive globe and
        // costs 100 to activate.
        var teleporter = Com<Teleporter>(nome, de).gameObject.Em(x, 2).GetComponent<Teleporter>();
        teleporter.sectorToTeleport = para.gameObject;
        teleporter.warpDecideScreen = telaWarp;
        teleporter.activateDecideScreen = telaAtivar;
        teleporter.teleporterGlobe = Objeto("globe", teleporter.gameObject, false);
        teleporter.priceToActivate = 100;
        // Only the auto-pilot teleporter passes pisavel false, so it gets no box.
        if (pisavel) Caixa(teleporter.gameObject, 1, 1, true);
        return teleporter;
    }

    static void Coleta(GameObject setor, string nome, string tag, float x)
    {
        GameObject coleta = Objeto(nome, setor).Em(x, -2);
        coleta.tag = tag;
        Caixa(coleta, 1, 1, true);
    }

    static void Inimigo(GameObject setor, string nome, natures tipo, float x)
    {
        GameObject inimigo = Objeto(nome, setor).Em(x, 3);
        // Each enemy gets a solid 1 by 1 box, rookie stats of 30 life, power 2 and 5 exp, and a
        // shot dealing 3.
        inimigo.tag = "Player";
        Caixa(inimigo, 1, 1, false);
        var stats = inimigo.AddComponent<MonsterStats>();
        stats.tipo = tipo; stats.stage = stages.rookie;
        stats.vida = 30; stats.power = 2; stats.defense = 1; stats.speed = 1; stats.exp = 5; stats.level = 1;
        stats.skillsPai = Objeto("skills", inimigo);
        // Tiro sets the direction right; here it is turned to left, and the speed comes in as
        // -0.1.
        Tiro(stats.skillsPai, 3, -0.1f).GetComponent<ProjetilDirecao>().direcao = Vector3.left;
        // The enemy stands in the Field, outside the HUD, so Mostra builds its stats' missing
        // Texts, Sliders and Images on its own "Canvas" child.
        Mostra(stats, Objeto("Canvas", inimigo));
        stats.digimonSprite = Com<SpriteRenderer>("sprite", inimigo).gameObject;
    }

    static void Missao(GameObject pai, MissionType tipo, int quantidade, int dias, int chips, int medalhas)
    {
        // The mission is named from the enum value, such as "battleMission", and starts inactive.
        // Each one gives 20 exp and 2 meat besides the chips and medals passed in.
        var missao = Com<MissionScript>(tipo + "Mission", pai, false);
        missao.missionType = tipo;
        missao.quantidade = quantidade;
        missao.daysToComplete = dias;
        missao.premioChips = chips;
        missao.exp = 20;
        missao.meatPrize = 2;
        missao.medals = medalhas;
    }

    static EvoButton Entrada(GameObject pai, PlayerStats pet, PlayerStats antes, bool base_, string ovo)
    {
        // The entry is named after the pet, such as "redBabyEntry". Its children are the image, a
        // "level" holder with an icon, and the level text, in that order.
        var entrada = Com<EvoButton>(pet.nomePet + "Entry", pai);
        entrada.digimonEvo = pet.gameObject;
        entrada.preEvolution = antes != null ? antes.gameObject : null;
        entrada.digimonBase = base_;
        // Only entries built with an egg name start locked; in Raiz only blueBaby's entries get
        // one.
        entrada.locked = ovo != "";
        entrada.nomeEgg = ovo;
        entrada.moodNecessario = moods.normal;
        entrada.digimonImage = Com<Image>("image", entrada.gameObject).gameObject;
        Com<Image>("icon", Objeto("level", entrada.gameObject));
        entrada.levelTx = Texto("levelText", entrada.gameObject);
        return entrada;
    }

    static GameObject Comida(GameObject menu, comidas tipo)
    {
        // The button is named from the enum, such as "meatButton". Its inactive food template,
        // tagged "comida" with ItemStats naming the food, and its inactive drag icon sit beside it
        // in the menu.
        var botao = Com<FeedButtonDrag>(tipo + "Button", menu);
        botao.meatPref = Objeto(tipo + "Pref", menu, false);
        botao.dragMeatIcon = Objeto(tipo + "DragIcon", menu, false);
        botao.meatPref.tag = "comida";
        botao.meatPref.AddComponent<ItemStats>().tipoComida = tipo;
        Caixa(botao.meatPref, 1, 1, true);
        return botao.gameObject;
    }

    static GameObject Rotulo(string nome, GameObject hud)
    {
        // The label starts inactive and has a quantity text. DestroiComTempo times it at 1.5 s.
        var rotulo = Com<itemGainedLabel>(nome, hud, false);
        rotulo.quantidade = Texto("quantity", rotulo.gameObject);
        rotulo.gameObject.AddComponent<DestroiComTempo>().tempo = 1.5f;
        return rotulo.gameObject;
    }

    /// <summary>The battle HUD: the card manager, the modes, the dodge and the item display.</summary>
    static void BatalhaHud(GameObject hud, Camera cameraBatalha, GameObject battleMenu)
    {
        GameObject batalha = Objeto("battleHud", hud);
        var cartas = Com<BattleChipManager>("BattleChipManager", batalha);
        cartas.battleCamera = cameraBatalha;
        cartas.chargeBarRate = 25;
        cartas.aliadoIconTipo = Com<Image>("allyType", batalha).gameObject;
        cartas.enemyIconTipo = Com<Image>("enemyType", batalha).gameObject;
        cartas.battleHud = battleMenu;
        // The charge bar's maximum is 500, and the bar also serves as its own parent field.
        cartas.timerBar = Barra("chargeBar", batalha, 500);
        cartas.parentChargeBar = cartas.timerBar.gameObject;
        cartas.parentChips = Objeto("chips", batalha);
        cartas.slot1 = Com<Animator>("slot1", cartas.parentChips).gameObject;
        cartas.slot2 = Com<Animator>("slot2", cartas.parentChips).gameObject;
        cartas.slot3 = Com<Animator>("slot3", cartas.parentChips).gameObject;
        // The two free cards are power and block. The paid cards are cure, costing 2 meat, and
        // extra attack, costing 20 bits.
        cartas.chipsFree = new[] { Carta(cartas.parentChips, tipoBattleChip.powerChip, custoChip.free, 0), Carta(cartas.parentChips, tipoBattleChip.blockChip, custoChip.free, 0) };
        cartas.chips = new[] { Carta(cartas.parentChips, tipoBattleChip.cureChip, custoChip.meat, 2), Carta(cartas.parentChips, tipoBattleChip.extraAttack, custoChip.bits, 20) };
        cartas.aimPointer = Com<Animator>("aimPointer", batalha).gameObject;
        GameObject mira = Objeto("aim", cartas.aimPointer);
        Objeto("start", mira);
        // The aim's end marker is one unit to the right of its start.
        Objeto("end", mira).Em(1, 0);
        Objeto("Image", Com<BattleMode>("BattleMode", battleMenu).gameObject, false);
        var esquiva = Com<DogdeManager>("DogdeManager", batalha);
        // The stamina bar's maximum is 100, and the dodge button starts off.
        esquiva.staminaSlider = Barra("staminaBar", batalha, 100);
        esquiva.dodgeButton = Com<DodgeButton>("dodgeButton", batalha, false).gameObject;
        Com<StopAim>("stopAim", batalha);
        Com<BattleItemDisplay>("itemDisplay", batalha);
    }

    static GameObject Carta(GameObject pai, tipoBattleChip tipo, custoChip custo, int preco)
    {
        // Each card is made with a RectTransform and switched off before its fields are set. Its
        // children are the use button first and the lock image second.
        var carta = new GameObject(tipo + "Card", typeof(RectTransform)).AddComponent<BattleChipScript>();
        carta.transform.SetParent(pai.transform, false);
        carta.gameObject.SetActive(false);
        carta.tipo = tipo;
        carta.tipoCusto = custo;
        carta.price = preco;
        Objeto("useButton", carta.gameObject);
        carta.cantUseImage = Objeto("lock", carta.gameObject);
        return carta.gameObject;
    }
}
