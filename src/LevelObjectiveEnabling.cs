/*
 * Exposes a dummyTruck object array; its OnEnable handler has an empty body.
 */
using UnityEngine;

public class LevelObjectiveEnabling : MonoBehaviour {

    public GameObject[] dummyTruck;


    private void OnEnable()
    {

    }

}
