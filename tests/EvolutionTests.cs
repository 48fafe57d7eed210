/*
 * Checks the pet evolution screens of the world scene: codex entries and their requirements,
 * evolving into the next form or into numemon, choosing a first egg, the completion bar and the
 * evolution animation, and eggs and crests picked up in the field. Each test starts the world
 * through the TesteDoMundo helpers and sets the pet's stats and the day directly. It then calls
 * EvoButton and manager methods or reads PlayerPrefs. Several checks reopen a line or toggle an
 * object off and on, since entries are expected to refresh their display when shown again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EvolutionTests : TesteDoMundo
{
    /// <summary>The codex entry of a pet (the egg screen holds entries of the same name).</summary>
    static EvoButton Entrada(string pet)
    {
        return Acha(Acha("codex").transform, pet + "Entry").GetComponent<EvoButton>();
    }

    /// <summary>The pet reaches what the rookie entry asks: level 5, a normal mood, day 5.</summary>
    static void ProntoPraEvoluir()
    {
        Pet.level = 5;
        Pet.felicidade = 700;
        Pet.amor = 900;
        Pet.saveStats();
        Pet.moodAtual = moods.normal;
        TimeControler.script.diaAtual = 5;
    }

    [Fact]
    public void OCodexMostraOQueCadaEntradaPede()
    {
        // luzCrest is set before Inicia. With it, the red rookie entry is expected to ask for day
        // 1 and the champion for day 5.
        PlayerPrefs.SetInt("luzCrest", 1);
        Inicia();
        HudCanvasManager.script.openEvoLine();
        Assert.Equal(1, Entrada("redRookie").dayEvo);
        Assert.Equal(5, Entrada("redChampion").dayEvo);
        // Turning the red line off and reopening it leaves the champion's day at 5.
        HudCanvasManager.script.redEggLine.SetActive(false);
        HudCanvasManager.script.openEvoLine();
        Assert.Equal(5, Entrada("redChampion").dayEvo);
        // The baby's image is expected to be white and the rookie's black. The baby has no level
        // text, while the rookie shows "lv 5" with the normal mood sprite.
        Assert.Equal(Color.white, Entrada("redBaby").digimonImage.GetComponent<Image>().color);
        Assert.Equal(Color.black, Entrada("redRookie").digimonImage.GetComponent<Image>().color);
        Assert.False(Entrada("redBaby").levelTx.gameObject.activeSelf);
        Assert.Equal("lv 5", Entrada("redRookie").levelTx.text);
        Assert.Same(MainPetControler.script.normalSprite, Entrada("redRookie").transform.Find("level").GetChild(0).GetComponent<Image>().sprite);
        Assert.False(Entrada("redBaby").canEvolveIcon.activeSelf);
        Assert.False(Entrada("redRookie").canEvolveIcon.activeSelf);

        Acha("blueEggLine").SetActive(true);
        // Blue baby stays locked until blueEgg is 1, and its entry only updates after the blue
        // line is disabled and enabled again.
        Assert.True(Entrada("blueBaby").lockIcon.activeSelf);
        Assert.False(Entrada("blueBaby").canEvolveIcon.activeSelf);
        PlayerPrefs.SetInt("blueEgg", 1);
        Acha("blueEggLine").SetActive(false);
        Acha("blueEggLine").SetActive(true);
        Assert.False(Entrada("blueBaby").lockIcon.activeSelf);
        Assert.True(Entrada("blueBaby").canEvolveIcon.activeSelf);

        // Once the rookie's requirements are met, reopening the red line is expected to show its
        // can-evolve icon.
        ProntoPraEvoluir();
        HudCanvasManager.script.redEggLine.SetActive(false);
        HudCanvasManager.script.openEvoLine();
        Assert.True(Entrada("redRookie").canEvolveIcon.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void CanEvolveConfereFormaNivelHumorEDia()
    {
        Inicia();
        HudCanvasManager.script.openEvoLine();
        Acha("blueEggLine").SetActive(true);
        ProntoPraEvoluir();
        EvoButton rookie = Entrada("redRookie");
        // Any single change away from the ready state makes the rookie refuse: level 4, a sad mood
        // or day 4. Baby and champion also refuse, and blue baby accepts on day 1.
        Assert.True(rookie.canEvolve());
        Assert.False(Entrada("redBaby").canEvolve());
        Assert.False(Entrada("redChampion").canEvolve());
        Pet.level = 4;
        Assert.False(rookie.canEvolve());
        Pet.level = 5;
        Pet.moodAtual = moods.sad;
        Assert.False(rookie.canEvolve());
        Pet.moodAtual = moods.normal;
        TimeControler.script.diaAtual = 4;
        Assert.False(rookie.canEvolve());
        TimeControler.script.diaAtual = 1;
        Assert.True(Entrada("blueBaby").canEvolve());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void EvoluirTrocaOPetNoMesmoLugar()
    {
        Inicia();
        HudCanvasManager.script.openEvoLine();
        ProntoPraEvoluir();
        Vector3 lugar = Pet.transform.position;
        // Evolving is expected to close the red line, hide the baby, and keep the pet's position
        // and level 5. It records redRookieData and evolutions, while potential stays 0 at this
        // step.
        Entrada("redRookie").evolve();
        Assert.False(HudCanvasManager.script.redEggLine.activeSelf);
        Assert.Equal("redRookie", Pet.nomePet);
        Assert.False(Acha("redBaby").activeSelf);
        Assert.Equal(lugar, Pet.transform.position);
        Assert.Equal(5, Pet.level);
        Assert.Equal(1, PlayerPrefs.GetInt("redRookieData"));
        Assert.Equal(1, PlayerPrefs.GetInt("evolutions"));
        Assert.Equal(0, PlayerPrefs.GetInt("potential"));

        // Level 15 and day 15 open the champion, which raises potential to 1 and shows it in
        // potentialText.
        Pet.level = 15;
        Pet.saveStats();
        TimeControler.script.diaAtual = 15;
        HudCanvasManager.script.openEvoLine();
        Entrada("redChampion").evolve();
        Assert.Equal("redChampion", Pet.nomePet);
        Assert.Equal(1, PlayerPrefs.GetInt("potential"));
        Assert.Equal("1", HudCanvasManager.script.potentialText.text);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemAmorORookieViraNumemon()
    {
        Inicia();
        HudCanvasManager.script.openEvoLine();
        ProntoPraEvoluir();
        Entrada("redRookie").evolve();
        Pet.level = 15;
        // With love at 0, the champion evolution yields numemon, yet redChampionData still becomes
        // 1. Random.InitState(1) fixes any random choice made in evolve.
        Pet.amor = 0;
        Pet.saveStats();
        TimeControler.script.diaAtual = 15;
        HudCanvasManager.script.openEvoLine();
        Random.InitState(1);
        Entrada("redChampion").evolve();
        Assert.Equal("numemon", Pet.nomePet);
        Assert.Equal(1, PlayerPrefs.GetInt("redChampionData"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void UmOvoNovoComecaNaCidade()
    {
        // A new world opens on the egg screen with the close button disabled. Picking blue baby
        // without its egg yields numemon and keeps the screen open. Picking red baby closes it,
        // saves sector 1 and puts a level 1 pet at City's start point.
        CarregaMundo();
        Assert.True(MainPetControler.script.eggs.activeSelf);
        var fechar = Acha("closeButton");
        Assert.False(fechar.GetComponent<Button>().enabled);
        Assert.Equal("Select your pet to play:", fechar.GetComponent<CloseEggsFirst>().label.text);
        Acha("blueBabyEntry").GetComponent<EvoButton>().evolve();
        Assert.True(MainPetControler.script.eggs.activeSelf);
        Assert.Equal("numemon", Pet.nomePet);

        Acha("redBabyEntry").GetComponent<EvoButton>().evolve();
        Assert.False(MainPetControler.script.eggs.activeSelf);
        Assert.Equal("redBaby", Pet.nomePet);
        Assert.Equal(1, PlayerPrefs.GetInt("sectorSaved"));
        Assert.True(Acha("City").activeSelf);
        Assert.Equal(Acha("City").GetComponent<SectorScript>().posInicialSector.transform.position, Pet.transform.position);
        Assert.Equal(1, Pet.level);

        // Reopening the eggs later enables the close button and shows the level-reset warning.
        MainPetControler.script.eggs.SetActive(true);
        Assert.True(fechar.GetComponent<Button>().enabled);
        Assert.Equal("Warning! Your pet will return to level 1", fechar.GetComponent<CloseEggsFirst>().label.text);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void AEscolhaConfirmadaEvoluiENumemonDireto()
    {
        Inicia();
        HudCanvasManager.script.openEvoLine();
        ProntoPraEvoluir();
        var reversao = Acha("confirmReversion").GetComponent<ConfirmReversion>();
        // SelectEvolution reads the EventSystem's current selection, so the entry is selected
        // first; confirmEvolution then evolves into it.
        EventSystem.current.SetSelectedGameObject(Entrada("redRookie").gameObject);
        reversao.SelectEvolution();
        Assert.Same(Entrada("redRookie").gameObject, reversao.evoSelecionada);
        reversao.confirmEvolution();
        Assert.Equal("redRookie", Pet.nomePet);

        // evoluiProNumemon switches the pet straight to numemon, hiding the rookie and recording
        // numemonData.
        Entrada("redRookie").evoluiProNumemon();
        Assert.Equal(1, PlayerPrefs.GetInt("numemonData"));
        Assert.Equal("numemon", Pet.nomePet);
        Assert.False(Acha("redRookie").activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ABarraDoCodexContaEAnimacaoPiscaOPet()
    {
        Inicia();
        // With rookie and champion data set, the bar starts at "0%" and is between 1 and 99 after
        // Run(1). By 4.5 in total it reaches 100, with yellow text and a full slider.
        PlayerPrefs.SetInt("redRookieData", 1);
        PlayerPrefs.SetInt("redChampionData", 1);
        HudCanvasManager.script.openEvoLine();
        var barra = Acha("evoCompletition").GetComponent<EvoCompletitionBar>();
        Assert.Equal("0%", barra.percentagemText.text);
        Engine.Run(1);
        Assert.InRange(barra.percent, 1, 99);
        Engine.Run(3.5f);
        Assert.Equal(100, barra.percent);
        Assert.Equal("100%", barra.percentagemText.text);
        Assert.Equal(Color.yellow, barra.percentagemText.color);
        Assert.Equal(100, barra.thisSlider.value);

        // The animation reuses the idle sprite array by reference, as Assert.Same checks, and its
        // flash clone is still present 0.3 later.
        GameObject animacao = Acha("evoAnimation");
        animacao.SetActive(true);
        Assert.Same(Pet.playerIdle.GetComponent<SpriteAnimScript>().sprites, animacao.transform.GetChild(0).GetComponent<SpriteAnimScript>().sprites);
        Assert.NotNull(Engine.Find("flash(Clone)"));
        Engine.Run(0.3f);
        Assert.NotNull(Engine.Find("flash(Clone)"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OvosECrestsColetadosNoMundo()
    {
        Inicia();
        // The City's blue egg is hidden at first. With playingMission 1, the field's light crest
        // barrier starts black.
        Assert.False(Acha("City").transform.Find("blueEgg").gameObject.activeSelf);
        PlayerPrefs.SetInt("playingMission", 1);
        VaiAoCampo();
        Transform campo = Acha("Field").transform;
        Assert.Equal(Color.black, campo.Find("luzCrest").GetComponent<CrestBlocker>().barrier.GetComponent<SpriteRenderer>().color);

        GameObject ovo = campo.Find("blueEgg").gameObject;
        // Standing on the egg for 0.1 unlocks it, shows the new-egg popup and destroys the egg
        // object. The == null check relies on Unity's overloaded equality.
        Pet.transform.position = ovo.transform.position;
        Engine.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("blueEgg"));
        Assert.True(MainPetControler.script.newEggUnlocked.activeSelf);
        Assert.True(ovo == null);

        // The combined crest pickup grants luzCrest and amizadeCrest but not amorCrest.
        Pet.transform.position = campo.Find("crestLuzAmizade").position;
        Engine.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("luzCrest"));
        Assert.Equal(1, PlayerPrefs.GetInt("amizadeCrest"));
        Assert.Equal(0, PlayerPrefs.GetInt("amorCrest"));
        Assert.True(MainPetControler.script.newCrestUnlocked.activeSelf);

        // Re-enabling the field is expected to open the light barrier, turning its collider off
        // and its sprite white.
        campo.gameObject.SetActive(false);
        campo.gameObject.SetActive(true);
        var barreira = campo.Find("luzCrest").GetComponent<CrestBlocker>().barrier;
        Assert.False(barreira.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(Color.white, barreira.GetComponent<SpriteRenderer>().color);

        // A crest image enabled after its pref is set starts black and turns white after 0.35.
        PlayerPrefs.SetInt("coragemCrest", 1);
        var imagem = Acha("coragemCrestImage");
        imagem.SetActive(false);
        imagem.SetActive(true);
        Assert.Equal(Color.black, imagem.GetComponent<Image>().color);
        Engine.Run(0.35f);
        Assert.Equal(Color.white, imagem.GetComponent<Image>().color);
        Assert.Empty(Engine.exceptions);

        // Quit, Reset and a fresh Inicia keep PlayerPrefs, so the egg collected earlier now shows
        // in City.
        Engine.Quit();
        Engine.Reset();
        Inicia();
        Assert.True(Acha("City").transform.Find("blueEgg").gameObject.activeSelf);
    }
}
