/*
 * Sets four scrollbars once at start to fixed fractions so they read as fixed stat bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class Energy : MonoBehaviour {
	public Scrollbar EnergyBar1;
    public Scrollbar EnergyBar2;
    public Scrollbar EnergyBar3;
    public Scrollbar EnergyBar4;

    // Use this for initialization
    void Start () {
		EnergyBar1 = EnergyBar1.GetComponent<Scrollbar> ();
        EnergyBar2 = EnergyBar2.GetComponent<Scrollbar>();
        EnergyBar3 = EnergyBar3.GetComponent<Scrollbar>();
        EnergyBar4 = EnergyBar4.GetComponent<Scrollbar>();

        // Scrollbar.size is the handle's share of the track, from 0 to 1, so 0.5 fills half.
        EnergyBar1.size = 0.5f;
        EnergyBar2.size = 0.4f;
        EnergyBar3.size = 0.2f;
        EnergyBar4.size = 0.5f;
    }
   
	
	
}
