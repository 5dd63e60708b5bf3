/*
 * Shows exactly one of five assigned shot icons, matching the given shot name, and hides all five
 * for any other name.
 */
using UnityEngine;

public class CurrentShotImage : MonoBehaviour {

    public GameObject balaShot;
    public GameObject multiBalaShot;
    public GameObject balaFuegoShot;
    public GameObject laserShot;
    public GameObject laser3Shot;

    /// <summary>
    /// Each branch sets all five objects, so the result never depends on which icon was shown
    /// before. Names are compared case-sensitively, so "bala" falls through to the last branch. A
    /// null shot throws here, because Equals is called on it.
    /// </summary>
    public void CurrentShot(string shot) {
        if (shot.Equals("Bala")) {
            balaShot.SetActive(true);
            balaFuegoShot.SetActive(false);
            multiBalaShot.SetActive(false);
            laserShot.SetActive(false);
            laser3Shot.SetActive(false);
        } else if (shot.Equals("MultiBala")) {
            balaShot.SetActive(false);
            balaFuegoShot.SetActive(false);
            multiBalaShot.SetActive(true);
            laserShot.SetActive(false);
            laser3Shot.SetActive(false);
        } else if (shot.Equals("BalaFuego")) {
            balaShot.SetActive(false);
            balaFuegoShot.SetActive(true);
            multiBalaShot.SetActive(false);
            laserShot.SetActive(false);
            laser3Shot.SetActive(false);
        } else if (shot.Equals("Laser")) {
            balaShot.SetActive(false);
            balaFuegoShot.SetActive(false);
            multiBalaShot.SetActive(false);
            laserShot.SetActive(true);
            laser3Shot.SetActive(false);
        } else if (shot.Equals("Laser3")) {
            balaShot.SetActive(false);
            balaFuegoShot.SetActive(false);
            multiBalaShot.SetActive(false);
            laserShot.SetActive(false);
            laser3Shot.SetActive(true);
        } else {
            balaShot.SetActive(false);
            balaFuegoShot.SetActive(false);
            multiBalaShot.SetActive(false);
            laserShot.SetActive(false);
            laser3Shot.SetActive(false);
        }
    }
}
