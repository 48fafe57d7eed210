/*
 * Builds a small canvas by hand with a pet controller, an item popup and a chicken vending panel,
 * then checks one paid purchase and one refused purchase. The results are checked against
 * PlayerPrefs and the UI texts. Filho, from the TesteDoJogo base, adds each named child carrying
 * the requested component.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FoodVendingTests : TesteDoJogo
{
    [Fact]
    public void DezUnidadesPagamOsChipsEnchemOEstoqueEMostramOPopup()
    {
        var raiz = new GameObject("Canvas");
        // The root stays inactive while references are assigned, so Unity runs the children's
        // Awake and OnEnable only once the root is activated below, with every field already set.
        raiz.SetActive(false);
        var controle = Filho<MainPetControler>(raiz, "MainPetControler");
        var popup = Filho<GetItemAnimScript>(raiz, "getItemAnim");
        popup.gameObject.SetActive(false);
        popup.spriteItem = Filho<SpriteRenderer>(popup.gameObject, "item").gameObject;
        popup.quantText = Filho<Text>(popup.gameObject, "quantidade");
        // Order matters: the popup is expected to index these by the comidas value, so chicken is
        // the sprite at index 1 checked after the purchase.
        foreach (var nome in new[] { "meat", "chicken", "leaf", "mush", "potion" })
            popup.imageList.Add(new Sprite { name = nome });
        controle.getItemAnim = popup.gameObject;
        var painel = Filho<FoodVending>(raiz, "chickenVending");
        painel.comidaVendida = comidas.chicken;
        // At 7 chips a unit, ten units cost 70, which gives the "-70" price text and 100 - 70 = 30
        // chips left.
        painel.preco = 7;
        painel.precoTx = Filho<Text>(painel.gameObject, "preco");
        painel.chipsAtuaisTx = Filho<Text>(painel.gameObject, "chips");
        painel.quantidadeAtualText = Filho<Text>(painel.gameObject, "quantidade");
        PlayerPrefs.SetInt("chips", 100);
        raiz.SetActive(true);

        painel.acrescenta10();
        Assert.Equal("-70", painel.precoTx.text);
        painel.comprar();

        Assert.Equal(30, PlayerPrefs.GetInt("chips"));
        Assert.Equal(10, PlayerPrefs.GetInt("chicken"));
        Assert.Equal("30", painel.chipsAtuaisTx.text);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("+10", popup.quantText.text);
        Assert.Same(popup.imageList[1], popup.spriteItem.GetComponent<SpriteRenderer>().sprite);
        // A successful purchase closes the vending panel.
        Assert.False(painel.gameObject.activeSelf);

        // The second round needs 70 chips but only 30 remain, so the purchase is refused: chips
        // and stock stay the same and the panel stays open.
        painel.gameObject.SetActive(true);
        painel.acrescenta10();
        painel.comprar();
        Assert.Equal(30, PlayerPrefs.GetInt("chips"));
        Assert.Equal(10, PlayerPrefs.GetInt("chicken"));
        Assert.True(painel.gameObject.activeSelf);
        Assert.Empty(Engine.exceptions);
    }
}
