/*
 * Runs the vehicle select screen. It steps through the cars in GOList with wrap-around, shows one
 * at a time and sets four stat bars per car. It enables the free-mode and campaign buttons only
 * for cars whose unlock thresholds the saved star totals pass. _currentID is the state every
 * method reads, and after Start only ShowID changes it. A mode button saves "mode" and
 * "car_seleted" to PlayerPrefs and loads the next scene, and the alert panels lock the arrow
 * buttons until OkClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectTruck : MonoBehaviour
{

    public GameObject[] GOList;
    int _currentID, _currentID1;
    public Scrollbar EnergyBar1;
    public Scrollbar EnergyBar2;
    public Scrollbar EnergyBar3;
    public Scrollbar EnergyBar4;
    public GameObject carUnlock1, carUnlock2, carUnlock3, carUnlock4;
    public GameObject alert1, alert2, alert3, alert4;
    public Button frmod, cmpgn, leftArow, rightArow;
    /// <summary>
    /// Star totals are read once in Start; ShowID compares them with fixed unlock thresholds.
    /// </summary>
    int checkpointStar, offroadStar, adventureStar;

    private void Start()
    {
        // The sound object is looked up by the name "SoundMaster". On entering the screen this
        // stops the music, the play-area sound and the engine layers.
        GameObject BackEffect = GameObject.Find("SoundMaster");
        BGSound bgsc = BackEffect.GetComponent<BGSound>();
        bgsc.bgStop();
        bgsc.playAreaStop();
        bgsc.CarEngineStop();
        bgsc.StopCarEngineSound();
        carUnlock1.SetActive(false);
        carUnlock2.SetActive(false);
        carUnlock3.SetActive(false);
        carUnlock4.SetActive(false);
        alert1.SetActive(false);
        alert2.SetActive(false);
        alert3.SetActive(false);
        alert4.SetActive(false);

        // GetInt returns 0 for a missing key, so on a first run every total is 0 and only car 0 is
        // usable. Keys are case-sensitive, so "OffroadStar" must be spelled exactly as it was
        // saved.
        checkpointStar = PlayerPrefs.GetInt("checkpointStar");
        offroadStar = PlayerPrefs.GetInt("OffroadStar");
        adventureStar = PlayerPrefs.GetInt("adventureStar");

        // Resets the saved selection to car 0 each time the screen opens.
        _currentID = 0;
        PlayerPrefs.SetInt("car_seleted", _currentID);

        EnergyBar1 = EnergyBar1.GetComponent<Scrollbar>();
        EnergyBar2 = EnergyBar2.GetComponent<Scrollbar>();
        EnergyBar3 = EnergyBar3.GetComponent<Scrollbar>();
        EnergyBar1.size = 0.5f;
        EnergyBar2.size = 0.4f;
        EnergyBar3.size = 0.2f;
        EnergyBar4.size = 0.5f;


        // Hiding every car first lets ShowID(0) leave exactly one visible; GOList needs at least
        // one entry.
        foreach (GameObject GO in GOList)
        {
            GO.SetActive(false);
        }
        ShowID(0);
        // After ShowID(0), _currentID is 0, so this takes the first branch and enables both mode
        // buttons.
        if (_currentID == 0)
        {
            frmod.GetComponent<Button>().interactable = true;
            cmpgn.GetComponent<Button>().interactable = true;
        }
        else
        {
            frmod.GetComponent<Button>().interactable = false;
            cmpgn.GetComponent<Button>().interactable = false;
        }
    }
    public void clickSound()
    {
        // The click sound plays unless "soundImage" is 1; a missing key reads as 0, so the sound
        // plays.
        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {
            GameObject BackEffect = GameObject.Find("SoundMaster");
            BGSound bgsc = BackEffect.GetComponent<BGSound>();
            bgsc.BTEffect();

        }
    }
    private void Update()
    {
        // Keyboard arrows step the same way as the buttons but do not write "car_seleted"; the
        // mode buttons write it before loading.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ShowNext();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ShowPrevious();
        }
    }

    public void getLeftHit()
    {
        clickSound();
        ShowPrevious();
        // Saved after ShowPrevious so the stored index is the wrapped one.
        PlayerPrefs.SetInt("car_seleted", _currentID);
    }
    public void getRightHit()
    {
        clickSound();
        ShowNext();
        PlayerPrefs.SetInt("car_seleted", _currentID);
    }

    public void getFreemodeHit()
    {
        // Mode 0 here, and 1 in getCampaignHit. Each ID from 0 to 4 saves the selection and loads
        // "chooseTerrain"; any other ID loads nothing. ShowID disables this button while a locked
        // car is shown.
        PlayerPrefs.SetInt("mode", 0);

        clickSound();
        if (_currentID == 0)
        {

            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("chooseTerrain");

        }
        else if (_currentID == 1)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("chooseTerrain");
        }
        else if (_currentID == 2)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("chooseTerrain");
        }
        else if (_currentID == 3)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("chooseTerrain");
        }
        else if (_currentID == 4)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("chooseTerrain");
        }



    }
    public void getCampaignHit()
    {
        // Same pattern as free mode, with mode 1 and the "ChooseLevel" scene.
        PlayerPrefs.SetInt("mode", 1);
        clickSound();
        if (_currentID == 0)
        {

            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("ChooseLevel");

        }
        else if (_currentID == 1)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("ChooseLevel");
        }
        else if (_currentID == 2)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("ChooseLevel");
        }
        else if (_currentID == 3)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("ChooseLevel");
        }
        else if (_currentID == 4)
        {
            PlayerPrefs.SetInt("car_seleted", _currentID);
            Application.LoadLevel("ChooseLevel");
        }
    }

    private void ShowNext()
    {
        _currentID1++;
        // _currentID + 1 may be one past the end; ShowID wraps it.
        ShowID(_currentID + 1);
        setSpeedAlert();
        clickSound();
        
    }

    private void ShowPrevious()
    {
        _currentID1--;
        ShowID(_currentID - 1);
        setSpeedAlert();
        clickSound();
    }
    private void ShowID(int ID)
    {
        // Any negative ID becomes the last car and any ID past the end becomes 0. With five cars,
        // stepping back from 0 gives 4 and stepping forward from 4 gives 0.
        if (ID < 0)
        {
            ID = GOList.Length - 1;
        }

        if (ID > GOList.Length - 1)
        {
            ID = 0;
        }
        // The old car is hidden before _currentID changes. If ID equals the current one, the same
        // car is hidden and then shown again.
        GOList[_currentID].SetActive(false);
        _currentID = ID;
        GOList[_currentID].SetActive(true);
        if (_currentID == 1)
        {
            carUnlock2.SetActive(false);
            carUnlock3.SetActive(false);
            carUnlock4.SetActive(false);
            // The comparisons are strict, so a total of exactly 6000 keeps car 1 locked. A locked
            // car shows its own carUnlock overlay and disables both mode buttons, and the other
            // overlays are cleared.
            if (checkpointStar > 6000 && offroadStar > 6000)
            {
                frmod.GetComponent<Button>().interactable = true;
                cmpgn.GetComponent<Button>().interactable = true;
                carUnlock1.SetActive(false);
            }
            else
            {
                frmod.GetComponent<Button>().interactable = false;
                cmpgn.GetComponent<Button>().interactable = false;
                carUnlock1.SetActive(true);
            }
        }
        else if (_currentID == 2)
        {
            carUnlock1.SetActive(false);
            carUnlock3.SetActive(false);
            carUnlock4.SetActive(false);
            if (checkpointStar > 12000 && offroadStar > 12000)
            {
                frmod.GetComponent<Button>().interactable = true;
                cmpgn.GetComponent<Button>().interactable = true;
                carUnlock2.SetActive(false);
            }
            else
            {
                frmod.GetComponent<Button>().interactable = false;
                cmpgn.GetComponent<Button>().interactable = false;
                carUnlock2.SetActive(true);
            }
        }
        else if (_currentID == 3)
        {
            carUnlock1.SetActive(false);
            carUnlock2.SetActive(false);
            carUnlock4.SetActive(false);
            // Car 3 needs all three totals; for example, checkpoint 16001, offroad 12001 and
            // adventure 6001 just pass.
            if (checkpointStar > 16000 && offroadStar > 12000 && adventureStar > 6000)
            {
                frmod.GetComponent<Button>().interactable = true;
                cmpgn.GetComponent<Button>().interactable = true;
                carUnlock3.SetActive(false);
            }
            else
            {
                frmod.GetComponent<Button>().interactable = false;
                cmpgn.GetComponent<Button>().interactable = false;
                carUnlock3.SetActive(true);
            }
        }
        else if (_currentID == 4)
        {
            carUnlock1.SetActive(false);
            carUnlock2.SetActive(false);
            carUnlock3.SetActive(false);
            if (checkpointStar > 16000 && offroadStar > 12000 && adventureStar > 12000)
            {
                frmod.GetComponent<Button>().interactable = true;
                cmpgn.GetComponent<Button>().interactable = true;
                carUnlock4.SetActive(false);
            }
            else
            {
                frmod.GetComponent<Button>().interactable = false;
                cmpgn.GetComponent<Button>().interactable = false;
                carUnlock4.SetActive(true);
            }
        }
        else if (_currentID == 0)
        {
            frmod.GetComponent<Button>().interactable = true;
            cmpgn.GetComponent<Button>().interactable = true;
            carUnlock1.SetActive(false);
            carUnlock2.SetActive(false);
            carUnlock3.SetActive(false);
            carUnlock4.SetActive(false);
        }
        else
        {
            // IDs above 4 can occur only if GOList has more than five entries; they stay locked
            // and show no overlay.
            frmod.GetComponent<Button>().interactable = false;
            cmpgn.GetComponent<Button>().interactable = false;
            carUnlock1.SetActive(false);
            carUnlock2.SetActive(false);
            carUnlock3.SetActive(false);
            carUnlock4.SetActive(false);
        }
    }
    public void carAlert1()
    {
        // Each carAlert shows only its own panel and disables both arrow buttons, so the selection
        // can't change by button while it is open; OkClick undoes both.
        leftArow.interactable = false;
        rightArow.interactable = false;
        alert1.SetActive(true);
        alert2.SetActive(false);
        alert3.SetActive(false);
        alert4.SetActive(false);

    }
    public void carAlert2()
    {
        leftArow.interactable = false;
        rightArow.interactable = false;
        alert1.SetActive(false);
        alert2.SetActive(true);
        alert3.SetActive(false);
        alert4.SetActive(false);
    }
    public void carAlert3()
    {
        leftArow.interactable = false;
        rightArow.interactable = false;
        alert1.SetActive(false);
        alert2.SetActive(false);
        alert3.SetActive(true);
        alert4.SetActive(false);
    }
    public void carAlert4()
    {
        leftArow.interactable = false;
        rightArow.interactable = false;
        alert1.SetActive(false);
        alert2.SetActive(false);
        alert3.SetActive(false);
        alert4.SetActive(true);
    }
    public void OkClick()
    {
        leftArow.interactable = true;
        rightArow.interactable = true;
        alert1.SetActive(false);
        alert2.SetActive(false);
        alert3.SetActive(false);
        alert4.SetActive(false);
    }
    /// <summary>
    /// Bar sizes are fractions from 0 to 1 per car, and car 0's values match those set in Start.
    /// IDs above 4 leave the bars unchanged.
    /// </summary>
    public void setSpeedAlert()
    {
        if (_currentID == 0)
        {
            EnergyBar1.size = 0.5f;
            EnergyBar2.size = 0.4f;
            EnergyBar3.size = 0.2f;
            EnergyBar4.size = 0.5f;
        }
        else if (_currentID == 1)
        {
            EnergyBar1.size = 0.6f;
            EnergyBar2.size = 0.6f;
            EnergyBar3.size = 0.5f;
            EnergyBar4.size = 0.5f;
        }
        else if (_currentID == 2)
        {
            EnergyBar1.size = 0.6f;
            EnergyBar2.size = 0.5f;
            EnergyBar3.size = 0.4f;
            EnergyBar4.size = 0.6f;
        }
        else if (_currentID == 3)
        {
            EnergyBar1.size = 0.7f;
            EnergyBar2.size = 0.6f;
            EnergyBar3.size = 0.5f;
            EnergyBar4.size = 0.5f;
        }
        else if (_currentID == 4)
        {
            EnergyBar1.size = 0.7f;
            EnergyBar2.size = 0.8f;
            EnergyBar3.size = 0.7f;
            EnergyBar4.size = 0.6f;
        }
    }
    public void PrivacyPolicyClick()
    {
        // Opens the privacy policy page in the system browser.
        Application.OpenURL("http://studio.example/privacy_policy.php");
    }
}
