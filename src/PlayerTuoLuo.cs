/*
 * Creates a "citie" child object on the first OnShowCitie call, and after that only toggles its
 * active state.
 */
using UnityEngine;
public class PlayerTuoLuo : MonoBehaviour
{
    GameObject _citie;
    public void OnShowCitie(bool isShow)
    {
        if (!_citie)
        {
            _citie = new GameObject("citie");
            _citie.transform.parent = transform;
        }
        _citie.SetActive(isShow);
    }
}
