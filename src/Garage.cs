/*
 * Runs the car-selection screen. The selected car's index is stored in DataManager.currentCar, so
 * every read and write of carIndex goes through that shared singleton. OnEnable shows only the
 * selected car and calls mUpdate. mUpdate points the camera at that car and sets which arrow, buy,
 * play and lock controls are visible. The left and right handlers step one car at a time and call
 * mUpdate again, and so does clickBuy after a purchase. Play changes screen only for a car that
 * counts as free.
 */
using EVP;
using UnityEngine;             //included for access to Unity commands and variables
using UnityEngine.UI;

public class Garage : CustomUnitySingleton<Garage>
{
    public GameObject menuPanel;
    public GameObject garageObject; //reference to game object holding the garage
    public GameObject buyButton;
    public Text buyLabel;
    public GameObject playButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject[] carsArray;
    public GameObject lockedCarPanel;
    public VehicleCameraController camera;

    private GameObject currentCar;

    private void Start()
    {

        playButton.GetComponent<Button>().onClick.AddListener(clickNext);
        buyButton.GetComponent<Button>().onClick.AddListener(clickBuy);
        leftButton.GetComponent<Button>().onClick.AddListener(clickLeft);
        rightButton.GetComponent<Button>().onClick.AddListener(clickRight);
    }

    private void OnEnable()
    {
        camera.gameObject.SetActive(true);
        UserInterface.Instance.setPanelEnabled();
        UserInterface.Instance.setBasePanel(menuPanel);

        garageObject.SetActive(true);

        // Only the selected car stays active; mUpdate points the camera at it.
        for (int i = 0; i < carsArray.Length; i++)
        {
            carsArray[i].SetActive(i == carIndex);
        }
        mUpdate();
    }

    private void OnDisable()
    {
        if (garageObject != null)
            garageObject.SetActive(false);
        camera.gameObject.SetActive(false);
    }

    void clickNext()
    {
        if (isCarFree)
            UserInterface.Instance.changeScreen(ScreenName.Game);
    }
    void clickRight()
    {
        // The index stops at the last car and does not wrap around, which matches mUpdate hiding
        // the right arrow there.
        if (carIndex < carsArray.Length - 1)
        {
            carsArray[carIndex].SetActive(false);
            carsArray[++carIndex].SetActive(true);
            mUpdate();
        }
    }
    void clickLeft()
    {
        if (carIndex > 0)
        {
            carsArray[carIndex].SetActive(false);
            carsArray[--carIndex].SetActive(true);
            mUpdate();
        }
    }

    void mUpdate()
    {
        DataManager.Instance.currentCar = carIndex;
        camera.SetTarget(carsArray[carIndex].transform);
        leftButton.SetActive(carIndex != 0);
        rightButton.SetActive(carIndex != carsArray.Length - 1);

        buyButton.SetActive(isCarBuyable);
        // The label is written even when the buy button is hidden, so carPrice is read for every
        // car, including index 0.
        buyLabel.text = "Buy for " + carPrice;
        playButton.SetActive(isCarFree);

        // Cars at or beyond maxCars show the locked panel. Both isCarFree and isCarBuyable return
        // false for them, so neither play nor buy is offered.
        lockedCarPanel.SetActive(carIndex >= maxCars);
    }
    void clickBuy()
    {
        // The car is bought only if diamonds are at least the price. For example, 500 diamonds and
        // a price of 300 leaves 200. Otherwise nothing is spent and the store panel opens.
        if (DataManager.Instance.persistentObject.diamonds >= carPrice)
        {
            DataManager.Instance.persistentObject.diamonds -= carPrice;
            DataManager.Instance.buyNewCar(carIndex);
            mUpdate();
        }
        else
        {
            UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
        }
    }

    bool isCarFree
    {
        get
        {
            // A car is free if it is the first car, is already owned, or the game runs on a
            // non-mobile platform, and it must also be below maxCars. So off mobile, every car
            // below maxCars can be played without buying.
            return (carIndex == 0 || DataManager.Instance.persistentObject.boughtCars[carIndex] || Application.isMobilePlatform == false) && carIndex < maxCars;
        }
    }

    bool isCarBuyable
    {
        get
        {
            // On mobile this is true exactly when the car is below maxCars and the ownership part
            // of isCarFree is false: not the first car and not owned.
            return carIndex != 0 && !DataManager.Instance.persistentObject.boughtCars[carIndex] && Application.isMobilePlatform && carIndex < maxCars;
        }
    }

    int carIndex
    {
        set { DataManager.Instance.currentCar = value; }
        get { return DataManager.Instance.currentCar; }
    }

    int carPrice
    {
        // The price list is indexed by car index, so carSkinsPrices needs an entry for each car in
        // carsArray.
        get { return LocalDataManager.Instance.localData.localItemsSettings.carSkinsPrices[carIndex].priceDiamonds; }
    }

    /// <summary>
    /// The limit is 12 cars plus 2 per gameUpdateLevel, capped at carsArray.Length. For example,
    /// level 3 gives 18, which becomes 15 if only 15 cars exist.
    /// </summary>
    public int maxCars { get { return Mathf.Clamp(12 + 2 * LocalDataManager.Instance.localData.gameUpdateLevel, 0, carsArray.Length); } }


}
