/*
 * Runs a vending panel that sells one food type in exchange for a "chips" balance kept in
 * PlayerPrefs. Each time the panel is enabled, the chosen quantity is reset to zero and the
 * balance and unit price are shown. acrescenta1 and acrescenta10 raise the quantity and recompute
 * the total in precoAtual. comprar charges that total, adds the quantity to a PlayerPrefs counter
 * named after the food, plays the pickup animation through MainPetControler and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodVending : MonoBehaviour {

    public Text precoTx;
    public comidas comidaVendida;
    public int quantidade;
    public int preco;
    public Text chipsAtuaisTx;
    public int quantidadeAtual;
    public int precoAtual;
    public Text quantidadeAtualText;


	private void OnEnable()
	{
        chipsAtuaisTx.text = PlayerPrefs.GetInt("chips").ToString();
        // Until a quantity button is pressed, this shows the unit price, not a total.
        precoTx.text = "-" + preco.ToString();
        quantidadeAtual = 0;
        quantidadeAtualText.text = 'x' + quantidadeAtual.ToString();
	}
	public void comprar(){

        // With nothing selected, the purchase does nothing.
        if (quantidadeAtual <= 0)
        {
            return;
        }

        // With preco 5 and ten units chosen, precoAtual is 50, so at least 50 chips are needed.
        // Otherwise nothing changes.
        if (PlayerPrefs.GetInt("chips") >= precoAtual)
        {
            PlayerPrefs.SetInt("chips", PlayerPrefs.GetInt("chips") - precoAtual);
            // The key is the enum's name, so comidas.meat stores under "meat". A missing key reads
            // as 0, which makes the first purchase start from zero.
            PlayerPrefs.SetInt(comidaVendida.ToString(), PlayerPrefs.GetInt(comidaVendida.ToString()) + quantidadeAtual);
            chipsAtuaisTx.text = PlayerPrefs.GetInt("chips").ToString();

            // Each comidas value maps to the State value of the same name for the animation.
            switch (comidaVendida)
            {
                case comidas.meat:
                    MainPetControler.script.callGetItemAnimation(State.meat, quantidadeAtual);
                    break;
                case comidas.chicken:
                    MainPetControler.script.callGetItemAnimation(State.chicken, quantidadeAtual);
                    break;
                case comidas.leaf:
                    MainPetControler.script.callGetItemAnimation(State.leaf, quantidadeAtual);
                    break;
                case comidas.mush:
                    MainPetControler.script.callGetItemAnimation(State.mush, quantidadeAtual);
                    break;
                case comidas.potion:
                    MainPetControler.script.callGetItemAnimation(State.potion, quantidadeAtual);
                    break;
            }

            // Hiding the panel means the next time it opens, OnEnable resets the quantity.
            this.gameObject.SetActive(false);
           }

        else {
          return;
         }
  }
    public void acrescenta10(){
        quantidadeAtual += 10;
        // Three presses of acrescenta10 at preco 5 give quantidadeAtual 30 and precoAtual 150.
        precoAtual = quantidadeAtual * preco;
        quantidadeAtualText.text = 'x' + quantidadeAtual.ToString();
        precoTx.text ="-"+ (preco * quantidadeAtual).ToString();
    }
    public void acrescenta1(){
        quantidadeAtual += 1;
        precoAtual = quantidadeAtual * preco;
        precoTx.text = "-" + (preco * quantidadeAtual).ToString();
        quantidadeAtualText.text = 'x' + quantidadeAtual.ToString();
    }

}
