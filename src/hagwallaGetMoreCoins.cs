/*
 * Shows the player's coin and ruby balances and trades rubies for coins. Update eases the
 * displayed coin count toward the real balance with a step that shrinks as the gap closes, and
 * jumps straight to the balance when it is equal or lower. The exchange buttons call getMoreCoins,
 * which deducts rubies and adds coins to both the total and the session counters, but only when
 * enough rubies are held.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class hagwallaGetMoreCoins : MonoBehaviour {

    public hagwallaNetworkManager networkManager;
    public GameObject getMoreCoins_ROOT;

    AudioSource clickingSound;
    public AudioSource cashingSound;

    public Text coinsCount;
	public Text RubyCount;

	/// <summary>
	/// Displayed coin count; it lags behind the real balance while counting up.
	/// </summary>
	private ObscuredInt shadowCoins = 0;

    void Update () {

        if (networkManager.userInformationComponent.userInformation.coin > shadowCoins)
        {
            // The step is a tenth of the gap's order of magnitude. For example, a gap of 150000
            // adds 10000 per frame, a gap of 500 adds 10, and a gap of 100 or less adds 1.
            if (networkManager.userInformationComponent.userInformation.coin - shadowCoins > 1000000)
            {
                shadowCoins = shadowCoins + 100000;
            }
            else if (networkManager.userInformationComponent.userInformation.coin - shadowCoins > 100000)
            {
                shadowCoins = shadowCoins + 10000;
            }
            else if (networkManager.userInformationComponent.userInformation.coin - shadowCoins > 10000)
            {
                shadowCoins = shadowCoins + 1000;
            }
            else if (networkManager.userInformationComponent.userInformation.coin - shadowCoins > 1000)
            {
                shadowCoins = shadowCoins + 100;
            }
            else if (networkManager.userInformationComponent.userInformation.coin - shadowCoins > 100)
            {
                shadowCoins = shadowCoins + 10;
            }
            else
            {
                shadowCoins++;
            }
        }
        else
        {
            // When the balance is equal or lower, the display jumps straight to it, so spending
            // shows at once.
            shadowCoins = networkManager.userInformationComponent.userInformation.coin;
        }

        if (this.gameObject.activeInHierarchy == true)
        {
            coinsCount.text = shadowCoins.ToString();
            RubyCount.text = networkManager.userInformationComponent.userInformation.ruby.ToString();
        }
    }

    void getMoreCoins(ObscuredInt coinNum, ObscuredInt diamondNum)
    {
        // When rubies fall short, nothing changes and no sound plays. Otherwise the session
        // counters move by the same amounts as the totals.
        if (networkManager.userInformationComponent.userInformation.ruby >= diamondNum)
        {
            cashingSound.Play();
            networkManager.userInformationComponent.userInformation.ruby = networkManager.userInformationComponent.userInformation.ruby - diamondNum;
            networkManager.userInformationComponent.userInformation.rubySession = networkManager.userInformationComponent.userInformation.rubySession - diamondNum;

            networkManager.userInformationComponent.userInformation.coin = networkManager.userInformationComponent.userInformation.coin + coinNum;
            networkManager.userInformationComponent.userInformation.coinSession = networkManager.userInformationComponent.userInformation.coinSession + coinNum;

        }
    }

    /// <summary>
    /// All three exchange buttons give the same rate of 100 coins per ruby: 100 for 1, 1000 for 10,
    /// and 10000 for 100.
    /// </summary>
    public void exchange100coinsGuiEventButton()
    {
        networkManager.clickingSound.Play();
        getMoreCoins(100, 1);
    }

    public void exchange1000coinsGuiEventButton()
    {
        networkManager.clickingSound.Play();
        getMoreCoins(1000, 10);
    }

    public void exchange10000coinsGuiEventButton()
    {
        networkManager.clickingSound.Play();
        getMoreCoins(10000, 100);
    }
    public void exitGetMoreCoin()
    {
        networkManager.clickingSound.Play();
        getMoreCoins_ROOT.SetActive(false);
        // Clears hagwallaNetworkManager's static full-screen-window flag along with hiding the
        // panel.
        hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode = false;
    }
}
