/*
 * Tests for small reusable components: timed destroy, fades, frame animation, depth from height,
 * rotation, trail sorting, button and touch feedback, persistent sounds, projectiles, floating
 * score numbers, hit effects and random stat choice. Most tests build bare GameObjects through
 * Novo, set public fields while the object is inactive, then activate it and advance Engine by set
 * times. Timings are asserted just before and just after each expected change, so a shift of a
 * tenth of a second in a component's timing fails the test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shared effects the jobs rest on, on objects made as a scene would hold them.</summary>
public class SharedEffectsTests : TesteDoMundo
{
    /// <summary>
    /// Novo creates the object inactive and adds the component while it is off. In Unity, Awake,
    /// OnEnable and Start then wait until activation and see any fields the caller sets in between.
    /// With ativo true the object activates at once, for components that need no setup.
    /// </summary>
    static T Novo<T>(string nome, bool ativo = false) where T : Component
    {
        var go = new GameObject(nome);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        if (ativo) go.SetActive(true);
        return c;
    }

    [Fact]
    public void DestroiComTempoDesligaOuDestroiEReinicia()
    {
        var desliga = Novo<DestroiComTempo>("a");
        desliga.desativa = true;
        desliga.tempo = 1;
        desliga.gameObject.SetActive(true);
        var destroi = Novo<DestroiComTempo>("b");
        destroi.tempo = 1;
        destroi.gameObject.SetActive(true);
        // Both timers run for 1 second. Resetting desliga at 0.6 s restarts its count, so at 1.2 s
        // the plain one is destroyed while desliga stays active. By 1.7 s, which is 1.1 s after
        // the reset, desliga is deactivated but not destroyed.
        Engine.Run(0.6f);
        desliga.resetTime();
        Engine.Run(0.6f);
        Assert.True(desliga.gameObject.activeSelf);
        Assert.True(destroi == null);
        Engine.Run(0.5f);
        Assert.False(desliga.gameObject.activeSelf);
        Assert.False(desliga == null);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void FadesSparkEBrilho()
    {
        var fade = Novo<SpriteRenderer>("fade");
        var fadeOut = fade.gameObject.AddComponent<FadeOutScript>();
        fadeOut.delayInicial = 0.5f;
        fadeOut.rate = 0.1f;
        fade.gameObject.SetActive(true);
        // With a 0.5 s initial delay the alpha is still 1 at 0.45 s, and by 0.75 s it has faded to
        // 0 or below.
        Engine.Run(0.45f);
        Assert.Equal(1, fade.color.a);
        Engine.Run(0.3f);
        Assert.True(fade.color.a <= 0);

        var imagem = Novo<Image>("image");
        imagem.color = new Color(1, 1, 1, 0.8f);
        var fadeIn = imagem.gameObject.AddComponent<FadeOutCanvasImage>();
        fadeIn.fadeIn = true;
        fadeIn.rate = 0.2f;
        fadeIn.destroiNoFinal = true;
        imagem.gameObject.SetActive(true);
        // In fade-in mode the image is made transparent on activation, overriding the 0.8 alpha
        // set above. destroiNoFinal removes it within 0.1 s.
        Assert.Equal(0, imagem.color.a);
        Engine.Run(0.1f);
        Assert.True(imagem == null);

        var faisca = Novo<SpriteRenderer>("spark").gameObject.AddComponent<SparkFadeOutFX>();
        faisca.maxScale = 2; faisca.scaleIncreaseAmount = 0.5f; faisca.scaleIncreaseRate = 0.1f;
        faisca.alfaReductAmount = 0.25f; faisca.alfaReductRate = 0.1f;
        faisca.gameObject.SetActive(true);
        // Scale grows by 0.5 every 0.1 s up to maxScale, so from the default 1 it reaches 2 after
        // two steps and stops there. Alpha drops 0.25 every 0.1 s, reaching 0 after four steps,
        // all within the 0.5 s run.
        Engine.Run(0.5f);
        Assert.Equal(2, faisca.transform.localScale.x);
        Assert.True(faisca.sprite1.color.a <= 0);

        var brilho = Novo<SpriteRenderer>("shine").gameObject.AddComponent<BrilhoQueTaSumindo>();
        brilho.gameObject.SetActive(true);
        // The shine holds full alpha for about 20 s; 0.25 s past that mark its alpha is expected
        // to be 0.3.
        Engine.Run(19.9f);
        Assert.Equal(1, brilho.sprite.color.a);
        Engine.Run(0.25f);
        Assert.Equal(0.3f, brilho.sprite.color.a, 3);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SpriteAnimPassaQuadrosParaESegue()
    {
        var render = Novo<SpriteRenderer>("anim");
        var anim = render.gameObject.AddComponent<SpriteAnimScript>();
        // Three frames at 0.1 s each. With semLoop the animation stops on the last frame and
        // clears rodando instead of wrapping.
        anim.sprites = Cena.Quadros("f", 3);
        anim.velocidade = 0.1f;
        anim.semLoop = true;
        render.gameObject.SetActive(true);
        Assert.Same(anim.sprites[0], render.sprite);
        Engine.Run(0.15f);
        Assert.Same(anim.sprites[1], render.sprite);
        Engine.Run(0.5f);
        Assert.Same(anim.sprites[2], render.sprite);
        Assert.False(anim.rodando);
        // ficaParado shows the first frame. After voltaAndar with looping on, frames cycle again,
        // and stopping once more must hold frame 0 while time passes.
        anim.ficaParado();
        Assert.Same(anim.sprites[0], render.sprite);
        anim.semLoop = false;
        anim.voltaAndar();
        Engine.Run(0.15f);
        Assert.Same(anim.sprites[0], render.sprite);
        Engine.Run(0.2f);
        Assert.Same(anim.sprites[2], render.sprite);
        anim.ficaParado();
        Engine.Run(0.3f);
        Assert.Same(anim.sprites[0], render.sprite);

        // A stop and restart inside one frame interval must still leave the animation advancing,
        // landing on frame 1 after 0.22 s.
        anim.voltaAndar();
        Engine.Run(0.05f);
        anim.ficaParado();
        anim.voltaAndar();
        Engine.Run(0.22f);
        Assert.Same(anim.sprites[1], render.sprite);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void PosicaoZRotacaoERastro()
    {
        var z = Novo<SpritePositionZ>("z", true);
        z.transform.position = new Vector3(1, 4, 0);
        Engine.Step();
        // SpritePositionZ copies the y position into z, so y 4 gives z 4 after one step.
        Assert.Equal(4, z.transform.position.z);
        var gira = Novo<RotationScript>("rotate");
        gira.direcao = new Vector3(0, 0, 1);
        gira.velocidade = 10;
        gira.gameObject.SetActive(true);
        Engine.Run(0.1f);
        // The test expects 50 degrees around z after 0.1 s with speed 10 on the z axis.
        Assert.Equal(50, gira.transform.eulerAngles.z, 2);
        var rastro = Novo<TrailRenderer>("trail");
        var opcoes = rastro.gameObject.AddComponent<TrailRendererOptions>();
        opcoes.sortLayer = "front";
        opcoes.sortOrder = 3;
        rastro.gameObject.SetActive(true);
        Engine.Step();
        // TrailRendererOptions copies its sortLayer and sortOrder fields onto the trail renderer
        // after one step.
        Assert.Equal("front", rastro.sortingLayerName);
        Assert.Equal(3, rastro.sortingOrder);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void BotaoToqueSomEProjetil()
    {
        Inicia();
        var botao = Novo<ButtonScalerScript>("button", true);
        // Pressing scales the button to 1.3 and plays the shared button sound once. Releasing
        // restores scale 1. With muteSound set, a press plays nothing, so the count stays at 1.
        botao.OnPointerDown(null);
        Assert.Equal(1.3f, botao.transform.localScale.x, 3);
        Assert.Equal(1, MainPetControler.script.buttonPressedSound.GetComponent<AudioSource>().timesPlayed);
        botao.OnPointerUp(null);
        Assert.Equal(1, botao.transform.localScale.x);
        botao.muteSound = true;
        botao.OnPointerDown(null);
        Assert.Equal(1, MainPetControler.script.buttonPressedSound.GetComponent<AudioSource>().timesPlayed);

        var toque = Novo<TouchEffect>("touch", true);
        toque.effect = new GameObject("touchFx");
        // The touch effect spawns a copy of its effect object at the pointer position carried by
        // the event, here (101, -1, 0).
        toque.OnPointerDown(Toque(new Vector3(101, -1, 0)));
        Vector3 onde = Engine.Find("touchFx(Clone)").transform.position;
        Assert.Equal(101, onde.x, 3);
        Assert.Equal(-1, onde.y, 3);
        Assert.Equal(0, onde.z, 3);

        var fonte = Novo<AudioSource>("source", true);
        fonte.clip = new AudioClip { name = "clip" };
        SoundEffectsManager.script.criaSomPersistente(fonte, 1, 0.5f);
        // The source is destroyed right after the call, showing that the sound plays from its own
        // soundEffect copy. The copy shares the clip, gets a pitch between 1 and 1.5, and is gone
        // after 1 second.
        Object.Destroy(fonte.gameObject);
        Engine.Step();
        var copia = Engine.Find("soundEffect(Clone)").GetComponent<AudioSource>();
        Assert.Same(fonte.clip, copia.clip);
        Assert.InRange(copia.pitch, 1, 1.5f);
        Engine.Run(1);
        Assert.True(copia == null);

        var projetil = Novo<ProjetilDirecao>("shot");
        projetil.direcao = Vector3.left;
        projetil.velocidade = 0.5f;
        projetil.gameObject.SetActive(true);
        // Moving left flips the x scale to -1 as soon as the projectile activates.
        Assert.Equal(-1, projetil.transform.localScale.x);
        Engine.Run(0.1f);
        Assert.Equal(-2.5f, projetil.transform.position.x, 3);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void OsNumerosFlutuantesEOEfeitoDoTiro()
    {
        Inicia();
        var pontos = PointsManagerPool.script;
        Text Texto(int i) { return pontos.pool[i].transform.GetChild(0).GetChild(0).GetComponent<PointsEffectAnimation>().texto; }
        // Each flag picks a style. A plain number is red, the first flag gives '+ 8 exp', the
        // second a minus sign at 0.7 scale, the third magenta, and the last three add Full, Happy
        // or Love. Numbers appear 1.5 above the pet.
        pontos.criaPontuacao(Pet.gameObject, 7);
        pontos.criaPontuacao(Pet.gameObject, 8, true);
        pontos.criaPontuacao(Pet.gameObject, 9, false, true);
        pontos.criaPontuacao(Pet.gameObject, 10, false, false, true);
        pontos.criaPontuacao(Pet.gameObject, 11, false, false, false, true);
        pontos.criaPontuacao(Pet.gameObject, 12, false, false, false, false, true);
        pontos.criaPontuacao(Pet.gameObject, 13, false, false, false, false, false, true);
        Assert.Equal("7", Texto(0).text);
        Assert.Equal(Color.red, Texto(0).color);
        Assert.Equal("+ 8 exp", Texto(1).text);
        Assert.Equal("-9", Texto(2).text);
        Assert.Equal(0.7f, pontos.pool[2].transform.localScale.x, 3);
        Assert.Equal(Color.magenta, Texto(3).color);
        Assert.Equal("+11 Full", Texto(4).text);
        Assert.Equal("+12 Happy", Texto(5).text);
        Assert.Equal("+13 Love", Texto(6).text);
        Assert.Equal(Pet.transform.position.y + 1.5f, pontos.pool[0].transform.position.y, 3);
        // Four more calls go past the seven entries already used, and the test expects pool slot 0
        // to be reused so that it now reads 1.
        for (int i = 7; i < 11; i++) pontos.criaPontuacao(Pet.gameObject, 1);
        Assert.Equal("1", Texto(0).text);

        var efeito = Pet.GetComponent<BattleScript>().skillsParent.transform.GetChild(0).GetComponent<EffectSkillPref>();
        // The hit effect is spawned without a parent, so it does not move with the pet. It
        // destroys itself within 0.6 s rather than deactivating.
        efeito.criaEffect(Pet.gameObject);
        var clone = Engine.Find("hitEffect(Clone)");
        Assert.Null(clone.transform.parent);
        Assert.False(clone.GetComponent<DestroiComTempo>().desativa);
        Engine.Run(0.6f);
        Assert.True(clone == null);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void DoisStatsSorteadosDiferentes()
    {
        // Seed 3 fixes the draws. Both selections are built under an inactive parent with the same
        // two stats, and the test expects them to choose different ones.
        Random.InitState(3);
        Inicia();
        var painel = new GameObject("choose");
        painel.SetActive(false);
        RandomStatsToChoose Selecao(string nome)
        {
            var s = Cena.Com<RandomStatsToChoose>(nome, painel);
            foreach (var stat in new[] { "power", "speed" }) Cena.Objeto(stat, s.gameObject);
            return s;
        }
        var esquerda = Selecao("seleção2");
        var direita = Selecao("seleção1");
        painel.SetActive(true);
        Engine.Run(0.6f);
        Assert.NotEqual(esquerda.choosenStat.name, direita.choosenStat.name);
        Assert.True(direita.choosenStat.activeSelf);
        Assert.Empty(Engine.exceptions);
    }
}
