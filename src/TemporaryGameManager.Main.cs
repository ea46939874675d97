/*
 * Holds the car shop's lock-and-buy logic and a few small scene helpers. CarLocked tracks whether
 * a named car is owned through a PlayerPrefs string, buys it with Money or, for pro cars, with
 * Diamonds, and publishes the selection to PlayerPrefs, CarActivator and GameManager. Control
 * draws sliders that set the speeds of four Player_move objects, which drive forward and turn at
 * set coordinates around a rectangular loop. Camera_smoothfollow trails the object tagged Player,
 * smoothing both its height and its heading.
 */
using System;
using UnityEngine;

[Serializable]
public class CarLocked : MonoBehaviour
{
    public string CarName;
    public int CarPrice;
    /// <summary>
    /// Mirrors the saved lock string; BuyOrSelect and OnClick both branch on it.
    /// </summary>
    public bool locked;
    public bool show;
    public long TotalCredits;
    public long TotalDiamonds;
    public GameObject creditManager;
    public GameObject BuyMenu;
    public int myCarIndex;
    public UIToggle myToggle;
    public GameObject PriceSprite;
    public UILabel OwnedLabel;
    public bool isPro;
    public GameObject PromptMenu;
    public GameObject PurchasedMenu;
    public GameObject Disabler;
    public UIButton SelectButton;

    public CarLocked()
    {
        // Awake forces a car with this name to Unlocked on every start, so that car never needs
        // buying.
        CarName = "Judge Challanger";
    }

    public virtual void Awake()
    {
        TotalCredits = PlayerPrefs.GetInt("Money");
        TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
        if (CarName == "Judge Challanger")
            PlayerPrefs.SetString(CarName, "Unlocked");
        // An empty string means the car has never been saved, so it is stored as Locked; this
        // branch leaves SelectButton unchanged.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(CarName)))
        {
            PlayerPrefs.SetString(CarName, "Locked");
            locked = true;
            show = true;
        }
        else if (PlayerPrefs.GetString(CarName) == "Locked")
        {
            locked = true;
            show = true;
            SelectButton.isEnabled = false;
        }
        else
        {
            if (PlayerPrefs.GetString(CarName) == "Unlocked")
            {
                locked = false;
                show = false;
                OwnedLabel.text = "Owned";
                PriceSprite.SetActive(false);
                BuyMenu.SetActive(false);
                PriceSprite.SetActive(false);
                SelectButton.isEnabled = true;
            }
        }
        // The toggle follows the saved selection whether or not this car is owned.
        if (PlayerPrefs.GetInt("SelectedIndex") == myCarIndex)
            myToggle.value = true;
    }

    public virtual void BuyOrSelect()
    {
        // Standard cars are paid in Money and pro cars in Diamonds. Either way, the balance must
        // be strictly greater than CarPrice and the car must still be locked, or the
        // insufficient-funds prompt opens. For example, with 1000 Money a car priced 1000 fails,
        // while a car priced 999 leaves 1.
        if (!isPro)
        {
            TotalCredits = PlayerPrefs.GetInt("Money");
            if (TotalCredits > CarPrice && locked)
            {
                PlayerPrefs.SetString(CarName, "Unlocked");
                // The balance is held as a long and cast back to int, because PlayerPrefs stores
                // ints.
                PlayerPrefs.SetInt("Money", (int) (TotalCredits - CarPrice));
                locked = false;
                creditManager.GetComponent<CreditManager>().UpdateCredits();
                show = false;
                // A purchase also saves the car as selected, but unlike OnClick it does not set
                // CarActivator.PlayerIndex or GameManager.CarName.
                PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
                myToggle.value = true;
                Disabler.SetActive(true);
                PurchasedMenu.SetActive(true);
                PriceSprite.SetActive(false);
                BuyMenu.SetActive(false);
                OwnedLabel.text = "Owned";
            }
            else
            {
                PromptMenu.SetActive(true);
                Disabler.SetActive(true);
            }
        }
        else if ((TotalDiamonds = PlayerPrefs.GetInt("Diamonds")) > CarPrice && locked)
        {
            TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
            PlayerPrefs.SetString(CarName, "Unlocked");
            PlayerPrefs.SetInt("Diamonds", (int) (TotalDiamonds - CarPrice));
            locked = false;
            creditManager.GetComponent<CreditManager>().UpdateCredits();
            show = false;
            PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
            myToggle.value = true;
            Disabler.SetActive(true);
            PurchasedMenu.SetActive(true);
            PriceSprite.SetActive(false);
            BuyMenu.SetActive(false);
            OwnedLabel.text = "Owned";
        }
        else
        {
            PromptMenu.SetActive(true);
            Disabler.SetActive(true);
        }
    }

