/*
 * Tests for the reward systems around the pet: the daily mission, achievements, the food vending
 * shop, the once-a-day meat gift, rewarded ads, and the tamer stats and pen drive save slots. Each
 * test seeds PlayerPrefs before Inicia so the game starts from a known saved state. It then drives
 * scene objects directly or through Engine.Run and Engine.Step, and reads results back from
 * PlayerPrefs and UI text. Several tests call Engine.Quit, Engine.Reset and Inicia again to check
 * that state survives a restart through PlayerPrefs. Every test ends by asserting that Engine
 * recorded no exceptions.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class RewardsTests : TesteDoMundo
{
    [Fact]
    public void AMissaoDoDiaContaFalhaECompleta()
    {
        // The saved hour and the fixed random seed make the mission pick repeatable. The test
        // expects that from this hour, 0.9 seconds of play starts a mission stamped as day 2.
        PlayerPrefs.SetFloat("horaAtualSaved", 356);
        Random.InitState(2);
        Inicia();
        Engine.Run(0.9f);
        Assert.Equal(1, PlayerPrefs.GetInt("playingMission"));
        Assert.True(MissionControler.script.missionIcon.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("startDayMission"));
        // The active mission's panel is the child of missionsPai at the index saved in
        // missionAtualIndex, so the panel and the saved goal must stay in step.
        var painel = MissionControler.script.missionsPai.transform.GetChild(PlayerPrefs.GetInt("missionAtualIndex")).GetComponent<MissionScript>();
        Assert.Equal(painel.quantidade, PlayerPrefs.GetInt("missionGoal"));

        // Progress for a mission type other than the active one is sent first and must be ignored.
        // Only the matching call lowers missionGoal, from quantidade to quantidade - 1.
        MissionType outro = painel.missionType == MissionType.battle ? MissionType.eatMeat : MissionType.battle;
        MissionControler.script.addMissionPart(outro);
        MissionControler.script.addMissionPart(painel.missionType);
        Assert.Equal(painel.quantidade - 1, PlayerPrefs.GetInt("missionGoal"));
        MissionControler.script.openMission();
        Assert.True(painel.gameObject.activeSelf);
        Assert.Equal("day 2", painel.startingDayText.text);
        Assert.Equal("21 EXP", painel.expText.text);
        Assert.Equal("2", painel.itemPremioText.text);
        Assert.Equal(painel.daysToComplete.ToString(), painel.daysToCompleteText.text);
        // With one unit done the slider is expected to read 1. The complete button stays hidden
        // while the goal is above zero.
        Assert.Equal(1, painel.progressSlider.value);
        Assert.False(painel.completeButton.activeSelf);

        // Forcing the goal to 1 means the next matching part finishes the mission. The panel is
        // hidden first so that openMission has to show it again, this time with the complete
        // button.
        PlayerPrefs.SetInt("missionGoal", 1);
        MissionControler.script.addMissionPart(painel.missionType);
        painel.gameObject.SetActive(false);
        MissionControler.script.openMission();
        Assert.True(painel.completeButton.activeSelf);
        // Completing pays chips and medals equal to the panel's own prize fields and adds 2 meat,
        // matching the item prize text. It also spawns floating labels for exp and chips and
        // clears playingMission, so reopening shows no panel.
        painel.completeMission();
        Assert.Equal(painel.premioChips, PlayerPrefs.GetInt("chips"));
        Assert.Equal(painel.medals, PlayerPrefs.GetInt("medals"));
        Assert.Equal(2, PlayerPrefs.GetInt("meat"));
        Assert.Equal("+21", Engine.Find("expGainedLabel(Clone)").GetComponent<itemGainedLabel>().quantidade.text);
        Assert.Equal("+" + painel.premioChips, Engine.Find("chipGainedLabel(Clone)").GetComponent<itemGainedLabel>().quantidade.text);
        Assert.True(MainPetControler.script.missionComplete.activeSelf);
        Assert.False(painel.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("playingMission"));
        MissionControler.script.openMission();
        Assert.False(painel.gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AMissaoVencidaFalha()
    {
        Inicia();
        // A mission is created, then the game is quit and restarted, so the mission is read back
        // from PlayerPrefs rather than from memory.
        MissionControler.script.createMission();
        Engine.Quit();
        Engine.Reset();
        Inicia();
        Assert.Equal(1, PlayerPrefs.GetInt("playingMission"));
        Assert.True(MissionControler.script.missionIcon.activeSelf);
        var painel = MissionControler.script.missionsPai.transform.GetChild(PlayerPrefs.GetInt("missionAtualIndex")).GetComponent<MissionScript>();
        // Setting the current day to 1 + daysToComplete puts it past the deadline. openMission is
        // then expected to show 0 days left, show the failed button, and clear both the mission
        // flag and the icon.
        TimeControler.script.diaAtual = 1 + painel.daysToComplete;
        MissionControler.script.openMission();
        Assert.Equal("0", painel.daysToCompleteText.text);
        Assert.True(painel.missionFailedButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("playingMission"));
        Assert.False(MissionControler.script.missionIcon.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AsConquistasDesbloqueiamPeloNome()
    {
        // With 100 forest kills saved and day 10 reached, the kills and 10-day achievements are
        // expected to be stored as 1 in PlayerPrefs, while 50days stays 0.
        PlayerPrefs.SetInt("florestKills", 100);
        Inicia();
        TimeControler.script.diaAtual = 10;
        GameObject painel = Acha("achievements");
        painel.SetActive(true);
        // Achievement entries are looked up by child name under the panel, so these strings must
        // match the scene object names.
        Achievment Conquista(string nome) { return painel.transform.Find(nome).GetComponent<Achievment>(); }
        Assert.Equal(1, PlayerPrefs.GetInt("10days"));
        Assert.Equal(0, PlayerPrefs.GetInt("50days"));
        Assert.Equal(1, PlayerPrefs.GetInt("florestKillsAchiev"));
        // Unlocked achievements draw their button white and locked ones black.
        Assert.Equal(Color.white, Conquista("10days").buttonAchiev.GetComponent<Image>().color);
        Assert.Equal(Color.black, Conquista("level50").buttonAchiev.GetComponent<Image>().color);
        Assert.Equal(Color.white, Conquista("florestKillsAchiev").buttonAchiev.GetComponent<Image>().color);

        // Rolling the day back to 1 and reopening the panel must keep 10days white, so an unlock
        // is not undone by later state.
        TimeControler.script.diaAtual = 1;
        painel.SetActive(false);
        painel.SetActive(true);
        Assert.Equal(Color.white, Conquista("10days").buttonAchiev.GetComponent<Image>().color);

        // Opening one achievement's tooltip closes the one already open, so only the latest stays
        // visible.
        Conquista("10days").openAchiev();
        Assert.True(Conquista("10days").toolTip.activeSelf);
        Conquista("level50").openAchiev();
        Assert.False(Conquista("10days").toolTip.activeSelf);
        Assert.True(Conquista("level50").toolTip.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ALojaSomaUnidadesENaoVendeZero()
    {
        PlayerPrefs.SetInt("chips", 100);
        Inicia();
        var loja = Acha("mushVending");
        loja.SetActive(true);
        var vending = loja.GetComponent<FoodVending>();
        // Buying with a quantity of zero must neither close the shop nor spend chips.
        vending.comprar();
        Assert.True(loja.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("chips"));
        // The add buttons sum: 1 + 10 gives x11. The price shown is -55, which is 5 chips per unit
        // for this item.
        vending.acrescenta1();
        vending.acrescenta10();
        Assert.Equal("x11", vending.quantidadeAtualText.text);
        Assert.Equal("-55", vending.precoTx.text);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OPresenteDaCarneUmaVezPorDia()
    {
        PlayerPrefs.SetInt("diaAtual", 3);
        Inicia();
        // Abre presses the gift button the way a player would and returns the gift panel it opens.
        TanemonGift Abre()
        {
            Acha("giftButton").GetComponent<Button>().onClick.Invoke();
            return Acha("gift").GetComponent<TanemonGift>();
        }
        var presente = Abre();
        Assert.True(presente.tanemonGetPrize.activeSelf);
        // The first claim gives 3 meat and shows +3 in the pet's item animation. A second claim on
        // the same day leaves meat at 3.
        presente.getMeatPrize();
        Assert.Equal(3, PlayerPrefs.GetInt("meat"));
        Assert.Equal("+3", MainPetControler.script.getItemAnim.GetComponent<GetItemAnimScript>().quantText.text);
        Assert.False(presente.tanemonGetPrize.activeSelf);
        presente.getMeatPrize();
        Assert.Equal(3, PlayerPrefs.GetInt("meat"));

        // After a restart on the same day, the panel shows the come-back-tomorrow state instead of
        // the prize.
        Engine.Quit();
        Engine.Reset();
        Inicia();
        presente = Abre();
        Assert.True(presente.tanemonTomorrow.activeSelf);
        Assert.False(presente.tanemonGetPrize.activeSelf);
        Engine.Run(2.1f);
        // After the hour is set to 359 and time runs on, the test expects the prize state to
        // return without the panel being reopened.
        TimeControler.script.horaAtual = 359;
        Engine.Run(0.8f);
        Assert.True(presente.tanemonGetPrize.activeSelf);
        Assert.False(presente.tanemonTomorrow.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OsAnunciosPremiados()
    {
        Inicia();
        var nivel = Acha("levelUpAd").GetComponent<videoAdScript>();
        // After the level-up ad plays and 2.1 seconds pass, the pet is expected at level 6 with
        // happiness and love at 1000, and the ad button is hidden.
        nivel.playAd();
        Engine.Run(2.1f);
        Assert.Equal(6, Pet.level);
        Assert.Equal(1000, Pet.felicidade);
        Assert.Equal(1000, Pet.amor);
        Assert.False(nivel.gameObject.activeSelf);

        var tempo = Acha("timeWarpAd").GetComponent<videoAdScript>();
        // Hunger is read before the time warp to show that skipping ahead to day 11 does not
        // change it.
        int fome = Pet.fome;
        tempo.playAd();
        Engine.Run(2.1f);
        Assert.Equal("day 11", TimeControler.script.diaAtualText.text);
        Assert.Equal(fome, Pet.fome);
        Assert.False(tempo.gameObject.activeSelf);

        // Moving the pet onto the golden apple is expected to raise it from level 6 to 11.
        Pet.transform.position = Acha("goldenApple").transform.position;
        Engine.Run(2.2f);
        Assert.Equal(11, Pet.level);

        tempo.gameObject.SetActive(true);
        // With Advertisement.ready false, an ad button hides itself on the next frame unless
        // dontNeedWatch is set, which keeps it visible.
        Advertisement.ready = false;
        Engine.Step();
        Assert.False(tempo.gameObject.activeSelf);
        nivel.dontNeedWatch = true;
        nivel.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(nivel.gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EstatisticasDoTamerEPenDrive()
    {
        PlayerPrefs.SetInt("battles", 4);
        PlayerPrefs.SetInt("evolutions", 2);
        Inicia();
        // Defense and current HP are each saved with saveStats, so the pen drive slot can later
        // show def 5 and 200/200.
        Pet.defense = 5;
        Pet.saveStats();
        Pet.vidaAtual = 200;
        Pet.saveStats();
        VaiAoCampo();
        GameObject ovo = Acha("Field").transform.Find("egg").gameObject;
        // Touching the egg hides it. After a restart it stays hidden and counts as 1 in the tamer
        // stats, alongside the seeded 4 battles and 2 evolutions.
        Pet.transform.position = ovo.transform.position;
        Engine.Step();
        Assert.False(ovo.activeSelf);
        Engine.Quit();
        Engine.Reset();
        Inicia();
        VaiAoCampo();
        Assert.False(Acha("Field").transform.Find("egg").gameObject.activeSelf);
        GameObject tamer = Acha("tamerStats");
        tamer.SetActive(true);
        Assert.Equal("1", tamer.GetComponent<TamerStatsControler>().eggsText.text);
        Assert.Equal("4", tamer.GetComponent<TamerStatsControler>().battlesText.text);
        Assert.Equal("2", tamer.GetComponent<TamerStatsControler>().evolutionText.text);

        // The pen drive fills its slots on the next frame, hence the Step before slot1 is read.
        Acha("penDrive").SetActive(true);
        Engine.Step();
        var slot = Acha("slot1").GetComponent<PenDriveSlot>();
        Assert.Equal("redBaby", slot.nomeDigimonTx.text);
        Assert.Equal("Level 1", slot.levelDigimonTx.text);
        Assert.Equal("def 5", slot.defTx.text);
        Assert.Equal("200/200", slot.hpAtualMaxTx.text);
        Assert.Equal(200, slot.hpSlider.maxValue);
        Assert.Equal(200, slot.hpSlider.value);
        var outro = Acha("slot0").GetComponent<PenDriveSlot>();
        // Selecting slot1 after slot0 must move the highlight, leaving only slot1 selected.
        outro.selectSlot();
        slot.selectSlot();
        Assert.False(outro.selectFundo.activeSelf);
        Assert.True(slot.selectFundo.activeSelf);
        // Saving stores slot index 1 in PlayerPrefs, and the stats-up button reads the same slot
        // once its parent is shown.
        slot.saveSlot();
        Assert.Equal(1, PlayerPrefs.GetInt("slot"));
        var statsUp = Acha("statsUp");
        statsUp.transform.parent.gameObject.SetActive(true);
        Assert.Equal(1, statsUp.GetComponent<StatsUpButton>().slot);
        Assert.Empty(Engine.exceptions);
    }
}
