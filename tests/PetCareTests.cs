/*
 * Checks the pet's care simulation in the world scene. This covers the clock and day change and
 * the status ticks for hunger, happiness, love, life and experience. It also covers the potty and
 * cleaning cycle, feeding by drag, petting, levelling, potions, the stats screen, restoring the
 * pet after a restart, and the medal reset. Each test sets PlayerPrefs before Inicia to choose a
 * starting save and changes Pet fields directly. It then advances time with Engine.Run or
 * Engine.Step and compares fields, texts and PlayerPrefs. Several expected numbers are derived
 * from those starting values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PetCareTests : TesteDoMundo
{
    [Fact]
    public void ODiaMudaAs360Horas()
    {
        // Starting at hour 355 of day 4, the saved hour reads 359 after 0.9 seconds. Another 0.7
        // seconds passes 360 and turns day 4 into day 5.
        PlayerPrefs.SetInt("diaAtual", 4);
        PlayerPrefs.SetFloat("horaAtualSaved", 355);
        Inicia();
        Pet.vidaAtual = 40;
        Engine.Run(0.9f);
        Assert.Equal(359f, PlayerPrefs.GetFloat("horaAtualSaved"));
        // Only the z component of the clock hand's rotation is compared with Euler(0, 180, 359),
        // to four decimals.
        Assert.Equal(Quaternion.Euler(0, 180, 359).z, TimeControler.script.ponteiro.transform.rotation.z, 4);

        Engine.Run(0.7f);
        // Day 5 shows "Double Xp Day!". At the change hunger reads 200, life 100, and a mission
        // starts with its icon shown.
        Assert.Equal("day 5", TimeControler.script.diaAtualText.text);
        Assert.Equal("Double Xp Day!", TimeControler.script.eventoDiaText.text);
        Assert.Equal(200, Pet.fome);
        Assert.Equal(100, Pet.vidaAtual);
        Assert.Equal(1, PlayerPrefs.GetInt("playingMission"));
        Assert.True(MissionControler.script.missionIcon.activeSelf);
        Assert.True(TimeControler.script.CanvasSleepAnimation.activeSelf);
        // The sleep animation first shows the old "Day 4", switches to "Day 5" within 9 seconds
        // and closes within 6 more.
        Assert.Equal("Day 4", TimeControler.script.sleepAnimDayText.text);
        Engine.Run(9);
        Assert.Equal("Day 5", TimeControler.script.sleepAnimDayText.text);
        Engine.Run(6);
        Assert.False(TimeControler.script.CanvasSleepAnimation.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ONovoDiaComunsOMissaoEmCursoANoiteEORelogio()
    {
        // With no saved day and the hour at 356, day 2 arrives within 0.9 seconds with the event
        // "Enemies are stronger!". A mission already in progress keeps startDayMission at 1.
        PlayerPrefs.SetFloat("horaAtualSaved", 356);
        PlayerPrefs.SetInt("longestLife", 7);
        Inicia();
        PlayerPrefs.SetInt("playingMission", 1);
        PlayerPrefs.SetInt("startDayMission", 1);
        Engine.Run(0.9f);
        Assert.Equal("day 2", TimeControler.script.diaAtualText.text);
        Assert.Equal("Enemies are stronger!", TimeControler.script.eventoDiaText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("startDayMission"));

        // Hour 300 reads as night after 10 seconds, with the night overlay alpha at least 0.55.
        // Hour 150 reads as morning, with the alpha at most 0.05.
        TimeControler.script.horaAtual = 300;
        Engine.Run(10);
        Assert.Equal(horaDoDia.noite, TimeControler.script.periodo);
        Assert.True(NightEffectScript.script.render.color.a >= 0.55f);
        TimeControler.script.horaAtual = 150;
        Engine.Run(10);
        Assert.Equal(horaDoDia.manha, TimeControler.script.periodo);
        Assert.True(NightEffectScript.script.render.color.a <= 0.05f);

        // saveTime keeps longestLife at 7 while the day is 2. Once the day is 9 it stores 9.
        TimeControler.script.saveTime();
        Assert.Equal(7, PlayerPrefs.GetInt("longestLife"));
        TimeControler.script.diaAtual = 9;
        TimeControler.script.saveTime();
        Assert.Equal(9, PlayerPrefs.GetInt("longestLife"));

        // hideTime toggles the first child: the first call hides it and the second shows it.
        TimeControler.script.hideTime();
        Assert.False(TimeControler.script.transform.GetChild(0).gameObject.activeSelf);
        TimeControler.script.hideTime();
        Assert.True(TimeControler.script.transform.GetChild(0).gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ACada5SegundosOPetFelizGanhaAmorEExp()
    {
        Inicia();
        // One tick from these values: hunger 950 to 945, life 50 to 51, happy mood with its
        // sprite, love 501, the happy effect, and happiness 985. expMax is raised to 100 first so
        // that no level-up consumes the 10 experience checked at the end.
        Pet.felicidade = 950;
        Pet.fome = 950;
        Pet.vidaAtual = 50;
        Pet.expMax = 100;
        Engine.Run(5.1f);
        Assert.Equal(945, Pet.fome);
        Assert.Equal(51, Pet.vidaAtual);
        Assert.Equal(moods.happy, Pet.moodAtual);
        Assert.Same(Pet.moodObject.GetComponent<MoodIcon>().happySprite, Pet.moodObject.GetComponent<Image>().sprite);
        Assert.Equal(501, Pet.amor);
        Assert.True(MainPetControler.script.happyEffect.activeSelf);
        Assert.Equal(985, Pet.felicidade);
        Assert.Equal(10, Pet.expAtual);
        Assert.Equal(945, PlayerPrefs.GetInt("fome"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void FomeTristezaRaivaEACrestDaAmizade()
    {
        Inicia();
        // At 300 hunger the pet asks for food on the first tick and happiness reads 450. Three
        // seconds later the request is gone, the mood is sad and love is 499.
        Pet.fome = 300;
        Engine.Run(5.1f);
        Assert.True(Pet.pedeComidaPref.activeSelf);
        Assert.Equal(450, Pet.felicidade);
        Engine.Run(3);
        Assert.False(Pet.pedeComidaPref.activeSelf);
        Assert.Equal(moods.sad, Pet.moodAtual);
        Assert.Equal(499, Pet.amor);

        // Happiness of 100 turns the mood angry within 8 seconds and love falls to 496.
        Pet.felicidade = 100;
        Engine.Run(8);
        Assert.Equal(moods.angry, Pet.moodAtual);
        Assert.Equal(496, Pet.amor);

        // With amizadeCrest set and happy values, life rises from 50 to 55 in one tick, against 50
        // to 51 without the crest in the earlier test.
        PlayerPrefs.SetInt("amizadeCrest", 1);
        Pet.fome = 600;
        Pet.felicidade = 950;
        Pet.moodAtual = moods.happy;
        Pet.vidaAtual = 50;
        Pet.expMax = 1000;
        Engine.Run(5);
        Assert.Equal(55, Pet.vidaAtual);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemPinicoOPetFazCocoEPerdeFelicidadeEAmor()
    {
        // Seeding Random with 3 makes the random potty timing repeat from run to run. The request
        // shows by 60.1 seconds. If ignored, within 24 more seconds a poop is spawned, mistakes
        // becomes 1, happiness is at most 535 and love drops by at least 90.
        Random.InitState(3);
        Inicia();
        Pet.fome = 1000;
        Pet.felicidade = 1000;
        Engine.Run(60.1f);
        Assert.True(Pet.pedePenicoPref.activeSelf);
        int amor = Pet.amor;
        Engine.Run(24);
        Assert.NotNull(Engine.Find("coco(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("mistakes"));
        Assert.True(Pet.felicidade <= 535);
        Assert.True(Pet.amor <= amor - 90);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OPinicoSoltoSobreOPetEvitaOCoco()
    {
        Random.InitState(3);
        Inicia();
        Pet.fome = 1000;
        Engine.Run(60.1f);
        Assert.True(Pet.pedePenicoPref.activeSelf);
        var pinico = Acha("pinicoButton").GetComponent<PinicoButtonDrag>();
        // A press and release on the pet without a drag does not answer the request.
        pinico.OnPointerDown(Toque(Pet.transform.position));
        pinico.OnPointerUp(Toque(Pet.transform.position));
        Engine.Step();
        Assert.True(Pet.pedePenicoPref.activeSelf);

        // Only the drag onto the pet clears the request and spawns the happinesPref clone (spelt
        // so in the asset name). No poop appears later and mistakes stays 0.
        Arrasta(pinico, Pet.transform.position);
        Engine.Step();
        Engine.Step();
        Assert.False(Pet.pedePenicoPref.activeSelf);
        Assert.NotNull(Engine.Find("happinesPref(Clone)"));
        Engine.Run(24);
        Assert.Null(Engine.Find("coco(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("mistakes"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AVassouraLimpaOCocoUmaVez()
    {
        Inicia();
        // The potty coroutine is started by name. After 24.1 seconds a poop exists and a
        // cleanButton clone shares the panel with pinicoButton.
        Pet.StartCoroutine("pedePenico");
        Engine.Run(24.1f);
        GameObject coco = Engine.Find("coco(Clone)");
        var limpar = Acha("cleanButton(Clone)").GetComponent<PetButtonDrag>();
        Assert.Same(Acha("pinicoButton").transform.parent, limpar.transform.parent);
        // Pressing on the poop shows the clean icon. After 0.6 seconds the chips are 20 with a
        // "+20" label and the poop's second child is active. The poop is gone 0.3 seconds later,
        // and chips stay 20, so the reward is paid once.
        limpar.OnPointerDown(Toque(coco.transform.position));
        Assert.True(Acha("cleanIcon").activeSelf);
        Engine.Run(0.6f);
        Assert.Equal(20, PlayerPrefs.GetInt("chips"));
        Assert.Equal("+20", Engine.Find("chipGainedLabel(Clone)").GetComponent<itemGainedLabel>().quantidade.text);
        Assert.True(coco.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(0.3f);
        Assert.True(coco == null);
        Assert.Equal(20, PlayerPrefs.GetInt("chips"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AComidaArrastadaAteOPetEhComida()
    {
        PlayerPrefs.SetInt("meat", 2);
        PlayerPrefs.SetInt("playingMission", 1);
        PlayerPrefs.SetInt("missionUpdate1", 1);
        PlayerPrefs.SetInt("missionAtualIndex", 3);
        PlayerPrefs.SetInt("missionGoal", 3);
        Inicia();
        // The nature is set to dark before feeding. Meat is in stock, so its button shows, while
        // chicken has none and its button is hidden.
        Pet.tipo = natures.dark;
        Assert.True(Acha("meatButton").activeSelf);
        Assert.False(Acha("chickenButton").activeSelf);
        var carne = Acha("meatButton").GetComponent<FeedButtonDrag>();
        // Dragging meat onto the pet drops the stock from 2 to 1 with the label "x1". After 0.1
        // seconds hunger has risen from 500 by 161 to 180, happiness is 575, love 510 and the diet
        // count 1. missionGoal stays 3 and the food clone is gone.
        Arrasta(carne, Pet.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("meat"));
        Assert.Equal("x1", carne.quantidadeTx.text);
        Assert.True(carne.quantidadeTx.gameObject.activeInHierarchy);
        Engine.Run(0.1f);
        Assert.InRange(Pet.fome, 500 + 161, 500 + 180);
        Assert.Equal(575, Pet.felicidade);
        Assert.Equal(510, Pet.amor);
        Assert.Equal(1, Pet.quantidadeDieta);
        Assert.Equal(3, PlayerPrefs.GetInt("missionGoal"));
        Assert.Null(Engine.Find("meatPref(Clone)"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ComidaOdiadaPocaoBarrigaCheiaEDieta()
    {
        Inicia();
        // Clones the scene's inactive food prefab named from the enum, for example "leafPref", and
        // activates the copy.
        GameObject Comida(comidas tipo)
        {
            var comida = Object.Instantiate(Acha(tipo + "Pref"));
            comida.SetActive(true);
            return comida;
        }
        // A hated leaf drops happiness to 300. With lealdadeCrest set, a second leaf leaves it at
        // 300.
        Pet.comeuAlgumaCoisa(Comida(comidas.leaf));
        Assert.Equal(300, Pet.felicidade);
        PlayerPrefs.SetInt("lealdadeCrest", 1);
        Pet.comeuAlgumaCoisa(Comida(comidas.leaf));
        Assert.Equal(300, Pet.felicidade);

        // A potion raises life from 10 to 60 and lowers happiness from 300 to 280. Hunger rises by
        // 161 to 180 less 30.
        Pet.vidaAtual = 10;
        Pet.fome = 300;
        Pet.comeuAlgumaCoisa(Comida(comidas.potion));
        Assert.Equal(60, Pet.vidaAtual);
        Assert.Equal(280, Pet.felicidade);
        Assert.InRange(Pet.fome, 300 + 161 - 30, 300 + 180 - 30);

        // With hunger at 999, a mushroom drops happiness from 280 to 180.
        Pet.fome = 999;
        Pet.comeuAlgumaCoisa(Comida(comidas.mush));
        Assert.Equal(180, Pet.felicidade);

        // After ten meats and a day end reached from hour 359 within 0.8 seconds, power is 2 and
        // the diet count is back to 0.
        PlayerPrefs.SetFloat("horaAtualSaved", 359);
        for (int i = 0; i < 10; i++) Pet.comeuAlgumaCoisa(Comida(comidas.meat));
        TimeControler.script.horaAtual = 359;
        Engine.Run(0.8f);
        Assert.Equal(2, Pet.power);
        Assert.Equal(0, Pet.quantidadeDieta);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OCarinhoDaFelicidade()
    {
        Inicia();
        Engine.Run(1);
        var carinho = Acha("petButton").GetComponent<PetButtonDrag>();
        // Holding the pet button on the pet shows its icon. After 2.1 seconds happiness is 506 to
        // 510, saved to PlayerPrefs, and releasing hides the icon.
        carinho.OnPointerDown(Toque(Pet.transform.position));
        Assert.True(carinho.pinicoDragIcon.activeSelf);
        Engine.Run(2.1f);
        Assert.InRange(Pet.felicidade, 506, 510);
        Assert.Equal(Pet.felicidade, PlayerPrefs.GetInt("felicidade"));
        carinho.OnPointerUp(Toque(Pet.transform.position));
        Assert.False(carinho.pinicoDragIcon.activeSelf);
        // Holding 5 units away from the pet spawns a happinessPref clone, which is destroyed
        // within a second.
        carinho.OnPointerDown(Toque(Pet.transform.position + new Vector3(5, 0, 0)));
        Engine.Run(2.1f);
        GameObject felicidade = Engine.Find("happinessPref(Clone)");
        Assert.NotNull(felicidade);
        Engine.Run(1);
        Assert.True(felicidade == null);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ExpCheiaSobeDeNivel()
    {
        Inicia();
        Pet.vidaAtual = 20;
        // An experience of 10 is enough for a level-up over two steps: level 2 with "Lv 2",
        // experience 0, 3 skill points, expMax 34, life 100 and level saved. The level-up
        // animation runs for about 2 seconds.
        Pet.expAtual = 10;
        Engine.Step();
        Engine.Step();
        Assert.Equal(2, Pet.level);
        Assert.Equal("Lv 2", Pet.levelTx.text);
        Assert.Equal(0, Pet.expAtual);
        Assert.Equal(3, Pet.skillPoints);
        Assert.Equal(34, Pet.expMax);
        Assert.Equal(100, Pet.vidaAtual);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.NotNull(Engine.Find("LevelUpAnim(Clone)"));
        Assert.True(Pet.animacaoLevel);
        Engine.Run(2.1f);
        Assert.False(Pet.animacaoLevel);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void CrestsAmorEExpEmDecimosEmDiaDobrado()
    {
        Inicia();
        // With coragemCrest set and love at 999, levelUp gives 5 skill points instead of 3.
        PlayerPrefs.SetInt("coragemCrest", 1);
        Pet.amor = 999;
        Pet.levelUp();
        Assert.Equal(5, Pet.skillPoints);

        Pet.expMax = 5000;
        // adicionaExp credits the pending amount in parts. Of 1005, 100 arrive at once, 1000 have
        // arrived after one second, and 5 are still pending.
        Pet.expToEarn = 1005;
        Pet.adicionaExp();
        Assert.Equal(100, Pet.expAtual);
        Engine.Run(1);
        Assert.Equal(1000, Pet.expAtual);
        Assert.Equal(5, Pet.expToEarn);
        Engine.Run(1);

        // On day 5, the double-experience day, 10 pending experience credits 20, giving 1020 with
        // a "+20" label.
        TimeControler.script.diaAtual = 5;
        Pet.expToEarn = 10;
        Pet.adicionaExp();
        Assert.Equal(1020, Pet.expAtual);
        Assert.Equal("+20", Engine.Find("expGainedLabel(Clone)").GetComponent<itemGainedLabel>().quantidade.text);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void APocaoEnchaOHpEOEstoqueFicaNoLimite()
    {
        // One use with 3 potions and pedraFilosofalLevel 1 fills life from 10 to 100 and leaves a
        // stock of 1, shown as "x1". It shows the warning for less than 4.1 seconds and the
        // stone's effect.
        PlayerPrefs.SetInt("potion", 3);
        PlayerPrefs.SetInt("pedraFilosofalLevel", 1);
        Inicia();
        var pocoes = Acha("potions").GetComponent<PotionManager>();
        Pet.vidaAtual = 10;
        pocoes.usaPotion();
        Assert.Equal(100, Pet.vidaAtual);
        Assert.Equal(1, PlayerPrefs.GetInt("potion"));
        Assert.Equal("x1", pocoes.quantidade.text);
        Assert.True(pocoes.textWarning.activeSelf);
        Assert.True(PedraFilosofal.script.efeito.activeSelf);
        Engine.Run(4.1f);
        Assert.False(pocoes.textWarning.activeSelf);

        // With no potions left, using one leaves life at 10.
        PlayerPrefs.SetInt("potion", 0);
        Pet.vidaAtual = 10;
        pocoes.usaPotion();
        Assert.Equal(10, Pet.vidaAtual);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ATelaDeStatsTreinaOsPontos()
    {
        Inicia();
        Pet.skillPoints = 3;
        Pet.saveStats();
        // The stats button opens the screen and hides the main menu. The texts show power 1,
        // "training", experience 10, 3 points, likes meat and hates leaf, and the statsUp button
        // shows after a step.
        Acha("statsButton").GetComponent<StatsScreenButton>().OnPointerUp(Toque(Vector3.zero));
        var hud = HudCanvasManager.script;
        Assert.True(hud.statsScreen.activeSelf);
        Assert.Same(hud.statsScreen.transform, hud.powerTxt.transform.parent);
        Assert.True(hud.evoStageTxt.gameObject.activeInHierarchy);
        Assert.False(Pet.menuPrincipal.activeSelf);
        Assert.Equal("1", hud.powerTxt.text);
        Assert.Equal("training", hud.evoStageTxt.text);
        Assert.Equal("10", hud.expAtualTxt.text);
        Assert.Equal("3", hud.skillPointsTxt.text);
        Assert.Equal("meat", hud.likeTxt.text);
        Assert.Equal("meatSprite", Acha("likes").GetComponent<Image>().sprite.name);
        Assert.Equal("leafSprite", Acha("hates").GetComponent<Image>().sprite.name);
        Engine.Step();
        Assert.True(Acha("statsUp").GetComponent<StatsUpButton>().button.activeSelf);

        // increaseStats(0) raises power to 2 and stores 2 remaining points. With
        // setAllTrainingPoints on, increaseStats(2) spends both on defense, taking it to 3.
        // increaseStats(4) then has no points left, so luck stays 1 and the statsUp button hides.
        hud.increaseStats(0);
        Assert.Equal(2, Pet.power);
        Assert.Equal("2", hud.powerTxt.text);
        Assert.Equal(2, PlayerPrefs.GetInt("skillPoints"));
        hud.setAllTrainingPoints.isOn = true;
        hud.increaseStats(2);
        Assert.Equal(3, Pet.defense);
        Assert.Equal(3, PlayerPrefs.GetInt("defensePoints"));
        hud.increaseStats(4);
        Assert.Equal(1, Pet.luck);
        Engine.Step();
        Assert.False(Acha("statsUp").GetComponent<StatsUpButton>().button.activeSelf);

        // openEvoLine shows the red egg's evolution line and hides stats. openMenu brings the main
        // menu back.
        hud.openEvoLine();
        Assert.True(hud.redEggLine.activeSelf);
        Assert.False(hud.statsScreen.activeSelf);
        hud.openMenu();
        Assert.True(Pet.menuPrincipal.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void UmSegundoInicioMostraOMesmoPet()
    {
        Inicia();
        // Stats are saved, and life 180 is saved again separately. After Quit, Reset and a new
        // Inicia, every value returns with vidaMax 200 and a normal mood. After one step the life
        // text reads "180/200".
        Pet.level = 7; Pet.expAtual = 12; Pet.expMax = 79; Pet.fome = 640; Pet.felicidade = 720; Pet.amor = 830;
        Pet.skillPoints = 4; Pet.power = 3; Pet.defense = 5;
        Pet.saveStats();
        Pet.vidaAtual = 180;
        Pet.saveStats();
        Engine.Quit();
        Engine.Reset();
        Inicia();
        Assert.Equal("redBaby", Pet.nomePet);
        Assert.Equal(7, Pet.level);
        Assert.Equal(180, Pet.vidaAtual);
        Assert.Equal(200, Pet.vidaMax);
        Assert.Equal(12, Pet.expAtual);
        Assert.Equal(640, Pet.fome);
        Assert.Equal(720, Pet.felicidade);
        Assert.Equal(830, Pet.amor);
        Assert.Equal(4, Pet.skillPoints);
        Assert.Equal(3, Pet.power);
        Assert.Equal(moods.normal, Pet.moodAtual);
        Engine.Step();
        Assert.Equal("180/200", Pet.vidaAtualTx.text);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OResetComMedalhasCrestEPotencial()
    {
        // On start the 25 medals are spent to 0. Stored power points go from 30 to 8, giving power
        // 6 + 2 and luck 1 + 2. Wisdom is 10 from sabedoriaCrest plus 2, and the extra 2 on each
        // matches the potential of 2.
        PlayerPrefs.SetInt("medals", 25);
        PlayerPrefs.SetInt("powerPoints", 30);
        PlayerPrefs.SetInt("luckPoints", 9);
        PlayerPrefs.SetInt("sabedoriaCrest", 1);
        PlayerPrefs.SetInt("potential", 2);
        Inicia();
        Assert.Equal(0, PlayerPrefs.GetInt("medals"));
        Assert.Equal(6 + 2, Pet.power);
        Assert.Equal(1 + 2, Pet.luck);
        Assert.Equal(0 + 10 + 2, Pet.wisdom);
        Assert.Equal(8, PlayerPrefs.GetInt("powerPoints"));
        Assert.Empty(Engine.exceptions);
    }
}
