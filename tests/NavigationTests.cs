/*
 * Exercises the world scene through the TesteDoMundo helpers (Inicia, CarregaMundo, Acha, Viaja,
 * VaiAoCampo, Toque, Arrasta) and its Pet reference. Covered: restoring the saved sector,
 * activating and using teleporters paid in chips, the autopilot unlocked by the blue egg,
 * tap-to-move and walls, and the quiz block minigame. State passes through PlayerPrefs keys such
 * as sectorSaved, chips and teleporterCityField. It also passes through singletons such as
 * SectorManager.script and MainPetControler.script. Time is advanced with Engine.Step and
 * Engine.Run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class NavigationTests : TesteDoMundo
{
    /// <summary>
    /// The City sector's teleporter, found as its child named "teleporter".
    /// </summary>
    static Teleporter TeleporterDaCidade { get { return Acha("City").transform.Find("teleporter").GetComponent<Teleporter>(); } }

    [Fact]
    public void OSetorSalvoAbreEOsOutrosSomem()
    {
        // Sector ids traced through these tests: Field is 0, City is 1 and Market is 2, so a saved
        // value of 2 opens Market.
        PlayerPrefs.SetInt("sectorSaved", 2);
        CarregaMundo();
        Assert.Equal("Market", SectorManager.script.sectorAtual.name);
        Assert.True(Acha("Market").activeSelf);
        Assert.Equal(2, Acha("Market").GetComponent<SectorScript>().sectorId);
        Assert.Equal("Market", Acha("sectorName").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("Green Island", Acha("worldName").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("MarketMusic", MainMusic.script.GetComponent<AudioSource>().clip.name);
        // On load the pet stands at the saved sector's start position.
        Assert.Equal(Acha("Market").GetComponent<SectorScript>().posInicialSector.transform.position, Pet.transform.position);
        // In the Market, a life of 10 is refilled to vidaMax within 1.2 seconds.
        Pet.vidaAtual = 10;
        Engine.Run(1.2f);
        Assert.Equal(Pet.vidaMax, Pet.vidaAtual);

        // Activating the battle sector leaves sectorSaved at 2.
        SectorManager.script.battleSector.gameObject.SetActive(true);
        Assert.Equal(2, PlayerPrefs.GetInt("sectorSaved"));
        SectorManager.script.battleSector.gameObject.SetActive(false);

        // checkNoFight on Market sends the pet to City: sectorSaved becomes 1 and the pet stands
        // at City's start position.
        Acha("Market").GetComponent<SectorScript>().checkNoFight();
        Assert.Equal(1, PlayerPrefs.GetInt("sectorSaved"));
        Assert.Equal(Acha("City").GetComponent<SectorScript>().posInicialSector.transform.position, Pet.transform.position);
        // hideSector toggles the sector-name canvas: the first call hides it and the second shows
        // it again.
        SectorManager.script.hideSector();
        Assert.False(SectorManager.script.nameSectorCanvas.activeSelf);
        SectorManager.script.hideSector();
        Assert.True(SectorManager.script.nameSectorCanvas.activeSelf);

        // The 2 written here is replaced by 1 on quit, the id of City, the current sector.
        PlayerPrefs.SetInt("sectorSaved", 2);
        Engine.Quit();
        Assert.Equal(1, PlayerPrefs.GetInt("sectorSaved"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OTeleporterSeAtivaELevaAoOutroSetor()
    {
        // 150 chips cover the 100-chip activation price and leave the 50 checked later.
        PlayerPrefs.SetInt("chips", 150);
        Inicia();
        Engine.Run(1.5f);
        Teleporter teleporter = TeleporterDaCidade;
        // Standing 0.8 units right of the teleporter is close enough to show the warp button and
        // set teleporterOn. Within 0.8 seconds the pet is pulled onto the teleporter's exact
        // position.
        Pet.transform.position = teleporter.transform.position + new Vector3(0.8f, 0, 0);
        Engine.Step();
        Assert.True(SectorManager.script.canvasButtonAcessWarp.activeSelf);
        Assert.Same(teleporter.gameObject, SectorManager.script.teleporterOn);
        Engine.Run(0.8f);
        Assert.Equal(teleporter.transform.position, Pet.transform.position);

        // On a teleporter that is not yet activated, the first opening shows the activation screen
        // priced "100 Chips". activate charges 100, stores teleporterCityField as 1, lights the
        // globe and the controller's notice, and closes the screen.
        SectorManager.script.openWarpDecideScreen();
        GameObject ativar = teleporter.activateDecideScreen;
        Assert.True(ativar.activeSelf);
        Assert.Equal("100 Chips", ativar.GetComponent<ActivateTeleporterScreen>().precoText.text);
        ativar.GetComponent<ActivateTeleporterScreen>().activate();
        Assert.Equal(50, PlayerPrefs.GetInt("chips"));
        Assert.Equal(1, PlayerPrefs.GetInt("teleporterCityField"));
        Assert.True(teleporter.teleporterGlobe.activeSelf);
        Assert.True(MainPetControler.script.teleporterActivated.activeSelf);
        Assert.False(ativar.activeSelf);
        // The warp button is hidden by hand here and is back within 4.6 seconds while the pet
        // stays on the teleporter.
        SectorManager.script.canvasButtonAcessWarp.SetActive(false);
        Engine.Run(4.6f);
        Assert.True(SectorManager.script.canvasButtonAcessWarp.activeSelf);

        // Once activated, the same call opens the warp screen instead, and the pet cannot walk
        // while it is open.
        SectorManager.script.openWarpDecideScreen();
        GameObject warp = teleporter.warpDecideScreen;
        Assert.True(warp.activeSelf);
        Assert.False(Pet.GetComponent<PlayerMoviment>().podeAndar);
        // entraSector shows the loading overlay and saves sector 0 at once. The switch from City
        // to Field, the placement at Field's start, the teleport sound and the Field ambient music
        // all follow within 0.9 seconds.
        warp.GetComponent<WarpDecideScreen>().entraSector();
        Assert.True(LoadingScreenAnim.script.loadingOverlay.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("sectorSaved"));
        Engine.Run(0.9f);
        Assert.True(Acha("Field").activeSelf);
        Assert.False(Acha("City").activeSelf);
        Assert.Equal(Acha("Field").GetComponent<SectorScript>().posInicialSector.transform.position, Pet.transform.position);
        Assert.True(MainPetControler.script.teleportSound.activeSelf);
        Assert.Equal("FieldMusic", MainMusic.script.somAmbiente.name);
        // Walking is disabled by hand and comes back within 2 seconds.
        warp.SetActive(false);
        Pet.GetComponent<PlayerMoviment>().podeAndar = false;
        Engine.Run(2);
        Assert.True(Pet.GetComponent<PlayerMoviment>().podeAndar);

        // Moving 20 units up leaves the teleporter's range, which hides the warp button.
        Pet.transform.position += new Vector3(0, 20, 0);
        Engine.Step();
        Assert.False(SectorManager.script.canvasButtonAcessWarp.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemChipsNaoAtivaEVoltarACidadeRecarregaOMundo()
    {
        // 99 chips is one short of the price, so activate leaves chips at 99 and the teleporter
        // unactivated.
        PlayerPrefs.SetInt("chips", 99);
        Inicia();
        Engine.Run(1.5f);
        Teleporter teleporter = TeleporterDaCidade;
        Pet.transform.position = teleporter.transform.position;
        Engine.Step();
        SectorManager.script.openWarpDecideScreen();
        teleporter.activateDecideScreen.GetComponent<ActivateTeleporterScreen>().activate();
        Assert.Equal(99, PlayerPrefs.GetInt("chips"));
        Assert.False(teleporter.activated);

        // warpYes is called directly, without the activation screen. The way back uses the
        // teleporter child of the Field sector.
        teleporter.warpYes();
        Engine.Run(2.5f);
        MainScript raiz = MainScript.script;
        var volta = Acha("Field").transform.Find("teleporter").GetComponent<Teleporter>();
        Pet.transform.position = volta.transform.position;
        Engine.Step();
        // Going back to City reloads the world scene but keeps the same MainScript instance, shows
        // City and saves sector 1.
        volta.warpYes();
        Engine.Run(1);
        Assert.Equal("world", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Same(raiz, MainScript.script);
        Assert.True(Acha("City").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("sectorSaved"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OPilotoAutomaticoComOOvoAzul()
    {
        // With blueEgg at 1, the AutoPilot is the fourth of the five children of the panel that
        // holds pinicoButton. Toggling the panel off and on still leaves five children.
        PlayerPrefs.SetInt("blueEgg", 1);
        Inicia();
        Transform painel = Acha("pinicoButton").transform.parent;
        Assert.Equal(5, painel.childCount);
        var piloto = painel.GetChild(3).GetComponent<AutoPilot>();
        Assert.True(piloto.gameObject.activeSelf);
        painel.gameObject.SetActive(false);
        painel.gameObject.SetActive(true);
        Assert.Equal(5, painel.childCount);

        Engine.Run(1.5f);
        // Runs the round trip twice, autopilot to Field and Viaja back to City, so the second trip
        // starts from the state the first one left.
        for (int vez = 0; vez < 2; vez++)
        {
            piloto.OnPointerDown(null);
            Engine.Run(0.9f);
            Assert.True(Acha("Field").activeSelf);
            Assert.False(Acha("City").activeSelf);
            Assert.Equal(Acha("Field").GetComponent<SectorScript>().posInicialSector.transform.position, Pet.transform.position);
            Assert.Equal(0, PlayerPrefs.GetInt("sectorSaved"));
            Viaja("Field");
            Assert.True(Acha("City").activeSelf);
        }
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SemOOvoAzulNaoHaPilotoNemTeleporterDoOvoVerde()
    {
        // Without blueEgg the autopilot child is inactive and City's greenTeleporter is hidden.
        // After Quit and Reset, setting greenEgg to 1 shows the green teleporter.
        Inicia();
        Engine.Step();
        Transform painel = Acha("pinicoButton").transform.parent;
        Assert.False(painel.GetChild(3).gameObject.activeSelf);
        Assert.False(Acha("City").transform.Find("greenTeleporter").gameObject.activeSelf);
        Engine.Quit();
        Engine.Reset();
        PlayerPrefs.SetInt("greenEgg", 1);
        Inicia();
        Engine.Step();
        Assert.True(Acha("City").transform.Find("greenTeleporter").gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TocarNoChaoLevaOPetAte()
    {
        Inicia();
        Vector3 ondeEstava = Pet.transform.position;
        // Selecting blueBaby moves the pet, so the earlier position is restored before the walk
        // starts.
        MainPetControler.script.selectPet(Acha("blueBaby"));
        Pet.transform.position = ondeEstava;
        Engine.Run(1);
        var andar = Acha("moveToButton").GetComponent<MoveToButton>();
        andar.gameObject.SetActive(true);
        // The target is 3 units left and 1 up. The pet reaches it within 0.9 seconds, to 0.01 in x
        // and y, with the move sound on while walking and off after arriving. Its idle sprite has
        // a positive x scale while walking left.
        Vector3 destino = Pet.transform.position + new Vector3(-3, 1, 0);
        andar.OnPointerUp(Toque(destino));
        Assert.False(Camera.main.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Pet.GetComponent<PlayerMoviment>().moveSoundFx.activeSelf);
        Assert.True(Pet.playerIdle.GetComponent<SpriteAnimScript>().enabled);
        Assert.True(Pet.playerIdle.transform.localScale.x > 0);
        Engine.Run(0.7f);
        Assert.True(((Vector2)Pet.transform.position - (Vector2)destino).magnitude < 0.01f);
        Assert.False(Pet.GetComponent<PlayerMoviment>().moveSoundFx.activeSelf);
        Engine.Run(1);
        // Within another second the camera has followed to the target at z -10.
        Assert.True((Camera.main.transform.position - new Vector3(destino.x, destino.y, -10)).magnitude < 0.1f);

        Vector3 antes = Pet.transform.position;
        // Tapping the wall, or asking for a point 8 units below, shows naoPodeAndarPref. With
        // podeAndar false, moveTo leaves the pet exactly where it was.
        andar.OnPointerUp(Toque(Acha("wall").transform.position));
        Engine.Run(0.2f);
        Assert.True(Pet.naoPodeAndarPref.activeSelf);
        Pet.naoPodeAndarPref.SetActive(false);
        Pet.GetComponent<PlayerMoviment>().moveTo(antes + new Vector3(0, -8, 0));
        Assert.True(Pet.naoPodeAndarPref.activeSelf);
        Pet.GetComponent<PlayerMoviment>().podeAndar = false;
        Pet.GetComponent<PlayerMoviment>().moveTo(antes + new Vector3(2, 0, 0));
        Engine.Run(1);
        Assert.Equal(antes, Pet.transform.position);

        // Right after ScreenShake, shakeRate reads 0.
        CameraMoviment.script.ScreenShake();
        Assert.Equal(0, CameraMoviment.script.shakeRate);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OBlocoDoQuizPagaQuandoOsNoveCarimbosAcertam()
    {
        Inicia();
        VaiAoCampo();
        var bloco = Acha("quizBlock").GetComponent<QuizBlockScript>();
        // Standing 3 units below the block makes it the locked quiz block and shows the quiz
        // button.
        Pet.transform.position = bloco.transform.position + new Vector3(0, -3, 0);
        Engine.Step();
        Assert.Same(bloco.gameObject, QuizBlockControler.script.quizLocked);
        Assert.True(Acha("quizButton").activeSelf);
        var musica = MainMusic.script.GetComponent<AudioSource>();
        AudioClip antes = musica.clip;

        // Opening the quiz swaps the music clip to quizMusic, and closing it restores the earlier
        // clip.
        QuizBlockControler.script.openQuizBlockGame();
        Assert.Equal("quizMusic", musica.clip.name);
        Assert.False(bloco.stopButton.activeSelf);
        // The stop button appears by 4.05 seconds. Stopping at that moment is a miss and shows
        // errouFundo.
        Engine.Run(4.05f);
        Assert.True(bloco.stopButton.activeSelf);
        bloco.stopStamps();
        Assert.True(bloco.errouFundo.activeSelf);
        bloco.closeQuizBlock();
        Assert.Same(antes, musica.clip);

        // Difficulty 2 sets the prize to 25 chips and the stamp animation speed to 0.6. The slider
        // goes back to 1 before the winning run.
        bloco.dificultySlider.value = 2;
        Engine.Step();
        Assert.Equal(25, bloco.prizeChips);
        Assert.Equal(0.6f, bloco.stamps[0].GetComponent<SpriteAnimScript>().velocidade, 3);
        bloco.dificultySlider.value = 1;
        Engine.Step();
        QuizBlockControler.script.openQuizBlockGame();
        // Stopping at 4.35 seconds is a hit. A second stopStamps still leaves chips at 50 after
        // 3.1 seconds. The run stores quizBlock1 and quizBlocksDeletados as 1, hides the block and
        // its button, and restores the music.
        Engine.Run(4.35f);
        bloco.stopStamps();
        Assert.True(bloco.acertouFundo.activeSelf);
        bloco.stopStamps();
        Engine.Run(3.1f);
        Assert.Equal(50, PlayerPrefs.GetInt("chips"));
        Assert.Equal(1, PlayerPrefs.GetInt("quizBlock1"));
        Assert.Equal(1, PlayerPrefs.GetInt("quizBlocksDeletados"));
        Assert.False(bloco.gameObject.activeSelf);
        Assert.False(Acha("quizButton").activeSelf);
        Assert.Same(antes, musica.clip);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void APlacaMostraOBotaoForaDaBatalha()
    {
        Inicia();
        // Standing on the sign outside battle shows its button after one step.
        Pet.transform.position = Acha("sign").transform.position;
        Engine.Step();
        Assert.True(Acha("signButton").activeSelf);
        Assert.Empty(Engine.exceptions);
    }
}