    /// <summary>
    /// Clicking a locked car shows its price and buy menu and disables Select. Clicking an owned
    /// car selects it for racing by writing PlayerPrefs, CarActivator.PlayerIndex and
    /// GameManager.CarName.
    /// </summary>
    public virtual void OnClick()
    {
        if (locked)
        {
            BuyMenu.SetActive(true);
            PriceSprite.SetActive(true);
            SelectButton.isEnabled = false;
        }
        else
        {
            BuyMenu.SetActive(false);
            PriceSprite.SetActive(false);
            PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
            CarActivator.PlayerIndex = myCarIndex;
            GameManager.CarName = CarName;
            myToggle.value = true;
            SelectButton.isEnabled = true;
        }
    }
}

[Serializable]
public class Control : MonoBehaviour
{
    public Player_move player;
    public Player_move ai_one;
    public Player_move ai_two;
    public Player_move ai_three;
    public Texture back_tex;

    public virtual void OnGUI()
    {
        // Each frame draws four sliders from 0 to 10, spaced 40 pixels apart. Each float value is
        // truncated to the int speed, so speeds change only in whole steps.
        player.speed = (int) GUI.HorizontalSlider(new Rect(25, 25, 300, 30), player.speed, 0, 10);
        ai_one.speed = (int) GUI.HorizontalSlider(new Rect(25, 65, 300, 30), ai_one.speed, 0, 10);
        ai_two.speed = (int) GUI.HorizontalSlider(new Rect(25, 105, 300, 30), ai_two.speed, 0, 10);
        ai_three.speed = (int) GUI.HorizontalSlider(new Rect(25, 145, 300, 30), ai_three.speed, 0, 10);
    }
}

[Serializable]
public class Player_move : MonoBehaviour
{
    /// <summary>
    /// The thresholds are checked against alternating axes, whatever their names say: the first and
    /// third against x, the second and fourth against z.
    /// </summary>
    public float z_to_change_one;
    public float x_to_change_two;
    public float z_to_change_three;
    public float x_to_change_four;
    public int speed;
    /// <summary>
    /// Cycles from 1 to 4. Each state waits for one coordinate to cross its threshold, then sets a
    /// fixed yaw and moves on to the next state.
    /// </summary>
    public int headingto;

    public Player_move()
    {
        speed = 2;
        headingto = 1;
    }

    public virtual void Update()
    {
        // Moves along the object's own forward axis at speed units per second.
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
        // The checks are separate ifs, so a single frame can pass through several states when more
        // than one threshold has already been crossed.
        if (headingto == 1)
            if (transform.position.x < z_to_change_one)
            {
                headingto = 2;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        if (headingto == 2)
            if (transform.position.z > x_to_change_two)
            {
                headingto = 3;
                transform.rotation = Quaternion.Euler(0, 90, 0);
            }
        if (headingto == 3)
            if (transform.position.x > z_to_change_three)
            {
                headingto = 4;
                transform.rotation = Quaternion.Euler(0, 180, 0);
            }
        if (headingto == 4)
            if (transform.position.z < x_to_change_four)
            {
                headingto = 1;
                transform.rotation = Quaternion.Euler(0, 270, 0);
            }
    }
}

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class Camera_smoothfollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;

    public Camera_smoothfollow()
    {
        distance = 10.0f;
        height = 5.0f;
        heightDamping = 2.0f;
        rotationDamping = 3.0f;
    }

    public virtual void Awake()
    {
        // The target is fixed once, in Awake, to the object tagged Player.
        target = GameObject.FindWithTag("Player").transform;
    }

    public virtual void LateUpdate()
    {
        // Draws nothing while the target is missing or destroyed.
        if (!target)
            return;
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
        // Damping times deltaTime is the fraction of the remaining gap closed each frame: with
        // rotationDamping 3 at 60 fps, about 5% of the heading difference is closed per frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle,
            rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // Places the camera distance units behind the target along the smoothed heading, replaces
        // only y with the smoothed height, then turns it to face the target.
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        var position = transform.position;
        position.y = currentHeight;
        transform.position = position;
        transform.LookAt(target);
    }
}
